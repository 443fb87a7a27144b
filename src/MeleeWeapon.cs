/*
 * Melee behaviour layered on Weapon: Select sizes the controller's melee trigger box from
 * actionDistance. When the base action coroutine calls OnAction, it hits the first object in the
 * shared trigger. Its true or false result becomes successfulAttack, which decides durability loss
 * and sound in Weapon.
 */
using UnityEngine;

public class MeleeWeapon : Weapon
{
    public override void UpdateInterface()
    {
        base.UpdateInterface();

        wc.weaponReloadStats.text = string.Empty;
        // Rounds up, so 37.2 of 100 durability shows 38%.
        wc.weaponPercentText.text = Mathf.CeilToInt(100 * (durability / durabilityMax)).ToString() + "%";
    }

    public override void Select()
    {
        base.Select();

        var bc = wc.meleeTrigger;
        Vector3 sz = new Vector3(bc.size.x, bc.size.y, actionDistance);
        bc.size = sz;
        // Center z is (d − 1) / 2; with d = 3 the box is 3 deep and centred at 1, spanning −0.5 to
        // 2.5.
        sz.Set(0, 0, (actionDistance - 1)/2);
        bc.center = sz;
    }

    public override bool OnAction()
    {
        base.OnAction();

        var isMiss = true;
        var tgr = wc.trigger;

        if (tgr.objects.Count > 0 && tgr.objects[0] != null)
            if (tgr.objects[0].GetComponent<BotController >())
            {
                var bController = tgr.objects[0].GetComponent<BotController>();
                if (bController != null)
                {
                    isMiss = false;
                    // Enchanted weapons double damage before the 75–100% roll.
                    var dmg = Random.Range(damage * 0.75f, damage);
                    if (bController.GetHit(dmg))
                    {
                        // When GetHit returns true, the bot is dropped from the trigger's list.
                        tgr.RemoveItem(tgr.objects[0]);
                    }
                }
            }
            else if (tgr.objects[0].GetComponent<TreeController>())
            {
                var tController = tgr.objects[0].GetComponentInParent<TreeController>();
                if (tController != null)
                {
                    isMiss = false;
                    var wood = baseDamage * resourcesCoafWood;
                    var stone = baseDamage * resourcesCoafStone;
                    var iron = baseDamage * resourcesCoafIron;
                    var ice = baseDamage * resourcesCoafIce;
                    var obsidian = baseDamage * resourcesCoafObsidian;
                    var bones = baseDamage * resourcesCoafBone;
                    // Sums each material's armor class times baseDamage times its coefficient;
                    // e.g. baseDamage 2, wood coefficient 1, ArmorClassWood 5 and the other
                    // classes 0 give 10.
                    var dmg = tController.ArmorClassWood * wood + tController.ArmorClassStone * stone +
                              tController.ArmorClassIron * iron + tController.ArmorClassIce * ice +
                              tController.ArmorClassObsidian * obsidian + tController.ArmorClassBone * bones;
                    tController.ChangeHealth(-dmg);
                }
            }
        
        // Energy is spent on every swing, hit or miss.
        pc.playerData.ChangeEnergy(-weight);

        return !isMiss;
    }

    public override void AfterAction()
    {
        base.AfterAction();
    }

    public override bool CanAction()
    {
        return base.CanAction();
    }

    public override void Release()
    {
        base.Release();
    }
}
