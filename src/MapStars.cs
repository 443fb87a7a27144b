/*
 * On enable, counts the big-star map points and how many of them are full, then fills the star
 * slots. The first collected slots show on, the next ones up to max show off, and the rest are
 * hidden. With max 3 and collected 1, slot 0 is on, 1 and 2 are off, and 3 onward are hidden.
 */
using UnityEngine;

public class MapStars : MonoBehaviour {
	public GameObject[] starsOn, starsOff;

	private void OnEnable () {
		FlyingStarPoint[] stars = FindObjectsOfType<FlyingStarPoint> ();
		int max = 0;
		int collected = 0;
		foreach (FlyingStarPoint star in stars) {
			MapPointHolder.MapPointType t = star.GetComponent<MapaPoint> ().type;
			if (t == MapPointHolder.MapPointType.BigStar_Full || t == MapPointHolder.MapPointType.BigStar_Empty) {
				max++;
			}
			if (t == MapPointHolder.MapPointType.BigStar_Full) {
				collected++;
			}
		}
		for (int i = 0; i < starsOff.Length; i++) {
			if (i < collected) {
				starsOn[i].gameObject.SetActive (true);
				starsOff[i].gameObject.SetActive (false);
			} else {
				if (i >= max) {
					starsOn[i].gameObject.SetActive (false);
					starsOff[i].gameObject.SetActive (false);
				} else {
					starsOff[i].gameObject.SetActive (true);
					starsOn[i].gameObject.SetActive (false);
				}
			}
		}
	}
}
