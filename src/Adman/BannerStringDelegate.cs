/*
 * Declares a callback type that receives a single string value.
 */
namespace Adman
{
	public delegate void BannerStringDelegate(string val);
}
