using UnityEngine;

/// <summary>
/// On the player: inWater while the player is below the water level.
/// </summary>
public class SwimmingController : MonoBehaviour
{
	public bool inWater;
	public GameObject JumpButton;

	void Update()
	{
		var water = GameController.Instance.wttr;
		inWater = water && transform.position.y < water.position.y;
	}
}
