// Stand-in for the Flurry analytics SDK's IAnalytics interface (the part the game calls).
namespace Analytics
{
	public interface IAnalytics
	{
		void SetLogLevel(LogLevel level);
		void StartSession(string iOSApiKey, string androidApiKey);
	}
}
