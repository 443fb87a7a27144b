// Runs the game as the example does: the scene "game" and the example's input commands, in a fresh
// data folder (GAME_DATA_PATH) per test. The engine stand-in is one global state, so tests run one
// at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	static bool registered;
	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath);
		Start();
	}

	// Starts (or restarts) the game with the saved state of this test's folder.
	protected void Start()
	{
		if (!registered)
		{
			GameScene.Register();
			registered = true;
		}
		EngineHost.Reset();
		EngineHost.LoadScene("game");
		EngineHost.RunFrames(1);
	}

	// A first start, then the mission window closed: the game is playing.
	protected void StartPlaying()
	{
		Run("click ButtonCloseMission", "frames 1");
	}

	protected string Run(params string[] lines)
	{
		var output = new StringWriter();
		foreach (var line in lines) Commands.Run(line, output);
		return output.ToString();
	}

	protected static GameController Game => GameController.Instance;
	protected static PlayerData Player => GameController.Instance.playerData;
	protected static GameObject Find(string name) => EngineHost.FindAny(name);

	public void Dispose()
	{
		EngineHost.Reset();
		if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
	}
}
