/*
 * Moves the player to pickups and the chest with goto, clicks the loot button and waits out its
 * cooldown, then checks the backpack, hot bar, box, quests, scores, skills and UI state. Other
 * tests call LootTheItem, Wear and FreeSpaceForItem directly, shrinking maxSize or the chest
 * capacity to reach the full-backpack and full-box paths. Counts are read back through the
 * singleton containers and UI objects found by name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GatheringTests : GameTest
{
	// The loot button's cooldown (1.5 s of real time) and then some.
	const string Cooldown = "frames 150";
	static InventoryBackpack Backpack => InventoryBackpack.Instance;
	static BoxPack Box => BoxPack.Instance;
	/// <summary>
	/// Sums doneChecks over every sub-mission for the quest in both the mission list and the free
	/// missions, so the count does not depend on where the quest sits.
	/// </summary>
	static int Checks(Quest quest) => Game.missionController.missions.Concat(Game.missionController.freeMissions)
		.SelectMany(m => m.subMissions).Where(s => s.quest == quest).Sum(s => s.doneChecks);
	/// <summary>
	/// The count labels turn red when their container is full and white otherwise.
	/// </summary>
	static Color TextColor(string name) => Find(name).GetComponent<Text>().color;

	[Fact]
	public void LootingAPickupFillsTheBackpackAndHotBarThenLeavingHidesTheButton()
	{
		StartPlaying();
		Assert.Contains("ButtonLoot active", Run("goto Bush", "show ButtonLoot"));
		string screen = Run("click ButtonLoot", Cooldown, "screen");
		// The bush gives 2 berries and 1 wood, the berries also showing on the hot bar. It adds 5
		// scores and one Squirrel step, then the bush is removed and its button hidden.
		Assert.Equal(2, Backpack.GetItemCount(ItemType.Berries));
		Assert.Equal(1, Backpack.GetItemCount(ItemType.Wood));
		Assert.Equal(2, InventoryHotPanel.Instance.GetItemCount(ItemType.Berries));
		Assert.Contains("Berries +2", screen);
		Assert.Contains("Wood +1", screen);
		Assert.Equal(5, Player.scores);
		Assert.Equal(1, Checks(Quest.CollectWood));
		Assert.Equal(1, SkillController.Instance.GetSkill(Skills.Squirrel).steps);
		Assert.False(Find("ButtonLoot").activeSelf);
		Assert.Null(GameObject.Find("Bush"));

		// Straight from the flower to the stone: the button stays. The stone has no skill step; the
		// flower's button goes when the player walks out.
		Run("goto Flower", "goto Stone", "click ButtonLoot", Cooldown);
		// The stone adds 3 stone and 2 scores (5 to 7) but no Squirrel step.
		Assert.Equal(3, Backpack.GetItemCount(ItemType.Stone));
		Assert.Equal(7, Player.scores);
		Assert.Equal(1, SkillController.Instance.GetSkill(Skills.Squirrel).steps);
		Assert.Contains("ButtonLoot active", Run("goto Flower", "show ButtonLoot"));
		// Walking forward for 30 frames carries the player out of the flower's reach; the flower
		// was never looted.
		Assert.Contains("ButtonLoot inactive", Run("axis Vertical 1", "frames 30", "axis Vertical 0", "show ButtonLoot"));
		Assert.False(Backpack.HaveItem(ItemType.Flower));
	}

	[Fact]
	public void AChestOpensBesideTheBackpackAndKeepsWhatIsLeft()
	{
		StartPlaying();
		Run("goto Stone", "click ButtonLoot", Cooldown, "goto Chest", "click ButtonLoot", Cooldown);
		Assert.True(Find("BoxPanel").activeInHierarchy);
		Assert.False(Find("PlayingPanel").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, Checks(Quest.CollectBox));
		// 22 is the stone's 2 plus 20 from opening the chest.
		Assert.Equal(22, Player.scores);
		Assert.Equal(5, Box.GetItemCount(ItemType.Wood));
		// The box's backpack view mirrors the backpack, so it holds the same 3 stone.
		Assert.Equal(3, InventoryBackpackBox.Instance.GetItemCount(ItemType.Stone));

		string shown = Run("click BoxInventory_Wood", "click BoxBackpackInventory_Stone", "frames 1", "show BoxPanel");
		Assert.Equal(5, Backpack.GetItemCount(ItemType.Wood));
		Assert.Equal(5, InventoryBackpackBox.Instance.GetItemCount(ItemType.Wood));
		Assert.False(Backpack.HaveItem(ItemType.Stone));
		Assert.Equal(3, Box.GetItemCount(ItemType.Stone));
		Assert.Contains("BoxCount: 7 / 10", shown);
		// Five wood read as 1 of 24, so the backpack count is in slots, not units.
		Assert.Contains("BoxBackpackCount: 1 / 24", shown);

		Run("click ButtonCloseBox", "frames 1");
		Assert.False(Find("BoxPanel").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, Box.CurrentSize);
		Assert.Equal(0, InventoryBackpackBox.Instance.CurrentSize);
		var chest = Find("Chest").GetComponent<Chest>();
		// Closing empties both views and writes what stayed in the box back into the chest's loot:
		// the 3 stone, and no wood.
		Assert.Equal(3, chest.loot.Single(l => l.item == ItemType.Stone).minCount);
		Assert.DoesNotContain(chest.loot, l => l.item == ItemType.Wood);

		// Walking away and back reopens the chest with the stone that was left, and counts
		// CollectBox a second time.
		Run("axis Vertical -1", "frames 30", "axis Vertical 0", "goto Chest", "click ButtonLoot", Cooldown);
		Assert.Equal(3, Box.GetItemCount(ItemType.Stone));
		Assert.False(Box.HaveItem(ItemType.Wood));
		Assert.Equal(7, Box.CurrentSize);
		Assert.Equal(2, Checks(Quest.CollectBox));
	}

	[Fact]
	public void ClickingASlotEatsEquipsWearsOrStartsBuilding()
	{
		StartPlaying();
		Run("goto Chest", "click ButtonLoot", Cooldown, "click BoxInventory_Coconut", "click BoxInventory_Knife",
			"click BoxInventory_YHat", "click BoxInventory_BFloor", "click ButtonCloseBox");
		Player.fulnessCurrent = 50;
		Player.healthCurrent = 50;
		string screen = Run("click ButtonInventory", "click Inventory_Coconut", "click Inventory_Knife", "click Inventory_YHat", "frames 1", "screen");
		Assert.Equal(1, Backpack.GetItemCount(ItemType.Coconut));
		// Fullness 50 rises to about 60 and health 50 to 52, matching the "+10 food" and "+2 HP"
		// lines. The worn hat then raises healthMax to 102.
		Assert.InRange(Player.fulnessCurrent, 59.9f, 60f);
		Assert.Equal(52f, Player.healthCurrent);
		Assert.Contains("cooking 0 +2 HP", screen);
		Assert.Contains("cooking 0 +10 food", screen);
		Assert.Equal(ItemType.Knife, Game.weaponController.currentWeaponType);
		Assert.Contains("HeadName: Grass Hat", screen);
		Assert.Equal(102f, Player.healthMax);
		Assert.False(Backpack.HaveItem(ItemType.YHat));

		Run("click ButtonCloseInventory", "click HotPanelInventory_Coconut");
		// The hot bar slot eats the second coconut.
		Assert.False(Backpack.HaveItem(ItemType.Coconut));
		Run("click ButtonInventory", "click Inventory_BFloor", "frames 2");
		Assert.False(Find("InventoryPanel").activeSelf);
		Assert.Equal(ItemType.BFloor, Game.creator.objtype);
		Assert.True(Find("ButtonCreate").activeInHierarchy);
		Assert.True(Find("ButtonCreateCancel").activeInHierarchy);

		// The debug buttons: LootTheItem(int), ConsumeItem(int), UseItem(int).
		Run("click ButtonCreateCancel", "frames 1", "click ButtonAddWood", "click ButtonAddWood", "click ButtonUseWood");
		// Two adds and one use leave 1 wood.
		Assert.Equal(1, Backpack.GetItemCount(ItemType.Wood));
		Assert.True(Game.creator.obj == null);
		Run("click ButtonBuildFloor", "frames 2");
		Assert.True(Game.creator.obj != null);
		Assert.True(Find("ButtonCreate").activeInHierarchy);
	}

	[Fact]
	public void AFullBackpackSkipsNewItemsStacksHeldOnesAndThePickupKeepsTheRest()
	{
		StartPlaying();
		Backpack.maxSize = 2;
		Game.LootTheItem(ItemType.Wood);
		// Wood takes 1 of the 2 slots, leaving room for 1 new type. After the knife, stone has
		// none, so it is refused and canloot turns false. Wood still stacks: 1 + 4 = 5.
		Assert.Equal(1, Backpack.FreeSpaceForItem(ItemType.Knife));
		Game.LootTheItem(ItemType.Knife);
		Assert.Equal(0, Backpack.FreeSpaceForItem(ItemType.Stone));
		Game.LootTheItem(ItemType.Stone);
		Assert.False(Game.canloot);
		Assert.False(Backpack.HaveItem(ItemType.Stone));
		Game.LootTheItem(ItemType.Wood, 4);
		Assert.True(Game.canloot);
		Assert.Equal(5, Backpack.GetItemCount(ItemType.Wood));

		// Berries are skipped; Wood and Knife after them shift down as they are taken.
		var bush = Find("Bush").GetComponent<LootItem>();
		// The bush's 2 berries and 1 wood gain a knife. Wood rises 5 to 6 and the knife 1 to 2,
		// while the berries stay in the bush.
		bush.loot.Add(new Loot { item = ItemType.Knife, minCount = 1, maxCount = 1 });
		string screen = Run("goto Bush", "click ButtonLoot", Cooldown, "screen");
		Assert.Equal(6, Backpack.GetItemCount(ItemType.Wood));
		Assert.Equal(2, Backpack.GetItemCount(ItemType.Knife));
		Assert.Equal(new[] { ItemType.Berries }, bush.loot.Select(l => l.item));
		Assert.Contains(": Inventory is full", screen);
		Assert.True(Find("ButtonLoot").activeSelf);
		Assert.Equal(5, Player.scores);

		// With room the rest comes, without a second skill bonus or money, and the bush is used up.
		SkillController.Instance.GetSkill(Skills.Squirrel).level = 9;
		Backpack.maxSize = 24;
		Run("click ButtonLoot", Cooldown);
		Assert.Equal(2, Backpack.GetItemCount(ItemType.Berries));
		Assert.Equal(6, Backpack.GetItemCount(ItemType.Wood));
		Assert.Equal(5, Player.scores);
		Assert.False(Find("ButtonLoot").activeSelf);
		Assert.Null(GameObject.Find("Bush"));
	}

	[Fact]
	public void MovesBetweenBoxAndBackpackStayWithinTheirSizes()
	{
		StartPlaying();
		Game.LootTheItem(ItemType.Wood);
		Game.LootTheItem(ItemType.Stone, 3);
		Backpack.maxSize = 2;
		// The backpack (wood and stone in 2 slots) and the chest (7) are both at their limits, so
		// both labels are red.
		Find("Chest").GetComponent<Chest>().maxCapacitySize = 7;
		Run("goto Chest", "click ButtonLoot", Cooldown, "frames 1");
		Assert.Equal(Color.red, TextColor("BoxCount"));
		Assert.Equal(Color.red, TextColor("BoxBackpackCount"));

		string screen = Run("click BoxBackpackInventory_Stone", "click BoxInventory_Knife", "frames 1", "screen");
		Assert.Contains("The box is full", screen);
		Assert.Contains("My inventory is full", screen);
		// Stone cannot enter the full box and the knife cannot enter the full backpack, so both
		// stay where they were.
		Assert.False(Box.HaveItem(ItemType.Stone));
		Assert.False(Backpack.HaveItem(ItemType.Knife));
		Assert.Equal(1, Box.GetItemCount(ItemType.Knife));

		// A type the box holds still goes into the full box; then the backpack has room.
		Run("click BoxBackpackInventory_Wood", "click BoxInventory_Knife", "frames 1");
		Assert.Equal(6, Box.GetItemCount(ItemType.Wood));
		Assert.False(Backpack.HaveItem(ItemType.Wood));
		Assert.Equal(1, Backpack.GetItemCount(ItemType.Knife));
		// Taking the knife out drops the box to 6 of 7 slots, turning its label white.
		Assert.Equal(6, Box.CurrentSize);
		Assert.Equal(Color.white, TextColor("BoxCount"));
	}

	[Fact]
	public void ABiggerBagReplacesTheWornOneWhichGoesBackToTheBackpack()
	{
		StartPlaying();
		foreach (var type in new[] { ItemType.SmallBag, ItemType.Bag, ItemType.YHat, ItemType.LHat })
			Game.LootTheItem(type);
		Game.Wear(ItemType.SmallBag);
		// The small bag raises 24 slots to 28 and the bag to 32; the small bag returns to the
		// backpack.
		Assert.Equal(28, Backpack.maxSize);
		Game.Wear(ItemType.Bag);
		Assert.Equal(32, Backpack.maxSize);
		Assert.Equal(ItemType.Bag, Game.Bag.Type);
		Assert.Equal(ItemType.Bag, Game.clothController.weared[Slot.bag].Stats.type);
		Assert.Equal(1, Backpack.GetItemCount(ItemType.SmallBag));
		Assert.False(Backpack.HaveItem(ItemType.Bag));

		// A smaller bag, or a second hat, leaves the taken slot as it is.
		Game.Wear(ItemType.SmallBag);
		Game.Wear(ItemType.YHat);
		Game.Wear(ItemType.LHat);
		Assert.Equal(32, Backpack.maxSize);
		Assert.Equal(ItemType.Bag, Game.Bag.Type);
		Assert.Equal(1, Backpack.GetItemCount(ItemType.SmallBag));
		Assert.Equal(ItemType.YHat, Game.Head.Type);
		Assert.Equal(1, Backpack.GetItemCount(ItemType.LHat));
		// Only the first hat is worn, so healthMax stays 102 as with the Grass Hat alone.
		Assert.Equal(102f, Player.healthMax);
	}
}
