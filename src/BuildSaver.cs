using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Records the placed buildings, saves them to PlayerPrefs and rebuilds them on start.
/// </summary>
public class BuildSaver : MonoBehaviour
{
	static BuildSaver _instance;

	public static BuildSaver Instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType<BuildSaver>();
			return _instance;
		}
	}

	[Serializable]
	public class Build
	{
		public ItemType type;
		public Transform transform;
	}

	// Searched by PlayerController.GetCraftingObject.
	public List<Build> builds = new List<Build>();

	void Start()
	{
		int count = PlayerPrefs.GetInt("BuildCount", 0);
		for (int i = 0; i < count; i++)
		{
			string key = "Build" + i;
			var type = (ItemType)PlayerPrefs.GetInt(key + "Type");
			var stats = ItemsSetup.Instance.GetStats(type);
			if (stats == null || !stats.prefab)
				continue;
			var go = Instantiate(stats.prefab, GetVector(key + "P"), Quaternion.Euler(GetVector(key + "R")));
			go.transform.localScale = GetVector(key + "S");
			// Shown placed, as Creator.CreateObj does.
			var setOff = go.GetComponentInChildren<SetOff>();
			if (setOff)
				setOff.setObject.SetActive(true);
			builds.Add(new Build { type = type, transform = go.transform });
		}
	}

	public void AddBuild(ItemType type, Transform tr)
	{
		builds.Add(new Build { type = type, transform = tr });
		SaveAllBuilds();
	}

	/// <summary>
	/// Saves the count, then the type, position, rotation and scale of each build still present.
	/// </summary>
	public void SaveAllBuilds()
	{
		builds.RemoveAll(b => !b.transform);
		PlayerPrefs.SetInt("BuildCount", builds.Count);
		for (int i = 0; i < builds.Count; i++)
		{
			string key = "Build" + i;
			PlayerPrefs.SetInt(key + "Type", (int)builds[i].type);
			SetVector(key + "P", builds[i].transform.position);
			SetVector(key + "R", builds[i].transform.eulerAngles);
			SetVector(key + "S", builds[i].transform.localScale);
		}
	}

	static void SetVector(string key, Vector3 v)
	{
		PlayerPrefs.SetFloat(key + "X", v.x);
		PlayerPrefs.SetFloat(key + "Y", v.y);
		PlayerPrefs.SetFloat(key + "Z", v.z);
	}

	static Vector3 GetVector(string key)
	{
		return new Vector3(PlayerPrefs.GetFloat(key + "X"), PlayerPrefs.GetFloat(key + "Y"), PlayerPrefs.GetFloat(key + "Z"));
	}
}
