/*
 * Acts as the scene-wide hub, reached through the static Instance, that moves items between world
 * loot, the backpack, the hot panel and chests, and that handles crafting, building, eating,
 * wearing, pausing, rough sleep, revival and scene changes. Trigger code calls ProcessLoot to keep
 * lootsInRange current. The loot button goes through WantToLootTheItem and pickCooldown into
 * LootTheItem(), which feeds each item to LootTheItem(ItemType, ...). That method and
 * ConsumeItem(ItemType) are where backpack counts change, and they mirror each change to the hot
 * panel, recipe windows, journal and missions. Awake must cache inventoryBackpack before any of
 * these run.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.IO;
using System;

[RequireComponent(typeof(PlayerData))]
public class GameController : MonoBehaviour
{
	/// <summary>
	/// Cached singleton; filled lazily by Instance.
	/// </summary>
	static GameController _instance;

	public static GameController Instance
	{
		get
		{
			// Searches the scene only while nothing is cached, so Instance returns null if the
			// scene has no GameController.
			if (_instance == null)
			{
				_instance = FindObjectOfType<GameController>();
			}

			return _instance;
		}
	}
	#region Debug

	[Header("Debug")]
	public float startWorldTimer;
	#endregion


	#region Аниматоры
	[Header("Аниматоры")]
	public Animator cameraAnimator;
	#endregion

	#region Звуки
	[Header("Звуки")]
	public AudioSource soundEat;
	public AudioSource soundFry;
	public AudioSource soundWoodCut;
	public AudioSource soundStoneCut;
	public AudioSource soundRadiation;
	public AudioSource soundMain;
	public AudioSource soundMenu;
	public AudioSource soundStep;
	public AudioSource soundPortal;

	#endregion

	#region Лутабельные объекты

	[Header("Список лутабельных объектов")]
	public List<Collider> lootsInRange;
	#endregion

	#region Кулдауны крафта и сбора
	[Header("Кулдаун крафта и сбора")]
	public float pickCooldown = 1.5f;
	public float craftCooldown = 2.0f;
	#endregion

	#region Контроллеры
	[Header("Контроллеры")]
	public PlayerController playerController;
	public WeaponController weaponController;
	public ClothController clothController;	
	public MissionController missionController;	
	public PlayerData playerData;
	public GameSaver saver;
	#endregion

	#region Flash позиции
	/// <summary>
	/// Player transform, cached in Awake.
	/// </summary>
	[HideInInspector] public Transform pltr;
	/// <summary>
	/// Found in Awake by the object name "WaterProDaytime".
	/// </summary>
	[HideInInspector] public Transform wttr;
	#endregion


	#region AntiCheat
	/// <summary>
	/// Cached in Awake from InventoryBackpack.Instance; every add, remove and count check below
	/// goes through it.
	/// </summary>
	InventoryBackpack inventoryBackpack;
	#endregion


	#region 3D объекты
	[Header("Префабы ботов")]
	public GameObject deathParticlePrefab;
	public GameObject deathArrowPrefab;
	#endregion

	#region GUI
	[Header("GUI")]
	public GameObject ScreenWin;
	public GameObject ScreenLose;	
	public GameObject ScreenGameGUI;
	public TutorialController tutor;
	public GameObject intro;
	public GameObject joy;
	public Image joystickImage;
	public GameObject btnLoot;

	public Pointer pointer;

	bool tutorOpened;


	public GameObject CookButton;
	public bool canCook;
	public GameObject missionWindow;
	public GameObject missionWinWindow;

	public GameObject skillWindow;

	public GameObject inventorywindow;
	public GameObject craftwindow;
	public GameObject inventoryPanel;
	public GameObject boxPanel;
	public GameObject playingPanel;
	public SimpleFader simpleFader;

	public GameObject roughSleep;

	public GameObject crystalSpritePrefab;


	public HealthBarResources healthBarForResources;
	public GameObject smallPointWindow;
	 public Text smallPointMoney;
	 public Text smallPointXp;
	#endregion
	#region Крафт объектов
	[Header("Крафт объектов")]
	public Creator creator;
	public BuildSaver buildsaver;
	#endregion
	#region Ресурсы
	[Header("ResourceSpawner")]
	public GameObject spawner;
	public GameObject[] bushes;
	public GameObject[] smallBushes;
	public  GameObject[] trees;
	public  GameObject[] palms;
	public  GameObject[] rocks;
	public  GameObject[] irons;
	public  GameObject[] ices;
	public  GameObject[] crystals;
	public  GameObject[] obsidians;
	public GameObject[] chests;
	[HideInInspector] public ItemType neededItem;
	[HideInInspector] public int neededItemCount;

	#endregion




	#region UIControllers
	[Header("UIControllers")]
	public FogOfWar fog;
	public CooldownController cooldown;
	#endregion

	#region Сообщения
	[Header("Сообщения")]
	public LootJournal lootJournal;
	/// <summary>
	/// Result of the latest LootTheItem(ItemType, ...) call that had a positive count: true when
	/// the item was accepted. CraftItem and LootTheItem() read it right after such a call.
	/// </summary>
	public bool canloot; 
	#endregion

	#region Сон День Ночь
	[Header("Сон День Ночь")]
	public DayNightSurvival daynight;

	public GameObject textSleeping;
	public Image faderBlack1;
	public Image faderBlack2;
	public GameObject btnSleep;
	#endregion
	#region Одежда
	[Header("Одежда")]
	public ArmoryItemSprite Head;
	public ArmoryItemSprite Body;
	public ArmoryItemSprite Lags;
	public ArmoryItemSprite Hands;
	public ArmoryItemSprite Steps;
	public ArmoryItemSprite Bag;

		#endregion
		/// <summary>
		/// Picks a uniformly random prefab from the array for the type. Random.Range with int
		/// bounds excludes the maximum, so the index runs from 0 to Length-1, and each array needs
		/// at least one entry. Types with no case fall back to rocks[0].
		/// </summary>
		public GameObject GetRandomResource(ResourceType type)
	{
		switch (type)
		{
		case ResourceType.Bush:
			return (bushes [UnityEngine.Random.Range (0, bushes.Length)]);
		case ResourceType.SmallBush:
			return (smallBushes [UnityEngine.Random.Range (0, smallBushes.Length)]);
		case ResourceType.Tree:
			return (trees [UnityEngine.Random.Range (0, trees.Length)]);
		case ResourceType.Palm:
			return (palms [UnityEngine.Random.Range (0, palms.Length)]);
		case ResourceType.Stone:
			return (rocks [UnityEngine.Random.Range (0, rocks.Length)]);
		case ResourceType.Iron:
			return (irons [UnityEngine.Random.Range (0, irons.Length)]);
		case ResourceType.Ice:
			return (ices [UnityEngine.Random.Range (0, ices.Length)]);
			case ResourceType.Obsidian:
				return (obsidians [UnityEngine.Random.Range (0, obsidians.Length)]);
		case ResourceType.Chest:
			return (chests [UnityEngine.Random.Range (0, chests.Length)]);
			case ResourceType.Crystal:
				return (crystals [UnityEngine.Random.Range (0, crystals.Length)]);
		default:
			return (rocks[0]);
		}
	}
		/// <summary>
		/// Asks every ResourceSpawner in the scene to spawn.
		/// </summary>
		public void SpawnResources()
	{
		ResourceSpawner[] objs = FindObjectsOfType<ResourceSpawner> ();
		foreach (ResourceSpawner obj in objs) {
			obj.Spawn ();
		}
	}
	#region Debug
	public void Debug_Print(string text){
		print (text);
	}

	public void Debug_LevelUp(){
		// Adds exactly the XP still missing for the next level; with 80 of 100 it adds 20.
		playerData.PlayerXPAdd (playerData.playerXPtogetLVL - playerData.playerXP);
	}
	#endregion
	#region СОН ПРИВАЛ 
	/// <summary>
	/// Runs a 3 second cooldown that ends in OnRoughWakeUp while FastTimeSpend advances the
	/// day-night clock by 0.3 over the same span.
	/// </summary>
	public void BtnRoughSleep(){
		cooldown.StartCooldown (OnRoughWakeUp,3f, true);
		StartCoroutine (FastTimeSpend (3f, 0.3f));
	}
	/// <summary>
	/// Splits the time into 20 steps; with 3 seconds and 0.3 each step adds 0.015 to the clock,
	/// refreshes it, then waits 0.15 seconds through CoroutineUtil.WaitForRealSeconds.
	/// </summary>
	IEnumerator FastTimeSpend(float seconds, float timeSpend){
		for(int i =0;i<20;i++){
		daynight.AddTime (timeSpend/20);
		daynight.UpdateTime ();
			yield return  StartCoroutine(CoroutineUtil.WaitForRealSeconds(seconds/20));
		}
	}
	public void OnRoughWakeUp(){
		// Passes half of maxEnergyMax to ChangeMaxEnergy and energyMax to ChangeEnergy.
		Instance.playerData.ChangeMaxEnergy (Instance.playerData.maxEnergyMax * 0.5f);
		Instance.playerData.ChangeEnergy (Instance.playerData.energyMax);
		roughSleep.SetActive (false);
	}
	#endregion
	public IEnumerator offsave(){
		yield return new WaitForSeconds(4f);
	}
	/// <summary>
	/// Restores every player stat to its maximum and resets the red effect's Health parameter. It
	/// unfreezes time, re-enables control and hides the lose screen. Time.timeScale is set directly
	/// rather than through SetPause, so playerData.gameState and the music are left as they were.
	/// </summary>
	public void RecurrectPlayer(){
		playerData.healthCurrent = playerData.healthMax;
		playerData.lastHealth = playerData.healthMax;
		playerData.maxEnergyCurrent = playerData.maxEnergyMax;
		playerData.energyCurrent = playerData.energyMax;
		playerData.waterCurrent = playerData.waterMax;
		playerData.oxygenCurrent = playerData.oxygenMax;
		playerData.fulnessCurrent = playerData.fulnessMax;
		playerData.warmcurrent = playerData.warmmax;
		playerData.redEffectAnimator.SetFloat ("Health",playerData.healthCurrent);
		ShowJOY (); 
		Time.timeScale = 1.0f;
		playerController.isActive = true;
		ScreenLose.SetActive (false);
		Debug.Log ("RELOAD");
		LANRIDORFlurry.Instance.pSetEventStr ("Reward Continue Earned");
	}

	public void RestartWithAds(){
		
		// Read and deleted by Start on the next scene load, which then calls GBNHZshow with
		// "missiontrigger1".
		PlayerPrefs.SetInt ("ADSonStart", 1);

	}
	#region  Крафт предметов
	/// <summary>
	/// Adds the result first; ingredients are taken only if that add was accepted (canloot). If the
	/// result does not fit, nothing is consumed. Each ingredient becomes a Loot with minCount equal
	/// to maxCount equal to its count. A recipe of 3 Wood and 2 Stone ends in ConsumeItem(Wood, 3)
	/// and ConsumeItem(Stone, 2).
	/// </summary>
	public void CraftItem(CraftingRecipe craftingRecipe)
	{
		LANRIDORFlurry.Instance.pSetEventKeyVal ("Craft Item", craftingRecipe.result.ToString());
		LootTheItem(craftingRecipe.result, craftingRecipe.resultCount, false);

		if (canloot)
		{
			List<Loot> buildingLoot = new List<Loot>(); 
			for(int i = 0; i < craftingRecipe.ingredients.Length; i++)
			{
				Loot newLoot = new Loot();

				newLoot.item = craftingRecipe.ingredients[i].type;
				newLoot.minCount = craftingRecipe.ingredients[i].count;
				newLoot.maxCount = newLoot.minCount;

				buildingLoot.Add(newLoot);
			}

			// Building recipes can return extra loot through the Building skill. It is added
			// hidden, journaled "by buildings", and handed out before the ingredients are removed.
			if (craftingRecipe.recList == RecipeList.Buildings)
			{
				List<Loot> setLootForPlayer = SkillController.Instance.ReturnLoot(buildingLoot, Skills.Building);

				for(int i = 0; i < setLootForPlayer.Count; i++)
				{
					LootTheItem (setLootForPlayer [i].item, setLootForPlayer [i].minCount, true);
					LootJournal.Instance.AddText (ItemsSetup.Instance.GetName (setLootForPlayer [i].item) + " +" + setLootForPlayer [i].minCount.ToString (), ItemsSetup.Instance.GetItemSprite (setLootForPlayer [i].item), "by buildings");
				}
			}

			foreach(Loot loot in buildingLoot)
			{
				ConsumeItem (loot.item, loot.minCount);
			}
		}
	}
	#endregion


	/// <summary>
	/// Integer overload for UI events; the value is cast straight to ItemType.
	/// </summary>
	public void UseItem(int type)
	{
		CreateItem ((ItemType)type);
	}

	#region Создание объектов
	/// <summary>
	/// With a prefab, spawns one instance in front of the player and hands it to creator as a
	/// preview in the item's buildMode; the isBuild argument is replaced by whether a prefab was
	/// given. Only the non-build branch consumes the item. Every call reports "Build Item" and
	/// closes the inventory.
	/// </summary>
	private GameObject CreateObject(ItemType it,GameObject go, Quaternion q,Vector3 voffset, Vector3 position, bool isBuild = false, int type = -1)
	{

		if (go != null)
		{
			isBuild = true;
			creator.objtype = it;
			go = Instantiate (go , position+playerController.transform.forward, go.transform.rotation);
			creator.LoadPreview (go, ItemsSetup.Instance.itemsDictionary[it].buildMode);
		} else {
			isBuild = false;
			creator.objtype = ItemType.Fists; 
		}
		go.transform.rotation = q;

		if (isBuild){
			// The preview is parked at (0, -1000, 0).
			go.transform.position = new Vector3(0, -1000, 0);

			// Only a non-negative type shows the creator's confirm and cancel buttons and its
			// sliders.
			if (type>=0)
			{
				creator.obj = go;
				creator.btnCreator.SetActive(true);
				creator.btnCreatorCancel.SetActive (true);
				creator.horizontalSlider.SetActive (true);
				creator.verticalSlider.SetActive (true);
			}
		}
		else
		{
			ConsumeItem (it);
		}
		LANRIDORFlurry.Instance.pSetEventKeyVal ("Build Item", it.ToString());
		CloseInventory ();
		return (go);

	}
		/// <summary>
		/// Builds at the ground point found by a downward ray from the player; if the ray hits
		/// nothing, nothing is created. Type 1 makes CreateObject show the placement controls.
		/// </summary>
		public void CreateItem(ItemType type)
	{

		ItemStats itemStats = ItemsSetup.Instance.GetStats (type);

			RaycastHit hit;
			if (Physics.Raycast(playerController.transform.position, Vector3.down, out hit))
			{
			CreateObject (itemStats.type, itemStats.prefab, itemStats.prefab.transform.rotation, new Vector3 (0, 0, 0), hit.point, true, 1);
			}
	}
	#endregion

	/// <summary>
	/// The list stays free of duplicates. The loot button follows only the latest event, so leaving
	/// one of two overlapping loots hides it while the other is still in range.
	/// </summary>
	public void ProcessLoot(Collider other, bool isEnter)
	{
		btnLoot.SetActive (isEnter);

		if(isEnter)
		{
			if (!lootsInRange.Contains(other))
				lootsInRange.Add(other);
		}
		else
		{
			if (lootsInRange.Contains(other))
				lootsInRange.Remove(other);
		}
	}
	public void WantToLootTheItem(){
		cooldown.StartCooldown (LootTheItem, pickCooldown, true);
	}

	/// <summary>
	/// Works on the first non-null collider in range. Its money is paid once and then zeroed. A
	/// Chest pauses the game and opens the box panel with the chest's contents. Other loot gets its
	/// skill bonus once, guarded by skillModified, and then each entry is moved into the backpack
	/// if it fits.
	/// </summary>
	public void LootTheItem()
	{
		// Без эффектов
		if (lootsInRange.Count(l => l != null) > 0)
		{
			Collider other = lootsInRange.FirstOrDefault(l => l != null);
			LootItem lootItem = other.GetComponent<LootItem>();

			if (lootItem != null)
			{
				GimmeMoney (lootItem.money);
				lootItem.money = 0;

				if (lootItem.addSkill) {
					SkillController.Instance.AddStep(Skills.Squirrel, 1);
				}

				// Chests stop here. Their items are moved through BoxPack instead of being looted
				// directly.
				if (other.GetComponent<Chest>())
				{
					SetPause(true);
					boxPanel.SetActive(true);
					playingPanel.SetActive(false);
					Loot2backpack(other.GetComponent<Chest>());
					btnLoot.SetActive(false);
				}
				else
				{

					playingPanel.SetActive(true);

					if (lootItem.skillModified == false)
					{
						List<Loot> setLootForPlayer = SkillController.Instance.ReturnLoot(lootItem.loot, lootItem.skill);

						for(int i = 0; i < setLootForPlayer.Count; i++)
						{
							LootTheItem (setLootForPlayer [i].item, setLootForPlayer [i].minCount, true);
							LootJournal.Instance.AddText (ItemsSetup.Instance.GetName (setLootForPlayer [i].item) + " +" + setLootForPlayer [i].minCount.ToString (), ItemsSetup.Instance.GetItemSprite (setLootForPlayer [i].item), "by " + lootItem.skill.ToString ());
						}

						lootItem.skillModified = true;
					}


					bool allTaken = true;


					// cur moves forward only when an entry is skipped, so after TakeItem(cur) the
					// same index is read again. The loop runs once per entry counted at the start.
					int cur = 0;
					for (int i = 0, length = lootItem.loot.Count; i < length; i++)
					{
						Loot loot = lootItem.loot[cur];
						// An entry is skipped only if it lacks room and its type is not already
						// held. A held type is always passed on, and LootTheItem(ItemType, ...)
						// accepts it through HaveItem.
						if ((inventoryBackpack.FreeSpaceForItem (loot.item)) < loot.minCount && !inventoryBackpack.HaveItem(loot.item))
						{							
							allTaken = false;
							cur++;
							continue;
						}

						LootTheItem(loot.item, loot.minCount);
						lootItem.TakeItem(cur);
						LANRIDORFlurry.Instance.pSetEventKeyVal ("Harvest Item", loot.item.ToString());
					}

					if (allTaken)
						btnLoot.SetActive(false);
					else{
						print ("Inventory is full");
						LootJournal.Instance.AddText ("Inventory is full");
					}
				}
			}
			// After an accepted add, a collider without LootItem is dropped, and the button hides
			// once the list is empty.
			if (canloot) {
				if (lootItem == null && lootsInRange.Contains (other)) {
					lootsInRange.Remove (other);
				}

				if (lootsInRange.Count <= 0) {
					btnLoot.SetActive (false);
				}
			}
		}
		else
		{
			// Every tracked collider is gone, so the list is reset.
			btnLoot.SetActive(false);
			lootsInRange.Clear();
		}
	}
	/// <summary>
	/// Adds a single unit, and only when there is room for at least one.
	/// </summary>
	public void LootTheItem(int type)
	{
		if(InventoryBackpack.Instance.FreeSpaceForItem((ItemType)type)> 0)
		LootTheItem((ItemType)type,1);
	}
	/// <summary>
	/// Zero or negative counts return early and leave canloot untouched. A type already held is
	/// accepted whatever the free space; a new type needs FreeSpaceForItem of at least count.
	/// Accepted items update the backpack, hot panel, open recipe windows and, unless hidden, the
	/// journal. Mission events fire once per unit, so 3 Wood fires CollectWood three times.
	/// </summary>
	public void LootTheItem(ItemType type, int count = 1, bool hidden = false)
	{		
		if (count <= 0)
			return;
		
		inventoryBackpack.gridLayoutGroup.enabled = true;

		
		// У ирока уже есть этот предмет?
		if (inventoryBackpack.HaveItem(type))
		{
			canloot = true;
		}
		else
		if (InventoryBackpack.Instance.FreeSpaceForItem (type) >= count)
		{
			canloot = true;
		}
		else
		{
			print ("Inventory is full");
			lootJournal.AddText ("My inventory is full", (string)null);
			canloot = false;
		}

		if (canloot) {

			// Агрегируем предметы только в том случае если лимит позволяет их положить в инвентарь
			inventoryBackpack.UpdateItemCount(type, count);
			// Добавляем в горячую панель
			InventoryHotPanel.Instance.UpdateItemCount (type, count);
			// обновляем каунт в рецептах
			if (RecipeDetails.Instance) {
				RecipeDetails.Instance.UpdateCount();
			}
			if (RecipesWindow.Instance) {
				RecipesWindow.Instance.UpdateAvailability();
			}

			if (hidden == false) {
				// добавляем сообщение в журнал
				lootJournal.AddText (ItemsSetup.Instance.GetName (type) + " +" + count.ToString (), ItemsSetup.Instance.GetItemSprite (type));
			}
			switch (type) {
			case ItemType.Wood:
				for (int i = 0; i < count; i++) {
					missionController.CheckEvent (Quest.CollectWood);
				}
				break;
			case ItemType.Stone:
				for (int i = 0; i < count; i++) {
					missionController.CheckEvent (Quest.CollectStone);
				}
				break;
			case ItemType.Fiber:
				for (int i = 0; i < count; i++) {
					missionController.CheckEvent (Quest.CollectFiber);
				}
				break;	
			case ItemType.Meat:
				for (int i = 0; i < count; i++) {
					missionController.CheckEvent (Quest.GetMeat);
				}
				break;	
			}

		}
	}
	/// <summary>
	/// Points BoxPack at the chest and its capacity, and gathers the inventory into the box view.
	/// It fires CollectBox once per opening, copies each entry's minCount into parallel arrays for
	/// BoxPack, then refreshes the counts and empty slots of both views.
	/// </summary>
	public void Loot2backpack(Chest item)
	{
		BoxPack.Instance.loot = item;
		BoxPack.Instance.maxSize = item.maxCapacitySize;

		InventoryBackpackBox.Instance.GatherAllitem();
		// Агрегируем предметы только в том случае если лимит позволяет их положить в инвентарь

		ItemType[] it = new ItemType[item.loot.Count];
		int[] cnt = new int[item.loot.Count];
		missionController.CheckEvent (Quest.CollectBox);
		for (int i = 0; i < item.loot.Count; i++) {
			it [i] = item.loot [i].item;
			cnt [i] = item.loot [i].minCount;
		}


		Loot2backpack (it, cnt);

		BoxPack.Instance.UpdateCountText();
		BoxPack.Instance.UpdateEmptyButtons();
		InventoryBackpackBox.Instance.UpdateCountText();
		InventoryBackpackBox.Instance.UpdateEmptyButtons ();
	}
	public void Loot2backpack(ItemType[] type, int[] count)
	{
		
		BoxPack.Instance.gridLayoutGroup.enabled = true;

		BoxPack.Instance.UpdateItemCount(type, count);

	}

	/// <summary>
	/// Writes what is left in BoxPack back into the chest's loot list, then empties BoxPack and
	/// InventoryBackpackBox for every type in itemsDictionary. Counts are read before the removals,
	/// so the order of these steps matters.
	/// </summary>
	public void poot2backpack(){

		List<ItemType> items = new List<ItemType> ();
		List<int> counts = new List<int> ();
		foreach (ItemType type in Enum.GetValues(typeof(ItemType)))
		{
			if (BoxPack.Instance.HaveItem (type)) {
				items.Add (type);
				counts.Add (BoxPack.Instance.GetItemCount (type));
			}
		}
		poot2backpack (items, counts);

		foreach(ItemType type in ItemsSetup.Instance.itemsDictionary.Keys){
			if (BoxPack.Instance.HaveItem (type)) {
				BoxPack.Instance.RemoveItem (type,BoxPack.Instance.GetItemCount (type));
				
			}
		}
		foreach(ItemType type in ItemsSetup.Instance.itemsDictionary.Keys){
			if (InventoryBackpackBox.Instance.HaveItem (type)) {
				InventoryBackpackBox.Instance.RemoveItem (type,InventoryBackpackBox.Instance.GetItemCount (type));

			}}
	}
	/// <summary>
	/// Replaces the chest's loot list. Both lists must be the same length, and each entry gets
	/// minCount equal to maxCount equal to its count.
	/// </summary>
	public void poot2backpack(List<ItemType> type, List<int> count)
	{
		BoxPack.Instance.loot.loot = new List<Loot>();
		for (int i = 0; i < type.Count; i++) {
			BoxPack.Instance.loot.loot.Add (new Loot());
			BoxPack.Instance.loot.loot [i].item = type [i];
			BoxPack.Instance.loot.loot [i].minCount = count [i];
			BoxPack.Instance.loot.loot [i].maxCount = count [i];
		}


	}
	public void UpdateItems(){
	}
	public void ConsumeItem(int type)
	{
		ConsumeItem ((ItemType)type);
	}
	/// <summary>
	/// Repeats single removals. Missing units are passed over, so asking for 3 with 2 held removes
	/// 2.
	/// </summary>
	public void ConsumeItem(ItemType type, int count)
	{
		for (int i = 0; i < count; i++)
		{
			ConsumeItem(type);
		}
	}
	/// <summary>
	/// Removes one unit from the backpack and hot panel and refreshes open recipe windows. When
	/// that was the last unit of the equipped weapon, the player falls back to Fists. It returns
	/// false and changes nothing when none is held.
	/// </summary>
	public bool ConsumeItem(ItemType type)
	{
		// Только если этот предмет присутствует в инвентаре
		if (inventoryBackpack.HaveItem(type) && inventoryBackpack.GetItemCount(type) > 0)
		{
			int count = inventoryBackpack.GetItemCount (type);
			count--;

			inventoryBackpack.RemoveItem(type, 1);
			// удаляем предмет в горячей панели
			InventoryHotPanel.Instance.RemoveItem(type, 1);
			// обновляем каунт в рецептах
			if (RecipeDetails.Instance)
			{
				RecipeDetails.Instance.UpdateCount();
			}
			if (RecipesWindow.Instance)
			{
				RecipesWindow.Instance.UpdateAvailability();
			}

			if (count==0)
			if ((weaponController.currentWeaponType == type))
			{
				Equip(ItemType.Fists);
			}
			return (true);
		}
		return (false);
	} 
	#region Снаряжение
	public void Equip(ItemType type)
	{
		weaponController.ChangeWeaponTo(type);
	}

	/// <summary>
	/// Only FoodStats items are eaten, and stats change only if the unit was actually removed.
	/// Journal amounts are divided by the cooking skill's Get3xValue and floored, so healing 30
	/// with a value of 2 shows "+15 HP".
	/// </summary>
	public void Eat(ItemType type) {        
		ItemStats itemStats = ItemsSetup.Instance.GetStats (type);
		
		if (itemStats is FoodStats) {
			FoodStats foodStats = itemStats as FoodStats;
			if (ConsumeItem (type)) {
				playerData.ChangeStats (foodStats);
				soundEat.Play ();
				string info = string.Empty;
				info+="cooking "+SkillController.Instance.GetSkillLevel (Skills.Cooking).ToString();
				float size =  1f / SkillController.Instance.Get3xValue(Skills.Cooking);
				if (foodStats.healingAmount > 0) {
					LootJournal.Instance.AddText (info+" +"+Mathf.FloorToInt(foodStats.healingAmount * size) + " HP", ItemsSetup.Instance.GetItemSprite (type));
				}
				if (foodStats.fulnessAmount > 0) {
					LootJournal.Instance.AddText (info + " +" + Mathf.FloorToInt(foodStats.fulnessAmount * size) + " food", ItemsSetup.Instance.GetItemSprite (type));
				}
			}
		}
	}
	#region Одевание одежды
	/// <summary>
	/// Copies the sprite and type into the slot's display. A slot with no case keeps the Head
	/// default.
	/// </summary>
	public void UpdateWear(ClothesStats clothes) {
		
		ArmoryItemSprite armoryItem = Head;
		switch(clothes.slot) {
        case Slot.head:
			armoryItem = Head;
			break;
		case Slot.body:
			armoryItem = Body;
			break;
		case Slot.hand:
			armoryItem = Hands;
			break;
		case Slot.lags:
			armoryItem = Lags;
			break;
		case Slot.steps:
			armoryItem = Steps;
			break;
			case Slot.bag:
			armoryItem = Bag;
			break;
		}
		armoryItem.sprite = clothes.inventoryItemSprite;
		armoryItem.Type = clothes.type;
        armoryItem.UpdateSprites();
		
	}
	/// <summary>
	/// An occupied slot is replaced only for bags, and only by a bag with more BagSlotAdd. In that
	/// case the old bag returns to the inventory and its stat bonuses are subtracted. The second
	/// block then wears the new item only if its slot no longer appears in weared and one unit
	/// could be consumed. Other occupied slots leave everything unchanged.
	/// </summary>
	public void Wear(ItemType type) {        
		ItemStats itemStats = ItemsSetup.Instance.GetStats (type);
		
		if (itemStats is ClothesStats) {
			ClothesStats wear = itemStats as ClothesStats;
			// Можно заменить платье на другое. Тогда это платье перейдет в инвентарь
			if (clothController.weared.ContainsKey (wear.slot) && (wear.slot == Slot.bag )) {
				Cloth cl = clothController.weared [Slot.bag];
				if (cl.Stats.BagSlotAdd < wear.BagSlotAdd) {
					LootTheItem (cl.Stats.type);
					clothController.RemoveCloth (wear);
					playerData.ChangeMaxStats(-cl.Stats.AddHealth,-cl.Stats.AddEnergy,-cl.Stats.AddWarm,-cl.Stats.WarmCoaf, 0, -cl.Stats.BagSlotAdd);
					UpdateWear (wear);
				} 
			} 
			// Если нет вещи на этом слоте, то одеваемся и снимаем ее из инвентаря
			if (!clothController.weared.ContainsKey (wear.slot) && ConsumeItem(type)) {
				clothController.WearCloth (wear);
				UpdateWear (wear);
				playerData.ChangeMaxStats(wear.AddHealth,wear.AddEnergy,wear.AddWarm,wear.WarmCoaf, 0, wear.BagSlotAdd);
			}
		}
	}
	/// <summary>
	/// Like Wear for a free slot, but takes nothing from the backpack and refreshes the empty
	/// inventory buttons.
	/// </summary>
	public void LoadWear(ItemType type) {        
		ItemStats itemStats = ItemsSetup.Instance.GetStats (type);

		if (itemStats is ClothesStats) {
			ClothesStats wear = itemStats as ClothesStats;
			// Загружаем одетую одежду
			if (!clothController.weared.ContainsKey (wear.slot)) {
				clothController.WearCloth (wear);
				UpdateWear (wear);
				playerData.ChangeMaxStats(wear.AddHealth, wear.AddEnergy, wear.AddWarm, wear.WarmCoaf, 0, wear.BagSlotAdd);
				inventoryBackpack.UpdateEmptyButtons();
			}
		}
	}
	#endregion
	#endregion
	public void SwitchIntro(bool on){
	}
	/// <summary>
	/// Each open panel is closed with its own SetPause(false) call.
	/// </summary>
	public void CloseInventory()
	{
		if (inventoryPanel.activeSelf)
		{
			playingPanel.SetActive (true);
			inventoryPanel.SetActive(false);
			SetPause (false);
		}
		if (boxPanel.activeSelf)
		{
			playingPanel.SetActive (true);
			boxPanel.SetActive(false);
			SetPause (false);
		}
	}
	/// <summary>
	/// Shows the tutorial only while the "tutor" PlayerPrefs key is absent and then sets it, so
	/// later calls only unpause.
	/// </summary>
	public void OpenTutor(){

		tutorOpened = PlayerPrefs.HasKey ("tutor");
		if (tutorOpened) {
			SetPause (false);
		} else {
			tutor.OpenTutor ();
			SetPause (true);
			tutorOpened = true;
			PlayerPrefs.SetString ("tutor", "true");
		}
	}
	public void HideJOY(){		
		joy.GetComponent<Canvas> ().enabled = false;
		joystickImage.enabled = false;
			
	}

	public void ShowJOY(){		
		joy.GetComponent<Canvas> ().enabled = true;
		joystickImage.enabled = true;
			
	}
	public void LoadMission(){ 
		SwitchIntro (false);
		PlayerPrefs.SetInt("tutor_", 1);
	}
	/// <summary>
	/// Stores the player's money and counts menu exits before loading "menu". timeScale is reset so
	/// the menu does not start frozen after a pause.
	/// </summary>
	public void LoadMenu(){
		PlayerPrefs.SetInt ("money", playerController.money);
		PlayerPrefs.SetInt ("ADS_EXITTOMENU", PlayerPrefs.GetInt ("ADS_EXITTOMENU", 0) + 1);
		SceneManager.LoadScene("menu");
		Time.timeScale = 1.0f;

	}
	/// <summary>
	/// Pausing scales the step sound by 0.1 and unpausing by 10, so the volume returns to its old
	/// level only when each pause is matched by exactly one unpause.
	/// </summary>
	public void SetPause(bool on){
		if (on) {
			Time.timeScale = 0.0f;
			playerData.gameState = GameState.Pause;
			HideJOY ();
			soundMenu.Play ();
			soundMain.Pause ();
			soundStep.volume *= 0.1f;
		} else {
			Time.timeScale = 1.0f;
			playerData.gameState = GameState.Play;
			ShowJOY ();
			soundMenu.Pause ();
			soundMain.Play ();
			soundStep.volume *= 10;
		}
	}

	/// <summary>
	/// File names here are relative to Application.persistentDataPath.
	/// </summary>
	public void DeleteFileAt(string filename) {
		File.Delete(Application.persistentDataPath + "/" + filename);
	}

	/// <summary>
	/// Returns null, destroying the 1x1 placeholder, when the file is absent. Otherwise LoadImage
	/// replaces the placeholder's size and pixels with the image.
	/// </summary>
	public Texture2D LoadTextureFromFile(string filename) {
		Texture2D texture = new Texture2D(1, 1);

		if (File.Exists(Application.persistentDataPath + "/" + filename)) {
			byte[] imageBytes = File.ReadAllBytes(Application.persistentDataPath + "/" + filename);

			texture.LoadImage(imageBytes);
		}
		else {
			Destroy(texture);
			texture = null;
		}

		return (texture);
	}

	/// <summary>
	/// Writes the texture PNG-encoded, replacing any existing file.
	/// </summary>
	public void SaveTextureToFile(Texture2D texture, string filename) {
		File.WriteAllBytes(Application.persistentDataPath + "/" + filename, texture.EncodeToPNG());
	}

	/// <summary>
	/// Must run before the other methods. It needs InventoryBackpack.Instance to be set already and
	/// an object named "WaterProDaytime" to exist.
	/// </summary>
	void Awake(){
		playerData = GetComponent<PlayerData>();
		playerController.playerData = playerData;
		inventoryBackpack = InventoryBackpack.Instance;
		pltr = playerController.transform;
		wttr = GameObject.Find ("WaterProDaytime").transform;
		creator = FindObjectOfType<Creator>();
	}

	/// <summary>
	/// Loads all saved data, then equips Fists. Only when the "gameStart" key is still 0 does it
	/// save straight away, pause, hide the game GUI and open the mission window.
	/// </summary>
	void Start()
	{	
		bool isFirstTime = false;


		if (PlayerPrefs.HasKey ("ADSonStart")) {
			GBNHZshow.Instance.Show("missiontrigger1");
			PlayerPrefs.DeleteKey ("ADSonStart");
		}




		saver.LoadAll();
		// Первый запуск?
		if (PlayerPrefs.GetInt("gameStart", 0) == 0)
		{
			PlayerPrefs.SetInt("gameStart", 1);
			isFirstTime = true;
		}
		Equip(ItemType.Fists);

		if (isFirstTime)
		{
			
			saver.SaveAll();
			HideJOY ();
			LoadMission ();
			SetPause (true);
			ScreenGameGUI.SetActive (false);
			missionWindow.SetActive (true);
		}
	}
	public void ShowJumpButton(bool value){
		playerController.GetComponent<SwimmingController> ().JumpButton.SetActive (value);
	}

	public void OpenSmallPointWindow(int xp,int money){
		SetPause (true);
		smallPointWindow.SetActive (true);
		smallPointMoney.text = money.ToString();
		smallPointXp.text = xp.ToString ();
		GimmeMoney (money);
		playerData.PlayerXPAdd (xp);
	}

	/// <summary>
	/// Player stats advance once per physics step.
	/// </summary>
	void FixedUpdate()
	{
		playerData.UpdateStats();
	}
	#region Actions
	/// <summary>
	/// Deletes all saves, and Replay reloads "game" as the completion callback.
	/// </summary>
	public void PrepareToReplay()
	{
		saver.DeleteAll(Replay);
	}
	void Replay(){
		SceneManager.LoadScene ("game");
	}
	#endregion

	/// <summary>
	/// Adds to playerData.scores and refreshes the market, if one is in the scene, so its items
	/// reflect the new balance.
	/// </summary>
	public void GimmeMoney(int money){
		playerData.scores += money;
		MarketContainer	markCont = FindObjectOfType<MarketContainer>();
		if (markCont) {
			markCont.UpdateItems();
		}		
	}
	#region Debug
	void Update(){
		// The rough-sleep button shows only while max energy is under a quarter of its maximum,
		// the player is out of water and the last hit was more than 15 seconds ago. With
		// maxEnergyMax 100, maxEnergyCurrent must be below 25.
		roughSleep.SetActive ((playerData.maxEnergyCurrent < playerData.maxEnergyMax * 0.25f) && !playerController.fps.GetComponent<SwimmingController>().inWater && Time.time - playerData.lastHit > 15f);
	}
	#endregion
	/// <summary>
	/// Depth-first search that checks the parent itself before its children in order. It returns
	/// the first transform with that exact name, or null if none matches.
	/// </summary>
	public static Transform FindTransform(Transform parent, string name)
	{
		if (parent.name == name)
			return (parent);

		for (int i = 0; i < parent.childCount; i++)
		{
			Transform temp = FindTransform(parent.GetChild(i), name);
			if (temp)
				return (temp);
		}
		return (null);
	}
}
