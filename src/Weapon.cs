/*
 * Base weapon component that runs a timed action cycle and tracks durability, damage and sounds.
 * Action starts a coroutine that blocks firing, plays the action animations and waits for the hit
 * moment. It then calls the overridable OnAction, wears the weapon on success, plays a sound,
 * waits out the rest of actionTime and allows firing again. Enchantment doubles damage, wear and
 * resource coefficients through the property getters. Init must run, through Start, before the
 * controller-dependent members are used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

[RequireComponent(typeof(AudioSource))]
public class Weapon : MonoBehaviour
{
    #region References

    protected WeaponController wc;
    public GameObject weaponModelObject;
    protected PlayerController pc;
    protected AudioSource sound;

    [Header("Анимация")]
    public Animator weaponAnimator;
    public AnimationType animationType;
    #endregion

    #region Actions

    [Header("Другое")]
    public Skills skillRecipe;
    public ItemType itemType;

    public bool isSelected;
    public bool isEnchanted;

    public float actionTime = 1;
    [Range(0, 1)]
    public float actionDelay = 0.5f;
    public bool canFire = true;
    public bool actionDone = true;

    protected bool successfulAttack;

    #endregion

    #region Values
    [Header("Статы оружия")]
    public float baseDamage = 1;
    [HideInInspector]
    protected float _damage;
    protected float _durability = 100f;
    [SerializeField]
    protected float _durabilityOnUse = 1f;
    [SerializeField]
    protected float _durabilityOnCraft = 5f;
    public float durabilityMax = 100;

    [SerializeField]
    protected float damageCoefWood = 1;
    [SerializeField]
    protected float damageCoefStone = 1;
    /// <summary>
    /// Public because Arrow reads it when working out arrow damage.
    /// </summary>
    public float damageCoefArmor = 1;
    [SerializeField]
    protected float damageCoefIron = 1;
    [SerializeField]
    protected float damageCoefIce = 1;
    [SerializeField]
    protected float damageCoefObsidian = 1;
    [SerializeField]
    protected float damageCoefBone = 1;
    [Tooltip("Как много тратится энергии при атаке")]
    public float weight = 10;
    public float actionDistance = 100;

    #endregion

    public float durability
    {
        get { return _durability; }
        set
        {
            _durability = value;
            // Each set refreshes the hot panel slot for this item type when the panel holds one.
            if (InventoryHotPanel.Instance.HaveItem(itemType))
                InventoryHotPanel.Instance.itemsDictionary[itemType].UpdateChildrens();
        }
    }

    public float durabilityOnUse
    {
        get
        {
            var tmp = _durabilityOnUse;
            // Wear is scaled by the skill multiplier for skillRecipe and doubled when enchanted;
            // e.g. base 1, multiplier 0.5 and enchanted give 1.
            tmp *= SkillController.Instance.Get3xValue(skillRecipe);
            if (isEnchanted)
                tmp *= 2;
            return tmp;
        }
    }

    public float durabilityOnCraft
    {
        get
        {
            var tmp = _durabilityOnCraft;
            tmp *= SkillController.Instance.Get3xValue(skillRecipe);
            if (isEnchanted)
                tmp *= 2;
            return tmp;
        }
    }

    public float resourcesCoafWood
    {
        get
        {
            var tmp = damageCoefWood;
            if (isEnchanted)
                tmp *= 2;
            return tmp;
        }
    }

    public float resourcesCoafStone
    {
        get
        {
            var tmp = damageCoefStone;
            if (isEnchanted)
                tmp *= 2;
            return tmp;
        }
    }

    public float resourcesCoafIron
    {
        get
        {
            var tmp = damageCoefIron;
            if (isEnchanted)
                tmp *= 2;
            return tmp;
        }
    }

    public float resourcesCoafIce
    {
        get
        {
            var tmp = damageCoefIce;
            if (isEnchanted)
                tmp *= 2;
            return tmp;
        }
    }

    public float resourcesCoafObsidian
    {
        get
        {
            var tmp = damageCoefObsidian;
            if (isEnchanted)
                tmp *= 2;
            return tmp;
        }
    }

    public float resourcesCoafBone
    {
        get
        {
            var tmp = damageCoefBone;
            if (isEnchanted)
                tmp *= 2;
            return tmp;
        }
    }
    
    /// <summary>
    /// The getter doubles the stored value when enchanted; e.g. baseDamage 10 with armor
    /// coefficient 1 is stored as 10 and read as 20.
    /// </summary>
    public float damage
    {
        get
        {
            var tmp = _damage;
            if (isEnchanted)
                tmp *= 2;
            return tmp;
        }
        set { _damage = value; }
    }

    private void Start()
    {
        Init();
    }

    public virtual void Init()
    {
        // Damage is fixed here from baseDamage and damageCoefArmor; later changes to either are
        // not picked up unless Init runs again.
        damage = baseDamage * damageCoefArmor;
        sound = GetComponent<AudioSource>();
        wc = WeaponController.Instance;
        pc = GameController.Instance.playerController;
    }

    #region Действия

    public virtual void UpdateInterface()
    {
        // The bar fill is durability over its maximum, e.g. 25 of 100 fills a quarter.
        wc.weaponDurabilityBar.fillAmount = durability / durabilityMax;
    }

    public virtual void Select()
    {
        isSelected = true;
        weaponModelObject.SetActive(true);

        // The animation type's integer value is passed as the Weapon parameter to the hand and
        // camera animators when they are present.
        if (wc.handAnimator)
            wc.handAnimator.SetInteger("Weapon", (int)animationType);

        if (wc.cameraAnimator)
            wc.cameraAnimator.SetInteger("Weapon", (int)animationType);
    }

    public virtual void Deselect()
    {
        isSelected = false;
        weaponModelObject.SetActive(false);
    }

    public void Action()
    {
        StartCoroutine(TheAction());
    }

    private IEnumerator TheAction()
    {
        // canFire stays false for the whole cycle, so checking it blocks a second action until
        // this one ends.
        canFire = false;
        BeforeAction();
        UpdateInterface();
        yield return new WaitForSeconds(actionTime * actionDelay);
        // The result is stored before BreakWeapon and ActionSound run, because both read it.
        successfulAttack = OnAction();
        BreakWeapon();
        UpdateInterface();
        ActionSound();
        yield return new WaitForSeconds(actionTime * (1 - actionDelay));
        // Firing is allowed again before AfterAction runs.
        canFire = true;
        AfterAction();
        UpdateInterface();
    }

    public virtual void Release()
    {
    }

    public virtual bool CanAction()
    {
        return true;
    }

    public virtual void BeforeAction()
    {
        if (wc.handAnimator)
            wc.handAnimator.SetTrigger("Action");

        if (wc.cameraAnimator)
            wc.cameraAnimator.SetTrigger("Action");

        if (weaponAnimator)
            weaponAnimator.SetTrigger("Action");
    }

    /// <summary>
    /// The default action hits nothing, so base weapons neither wear nor play the hit sound.
    /// </summary>
    public virtual bool OnAction()
    {
        return false;
    }

    public virtual void AfterAction()
    {
    }

    public virtual void BreakWeapon()
    {
        if (successfulAttack)
        {
            durability -= durabilityOnUse;
            // On reaching zero, durability resets to full and ConsumeItem is called for this item
            // type.
            if (durability <= 0)
            {
                durability = durabilityMax;
                GameController.Instance.ConsumeItem(itemType);

                var skillName = string.Empty;
                // The journal line names the crafting or gunsmith skill level according to the
                // recipe list; other lists leave it empty.
                switch (ItemsSetup.Instance.GetRecipe(itemType).recList)
                {
                    case RecipeList.Tools:
                        skillName = "crafting " + SkillController.Instance.GetSkillLevel(Skills.Crafting);
                        break;
                    case RecipeList.Weapons:
                        skillName = "gunsmith " + SkillController.Instance.GetSkillLevel(Skills.Gunsmith);
                        break;
                }

                LootJournal.Instance.AddText(itemType + " is broken",
                    ItemsSetup.Instance.GetItemSprite(itemType), skillName);

                // Switches to fists only when the broken weapon is the one in hand and the
                // backpack holds no more of its type.
                if (WeaponController.Instance.currentWeapon.itemType == itemType &&
                    !InventoryBackpack.Instance.HaveItem(itemType))
                {
                    WeaponController.Instance.ChangeWeaponTo(ItemType.Fists);
                }
            }
        }
    }

    protected enum WeaponSounds
    {
        Action, Miss
    }
    protected virtual void ActionSound()
    {
        if (successfulAttack)
            PlayActionSound(WeaponSounds.Action);
        else
            PlayActionSound(WeaponSounds.Miss);

    }

    [Header("Звуки")]
    public AudioClip[] soundActions;
    public AudioClip[] soundMiss;

    protected virtual void PlayActionSound(WeaponSounds snd)
    {
        switch (snd)
        {
            case WeaponSounds.Action:
                // With an empty clip array, any previously assigned clip stays set and is played
                // again.
                if (soundActions.Length > 0)
                    sound.clip = soundActions[Random.Range(0, soundActions.Length)];
                break;
            case WeaponSounds.Miss:
                if (soundMiss.Length > 0)
                    sound.clip = soundMiss[Random.Range(0, soundMiss.Length)];
                break;
        }
        sound.Play();
    }

    #endregion
}
