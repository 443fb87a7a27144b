/*
 * One slot in the recipe details, showing either a consumed ingredient with a have/need count or a
 * required tool. It reads InventoryBackpack and colours the backgrounds green or red, setting
 * isEnough to match. Set with a CraftingIngredient takes the count path through UpdateCount and
 * SetCount. Set with an ItemType takes the tool path, where holding the item or having it as a
 * player crafting object is enough.
 */
using UnityEngine;
using UnityEngine.UI;

public class IngredientItem : MonoBehaviour
{
	public Image icon;
	public Image bgrImage;
	public Image countbgrImage;
	public Image instrumentbgrImage;
	public Text ingredientText;
	public Text countText;
	public bool isEnough;
	public Color greenColor = Color.green;
	public Color redColor = Color.red;
	public CraftingIngredient ingredient;
	public ItemType Type;
	string Recname;
	public bool isNeedItem;

	public void SetIcon(ItemType type)
	{
		SetIcon(ItemsSetup.Instance.GetItemSprite(type));
	}

	public void SetIcon(Sprite sprite)
	{
		icon.sprite = sprite;
	}

	public string GetName(ItemType type)
	{
		ItemStats stats = ItemsSetup.Instance.GetStats(type);
		
		return stats.itemName;
	}

	public void SetCount(int count)
	{
		ingredientText.text = Recname;
		// For example, holding 3 of 5 shows "3/5", turns red and clears isEnough.
		this.countText.text=string.Format("{0}/{1}",count,ingredient.count);
		if (count < ingredient.count)
		{
			bgrImage.color = redColor;
			instrumentbgrImage.color = redColor;
			isEnough = false;
		}
		else
		{
			bgrImage.color = greenColor;
			instrumentbgrImage.color = greenColor;
			isEnough = true;
		}
	}
	public void SetCountNeed(int count)
	{
		ingredientText.text = Recname;
		// Tools only need to be present, so any count above zero is green.
		if (count == 0)
		{
			bgrImage.color = redColor;
			instrumentbgrImage.color = redColor;
			isEnough = false;
		}
		else
		{
			bgrImage.color = greenColor;
			instrumentbgrImage.color = greenColor;
			isEnough = true;
		}
	}
	public void UpdateCount()
	{
		int count;
		if (InventoryBackpack.Instance.HaveItem(ingredient.type))
		{
			count = InventoryBackpack.Instance.GetItemCount(ingredient.type);
		}
		else
		{
			count = 0;
		}
		SetCount(count);
	}
	public void UpdateContains()
	{
		int count;
		if (InventoryBackpack.Instance.HaveItem(Type))
		{
			count = InventoryBackpack.Instance.GetItemCount(Type);
		}
		else if (GameController.Instance.playerController.GetCraftingObject(Type) >= 0)
		{
			count = 1;
		}
		else
		{
			count = 0;
		}
        SetCountNeed(count);
	}

	public void SetIngredient(CraftingIngredient ingr)
	{
		ingredient = ingr;
	}
	public void Set(CraftingIngredient ingr,bool isInstrument=false)
	{
		Type = ingr.type;
		SetIngredient(ingr);
		SetIcon(ingr.type);
		Recname = GetName(ingr.type);
		UpdateCount();
	}
	public void Set(ItemType ingr, bool isInstrument = false)
	{
		// Records whether this slot was set up as a tool.
		isNeedItem = isInstrument;
		Type = ingr;
		SetIcon(ingr);
		Recname = GetName(ingr);
		UpdateContains();
	}
	/// <summary>
	/// Takes the count directly, with no inventory lookup.
	/// </summary>
	public void Set(CraftingIngredient ingr, int count)
	{
		SetIngredient(ingr);
		SetIcon(ingr.type);
		SetCount(count);
	}
}
