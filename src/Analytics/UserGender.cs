/*
 * User gender values: None is zero, and Male and Female follow as one and two.
 */
namespace Analytics {
	public enum UserGender {
		None = 0,
		Male,
		Female
	}
}
