// The example's input commands (one a line), as shared/DESIGN.md lists them; the tests use the same
// vocabulary. Each command writes what it did or shows to the given writer.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
	// Runs one command line; false for `quit`.
	public static bool Run(string line, TextWriter output)
	{
		var words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return true;
		string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
		switch (words[0])
		{
			case "frames":
				EngineHost.RunFrames(int.Parse(words[1]));
				break;
			case "click":
				output.WriteLine(EngineHost.Click(rest) ? "clicked " + rest : "no active button " + rest);
				break;
			case "axis":
				EngineHost.SetAxis(words[1], Number(words[2]));
				break;
			case "goto":
				Goto(rest, output);
				break;
			case "slide":
				var slider = GameObject.Find(words[1])?.GetComponent<Slider>();
				if (slider != null) slider.value = Number(words[2]);
				output.WriteLine(slider != null ? "slid " + words[1] + " to " + words[2] : "no active slider " + words[1]);
				break;
			case "mouse":
				EngineHost.SetMouse(int.Parse(words[1]), Number(words[2]), Number(words[3]));
				break;
			case "show":
				Show(rest, output);
				break;
			case "screen":
				foreach (var text in EngineHost.AllObjects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Text>()).Where(t => t != null && t.enabled && t.text.Length > 0))
					output.WriteLine(text.name + ": " + text.text);
				break;
			case "load":
				EngineHost.LoadScene(rest);
				break;
			case "quit":
				return false;
			default:
				output.WriteLine("unknown command: " + words[0]);
				break;
		}
		return true;
	}

	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	// Puts the player at an object, as walking there would: the next frame's triggers see the move.
	static void Goto(string name, TextWriter output)
	{
		var target = GameObject.Find(name);
		var player = GameObject.Find("FPSController");
		if (target == null || player == null)
		{
			output.WriteLine("no active object " + name);
			return;
		}
		player.transform.position = target.transform.position;
		EngineHost.RunFrames(1);
		output.WriteLine("at " + name + " " + player.transform.position);
	}

	static void Show(string name, TextWriter output)
	{
		var go = EngineHost.FindAny(name);
		if (go == null)
		{
			output.WriteLine("no object " + name);
			return;
		}
		output.WriteLine(name + (go.activeInHierarchy ? " active" : go.activeSelf ? " inactive (parent hidden)" : " inactive"));
		foreach (var text in go.GetComponentsInChildren<Text>(true).Where(t => t.text.Length > 0))
			output.WriteLine("  " + text.name + ": " + text.text);
	}
}
