/*
 * Callback type that receives an AdmanState value.
 */
namespace Adman
{
	public delegate void StateChangedDelegate(AdmanState state);
}
