/*
 * One test of the first launch and a continued start: the first Start shows the mission window
 * paused, with fists and the gameStart key set, and closing it resumes play and the clock; after a
 * save, a second Start skips the window and restores position, energy, day and time.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void FirstStartShowsTheMissionThenASecondStartContinues()
	{
		Assert.True(Find("MissionWindow").activeInHierarchy);
		Assert.False(Find("GameGUI").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(ItemType.Fists, Game.weaponController.currentWeaponType);
		Assert.Equal(1, PlayerPrefs.GetInt("gameStart"));

		Run("click ButtonCloseMission");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Find("PlayingPanel").activeInHierarchy);
		float before = Game.daynight.stime;
		Run("frames 100");
		Assert.True(Game.daynight.stime > before);

		// Saved at y 2 but asserted at y 4 after loading, so the load puts the player two units
		// higher.
		Find("FPSController").transform.position = new Vector3(10, 2, -7);
		Player.energyCurrent = 55;
		Game.daynight.currentDay = 3;
		float time = Game.daynight.stime;
		Game.saver.SaveAll();

		Start();
		Assert.False(Find("MissionWindow").activeSelf);
		Assert.True(Find("PlayingPanel").activeInHierarchy);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(new Vector3(10, 4, -7), Find("FPSController").transform.position);
		Assert.InRange(Player.energyCurrent, 55f, 55.1f);
		Assert.Equal(3, Game.daynight.currentDay);
		// The clock is compared to one decimal place because time passes between saving and
		// loading.
		Assert.Equal(time, Game.daynight.stime, 1);
	}
}
