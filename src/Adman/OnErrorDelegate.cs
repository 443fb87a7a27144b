/*
 * Callback type for a failure, carrying a message string.
 */
namespace Adman
{
	public delegate void OnErrorDelegate(string msg);
}
