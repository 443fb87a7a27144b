/*
 * Crafting list for one category at a time. On enable it rebuilds for the category saved in
 * playerData. changeReclist maps the name to a RecipeList, saves it, destroys the old entries and
 * makes one RecipeItem per matching recipe. It then selects again the result remembered by
 * RecipeDetails.Set, or the first entry, and UpdateAvailability tints each entry by whether it
 * could be crafted now.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Crafting list
/// </summary>
public class RecipesWindow : MonoBehaviour
{
	private static RecipesWindow _instance;
	public GameObject recipeItemPrefab;
	public Transform recipesGridTrf;

	public List<RecipeItem> recipeItems;

	public Color activeColor = Color.white;
	public Color inactiveColor = Color.gray;
	public static RecipesWindow Instance
	{
		get
		{
			if (_instance == null) _instance = GameObject.FindObjectOfType<RecipesWindow>();
			
			return _instance;
		}
	}
	
	void Start()
	{
		isStarted = true;
	}
	
	public void DeleteChildrens(Transform tr)
	{
		// Destroy is deferred to the end of the frame, but the old entries are collected before
		// new ones are added.
		foreach (RecipeItem child in tr.GetComponentsInChildren<RecipeItem>()) {
			Destroy (child.gameObject);
		}
	}
	
	void OnEnable()
	{
        changeReclist(GameController.Instance.playerData.recList);
	}

    public void changeReclist(RecipeList recipetype)
    {
        changeReclist(recipetype.ToString());
    }

    bool isStarted = false;
	bool isInitialized = false;

	public void changeReclist(string recipetype)
	{

        RecipeList rectype=RecipeList.None;
        // Matches on enum names: "Tools" gives RecipeList.Tools, and an unknown name leaves None.
        foreach (RecipeList list in System.Enum.GetValues(typeof(RecipeList)))
        {
            if (recipetype == list.ToString())
            {
                rectype = list;
                break;
            }
        }
		GameController.Instance.playerData.recList = rectype;
		DeleteChildrens(recipesGridTrf);
		if (!isInitialized) {
			recipeItems = new List<RecipeItem>();
			foreach (CraftingRecipe c in ItemsSetup.Instance.recipes) {
				if (c.recList == rectype) {
					RecipeItem item = Instantiate (recipeItemPrefab).GetComponent<RecipeItem> ();
					item.craftingRecipe = c;
					// Passing false keeps the prefab's local layout inside the grid.
					item.transform.SetParent (recipesGridTrf, false);
					// Label such as "<name> LVL 3".
					item.text.text = ItemsSetup.Instance.GetName (c.result) + " LVL " + c.LvlNeed;
					item.name = item.text.text + item.name;
					recipeItems.Add (item);
				}
			}
		}
		if (recipeItems != null && recipeItems.Count > 0) {
			// -1 means nothing remembered, so the first entry is chosen. A remembered result
			// missing from this list selects nothing.
			int n = PlayerPrefs.GetInt (rectype.ToString () + " item", -1);
			if (n < 0) {
				recipeItems.First ().ItemClick ();
			} else {
				for (int i = 0; i < recipeItems.Count; i++) {
					if ((int)recipeItems [i].craftingRecipe.result == n) {
						recipeItems [i].ItemClick ();
						break;
					}
				}
			}
		}
		UpdateAvailability ();
	
	}
	public void UpdateAvailability () {
		foreach(RecipeItem recipeItem in recipeItems) {
			bool enoughIngredients = true;
			foreach(CraftingIngredient craftingIngredient in recipeItem.craftingRecipe.ingredients) {
				// A missing key or a smaller held count fails, so needing 4 while holding 3 turns
				// the entry grey.
				if(!InventoryBackpack.Instance.itemsDictionary.ContainsKey(craftingIngredient.type) || craftingIngredient.count > InventoryBackpack.Instance.itemsDictionary[craftingIngredient.type].count)
				{
					enoughIngredients = false;
					break;
				}
			}
			if (enoughIngredients) {
				foreach(ItemType tool in recipeItem.craftingRecipe.needItems) {
					bool inventory = InventoryBackpack.Instance.HaveItem(tool);
					bool instrument = GameController.Instance.weaponController.GetNumber (tool)>=0 || tool==ItemType.SewingSet;
					bool craftobject = GameController.Instance.playerController.GetCraftingObject (tool) >= 0;
					// A tool passes if it is held and either the weapon controller knows it or it
					// is a SewingSet; otherwise a player crafting object is enough.
					if (!(inventory && instrument)) {
						if (!craftobject) {
							enoughIngredients = false;
							break;
						}
					}
				}
			}
			// The level gate applies even when all items are present.
			enoughIngredients = enoughIngredients && (GameController.Instance.playerData.playerLVL>=recipeItem.craftingRecipe.LvlNeed);
			recipeItem.image.color = enoughIngredients ? activeColor : inactiveColor;
		}
	}
}
