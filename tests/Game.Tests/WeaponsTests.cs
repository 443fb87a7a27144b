/*
 * Weapon tests: melee hits on a boar, a tree and a rock; bow arrows; placed traps; damage ranges;
 * enchantment; durability and wear with the crafting skill; breaking and falling back to fists;
 * and WeaponController lookups. Equip loots the items, then selects the first from the hot bar,
 * and Attack clicks once and waits 31 frames so the next attack is ready; the tests compare
 * health, durability and inventory counts with the expected numbers.
 */
using UnityEngine;
using Xunit;

public class WeaponsTests : GameTest
{
	static WeaponController Wc => Game.weaponController;
	/// <summary>
	/// Returns the controller's weapon object for the type, via its index.
	/// </summary>
	static Weapon Held(ItemType type) => Wc.GetWeapon(Wc.GetNumber(type));
	static BotController Boar => Find("Boar").GetComponent<BotController>();

	// Loots the items, closes the mission window and equips the first one from the hot bar.
	void Equip(params ItemType[] types)
	{
		StartPlaying();
		foreach (var t in types) Game.LootTheItem(t);
		// Clicking the hot bar entry for the first type makes it the current weapon.
		Run("click HotPanelInventory_" + types[0], "frames 1");
	}

	// One attack, run until the weapon can fire again.
	void Attack() => Run("mouse 0 0 0", "frames 31");

	[Fact]
	public void AKnifeKillsABoarForItsLootAndAnAxeFellsATree()
	{
		Equip(ItemType.Knife, ItemType.Axe);
		var knife = Held(ItemType.Knife);
		Assert.Equal(ItemType.Knife, Wc.currentWeaponType);
		Assert.True(knife.weaponModelObject.activeSelf);
		Assert.False(Held(ItemType.Fists).weaponModelObject.activeSelf);
		Assert.Equal((int)AnimationType.Knife, Wc.handAnimator.GetInteger("Weapon"));
		Assert.Equal((int)AnimationType.Knife, Wc.cameraAnimator.GetInteger("Weapon"));
		Assert.Contains("WeaponPercent: 100%", Run("show WeaponPercent"));

		// The hit lands after actionTime × actionDelay = 0.3 s and costs the knife's weight in energy.
		Run("goto Boar", "mouse 0 0 0", "frames 15");
		Assert.Equal(30f, Boar.HealthCurrent);
		float energy = Player.energyCurrent;
		Run("frames 1");
		// The knife hit takes 6 to 8 of the boar's 30 health and costs 3 energy.
		Assert.InRange(Boar.HealthCurrent, 22f, 24f);
		Assert.Equal(energy - 3, Player.energyCurrent, 1);
		Run("frames 15");
		Assert.Equal(99f, knife.durability);
		// Durability 99 shows as a bar fill of 0.99 and as the text 99%.
		Assert.Equal(0.99f, Wc.weaponDurabilityBar.fillAmount, 3);
		Assert.Contains("WeaponPercent: 99%", Run("show WeaponPercent"));
		for (int i = 0; i < 4; i++) Attack();
		Assert.True(Boar.HealthCurrent <= 0);
		Assert.True(Find("ButtonLoot").activeSelf);
		Run("click ButtonLoot", "frames 100");
		// Looting the dead boar gives 2 meat and removes the boar.
		Assert.Equal(2, InventoryBackpack.Instance.GetItemCount(ItemType.Meat));
		Assert.Null(Find("Boar"));

		// Axe: 10 × wood 4 against the tree's wood armour 1 takes 40 of its 100.
		Run("click HotPanelInventory_Axe", "frames 1", "goto Tree");
		Attack();
		// One axe attack leaves the tree at 60 of its 100; three attacks destroy it and add 3
		// wood.
		Assert.Equal(60f, Find("Tree").GetComponent<TreeController>().health);
		Attack(); Attack();
		Assert.Null(Find("Tree"));
		Assert.Equal(3, InventoryBackpack.Instance.GetItemCount(ItemType.Wood));
	}

	[Fact]
	public void AnArrowFliesAlongTheAimHitsTheBoarAndSticksUntilDestroyTimer()
	{
		Equip(ItemType.Bow);
		// Walking back for 100 frames puts distance between the player and the boar, so the arrow
		// has to fly.
		Run("goto Boar", "axis Vertical -1", "frames 100", "axis Vertical 0", "mouse 0 0 0", "frames 20");
		var arrow = Object.FindObjectOfType<Arrow>();
		// While flying, the arrow has no parent and moves toward +z.
		Assert.Null(arrow.transform.parent);
		Assert.True(arrow.rbody.velocity.z > 0);
		Run("frames 40");
		// On hit, the arrow is parented to the boar, takes 14.4 to 18 health and costs the bow 1
		// durability.
		Assert.Same(Find("Boar").transform, arrow.transform.parent);
		Assert.True(arrow.hasHit);
		Assert.InRange(Boar.HealthCurrent, 30 - 18f, 30 - 14.4f);
		Assert.Equal(99f, Held(ItemType.Bow).durability);
		Run("frames 500");
		// A destroyed Unity object compares equal to null, which shows the arrow was removed.
		Assert.True(arrow == null);
	}

