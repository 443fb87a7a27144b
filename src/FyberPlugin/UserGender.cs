/*
 * Gender values for a user profile: male, female and other.
 */
namespace FyberPlugin
{
	public enum UserGender
	{
		male,
		female,
		other
	}
}
