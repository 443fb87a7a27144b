// Stand-in for the Flurry analytics SDK's FlurryAndroid: only the log switch, kept here.
namespace Analytics
{
	public static class FlurryAndroid
	{
		public static bool LogEnabled { get; private set; }

		public static void SetLogEnabled(bool enabled) => LogEnabled = enabled;
	}
}
