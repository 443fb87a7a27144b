using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts quest events for the current main mission and for every free mission. The tables come
/// from Resources/missions.json; GameSaver restores and saves the counts.
/// </summary>
public class MissionController : MonoBehaviour
{
	[Serializable]
	public class MissionTable
	{
		public List<Mission> missions;
		public List<Mission> freeMissions;
	}

	public List<Mission> missions;
	public List<Mission> freeMissions;
	public int currentMissionNumber;

	[Header("Mission window")]
	public Text titleText;
	public Text descriptionText;
	// One line per submission, e.g. "Collect wood 3/5"; unused lines are emptied.
	public Text[] progressTexts;

	[Header("Mission win window")]
	public Text winText;

	void Awake()
	{
		MissionTable table = JsonUtility.FromJson<MissionTable>(Resources.Load<TextAsset>("missions").text);
		missions = table.missions;
		freeMissions = table.freeMissions;
	}

	// Quest events count from the first Update on: GameSaver.LoadAll loots the saved items back in
	// GameController.Start, and those are no new events.
	bool counting;

	void Update()
	{
		counting = true;
		// The counts are loaded in GameController.Start, so the open window refreshes itself.
		GameObject window = GameController.Instance.missionWindow;
		if (window != null && window.activeInHierarchy)
			UpdateWindow();
	}

	public void CheckEvent(Quest quest)
	{
		if (!counting)
			return;
		if (currentMissionNumber < missions.Count && Advance(missions[currentMissionNumber], quest))
		{
			Mission mission = missions[currentMissionNumber];
			Reward(mission);
			if (winText != null)
				winText.text = mission.title + "\n+" + mission.xp + " XP  +" + mission.money;
			GameController.Instance.missionWinWindow.SetActive(true);
			currentMissionNumber++;
		}
		foreach (Mission mission in freeMissions)
		{
			if (Advance(mission, quest))
			{
				LootJournal.Instance.AddText(mission.title + " done");
				GameController.Instance.OpenSmallPointWindow(mission.xp, mission.money);
			}
		}
		UpdateWindow();
	}

	// Counts the quest on the open submissions; true when this completes the mission.
	bool Advance(Mission mission, Quest quest)
	{
		if (mission.done)
			return false;
		foreach (SubMission sub in mission.subMissions)
		{
			// Counts stop at needChecks: GameSaver takes a submission as done on equality only.
			if (sub.quest != quest || sub.doneChecks >= sub.needChecks)
				continue;
			sub.doneChecks++;
			if (sub.doneChecks == sub.needChecks)
				mission.doneSubmissions++;
		}
		mission.done = mission.doneSubmissions == mission.subMissions.Count;
		return mission.done;
	}

	void Reward(Mission mission)
	{
		GameController.Instance.playerData.PlayerXPAdd(mission.xp);
		GameController.Instance.GimmeMoney(mission.money);
	}

	void UpdateWindow()
	{
		if (titleText == null)
			return;
		Mission mission = currentMissionNumber < missions.Count ? missions[currentMissionNumber] : null;
		titleText.text = mission != null ? mission.title : "All missions done";
		descriptionText.text = mission != null ? mission.description : "";
		for (int i = 0; i < progressTexts.Length; i++)
		{
			SubMission sub = mission != null && i < mission.subMissions.Count ? mission.subMissions[i] : null;
			progressTexts[i].text = sub != null ? sub.text + " " + sub.doneChecks + "/" + sub.needChecks : "";
		}
	}
}
