using UnityEngine;
using Analytics;

/// <summary>
/// The player's stats, XP and level; lives on the GameController object.
/// StatusController reads the stats by reflection, so they stay public float fields.
/// </summary>
public class PlayerData : MonoBehaviour
{
	[Header("Stats")]
	public float healthCurrent = 100, healthMax = 100;
	public float energyCurrent = 100, energyMax = 100;
	// The energy cap: energy cannot rise above maxEnergyCurrent; rest and sleep raise it.
	public float maxEnergyCurrent = 100, maxEnergyMax = 100;
	public float waterCurrent = 100, waterMax = 100;
	public float oxygenCurrent = 100, oxygenMax = 100;
	public float fulnessCurrent = 100, fulnessMax = 100;
	public float warmcurrent = 100, warmmax = 100;
	// Saved and loaded by GameSaver; nothing else in this version changes it.
	public float warm2Current;
	public float lastHealth = 100;
	// Time.time of the last hit; far in the past at start.
	public float lastHit = -1000;

	[Header("Progress")]
	public int scores;
	public int playerXP;
	public int playerLVL = 1;
	public int playerXPtogetLVL;
	public int playerXPtogetLVLprev;
	// XP of level n is levelXPStep * n * (n + 1) / 2: 100, 300, 600, ...
	public int levelXPStep = 100;

	public GameState gameState = GameState.Play;
	// The recipe list the craft window opens with.
	public RecipeList recList = RecipeList.Tools;

	[Header("References")]
	public Animator redEffectAnimator;
	public UnderwaterCamera underwaterCamera;
	public StatBar barOxygen;

	[Header("Rates per second")]
	public float fulnessDrain = 0.05f;
	public float warmDrain = 0.03f;
	public float warmRefillNearFire = 1f;
	public float maxEnergyDrain = 0.02f;
	public float energyRegen = 2f;
	public float oxygenDrain = 5f;
	public float oxygenRefill = 20f;
	// Health lost per second for each of fulness, warmth and oxygen that is empty.
	public float healthDrain = 1f;

	[Header("Skill counters per point spent")]
	public float healthSkillRate = 0.001f;
	public float energySkillRate = 0.001f;
	public float starveSkillRate = 0.001f;

	// Sum of the worn clothes' WarmCoaf; slows the warmth drain.
	float warmCoaf;

	void Awake()
	{
		playerXPtogetLVL = GetPeakXPLevel(playerLVL);
		playerXPtogetLVLprev = GetPeakXPLevel(playerLVL - 1);
	}

	/// <summary>
	/// Total XP needed to reach level + 1; 0 for level 0.
	/// </summary>
	public int GetPeakXPLevel(int level)
	{
		return level <= 0 ? 0 : levelXPStep * level * (level + 1) / 2;
	}

	public void PlayerXPAdd(int xp)
	{
		playerXP += xp;
		while (playerXP >= playerXPtogetLVL)
		{
			MonoSingleton<Flurry>.Instance.EndLogEvent("Timed-Event Level " + playerLVL);
			playerLVL++;
			MonoSingleton<Flurry>.Instance.BeginLogEvent("Timed-Event Level " + playerLVL);
			playerXPtogetLVLprev = GetPeakXPLevel(playerLVL - 1);
			playerXPtogetLVL = GetPeakXPLevel(playerLVL);
			// Each level gives a free skill point.
			SkillController.Instance.availibleSkills++;
			SkillController.Instance.UpdateInterface();
		}
	}

	public void ChangeEnergy(float delta)
	{
		float old = energyCurrent;
		energyCurrent = Mathf.Clamp(energyCurrent + delta, 0, maxEnergyCurrent);
		if (energyCurrent < old)
			SkillController.Instance.AddEnergy((old - energyCurrent) * energySkillRate);
	}

	/// <summary>
	/// Sets the energy cap; energy is kept under it.
	/// </summary>
	public void ChangeMaxEnergy(float value)
	{
		maxEnergyCurrent = Mathf.Clamp(value, 0, maxEnergyMax);
		energyCurrent = Mathf.Min(energyCurrent, maxEnergyCurrent);
	}

	/// <summary>
	/// recordHit sets lastHit (which delays resting); playEffect fires the red effect's "Hit"
	/// trigger. source names the cause, for logs only.
	/// </summary>
	public void ChangeHealth(float amount, bool recordHit, bool playEffect, string source)
	{
		lastHealth = healthCurrent;
		healthCurrent = Mathf.Clamp(healthCurrent + amount, 0, healthMax);
		if (amount < 0)
		{
			SkillController.Instance.AddHealth((lastHealth - healthCurrent) * healthSkillRate);
			if (recordHit)
				lastHit = Time.time;
			if (playEffect && redEffectAnimator)
				redEffectAnimator.SetTrigger("Hit");
		}
		CheckLose(source);
	}

