using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the scene's weapons (one per weapon ItemType), switches between them and fires the
/// current one on a mouse click.
/// </summary>
public class WeaponController : MonoBehaviour
{
	static WeaponController _instance;

	public static WeaponController Instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType<WeaponController>();
			return _instance;
		}
	}

	public Weapon[] weapons;
	public Weapon currentWeapon;
	public ItemType currentWeaponType;

	[Header("Animation")]
	public Animator handAnimator;
	public Animator cameraAnimator;

	[Header("Interface")]
	public Image weaponDurabilityBar;
	public Text weaponPercentText;
	public Text weaponReloadStats;

	[Header("Melee")]
	public BoxCollider meleeTrigger;
	public MeleeTrigger trigger;

	void Update()
	{
		if (Input.GetMouseButtonDown(0) && currentWeapon
			&& GameController.Instance.playerData.gameState == GameState.Play
			&& currentWeapon.canFire && currentWeapon.CanAction())
			currentWeapon.Action();
	}

	/// <summary>
	/// Does nothing for a type with no weapon.
	/// </summary>
	public void ChangeWeaponTo(ItemType type)
	{
		int i = GetNumber(type);
		if (i < 0)
			return;
		if (currentWeapon)
			currentWeapon.Deselect();
		currentWeapon = weapons[i];
		currentWeaponType = type;
		// GameController.Start can equip before the weapon's own Start has run Init.
		currentWeapon.Init();
		currentWeapon.Select();
		if (MagicWeaponParticles.Instance)
			MagicWeaponParticles.Instance.ChangeWeaponTo(currentWeapon);
		UpdateInterface();
	}

	public int GetNumber(ItemType type)
	{
		for (int i = 0; i < weapons.Length; i++)
			if (weapons[i].itemType == type)
				return i;
		return -1;
	}

	public Weapon GetWeapon(int i)
	{
		return i >= 0 && i < weapons.Length ? weapons[i] : null;
	}

	public void UpdateInterface()
	{
		if (currentWeapon)
			currentWeapon.UpdateInterface();
	}
}
