/*
 * Survival tests for the player's stats, death and continue, the day and night clock with its
 * lighting, sleeping in beds, underwater effects, rain, damage zones, stat clamping, max stats, XP
 * levels and status texts. Each test starts play, sets fields on Player or Clock directly,
 * advances frames with Run, and reads the HUD through "screen" and "show" output or the fields
 * themselves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SurvivalTests : GameTest
{
	static DayNightSurvival Clock => GameController.Instance.daynight;

	/// <summary>
	/// True when the child named status under StatusIcons is active.
	/// </summary>
	static bool IconShown(string status) => Find("StatusIcons").transform.Find(status).gameObject.activeSelf;

	[Fact]
	public void StatsDrainOnTheHudAndDeathWaitsForContinue()
	{
		StartPlaying();
		// After 600 frames food has dropped by one point and health is still full.
		Run("frames 600");
		var screen = Run("screen");
		Assert.Contains("TextFood: 99/100", screen);
		Assert.Contains("TextHealth: 100/100", screen);

		// At 1 health, the radiation zone kills the player within 20 frames; the lose screen
		// pauses the game.
		Player.healthCurrent = 1;
		Player.warmcurrent = 10;
		Player.oxygenCurrent = 50;
		Run("goto RadiationZone", "frames 20");
		Assert.True(Find("ScreenLose").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(GameState.Lose, Player.gameState);

		// Continue resets health and oxygen to exactly 100, and warmth, food and max energy to
		// within 0.1 of 100.
		Run("click ButtonContinue", "frames 1");
		Assert.False(Find("ScreenLose").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(GameState.Play, Player.gameState);
		Assert.False(Game.soundMenu.isPlaying);
		Assert.Equal(100f, Player.healthCurrent);
		Assert.InRange(Player.warmcurrent, 99.9f, 100f);
		Assert.InRange(Player.fulnessCurrent, 99.9f, 100f);
		Assert.InRange(Player.maxEnergyCurrent, 99.9f, 100f);
		Assert.Equal(100f, Player.oxygenCurrent);
	}

	[Fact]
	public void TheClockTurnsDaysAndTheLightFollowsIt()
	{
		StartPlaying();
		// Sixty frames carry the clock from 179.5 across 180, where day 2's night begins.
		Clock.stime = 179.5f;
		Run("frames 60");
		Assert.InRange(Clock.stime, 180.5f, 181);
		var screen = Run("screen");
		Assert.Contains("DayCounter: DAY 2 Night", screen);
		Assert.Contains(": 2 days", screen);
		Assert.InRange(Clock.sun.intensity, 0, 0.01f);
		Assert.Equal(Clock.colorAmbNight.b, RenderSettings.ambientLight.b, 2);
		Assert.Equal(Clock.fogNightColor.b, RenderSettings.fogColor.b, 2);
		Assert.Equal(10, RenderSettings.fogStartDistance, 0);
		Assert.Equal(0.2f, Clock.skybox.GetFloat("_Exposure"), 2);

		// From 359.5 the clock crosses 360 into day 2's day, with full sun and day fog.
		Clock.stime = 359.5f;
		Run("frames 60");
		Assert.Contains("DayCounter: DAY 2 Day", Run("show DayCounter"));
		Assert.InRange(Clock.sun.intensity, 0.99f, 1);
		Assert.Equal(Clock.colorDay.b, Clock.sun.color.b, 2);
		Assert.Equal(Clock.fogDayColor.b, RenderSettings.fogColor.b, 2);
		Assert.Equal(60, RenderSettings.fogStartDistance, 0);
		Assert.Equal(1f, Clock.skybox.GetFloat("_Blend"), 2);
	}

	[Fact]
	public void ABedSleepsTheNightAwayAndRoughRestHalvesTheCap()
	{
		StartPlaying();
		Player.healthCurrent = 40;
		// Max energy set to 10 so the sleep's restore of the cap can be seen.
		Player.ChangeMaxEnergy(10);
		// Mission 4 is made current so the sleep counts toward its SleepOnBed submission.
		Game.missionController.currentMissionNumber = 4;
		Clock.stime = 100;
		// The sleep button is hidden until the player reaches the bed.
		Assert.Contains("ButtonSleep inactive", Run("show ButtonSleep"));
		Run("goto Bed");
		Assert.Contains("ButtonSleep active", Run("show ButtonSleep"));

		Run("click ButtonSleep", "frames 150");
		Assert.True(Find("TextSleeping").activeSelf);
		Assert.Equal(1f, Game.faderBlack1.color.a);
		// The sleep heals 25 once: 40 becomes 65.
		Assert.Equal(65f, Player.healthCurrent);
		Run("frames 160");
		Assert.False(Find("TextSleeping").activeSelf);
		Assert.Equal(0f, Game.faderBlack2.color.a);
		// The screen stays black for two seconds, yet the heal comes once.
		Assert.Equal(65f, Player.healthCurrent);
		Assert.InRange(Player.maxEnergyCurrent, 99.8f, 100);
		Assert.InRange(Player.energyCurrent, 99.8f, 100);
		// The clock has moved from 100 to between 214 and 215 after 310 frames of sleep.
		Assert.InRange(Clock.stime, 214, 215);
		Assert.Equal(1, Game.missionController.missions[4].subMissions.Single(s => s.quest == Quest.SleepOnBed).doneChecks);

		Player.ChangeMaxEnergy(20);
		// A hit at the current time keeps rough sleep unavailable.
		Player.lastHit = Time.time;
		Assert.Contains("ButtonRoughSleep inactive", Run("frames 1", "show ButtonRoughSleep"));
		Player.lastHit = -1000;
		// Even with no recent hit, rough sleep is unavailable at sea.
		Assert.Contains("ButtonRoughSleep inactive", Run("goto Sea", "show ButtonRoughSleep"));
		Assert.Contains("ButtonRoughSleep active", Run("goto Bed", "show ButtonRoughSleep"));
		float time = Clock.stime;
		Run("click ButtonRoughSleep", "frames 200");
		// Rough sleep leaves the cap at 50, half the full 100, with energy at that cap, and
		// advances the clock by 108 to 109.
		Assert.Equal(50f, Player.maxEnergyCurrent, 0);
		Assert.Equal(50f, Player.energyCurrent, 0);
		Assert.InRange(Clock.stime, time + 108, time + 109);
		// After a rough sleep the button is hidden again.
		Assert.Contains("ButtonRoughSleep inactive", Run("show ButtonRoughSleep"));

		// A bed the player builds offers sleep too.
		Object.Instantiate(Resources.Load<GameObject>("Prefabs/BBed"), new Vector3(30, 2, -30), Quaternion.identity);
		Assert.Contains("ButtonSleep active", Run("goto Sea", "goto BBed(Clone)", "show ButtonSleep"));
	}

	[Fact]
	public void UnderWaterSwapsFogOxygenAndSoundsRainStopsAndTheZoneHurts()
	{
		StartPlaying();
		var under = Player.underwaterCamera;
		var rain = Find("Rain").GetComponent<Rain>();
		var land = Find("FPSController").GetComponent<AudioSource>();
		var sea = Find("WaterAmbient").GetComponent<AudioSource>();
		Run("goto Sea", "frames 100");
		Assert.True(under.isUnder);
		Assert.Equal(under.fogColorUnder, RenderSettings.fogColor);
		Assert.Contains("OxygenBar active", Run("show OxygenBar"));
		Assert.True(Player.oxygenCurrent < 92);
		// The expected oxygen text rounds to the nearest whole number, by adding 0.5 and then
		// truncating.
		Assert.Contains("TextOxygen: " + (int)(Player.oxygenCurrent + 0.5f) + "/100", Run("show Stats"));
		Assert.True(under.GetComponent<AudioSource>().isPlaying);
		Assert.False(Game.soundMain.isPlaying);
		Assert.Equal((0f, 0.45f), (land.volume, sea.volume));
		Assert.True(rain.on);
		Assert.False(rain.prain.gameObject.activeSelf);
		Assert.False(rain.prain2.isPlaying);

		Run("goto Bed");
		Assert.False(under.isUnder);
		Assert.NotEqual(under.fogColorUnder, RenderSettings.fogColor);
		Assert.Contains("OxygenBar inactive", Run("show OxygenBar"));
		Assert.False(under.GetComponent<AudioSource>().isPlaying);
		Assert.True(Game.soundMain.isPlaying);
		Assert.Equal((0.45f, 0f), (land.volume, sea.volume));
		Assert.True(rain.prain.isPlaying);

		// With 0.5 left on the timer, rain ends within two frames and the timer restarts between
		// 30 and 179.
		rain.timer = 0.5f;
		Run("frames 2");
		Assert.False(rain.on || rain.prain.enableEmission);
		Assert.Equal(0f, rain.aus.volume);
		Assert.InRange(rain.timer, 30, 179);
		// The next expiry starts rain again, at full volume, with a timer between 30 and 59.
		rain.timer = 0.5f;
		Run("frames 26");
		Assert.True(rain.on && rain.prain2.enableEmission);
		Assert.Equal(1f, rain.aus.volume);
		Assert.InRange(rain.timer, 30, 59);
		// RandomRain flips it on its own clock: a dry spell of 60 to 240 s.
		var random = rain.GetComponent<RandomRain>();
		random.timer = 0.5f;
		Run("frames 1");
		Assert.False(rain.on);
		Assert.InRange(random.timer, 60, 240);

		float health = Player.healthCurrent;
		Run("goto RadiationZone", "frames 40");
		// Forty frames in the radiation zone cost exactly 4 health; after leaving, no more is
		// lost.
		Assert.Equal(health - 4, Player.healthCurrent);
		Run("goto Bed", "frames 50");
		Assert.Equal(health - 4, Player.healthCurrent);
	}

	[Fact]
	public void StatsClampAndEmptyStatsDrainHealth()
	{
		StartPlaying();
		Player.healthCurrent = 50;
		Player.fulnessCurrent = 0;
		Run("frames 50");
		// Food stays clamped at 0, and an empty food stat takes 1 health over 50 frames.
		Assert.Equal(0f, Player.fulnessCurrent);
		Assert.Equal(49f, Player.healthCurrent, 2);
		Player.warmcurrent = 0;
		Run("frames 50");
		// With warmth also empty, the next 50 frames take 2 health, from 49 to 47.
		Assert.Equal(47f, Player.healthCurrent, 2);
		Assert.InRange(Player.maxEnergyCurrent, 99.9f, 99.99f);

		// Health is clamped at its max of 100 however much is added.
		Player.ChangeHealth(500, false, false, "test");
		Assert.Equal(100f, Player.healthCurrent);
		Player.ChangeMaxEnergy(60);
		Player.ChangeEnergy(50);
		// Energy is clamped to the current cap of 60, and down to 0.
		Assert.Equal(60f, Player.energyCurrent);
		Player.ChangeEnergy(-500);
		Assert.Equal(0f, Player.energyCurrent);
		Player.oxygenCurrent = 99;
		Run("frames 10");
		Assert.Equal(100f, Player.oxygenCurrent);
	}

	[Fact]
	public void MaxStatsAddAndTheEnergyCapStaysUnderItsMaximum()
	{
		StartPlaying();
		int slots = InventoryBackpack.Instance.maxSize;
		// The result is 120 for health, energy and the energy cap's maximum, 110 for warmth and
		// food, and two more backpack slots.
		Player.ChangeMaxStats(20, 20, 10, 0, 10, 2);
		Assert.Equal((120f, 120f, 120f, 110f, 110f), (Player.healthMax, Player.energyMax, Player.maxEnergyMax, Player.warmmax, Player.fulnessMax));
		Assert.Equal(slots + 2, InventoryBackpack.Instance.maxSize);
		Player.ChangeMaxEnergy(500);
		Player.ChangeEnergy(500);
		// ChangeMaxEnergy and ChangeEnergy both stop at the raised maximum of 120.
		Assert.Equal((120f, 120f), (Player.maxEnergyCurrent, Player.energyCurrent));

		Player.ChangeMaxStats(-20, -20, -10, 0, -10, -2);
		// Removing the bonuses pulls the current cap and energy down from 120 to 100.
		Assert.Equal((100f, 100f), (Player.maxEnergyCurrent, Player.energyCurrent));
		Player.ChangeEnergy(50);
		Assert.Equal(100f, Player.energyCurrent);
		Assert.Equal(slots, InventoryBackpack.Instance.maxSize);
		Player.ChangeMaxEnergy(30);
		// ChangeMaxEnergy sets the cap to 30 rather than adding to it, and energy drops to the new
		// cap.
		Assert.Equal((30f, 30f), (Player.maxEnergyCurrent, Player.energyCurrent));
	}

	[Fact]
	public void XPAddsUpAndLevelsUpPastEachPeak()
	{
		StartPlaying();
		// Peak XP for levels 0 to 3 is 0, 100, 300 and 600.
		Assert.Equal(new[] { 0, 100, 300, 600 }, new[] { 0, 1, 2, 3 }.Select(Player.GetPeakXPLevel));
		int points = SkillController.Instance.availibleSkills;
		Player.PlayerXPAdd(99);
		// 99 XP leaves the player at level 1.
		Assert.Equal(1, Player.playerLVL);
		Player.PlayerXPAdd(551);
		// 99 + 551 = 650 XP passes the peaks 100, 300 and 600, giving three level-ups and three
		// skill points.
		Assert.Equal(4, Player.playerLVL);
		Assert.Equal(points + 3, SkillController.Instance.availibleSkills);
		var screen = Run("frames 1", "screen");
		Assert.Contains("TextXP: 650/1000", screen);
		Assert.Contains("TextLevel: 4", screen);
		// The bar shows progress inside the level: (650 - 600) / (1000 - 600) = 0.125.
		Assert.Equal(0.125f, Find("XPBar").GetComponent<UnityEngine.UI.Image>().fillAmount, 3);
	}

	[Fact]
	public void ANewDayComesAtMidnightNotAtTheNoonWrap()
	{
		StartPlaying();
		Clock.stime = 359.9f;
		// Each AddTime is followed by UpdateTime so the day counter text is refreshed.
		Clock.UpdateTime();
		Clock.AddTime(0.3f);
		Clock.UpdateTime();
		// 359.9 + 0.3 gives 107.9 and still day 1.
		Assert.Equal(107.9f, Clock.stime, 2);
		Assert.Equal("DAY 1 Night", Clock.dayCounter.text);
		Clock.AddTime(0.3f);
		Clock.UpdateTime();
		// The second 0.3 turns the day to 2, with h at 2.
		Assert.Equal((2, 2), (Clock.currentDay, Clock.h));
		Assert.Equal("DAY 2 Night", Clock.dayCounter.text);
	}

	[Fact]
	public void StatusesShowStrictlyInsideTheirRanges()
	{
		StartPlaying();
		var screen = Run("click ButtonInventory", "screen");
		Assert.Contains("Text: All right", screen);
		Assert.DoesNotContain("Text: Hungry", screen);

		Player.fulnessCurrent = 20;
		// Health 29.9 is just under 30 and shows Wounded; food 20 is not below 20, so Hungry does
		// not show.
		Player.healthCurrent = 29.9f;
		// The inventory is reopened so the status text is rebuilt from the new values.
		screen = Run("click ButtonCloseInventory", "click ButtonInventory", "screen");
		Assert.Contains("Text: Wounded", screen);
		Assert.DoesNotContain("Text: Hungry", screen);
		Assert.DoesNotContain("Text: All right", screen);

		// The reverse: food 19.9 shows Hungry, and health exactly 30 does not show Wounded.
		Player.fulnessCurrent = 19.9f;
		Player.healthCurrent = 30;
		screen = Run("click ButtonCloseInventory", "click ButtonInventory", "screen");
		Assert.Contains("Text: Hungry", screen);
		Assert.DoesNotContain("Text: Wounded", screen);

		// After 50 frames the HUD icons match the statuses shown in the inventory.
		Run("click ButtonCloseInventory", "frames 50");
		Assert.True(IconShown("Hungry"));
		Assert.False(IconShown("Wounded"));
	}
}