	/// <summary>
	/// Adds to the maxima (negative values take clothes off); bag slots widen the backpack.
	/// </summary>
	public void ChangeMaxStats(float health, float energy, float warm, float warmCoaf, float fulness, int bagSlots)
	{
		healthMax += health;
		healthCurrent = Mathf.Min(healthCurrent, healthMax);
		energyMax += energy;
		maxEnergyMax += energy;
		energyCurrent = Mathf.Min(energyCurrent, energyMax);
		// Keeps the cap (and energy under it) within a lowered maxEnergyMax.
		ChangeMaxEnergy(maxEnergyCurrent);
		warmmax += warm;
		warmcurrent = Mathf.Min(warmcurrent, warmmax);
		this.warmCoaf += warmCoaf;
		fulnessMax += fulness;
		fulnessCurrent = Mathf.Min(fulnessCurrent, fulnessMax);
		if (bagSlots != 0)
		{
			InventoryBackpack.Instance.maxSize += bagSlots;
			InventoryBackpack.Instance.UpdateEmptyButtons();
		}
	}

	/// <summary>
	/// Applies food as value / Get3xValue(Cooking): the value grows with the cooking skill, and
	/// GameController.Eat shows the same amount in the journal.
	/// </summary>
	public void ChangeStats(FoodStats food)
	{
		float k = SkillController.Instance.Get3xValue(Skills.Cooking);
		float scale = k > 0 ? 1f / k : 1f;
		fulnessCurrent = Mathf.Clamp(fulnessCurrent + food.fulnessAmount * scale, 0, fulnessMax);
		ChangeHealth(food.healingAmount * scale, false, false, "food");
	}

	/// <summary>
	/// Called every FixedUpdate; uses scaled time, so nothing drains while paused.
	/// </summary>
	public void UpdateStats()
	{
		// RecurrectPlayer refills health but leaves the state at Lose.
		if (gameState == GameState.Lose && healthCurrent > 0)
			gameState = GameState.Play;

		float dt = Time.deltaTime;
		float fulnessLost = Mathf.Min(fulnessCurrent, fulnessDrain * dt);
		fulnessCurrent -= fulnessLost;
		if (fulnessLost > 0)
			SkillController.Instance.AddStarve(fulnessLost * starveSkillRate);

		warmcurrent = Mathf.Max(0, warmcurrent - warmDrain / (1 + Mathf.Max(0, warmCoaf)) * dt);
		// A placed campfire in reach (canCook) warms the player.
		if (GameController.Instance.canCook)
			warmcurrent = Mathf.Min(warmmax, warmcurrent + warmRefillNearFire * dt);

		ChangeMaxEnergy(maxEnergyCurrent - maxEnergyDrain * dt);
		ChangeEnergy(energyRegen * dt);

		bool under = underwaterCamera && underwaterCamera.isUnder;
		oxygenCurrent = Mathf.Clamp(oxygenCurrent + (under ? -oxygenDrain : oxygenRefill) * dt, 0, oxygenMax);
		if (barOxygen)
		{
			barOxygen.SetMax(oxygenMax);
			barOxygen.SetCurrent(oxygenCurrent);
		}

		int empty = (fulnessCurrent <= 0 ? 1 : 0) + (warmcurrent <= 0 ? 1 : 0) + (oxygenCurrent <= 0 ? 1 : 0);
		if (empty > 0 && dt > 0)
			ChangeHealth(-healthDrain * empty * dt, false, false, "starve");

		if (redEffectAnimator)
			redEffectAnimator.SetFloat("Health", healthCurrent);
		CheckLose("unknown");
	}

	/// <summary>
	/// Health at 0 loses the game once: lose screen, pause, joystick hidden, player inactive.
	/// </summary>
	void CheckLose(string source)
	{
		if (healthCurrent > 0 || gameState == GameState.Lose)
			return;
		Debug.Log("Player died: " + source);
		var gc = GameController.Instance;
		gc.ScreenLose.SetActive(true);
		// Paused as RecurrectPlayer undoes it (timeScale only, not SetPause's sounds).
		Time.timeScale = 0;
		gc.HideJOY();
		gc.playerController.isActive = false;
		gameState = GameState.Lose;
	}
}
