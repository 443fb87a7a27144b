/*
 * Shows the selected recipe and crafts it. Set fills the IngredientItem slots under
 * ingredientContainer: ingredient i goes in slot i, and tool j goes in slot ingredients.Length +
 * j, a layout that UpdateCount and CheckCanCraft rely on. CheckCanCraft works from the slots'
 * isEnough flags, not from live inventory. Craft fires quest events and starts a cooldown, whose
 * end calls CraftTheItem to hand the recipe to GameController, wear a tool, add skill and pay
 * money.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// craft a recipe depending from inventory
/// and contain a recipe object info (ingredients count each with own name' and icon)
/// </summary>
public class RecipeDetails : MonoBehaviour
{
	private static RecipeDetails _instance;
	[Header("References")]
	public Transform ingredientContainer;
	public Image icon;
	public Text Recname;
	public Image CraftButton;
	public Text CraftButtonText;
	public Text AttText;
	public AudioSource soundCraft;
	public GameObject earnButton;

	private IngredientItem[] _ingredients;

	/// <summary>
	/// Current Instance of RecipeDetails
	/// </summary>
	/// <value>The instance.</value>
	public static RecipeDetails Instance
	{
		get
		{
			if (_instance == null) _instance = GameObject.FindObjectOfType<RecipeDetails>();
			
			return _instance;
		}
	}

	/// <summary>
	/// Gets the ingredients.
	/// </summary>
	/// <value>The ingredients.</value>
	public IngredientItem[] ingredients
	{
		get
		{
			if(_ingredients==null)
				_ingredients = ingredientContainer.GetComponentsInChildren<IngredientItem>();
			
			return _ingredients;
		}
	}

	public CraftingRecipe recipe;

	public void Set(CraftingRecipe rcp)
	{
		// Remembers the last result picked in each category under the key "<category> item", which
		// RecipesWindow reads to select it again.
		PlayerPrefs.SetInt(rcp.recList.ToString()+ " item", (int)rcp.result);
		recipe = rcp;
		this.icon.sprite = ItemsSetup.Instance.GetItemSprite(rcp.result);
		Recname.text = ItemsSetup.Instance.GetName(rcp.result);
		int i;
		// Slots past the ingredient count are hidden here, and the tool loop below may reactivate
		// them.
		for (i = 0; i < ingredients.Length; i++)
		{
			if (i < rcp.ingredients.Length)
			{
				ingredients[i].gameObject.SetActive(true);
				ingredients[i].Set(rcp.ingredients[i],false);
				ingredients[i].countText.gameObject.SetActive(true);
				ingredients[i].countbgrImage.gameObject.SetActive(true);
				ingredients[i].instrumentbgrImage.gameObject.SetActive(false);
			}
			else
			{
				ingredients[i].gameObject.SetActive(false);
			}
		}
		int j = 0;
		// For example, with 2 ingredients, 3 tools and 6 slots, slots 2 to 4 get tools and slot 5
		// is hidden. UpdateCount indexes up to ingredients plus tools minus one, so the container
		// needs at least that many slots.
		for (i = rcp.ingredients.Length; i < ingredients.Length; i++)
		{
			if (j < rcp.needItems.Length)
			{
				ingredients[i].gameObject.SetActive(true);
				ingredients[i].Set(rcp.needItems[j],true);
				ingredients[i].countText.gameObject.SetActive(false);
				ingredients[i].countbgrImage.gameObject.SetActive(false);
				ingredients[i].instrumentbgrImage.gameObject.SetActive(true);
			}
			else
			{
				ingredients[i].gameObject.SetActive(false);
			}
			// Only the first tool slot stays visible after Set; UpdateCount may then swap in
			// whichever tool is actually available.
			if (j > 0)
				ingredients[i].gameObject.SetActive(false);
			j++;
		}

		//buttons show
		int rightCount = 0;
		ItemType neededItem = ItemType.None;
		int neededItemCount = 0;
		// neededItem keeps the last short ingredient found.
		for (i = 0; i < rcp.ingredients.Length; i++) {
			if (ingredients [i].isEnough) {
				rightCount++;
			} else {
				neededItem = ingredients [i].Type;
				// Shortfall, for example 5 needed minus 3 held gives 2.
				neededItemCount = rcp.ingredients [i].count - InventoryBackpack.Instance.GetItemCount (neededItem);
			}
		}
		// The earn button shows only when exactly one ingredient is short. With none short, or a
		// recipe without ingredients, it stays hidden.
		if (rightCount == rcp.ingredients.Length - 1) {
			print ("ShowButton "+neededItem);
			earnButton.SetActive (true);
			// The label uses the enum name of the item.
			earnButton.GetComponentInChildren<Text> ().text = "Earn " + neededItem;
			GameController.Instance.neededItem = neededItem;
			GameController.Instance.neededItemCount = neededItemCount;
		} else {
			earnButton.SetActive (false);
		}

		UpdateCount();
	}
	
	/// <summary>
	/// Refreshes ingredient counts and tool presence from the inventory, then colours the craft
	/// button from CheckCanCraft.
	/// </summary>
	public void UpdateCount()
	{
		int i;
		for (i = 0; i < recipe.ingredients.Length; i++)
		{
			ingredients[i].UpdateCount();
		}
		// Tool slots follow the ingredient slots.
		int toolStart = recipe.ingredients.Length;
		for (i = 0; i < recipe.needItems.Length; i++)
		{
			ingredients[i+toolStart].UpdateContains();
			// The first tool found available wins: all tool slots are hidden, then only that one
			// is shown. If none is available, visibility is left as it was.
			if(ingredients[i + toolStart].isEnough)
			{
				for (int j = 0; j < recipe.needItems.Length; j++)
				{
					ingredients[j + toolStart].gameObject.SetActive(false);
				}
				ingredients[i+toolStart].gameObject.SetActive(true);
				break;
			}
		}
		// CheckCanCraft also writes the button text and may show AttText.
		if (!CheckCanCraft())
		{
			CraftButton.color = Color.red;
		}else{
			AttText.enabled = false;
			CraftButton.color = Color.white;
		}
	}
	
	/// <summary>
	/// Quest events fire when crafting starts, not when the cooldown ends.
	/// </summary>
	public void Craft()
	{
		if (CheckCanCraft())
		{	
			soundCraft.Play();
			if(recipe.result == ItemType.Knife)
				GameController.Instance.missionController.CheckEvent(Quest.CraftKnife);
			if(recipe.result == ItemType.Axe)
				GameController.Instance.missionController.CheckEvent(Quest.CraftAxe);
			if(recipe.result == ItemType.PickAxe)
				GameController.Instance.missionController.CheckEvent(Quest.CraftPickaxe);
			if(recipe.result == ItemType.Campfire)
				GameController.Instance.missionController.CheckEvent(Quest.CraftCampfire);
			if(recipe.result == ItemType.FriedMeat)
				GameController.Instance.missionController.CheckEvent(Quest.CraftMeat);
			if(recipe.result == ItemType.LHands)
				GameController.Instance.missionController.CheckEvent(Quest.CraftGlovers);
			if(recipe.result == ItemType.Boat || recipe.result == ItemType.BoneBoat || recipe.result == ItemType.IceBoat || recipe.result == ItemType.ObsidianBoat)
				GameController.Instance.missionController.CheckEvent(Quest.CraftBoat);

			// Game time is not slowed. CraftTheItem reads the recipe field only when the cooldown
			// ends, so it uses whatever recipe is selected then.
			GameController.Instance.cooldown.StartCooldown(delegate()
			{
			CraftTheItem();
			
			}, recipe.craftTime, false);
		}else
		{
			// Only a lack of space gets a journal message; other reasons show in the button text
			// set by CheckCanCraft.
			if(InventoryBackpack.Instance.FreeSpaceForItem(recipe.result) < recipe.resultCount)
			LootJournal.Instance.AddText("Inventory is full");
		}
	}
	void CraftTheItem()
	{
		GameController.Instance.CraftItem(recipe);
		// The rest runs only if canloot is true after CraftItem.
		if (GameController.Instance.canloot) {
			// Only the first needed item found in the backpack is handled, because of the break
			// below.
			for (int i = 0; i < recipe.needItems.Length; i++) {
				ItemType needitem = recipe.needItems[i];
				if (InventoryBackpack.Instance.HaveItem(needitem)) {
					int index = GameController.Instance.weaponController.GetNumber (needitem);
					// Wear applies only to a SewingSet that the weapon controller has; every other
					// case takes the crafting-object index and applies no wear.
					if (index == -1 || needitem != ItemType.SewingSet) {
						index = GameController.Instance.playerController.GetCraftingObject (needitem);
					} else {
						Weapon w = WeaponController.Instance.GetWeapon (index);
						if (w) {
							w.durability -= w.durabilityOnCraft;
							// On breaking, durability is set back to max and enchantment is
							// cleared before the item is consumed. The player falls back to Fists
							// if that was the current weapon and no copy is left.
							if (w.durability <= 0) {
								w.durability = w.durabilityMax;
								w.isEnchanted = false;
								GameController.Instance.ConsumeItem (w.itemType);
								LootJournal.Instance.AddText (w.itemType.ToString () + " is broken", ItemsSetup.Instance.GetItemSprite (w.itemType), string.Empty);
								if (WeaponController.Instance.currentWeapon.itemType == w.itemType) {
									if (!InventoryBackpack.Instance.itemsDictionary.ContainsKey (w.itemType)) {
										GameController.Instance.Equip (ItemType.Fists);
									}
								}
							}
						}
					}
					break;
				}
			}

			// Buildings earn 3 skill steps and the other listed categories earn 2; any other
			// category earns none.
			if (recipe.recList == RecipeList.Buildings) {
				SkillController.Instance.AddStep (Skills.Building, 3);
			} else if (recipe.recList == RecipeList.Tools) {
				SkillController.Instance.AddStep (Skills.Crafting, 2);
			} else if (recipe.recList == RecipeList.Armor) {
				SkillController.Instance.AddStep (Skills.Clothier, 2);
			} else if (recipe.recList == RecipeList.Weapons) {
				SkillController.Instance.AddStep (Skills.Gunsmith, 2);
			} else if (recipe.recList == RecipeList.Foods || recipe.recList == RecipeList.Chemistry) {
				SkillController.Instance.AddStep (Skills.Cooking, 2);
			}
			GameController.Instance.GimmeMoney (5);

			GameController.Instance.weaponController.UpdateInterface ();
			LANRIDORFlurry.Instance.pSetEventKeyVal ("Craft Item", recipe.result.ToString ());
		}
	}
	/// <summary>
	/// Checks in order: player level, free space (still allowed if the result is already held), at
	/// least one tool, all ingredients, and a campfire for food. It sets the button text along the
	/// way.
	/// </summary>
	public bool CheckCanCraft()
	{
		bool res = true;
		if (GameController.Instance.playerData.playerLVL >= recipe.LvlNeed) {
			CraftButtonText.text = "Craft";
			if (InventoryBackpack.Instance.FreeSpaceForItem (recipe.result) < recipe.resultCount) {
				res = false;
				AttText.enabled = true;
				// A result that is already held passes the space check, though AttText stays
				// shown.
				if (InventoryBackpack.Instance.itemsDictionary.ContainsKey (recipe.result)) {
					res = true;
				} else {
					CraftButtonText.text = "Inventory    is full";
				}
			}
			if (res) {
				// res resets on each tool and turns true at the first one found. With no tools the
				// loop is skipped and res stays true.
				for (int j = recipe.ingredients.Length; j < recipe.needItems.Length + recipe.ingredients.Length; j++) {
					res = false;
					if (ingredients [j].isEnough) {
						res = true;
						break;
					}
					if (GameController.Instance.playerController.GetCraftingObject (ingredients [j].Type) != -1) {
						res = true;
						break;
					}
				}
			}
			if (res) {
				for (int i = 0; i < recipe.ingredients.Length; i++) {
					if (!ingredients [i].isEnough) {
						res = false;
						break;
					}
				}
			}
			// The campfire rule runs last, so its text replaces any earlier text.
			if (recipe.recList == RecipeList.Foods && !GameController.Instance.canCook) {
				res = false;
				CraftButtonText.text = "Campfire is required";
			}
		} else {
		
			CraftButtonText.text = "Level "+recipe.LvlNeed+" is required";	
			res = false;
		}
		return res;
	}
}
