/*
 * A stateless scene singleton; Instance caches the first active InventoryEquipped it finds.
 */
using UnityEngine;

public class InventoryEquipped : MonoBehaviour
{
	static InventoryEquipped _instance;

	public static InventoryEquipped Instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType<InventoryEquipped>();
			return _instance;
		}
	}
}
