/*
 * Declares a callback type that receives a position and a length as floats.
 */
namespace Adman
{
	public delegate void ChangeProgressDelegate (float position, float length);
}
