using UnityEngine;

/// <summary>
/// The drop-down menu; keep this on an active object, since Instance finds active ones only.
/// </summary>
public class DropDownMenu : MonoBehaviour
{
	static DropDownMenu _instance;

	public static DropDownMenu Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<DropDownMenu>();
			}
			return _instance;
		}
	}

	public GameObject window;

	public void CloseWindow()
	{
		window.SetActive(false);
	}
}
