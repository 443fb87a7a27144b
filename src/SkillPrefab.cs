using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// One row of the skill window, filled by SkillController.
/// </summary>
public class SkillPrefab : MonoBehaviour
{
	public new Text name;
	// Shows the skill level.
	public Text id;
	public Image icon;
	public StatBar bar;
	// Its first entry spends a free skill point.
	public EventTrigger button;
}
