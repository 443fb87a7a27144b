/*
 * Ad source contract: a Request call plus failure and success events.
 */
namespace Adman
{
	public interface IAdmanSource
	{
		void Request(AdmanId id, UserId userId, string preview);
		event OnErrorDelegate OnFail;
		event OnSuccessDelegate OnSuccess;
	}
}
