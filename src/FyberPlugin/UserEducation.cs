/*
 * Education levels available for describing a user profile.
 */
namespace FyberPlugin {
	public enum UserEducation {
		other,
		none,
		high_school,
		in_college,
		some_college,
		associates,
		bachelors,
		masters,
		doctorate
	}
}
