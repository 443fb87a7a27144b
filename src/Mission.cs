using System;
using System.Collections.Generic;

/// <summary>
/// One mission of the table (Resources/missions.json): its text, reward and submissions. Done when
/// every submission is done.
/// </summary>
[Serializable]
public class Mission
{
	public string title;
	public string description;
	public int xp;
	public int money;
	public List<SubMission> subMissions;
	public int doneSubmissions;
	public bool done;
}
