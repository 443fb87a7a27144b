/*
 * Counts timer down from Awake, then destroys or deactivates the object. It resets the countdown
 * so that a reactivated object hides again after the same delay.
 */
using UnityEngine;
/// <summary>
/// used for tips 
/// </summary>
public class HideByTimer : MonoBehaviour
{
	public bool isDestroy;
	/// <summary>
	/// Unscaled time ignores timeScale, so the countdown still runs while the game is slowed.
	/// </summary>
	public bool isUnscaledDeltaTime;
	
	float t;
	public float timer=1.0f;
	void Awake()
	{
		t = timer;
	}
	void Update () {
		if (t > 0.0f) {
			if(isUnscaledDeltaTime)
			{
				t -= Time.unscaledDeltaTime;
			}else
			{
				t -= Time.deltaTime;
			}
			
			if(t <= 0.0f)
			{
				t = timer;
				if(isDestroy)
				{
					Destroy(gameObject);
				}else
				{
					gameObject.SetActive(false);
				}
			}
		}
	}
}
