/*
 * List entry holding one recipe: a click shows it in RecipeDetails. UpdateText puts off setting
 * the label until the end of the frame through a coroutine, which needs this object to be active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// contains info about recipe to craft
/// </summary>
public class RecipeItem : MonoBehaviour
{
	public CraftingRecipe craftingRecipe;
	public Button button;
	public Image image;
	public Text text;
	
	public void ItemClick()
	{
		RecipeDetails.Instance.Set(craftingRecipe);
	}

	public void UpdateText(string str)
	{
		StartCoroutine(UpdateTextAfterAFrame(str));
	}

	IEnumerator UpdateTextAfterAFrame(string str)
	{
		yield return new WaitForEndOfFrame();
		text.text = str;

	}
}
