/*
 * Each frame, moves the text down 20 units per second and fades its alpha by 0.5 per second,
 * destroying it after about two seconds from full opacity.
 */
using UnityEngine;
using UnityEngine.UI;
public class FloatedTextItem : MonoBehaviour
{
	void Update () {
		Vector3 tempPos = transform.position;
		tempPos.y -= 20*Time.deltaTime;
		transform.position = tempPos;

		Color tempColor = GetComponent<Text>().color;
		tempColor.a -= 0.5f*Time.deltaTime;
        GetComponent<Text>().color = tempColor;
        if (tempColor.a <= 0)
		{
			Destroy(gameObject);
		}
	}
}
