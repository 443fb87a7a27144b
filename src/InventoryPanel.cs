/*
 * A stateless scene singleton; Instance caches the first active InventoryPanel it finds.
 */
using UnityEngine;

public class InventoryPanel : MonoBehaviour
{
	static InventoryPanel _instance;

	public static InventoryPanel Instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType<InventoryPanel>();
			return _instance;
		}
	}
}
