using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows each shop row as affordable or not against the player's money.
/// </summary>
public class MarketContainer : MonoBehaviour
{
	[Serializable]
	public class Row
	{
		public ShopItemBalance item;
		public Button button;
		public Image image;
	}

	public List<Row> rows;

	void OnEnable()
	{
		// GameController.Awake sets playerData; a shop active at scene start waits for GimmeMoney.
		if (GameController.Instance.playerData != null)
			UpdateItems();
	}

	public void UpdateItems()
	{
		int money = GameController.Instance.playerData.scores;
		foreach (Row row in rows)
		{
			bool affordable = money >= row.item.price;
			row.button.interactable = affordable;
			row.image.color = affordable ? Color.white : Color.gray;
		}
	}
}