	[Fact]
	public void APlacedTrapKillsTheBoarSoundsAndGoesAfterItsLife()
	{
		StartPlaying();
		Game.LootTheItem(ItemType.BMetalTrap);
		// Three steps back: the trap is placed three units in front, on the boar.
		Run("goto Boar", "axis Vertical -1", "frames 30", "axis Vertical 0", "click ButtonInventory", "click Inventory_BMetalTrap", "frames 2", "click ButtonCreate", "frames 2");
		var trap = Object.FindObjectOfType<Trap>();
		// The trap kills the boar when it is placed.
		Assert.Equal(0f, Boar.HealthCurrent);
		Assert.True(Find("sndTrap").GetComponent<AudioSource>().isPlaying);
		Run("frames 490");
		// The trap still exists after 490 frames and is gone 20 frames later.
		Assert.True(trap != null);
		Run("frames 20");
		Assert.True(trap == null);
	}

	[Fact]
	public void AnimalHitsTake75To100PercentAndEnchantmentDoublesItWithTheGlow()
	{
		Equip(ItemType.Sword);
		// With 1000 health the boar survives all nine hits, so each hit can be measured.
		Boar.HealthCurrent = 1000;
		var sword = Held(ItemType.Sword);
		Run("goto Boar");
		float health = Boar.HealthCurrent;
		for (int i = 0; i < 8; i++)
		{
			Attack();
			// Each sword hit takes 15 to 20.
			Assert.InRange(health - Boar.HealthCurrent, 15f, 20f);
			health = Boar.HealthCurrent;
		}
		var glow = Find("MagicWeaponParticles").GetComponent<ParticleSystem>();
		Assert.False(glow.emission.enabled);

		sword.isEnchanted = true;
		// Selecting the sword again after enchanting turns on the glow under the sword model.
		Run("click HotPanelInventory_Sword", "frames 1");
		Assert.True(glow.emission.enabled);
		Assert.Same(sword.weaponModelObject.transform, glow.transform.parent);
		Attack();
		// An enchanted hit takes double, 30 to 40.
		Assert.InRange(health - Boar.HealthCurrent, 30f, 40f);
	}

	[Fact]
	public void ResourcesTakeArmourWeightedDamageDoubledWhenEnchanted()
	{
		Equip(ItemType.PickAxe);
		var rock = Find("Rock").GetComponent<TreeController>();
		rock.ArmorClassWood = 0.5f;
		rock.ArmorClassStone = 0.5f;
		Run("goto Rock");
		// 9 × (wood 1 × 0.5 + stone 4 × 0.5) = 22.5
		Attack();
		Assert.Equal(77.5f, rock.health);
		Held(ItemType.PickAxe).isEnchanted = true;
		Attack();
		// Enchanted doubles the 22.5 to 45: 77.5 - 45 = 32.5.
		Assert.Equal(32.5f, rock.health);
	}

	[Fact]
	public void WearFallsWithTheSkillLevelAndAMissDoesNotWear()
	{
		Equip(ItemType.Knife);
		var knife = Held(ItemType.Knife);
		SkillController.Instance.GetSkill(Skills.Crafting).level = 10;
		Attack();
		// A swing that hits nothing costs no durability.
		Assert.Equal(100f, knife.durability);
		Run("goto Boar");
		Attack();
		// At crafting level 10 a hit wears 0.33, and enchanted wear doubles to 0.66, for 0.99 in
		// total.
		Assert.Equal(100 - 0.33f, knife.durability, 3);
		knife.isEnchanted = true;
		Attack();
		Assert.Equal(100 - 0.99f, knife.durability, 3);
	}

	[Fact]
	public void ABrokenWeaponIsUsedUpAndFistsComeBackWhenNoneIsLeft()
	{
		Equip(ItemType.Knife, ItemType.Knife);
		var knife = Held(ItemType.Knife);
		Run("goto Boar");
		knife.durability = 0.5f;
		Attack();
		// The broken knife is used up and the second knife takes its place at full durability.
		Assert.Equal(100f, knife.durability);
		Assert.Equal(1, InventoryBackpack.Instance.GetItemCount(ItemType.Knife));
		Assert.Equal(ItemType.Knife, Wc.currentWeaponType);
		Assert.Contains("Knife is broken (crafting 0)", Run("screen"));

		knife.durability = 0.5f;
		Attack();
		// With no knife left, the current weapon falls back to fists, whose model is shown.
		Assert.False(InventoryBackpack.Instance.HaveItem(ItemType.Knife));
		Assert.Equal(ItemType.Fists, Wc.currentWeaponType);
		Assert.True(Held(ItemType.Fists).weaponModelObject.activeSelf);
		Assert.False(knife.weaponModelObject.activeSelf);
	}

	[Fact]
	public void GetNumberAndGetWeaponFindOnlyHeldItems()
	{
		int i = Wc.GetNumber(ItemType.Bow);
		Assert.IsType<BowWeapon>(Wc.GetWeapon(i));
		Assert.Equal(ItemType.Bow, Wc.weapons[i].itemType);
		// A type that is not a weapon has no index, -1, and GetWeapon returns null for -1 and for
		// one past the end of the array.
		Assert.Equal(-1, Wc.GetNumber(ItemType.Wood));
		Assert.Null(Wc.GetWeapon(-1));
		Assert.Null(Wc.GetWeapon(Wc.weapons.Length));
		// Switching to a type that is not a weapon leaves fists equipped.
		Wc.ChangeWeaponTo(ItemType.Wood);
		Assert.Equal(ItemType.Fists, Wc.currentWeaponType);
	}
}
