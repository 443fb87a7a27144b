using System;

/// <summary>
/// Counts one quest event up to needChecks; text is its line in the mission window.
/// </summary>
[Serializable]
public class SubMission
{
	public string text;
	public Quest quest;
	public int needChecks;
	public int doneChecks;
}
