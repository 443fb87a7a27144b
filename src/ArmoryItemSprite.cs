using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An equipment slot view: shows the item worn in its slot.
/// </summary>
[RequireComponent(typeof(Image))]
public class ArmoryItemSprite : MonoBehaviour
{
	public Sprite sprite;
	/// <summary>
	/// The worn item; None when the slot is empty.
	/// </summary>
	public ItemType Type = ItemType.None;
	/// <summary>
	/// Optional label with the worn item's name (the art is missing).
	/// </summary>
	public Text nameText;

	public void UpdateSprites()
	{
		Image image = GetComponent<Image>();
		if (image)
		{
			image.sprite = sprite;
			image.enabled = Type != ItemType.None;
		}
		if (nameText)
			nameText.text = Type != ItemType.None ? ItemsSetup.Instance.GetName(Type) : string.Empty;
	}
}
