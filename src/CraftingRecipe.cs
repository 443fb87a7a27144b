/*
 * Serializable recipe data: consumed ingredients with counts, required tools, result and amount,
 * craft time, level gate and category.
 */
using UnityEngine;

[System.Serializable]
public class CraftingIngredient
{
	public ItemType type;
	public int count;
}

[System.Serializable]
public class CraftingRecipe {
	public string name;
	public RecipeList recList;
	public ItemType result;
	public int resultCount = 1;
	public float craftTime = 2f;
	public CraftingIngredient[] ingredients;
	public ItemType[] needItems;
	public int LvlNeed = 0;
	public bool rare = false;
}
