using UnityEngine;

/// <summary>
/// On the player object (FPSController): hands loot triggers to GameController and finds placed
/// crafting objects in reach.
/// </summary>
public class PlayerController : MonoBehaviour
{
	public PlayerData playerData;
	public bool isActive = true;
	// The gold is playerData.scores; read by GameController.LoadMenu.
	public int money => playerData.scores;
	// The FPSController object; this object when not set.
	public GameObject fps;
	public float craftingReach = 5;

	void Awake()
	{
		if (!fps)
			fps = gameObject;
	}

	void Update()
	{
		// Cooking needs a placed campfire or fireplace in reach.
		GameController.Instance.canCook = GetCraftingObject(ItemType.Campfire) >= 0 || GetCraftingObject(ItemType.Fireplace) >= 0;
	}

	/// <summary>
	/// Index in BuildSaver's builds of a placed object of this type within craftingReach, or -1.
	/// </summary>
	public int GetCraftingObject(ItemType type)
	{
		var saver = BuildSaver.Instance;
		if (!saver)
			return -1;
		for (int i = 0; i < saver.builds.Count; i++)
		{
			var b = saver.builds[i];
			if (b.type == type && b.transform && Vector3.Distance(b.transform.position, transform.position) <= craftingReach)
				return i;
		}
		return -1;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<LootItem>())
			GameController.Instance.ProcessLoot(other, true);
	}

	void OnTriggerExit(Collider other)
	{
		if (other.GetComponent<LootItem>())
			GameController.Instance.ProcessLoot(other, false);
	}
}
