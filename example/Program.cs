// Starts the game as Unity would: loads the scene "game", then runs the input commands read from
// stdin (see README) until `quit` or the end of input.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		GameScene.Register();
		EngineHost.LoadScene("game");
		EngineHost.RunFrames(1);
		string line;
		while ((line = Console.ReadLine()) != null && Commands.Run(line, Console.Out)) { }
	}
}
