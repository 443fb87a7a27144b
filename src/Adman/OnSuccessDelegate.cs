/*
 * Callback type for a success, carrying the returned AdmanData.
 */
namespace Adman
{
	public delegate void OnSuccessDelegate(AdmanData data);
}
