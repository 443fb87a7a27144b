/*
 * Enumerates eight tag names, from CompanionAds to Extensions.
 */
namespace Adman
{
	public enum TagName
	{
		CompanionAds,
		Duration,
		Impression,
		Creative,
		TrackingEvents,
		StaticResource,
		MediaFiles,
		Extensions
	};
}
