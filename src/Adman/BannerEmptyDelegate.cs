/*
 * Declares a callback type that takes no arguments and returns nothing.
 */
namespace Adman
{
	public delegate void BannerEmptyDelegate();
}
