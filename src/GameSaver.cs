/*
 * Saves the player's game state to PlayerPrefs and restores it from there. LoadAll reads back the
 * keys that SaveAll writes: player stats, day and time, items, weapons, clothes, skills, missions,
 * position, star points and the hot panel. The fog-of-war mask is kept in a file rather than in
 * PlayerPrefs. Both methods use the controllers that Start caches from GameController, so they
 * only work once Start has run. DeleteAll wipes the store but keeps score, XP, level and skills,
 * then Update runs the given callback after a short delay. Update also autosaves every saveEvery
 * seconds while isSaving is true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Analytics;

public class GameSaver : MonoBehaviour
{
	/// <summary>
	/// Seconds of scaled game time between autosaves. Update counts them only while isSaving is
	/// true, so the default of 180 means one save every three minutes of unpaused play.
	/// </summary>
	public float saveEvery = 180;
	/// <summary>
	/// A value of -1 means no replay is pending. DeleteAll sets it to 0, and Update then adds
	/// unscaled seconds until the value passes 0.7 and replayAction runs.
	/// </summary>
	float timeBeforeReplay = -1;
	
	GameController gm;
	
	PlayerData pd;
	WeaponController weaponController;
	ClothController clothController;
	SkillController skillController;
	
	public bool isSaving;
	float timer;
	
	/// <summary>
	/// The callback given to DeleteAll, which Update calls once after the delay.
	/// </summary>
	UnityEngine.Events.UnityAction replayAction;
	
	//Loader & saver
	
	public void LoadAll()
	{
		// Every read falls back to a default when its key is missing. On an empty store this gives
		// level 1, day 1, 100 energy and 100% health.
		print("LOAD ALL");
		
		pd.playerXP = PlayerPrefs.GetInt("playerXP",0);
		pd.playerLVL = PlayerPrefs.GetInt("playerLVL",1);
		
		// Closes the timed analytics events for levels 1 through 19, then opens the one for the
		// loaded level.
		for (int i = 1; i < 20; i++)
			MonoSingleton<Flurry>.Instance.EndLogEvent ("Timed-Event Level "+i);
		MonoSingleton<Flurry>.Instance.BeginLogEvent ("Timed-Event Level "+pd.playerLVL);
		
		pd.playerXPtogetLVL = pd.GetPeakXPLevel(pd.playerLVL);
		pd.playerXPtogetLVLprev = pd.GetPeakXPLevel(pd.playerLVL - 1);
		pd.PlayerXPAdd(0);
				
		if (PlayerPrefs.HasKey("scores"))
		{
			print("HAS KEY");
		}
		
		pd.scores = PlayerPrefs.GetInt ("scores", 0);
		
		float dayTime;
		// Uses the saved time of day when there is one, otherwise the offset set on the
		// DayNightSurvival scene object. UpdateTime runs only after both currentDay and stime are
		// set.
		if (PlayerPrefs.HasKey("daytime"))
			dayTime = PlayerPrefs.GetFloat("daytime",1);
		else dayTime = GameObject.Find("DayNightSurvival").GetComponent<DayNightSurvival>().offsetDayInGrad;
		
		
		GameController.Instance.daynight.currentDay = PlayerPrefs.HasKey("Day")? PlayerPrefs.GetInt("Day") : 1;
		
		GameController.Instance.daynight.stime = dayTime;
			
		GameController.Instance.daynight.UpdateTime();
		// Defaults to the backpack's current size when no key exists.
		InventoryBackpack.Instance.maxSize = PlayerPrefs.GetInt("InventoryMaxSize", InventoryBackpack.Instance.maxSize); 
		
		// Every ItemType is looted, with a count of 0 for types that have no saved key.
		foreach(ItemType it in Enum.GetValues(typeof(ItemType)))
		{
			LoadItem(it, true);
		}
		
		// Keys use the array index, so the weapons array must keep the same order between saving
		// and loading. A missing durability key means full durability.
		for (int i=0; i<weaponController.weapons.Length; i++)
		{
			weaponController.weapons[i].durability = PlayerPrefs.GetFloat("WeaponDurability"+i,weaponController.weapons[i].durabilityMax);
			weaponController.weapons[i].isEnchanted = PlayerPrefs.GetInt("WeaponEnchanted"+i,0)==1;
		}
		foreach (SkillController.Skill s in skillController.skills)
		{
			s.level = PlayerPrefs.GetInt("skill"+s.skillType.ToString()+"Level", 0);
			s.steps = PlayerPrefs.GetInt("skill"+s.skillType.ToString()+"Step", 0);
		}
		skillController.availibleSkills = PlayerPrefs.GetInt("AvailibleSkills", 0);
		
		skillController.healthCounter = PlayerPrefs.GetFloat("skillHealthCounter", 0);
		skillController.energyCounter = PlayerPrefs.GetFloat("skillEnergyCounter", 0);
		skillController.starveCounter = PlayerPrefs.GetFloat("skillStarveCounter", 0);
		
		// load missions
		MissionController missionController = GameController.Instance.missionController;
		missionController.currentMissionNumber = PlayerPrefs.GetInt("CurrentMission");
		
		// Sub-mission keys are built from the mission index and the sub-mission index, for example
		// "Mission2_sm0". A sub-mission counts as done only when doneChecks equals needChecks
		// exactly, and a mission is marked done once all of its sub-missions count.
		for (int i=0; i<missionController.missions.Count; i++)
		{
			var mis = missionController.missions[i];
			for (int j2=0; j2<mis.subMissions.Count; j2++)
			{
				mis.subMissions[j2].doneChecks = PlayerPrefs.GetInt("Mission"+i+"_sm"+j2);
				if (mis.subMissions[j2].doneChecks == mis.subMissions[j2].needChecks)
					mis.doneSubmissions ++;
			}
			if (mis.doneSubmissions == mis.subMissions.Count)
				mis.done = true;
		}
		
		// Free missions are read the same way, with the prefix "FreeMission".
		for (int i=0; i<missionController.freeMissions.Count; i++)
		{
			var mis = missionController.freeMissions[i];
			for (int j2=0; j2<mis.subMissions.Count; j2++)
			{
				mis.subMissions[j2].doneChecks = PlayerPrefs.GetInt("FreeMission"+i+"_sm"+j2);
				if (mis.subMissions[j2].doneChecks == mis.subMissions[j2].needChecks)
					mis.doneSubmissions ++;
			}
			if (mis.doneSubmissions == mis.subMissions.Count)
				mis.done = true;
		}
		
		// This runs before health is read further down, so lastHealth holds the value from before
		// loading.
		pd.lastHealth = pd.healthCurrent;
		
		pd.maxEnergyCurrent = PlayerPrefs.GetInt("MaxEnergy",100);
		pd.energyCurrent = PlayerPrefs.GetInt("Energy",100);
		pd.fulnessCurrent = PlayerPrefs.GetInt("Fullnes",100);
		pd.warmcurrent = PlayerPrefs.GetInt("Warm",100);
		pd.warm2Current = PlayerPrefs.GetInt("Warm2",0);	

		// The position is restored only when all six keys exist. The stored Y gets 1 added here
		// and another 1 from the offset below, so a saved Y of 10 places the controller at 12.
		if (PlayerPrefs.HasKey("PPX") && PlayerPrefs.HasKey("PPY") && PlayerPrefs.HasKey("PPZ")
			&& PlayerPrefs.HasKey("PRX") && PlayerPrefs.HasKey("PRY") && PlayerPrefs.HasKey("PRZ"))
		{
			var p = new Vector3(PlayerPrefs.GetInt("PPX"), PlayerPrefs.GetInt("PPY")+1, PlayerPrefs.GetInt("PPZ"));
			var r = new Vector3(PlayerPrefs.GetInt("PRX"), PlayerPrefs.GetInt("PRY"), PlayerPrefs.GetInt("PRZ"));
			
			GameObject.Find("FPSController").transform.position = p + new Vector3(0,1,0);
			GameObject.Find("FPSController").transform.rotation = Quaternion.Euler( r );		
		}		
		
		foreach (Slot w in Enum.GetValues(typeof(Slot))) 
		{
			if (PlayerPrefs.HasKey(w.ToString()))
			{
				// Each slot key holds the name of a cloth item type. ItemsSetup turns it back into
				// a type, and LoadWear puts it on.
				gm.LoadWear (ItemsSetup.Instance.GetType(PlayerPrefs.GetString (w.ToString ())));
			}
		}
		
		int j=0;
		// Cloth durability keys follow the worn clothes in slot order, so they are read once the
		// saved clothes are worn again.
		foreach (var cl in new SortedDictionary<Slot, Cloth>(clothController.weared).Values)
		{
			// A missing key means full durability. For example, with two pieces worn, the one in
			// the lower-valued slot reads ClothDurability0.
			cl.Durability = PlayerPrefs.GetFloat("ClothDurability"+j, cl.Stats.DurabilityMax);
			j++;
		}
		// Armor is recomputed only after every worn piece has its loaded durability.
		clothController.UpdateArmor();
		
		// Health is stored as a whole percentage of the maximum. A saved 75 with healthMax 200
		// gives 150.
		float health = PlayerPrefs.GetInt("Health",100) * 0.01f;
		health *= pd.healthMax;
		pd.healthCurrent = health; 
		
		//Backpack
		InventoryBackpack.Instance.maxSize = PlayerPrefs.GetInt("InventoryMaxSize",24);

		// fog of war
		gm.fog.LoadMask(GameController.Instance.LoadTextureFromFile("fogOfWar"));
		
		FlyingStarPoint[] stars = FindObjectsOfType<FlyingStarPoint>();
		foreach (var star in stars)
		{
			// The default is the star's current type, so stars with no saved key keep their scene
			// state.
			var tp = (MapPointHolder.MapPointType)PlayerPrefs.GetInt ("StarPoint" + star.ident, (int)star.mapaPoint.type);
			star.mapaPoint.ChangeTo (tp);
			star.UpdateState();
		}
		
		//InventoryHotPanel
		var invHotPan = InventoryHotPanel.Instance;
		var hotcount = PlayerPrefs.GetInt ("FastAccessCount", 0);
		// Looting the items back filled the bar in item order; it is emptied for the saved one.
		invHotPan.Clear();
		for (int i=0; i<hotcount; i++)
		{
			ItemType t = (ItemType)PlayerPrefs.GetInt("FastAccess"+i.ToString(), 0);
			// The indexer throws if the saved type is missing from the backpack dictionary. The
			// hot panel therefore depends on the items looted earlier in this method.
			InventoryHotPanel.Instance.AddItem(InventoryBackpack.Instance.itemsDictionary[t]);
		}

	}
	
	void LoadItem(ItemType it, bool hidden)
	{
		int itemsCount;
		// The key uses the enum's integer value, so an ItemType whose value is 5 is stored under
		// "item5".
		itemsCount = PlayerPrefs.HasKey("item"+((int)it)) ? PlayerPrefs.GetInt("item"+((int)it), 0) : 0;
		
		gm.LootTheItem(it,itemsCount,hidden);
	}
	
	public void SaveAll()
	{
		print("SAVE ALL");
		var p = GameObject.Find("FPSController").transform.position;
		var r = GameObject.Find("FPSController").transform.rotation.eulerAngles;
		// Casting to int truncates toward zero, so x = 3.7 is saved as 3 and -3.7 as -3. Rotation
		// angles lose their fraction the same way.
		PlayerPrefs.SetInt("PPX", (int)p.x);
		PlayerPrefs.SetInt("PPY", (int)p.y);
		PlayerPrefs.SetInt("PPZ", (int)p.z);
		PlayerPrefs.SetInt("PRX", (int)r.x);
		PlayerPrefs.SetInt("PRY", (int)r.y);
		PlayerPrefs.SetInt("PRZ", (int)r.z);
		
		PlayerPrefs.SetInt ("Day", gm.daynight.currentDay);
		
		
		PlayerPrefs.SetInt ("scores", pd.scores);
		PlayerPrefs.SetInt ("playerXP", pd.playerXP);
		PlayerPrefs.SetInt ("playerLVL", pd.playerLVL);
		
		PlayerPrefs.SetFloat("daytime", GameObject.Find("DayNightSurvival").GetComponent<DayNightSurvival>().stime);
		
		// Health is saved as a truncated percentage. For example, 149.9 of a 200 maximum gives
		// 74.95, which is stored as 74.
		var hp = pd.healthCurrent*100.0f;
		hp /= pd.healthMax;
		
		PlayerPrefs.SetInt("Health", (int)hp);
		PlayerPrefs.SetInt("Energy", (int)pd.energyCurrent);
		PlayerPrefs.SetInt("MaxEnergy", (int)pd.maxEnergyCurrent);
		PlayerPrefs.SetInt("Fullnes", (int)pd.fulnessCurrent);
		PlayerPrefs.SetInt("Warm", (int)pd.warmcurrent);	
		PlayerPrefs.SetInt("Warm2", (int)pd.warm2Current);	
		
		PlayerPrefs.SetInt ("InventoryMaxSize", InventoryBackpack.Instance.maxSize); 
		
		for (int i=0; i<weaponController.weapons.Length; i++)
		{
			PlayerPrefs.SetFloat("WeaponDurability"+i, weaponController.weapons[i].durability);
			PlayerPrefs.SetInt("WeaponEnchanted"+i, weaponController.weapons[i].isEnchanted ? 1:0);
		}
		int j=0;
		// Sorting by Slot gives the same order LoadAll uses, so ClothDurability indices line up on
		// both sides.
		foreach (var cl in new SortedDictionary<Slot, Cloth>(clothController.weared).Values)
		{
			PlayerPrefs.SetFloat("ClothDurability"+j, cl.Durability);
			j++;
		}
		foreach (SkillController.Skill s in skillController.skills)
		{
			PlayerPrefs.SetInt("skill"+s.skillType.ToString()+"Level", s.level);
			PlayerPrefs.SetInt("skill"+s.skillType.ToString()+"Step", s.steps);
		}
		// Reads from SkillController.Instance, which is also the object Start caches into
		// skillController.
		PlayerPrefs.SetInt("AvailibleSkills", SkillController.Instance.availibleSkills);
		
		PlayerPrefs.SetFloat("skillHealthCounter", skillController.healthCounter);
		PlayerPrefs.SetFloat("skillEnergyCounter", skillController.energyCounter);
		PlayerPrefs.SetFloat("skillStarveCounter", skillController.starveCounter);
		
		// save missions
		MissionController missionController = GameController.Instance.missionController;
		PlayerPrefs.SetInt("CurrentMission", missionController.currentMissionNumber);
		
		// Only doneChecks is saved. LoadAll rebuilds the done counts and flags from it.
		for (int i=0; i<missionController.missions.Count; i++)
		{
			var mis = missionController.missions[i];
			for (int j2=0; j2<mis.subMissions.Count; j2++)
				PlayerPrefs.SetInt("Mission"+i+"_sm"+j2, mis.subMissions[j2].doneChecks);
		}
		
		for (int i=0; i<missionController.freeMissions.Count; i++)
		{
			var mis = missionController.freeMissions[i];
			for (int j2=0; j2<mis.subMissions.Count; j2++)
				PlayerPrefs.SetInt("FreeMission"+i+"_sm"+j2, mis.subMissions[j2].doneChecks);
		
		}
		
		// Every ItemType is written, with 0 for items not held, so each item key has a value on
		// the next load.
		foreach (ItemType i in Enum.GetValues(typeof(ItemType)))
		{
			SaveItem(i);
		}
		
		// Empty slots have their key removed, so LoadAll's HasKey check skips them and clothes
		// that were taken off are not put back on.
		foreach(Slot w in Enum.GetValues(typeof(Slot)))
		{
			if (clothController.weared.ContainsKey (w))
			{
				PlayerPrefs.SetString( w.ToString(), clothController.weared[w].Stats.type.ToString() );
			}
			else
			{
				PlayerPrefs.DeleteKey(w.ToString());
			} 
		}
		
		GameController.Instance.SaveTextureToFile(gm.fog.mask, "fogOfWar");
		
		// save StarPoints
		FlyingStarPoint[] stars = FindObjectsOfType<FlyingStarPoint>();
		// Counts the stars whose type is BigStar_Full or BigStar_Empty. LoadAll does not read this
		// total.
		int starPoints = 0;
		foreach (var star in stars)
		{
			PlayerPrefs.SetInt ("StarPoint" + star.ident, (int)star.mapaPoint.type);
			
			if (star.mapaPoint.type == MapPointHolder.MapPointType.BigStar_Full || 
				star.mapaPoint.type == MapPointHolder.MapPointType.BigStar_Empty )
				starPoints ++;			
		}
		PlayerPrefs.SetInt("StarPoints", starPoints);
		
		//Save Fast Access Panel
		var invHotPanel = InventoryHotPanel.Instance;
		var count = 0;
		// Keys are numbered in the dictionary's enumeration order, and the count lets LoadAll know
		// how many to read.
		foreach (var it in invHotPanel.itemsDictionary)
		{
			PlayerPrefs.SetInt ("FastAccess" + count, (int) it.Key);			
			count ++;
		}
		PlayerPrefs.SetInt ("FastAccessCount", count);
	}
	
	void SaveItem(ItemType it)
	{
		int itemsCount;
		// Writes 0 when the item is absent or its count is not positive.
		if (InventoryBackpack.Instance.HaveItem(it) && InventoryBackpack.Instance.GetItemCount(it) > 0)
		{
			itemsCount = InventoryBackpack.Instance.GetItemCount(it);
		}
		else itemsCount = 0;
		
		PlayerPrefs.SetInt("item"+((int)it), itemsCount);
	}
	
	/// <summary>
	/// Copies score, XP, level, skills and skill counters into locals, wipes the whole store, and
	/// writes those values back. Everything else, including position, items, missions and worn
	/// clothes, is lost. At the end it starts the countdown that calls action from Update.
	/// </summary>
	public void DeleteAll(UnityEngine.Events.UnityAction action)
	{
		replayAction = action;
		
		int scores = pd.scores;
		
		int level = pd.playerLVL;
		int xp = pd.playerXP;
		
		Dictionary<string, int> skills = new Dictionary<string, int>();
		
		foreach (SkillController.Skill s in skillController.skills)
		{
			skills.Add("skill"+s.skillType.ToString()+"Level", s.level);
			skills.Add("skill"+s.skillType.ToString()+"Step", s.steps);
		}
		
		int availibleSkills = SkillController.Instance.availibleSkills;
		
		float healthCounter = skillController.healthCounter;
		float energyCounter = skillController.energyCounter;
		float starveCounter = skillController.starveCounter;
		
		PlayerPrefs.DeleteAll();
		
		PlayerPrefs.SetInt("scores", scores);
		
		PlayerPrefs.SetInt("playerXP", xp);
		PlayerPrefs.SetInt("playerLVL", level);
		
		foreach (var item in skills)
		{
			PlayerPrefs.SetInt(item.Key, item.Value);
		}
		
		PlayerPrefs.SetInt("AvailibleSkills", availibleSkills);
		
		PlayerPrefs.SetFloat("skillHealthCounter", healthCounter);
		PlayerPrefs.SetFloat("skillEnergyCounter", energyCounter);
		PlayerPrefs.SetFloat("skillStarveCounter", starveCounter);
		
		//current location
		PlayerPrefs.DeleteKey("PPX");
		PlayerPrefs.DeleteKey("PPY");
		PlayerPrefs.DeleteKey("PPZ");
		PlayerPrefs.DeleteKey("PRX");
		PlayerPrefs.DeleteKey("PRY");
		PlayerPrefs.DeleteKey("PRZ");
		
		//location1
		PlayerPrefs.DeleteKey("L1PX");
		PlayerPrefs.DeleteKey("L1PY");
		PlayerPrefs.DeleteKey("L1PZ");
		PlayerPrefs.DeleteKey("L1RX");
		PlayerPrefs.DeleteKey("L1RY");
		PlayerPrefs.DeleteKey("L1RZ");
		
		//location2
		PlayerPrefs.DeleteKey("L2PX");
		PlayerPrefs.DeleteKey("L2PY");
		PlayerPrefs.DeleteKey("L2PZ");
		PlayerPrefs.DeleteKey("L2RX");
		PlayerPrefs.DeleteKey("L2RY");
		PlayerPrefs.DeleteKey("L2RZ");
		
		//location3
		PlayerPrefs.DeleteKey("L3PX");
		PlayerPrefs.DeleteKey("L3PY");
		PlayerPrefs.DeleteKey("L3PZ");
		PlayerPrefs.DeleteKey("L3RX");
		PlayerPrefs.DeleteKey("L3RY");
		PlayerPrefs.DeleteKey("L3RZ");
		
		//location4
		PlayerPrefs.DeleteKey("L4PX");
		PlayerPrefs.DeleteKey("L4PY");
		PlayerPrefs.DeleteKey("L4PZ");
		PlayerPrefs.DeleteKey("L4RX");
		PlayerPrefs.DeleteKey("L4RY");
		PlayerPrefs.DeleteKey("L4RZ");
		
		//location5
		PlayerPrefs.DeleteKey("L5PX");
		PlayerPrefs.DeleteKey("L5PY");
		PlayerPrefs.DeleteKey("L5PZ");
		PlayerPrefs.DeleteKey("L5RX");
		PlayerPrefs.DeleteKey("L5RY");
		PlayerPrefs.DeleteKey("L5RZ");
		
		
		PlayerPrefs.DeleteKey("Day");
		PlayerPrefs.DeleteKey("Health");
		PlayerPrefs.DeleteKey("Energy");
		PlayerPrefs.DeleteKey("Warm2");
		PlayerPrefs.DeleteKey("MaxEnergy");
		PlayerPrefs.DeleteKey("Fullnes");
		PlayerPrefs.DeleteKey("Warm");
		PlayerPrefs.DeleteKey("tutor");
		
		// clearing mask
		GameController.Instance.fog.CreateNewMask();
		// Clears the mask in memory and deletes its file, so a later LoadAll finds no saved fog.
		GameController.Instance.DeleteFileAt ("fogOfWar");
		
		foreach(ItemType it in Enum.GetValues(typeof(ItemType)))
		{
			ClearItem(it);
		}
		
		foreach (Slot w in clothController.weared.Keys) 
		{
			PlayerPrefs.DeleteKey (w.ToString ());
		}
		
		// del missions
		PlayerPrefs.DeleteKey("CurrentMission");
		// Clears mission and free-mission keys for mission indices 0 to 19 and sub-mission indices
		// 0 to 19.
		for (int i=0; i<20; i++)
			for (int j2=0; j2<20; j2++)
			{
				PlayerPrefs.DeleteKey("Mission"+i+"_sm"+j2);
				PlayerPrefs.DeleteKey("FreeMission"+i+"_sm"+j2);
			}
		
		// return map star points
		PlayerPrefs.DeleteKey("StarPoints");
		for (int i=0; i<20; i++)
		{
			PlayerPrefs.DeleteKey ("StarPoint" + i);
		}
		
		PlayerPrefs.SetInt("t", 1); 
		
		// Starting at 0 makes Update run replayAction after about 0.7 unscaled seconds and reset
		// Time.timeScale to 1.
		timeBeforeReplay = 0f;
		
				
	}
	
	void ClearItem(ItemType it)
	{
		PlayerPrefs.DeleteKey("item"+((int)it));
	}
	
	/// <summary>
	/// Caches the controllers that LoadAll, SaveAll and DeleteAll use. Calling those methods before
	/// Start runs would dereference null fields.
	/// </summary>
	void Start()
	{
		gm = GameController.Instance;
		
		pd = gm.playerData;
		weaponController = gm.weaponController;
		clothController = gm.clothController;
		
		skillController = SkillController.Instance;
	}
	
	void Update()
	{
		if (isSaving)
		{
			// Scaled time stops while Time.timeScale is 0, so paused time does not count. Setting
			// the timer back to 0 on each save drops any time beyond saveEvery.
			timer += Time.deltaTime;
			if (timer >= saveEvery)
			{
				timer = 0;
				Debug.LogWarning ("AutoSaving...");
				SaveAll();
				// Buildings are saved through BuildSaver next to the PlayerPrefs data, and the bar
				// is then shown.
				BuildSaver.Instance.SaveAllBuilds ();
				
				StartCoroutine(SavingBar());
			}
		}
		
		if (timeBeforeReplay >= 0)
		{
			// Unscaled time keeps advancing even when Time.timeScale is 0.
			timeBeforeReplay += Time.unscaledDeltaTime;
			if (timeBeforeReplay > 0.7f)
			{
				replayAction();
				Time.timeScale = 1;
				// Setting the value back to -1 makes sure the callback runs only once per
				// DeleteAll.
				timeBeforeReplay = -1f;
			}
		}
			
	}
	
	public StatBar savingBar;
	
	/// <summary>
	/// Shows the bar for about one second, moving through 50 steps of 0.02 seconds each. The
	/// current value goes from 0 to 49, then the bar is hidden.
	/// </summary>
	IEnumerator SavingBar()
	{
		float time = 1f;
		int steps = 50;
		savingBar.gameObject.SetActive (true);
		
		savingBar.SetMax (steps);
		savingBar.SetMin (0);
		
		for (int i=0; i<steps; i++)
		{
			savingBar.SetCurrent (i);
			yield return new WaitForSeconds( time / steps );
		}
		
		savingBar.gameObject.SetActive (false);
		
	}
}
