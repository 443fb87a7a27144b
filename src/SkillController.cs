/*
 * Tracks player skills, their levels and progress, and shows them in a UI list. Start builds one
 * row per skill and wires each row's button to spend a free skill point as 10 steps. AddStep
 * accumulates steps and raises a skill's level when the steps reach the cap for that level, while
 * AddHealth, AddStarve and AddEnergy level their skills from fractional counters instead. Levels
 * raise the player's maximum stats and feed the loot helpers, which roll extra drops by skill
 * level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillController:MonoBehaviour
{
    /// <summary>
    /// Steps needed to pass each level, indexed by the current level: level 0 needs 10 and level 1
    /// needs 15.
    /// </summary>
    private int[] stepsCap = new int[] { 10, 15, 25, 40, 60, 85, 115, 150, 190, 235, 285 };

    private static SkillController _instance;
    
    /// <summary>
    /// Found in the scene on first access and cached afterwards.
    /// </summary>
    public static SkillController Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<SkillController>();
            }        
            return _instance;
        }
    }

    [Header("Stats")]
    public int availibleSkills;
    public float healthCounter;
    public float energyCounter;
    public float starveCounter;

    [Header("References")]    
    public Text freeSkillsText;
    public Text healthStatText;
    public Text foodStatText;
    public Text energyStatText;

    public Transform skillListContainer;
    public GameObject skillRowPrefab;

    [Serializable]
    public class Skill
    {
        public string name;
        public Skills skillType;
        public Sprite iconImage;
        public Color barColor;
        public int level;
        public int steps;

        [HideInInspector]
        public SkillPrefab prefab;
    }
    
    [SerializeField]
    public List<Skill> skills;

    private void Start()
    {
        for (int i = 0; i < skills.Count; i++) {
            var go = Instantiate(skillRowPrefab, skillListContainer);
            go.transform.localScale = Vector3.one;
            var row = go.GetComponent<SkillPrefab>();
            row.name.text = skills[i].name;
            row.id.text = skills[i].level.ToString();
            row.icon.sprite = skills[i].iconImage;
            row.bar.SetCurrent(skills[i].steps);
            row.bar.SetMax(stepsCap[skills[i].level]);
            skills[i].prefab = row;

            // Copied to a local so that each button's closure keeps its own skill type.
            Skills id = skills[i].skillType;

            row.button.triggers[0].callback.AddListener((data) => {

                if (availibleSkills > 0) {
                    availibleSkills--;
                    AddStep(id, 10);
                    UpdateInterface();
                }
            });

        }

        // Passing zero adds nothing but syncs the three counter-driven bars, replacing the step
        // caps set above with their counter scales.
        AddHealth(0);
        AddEnergy(0);
        AddStarve(0);
    }

    public void UpdateInterface()
    {
        freeSkillsText.text = "Skill points: " + availibleSkills.ToString();
        var playerData = GameController.Instance.playerData;

        // Only arguments 1 and 2 appear in the output, so the text reads like "57/100".
        healthStatText.text = string.Format("{1}/{2}", "Health", ((int)playerData.healthCurrent).ToString(), playerData.healthMax);
        foodStatText.text = string.Format("{1}/{2}", "Food", ((int)playerData.fulnessCurrent).ToString(), playerData.fulnessMax);
        energyStatText.text = string.Format("{1}/{2}", "Energy", ((int)playerData.energyCurrent).ToString(), playerData.energyMax);

        foreach (var skill in skills) {
            // A skill whose row or bar is missing throws here and is skipped by the empty catch.
            try {
                skill.prefab.bar.SetMax(stepsCap[skill.level]);
                skill.prefab.id.text = skill.level.ToString();
                skill.prefab.bar.SetCurrent(skill.steps);
            } catch {

            }
        }

    }

    /// <summary>
    /// Raises the level by one. Health, Stamina and Starve also raise the player's maximum health,
    /// energy and food by 10; other skill types only gain the level.
    /// </summary>
    private void AddLevel(Skill skill)
    {
        skill.level++;
        print(" new level " + skill.skillType.ToString() + ":" + skill.level.ToString());

        switch (skill.skillType) {
            case Skills.Health:
                GameController.Instance.playerData.ChangeMaxStats(10, 0, 0, 0, 0, 0);
                break;
            case Skills.Stamina:
                GameController.Instance.playerData.ChangeMaxStats(0, 10, 0, 0, 0, 0);
                break;
            case Skills.Starve:
                GameController.Instance.playerData.ChangeMaxStats(0, 0, 0, 0, 10, 0);
                break;
        }
    }    

    public void AddStep(int skillid)
    {
        // Numeric entry point that casts the id to the enum and adds 4 steps.
        AddStep((Skills)skillid, 4);
    }

    public void AddStep(Skills skillType, int steps = 1)
    {
        var skill = GetSkill(skillType);

        if (skill == null) return;

        print("Add steps to " + skillType.ToString() + ": " + steps.ToString()
                 + "=> " + (skill.steps + steps).ToString()
                 );
        skill.steps += steps;

        // A call gains at most one level, and no level is gained past 10, which keeps the cap
        // index inside the 11-entry table. For example, at level 0 with 8 steps, adding 4 gives
        // 12; that passes the cap of 10 and leaves 2 steps at level 1.
        if (skill.level < 10 && skill.steps >= stepsCap[skill.level]) {
            skill.steps -= stepsCap[skill.level];
            AddLevel(skill);

        }

        UpdateInterface();

    }

    public void AddHealth(float v)
    {
        healthCounter += v;

        var skill = GetSkill(Skills.Health);

        if (skill == null) return;

        // Each 0.25 accumulated buys one level, at most one per call. The remainder is shown as
        // steps on a bar of 25, so a counter of 0.1 shows 10 of 25.
        if (healthCounter >= 0.25f) {
            healthCounter -= 0.25f;
            AddLevel(skill);            
        }

        try {
            skill.steps = Mathf.FloorToInt(healthCounter * 100);
            skill.prefab.bar.SetMax(25);
            skill.prefab.bar.SetCurrent(skill.steps);
        } catch {

        }

    }

    public void AddStarve(float v)
    {
        starveCounter += v;

        Skill skill = GetSkill(Skills.Starve);

        if (skill == null) return;

        if (starveCounter >= 0.25f) {
            starveCounter -= 0.25f;
            AddLevel(skill);
        }

        if (skill.prefab != null) {
            try {
                skill.steps = Mathf.FloorToInt(starveCounter * 100);
                skill.prefab.bar.SetMax(25);
                skill.prefab.bar.SetCurrent(skill.steps);
            } catch {

            }
        }
    }

    public void AddEnergy(float v)
    {
        energyCounter += v;

        var skill = GetSkill(Skills.Stamina);

        if (skill == null) return;

        // Works the same way as health, but with a threshold of 1 and a bar of 100.
        if (energyCounter >= 1) {
            energyCounter--;
            AddLevel(skill);
        }

        try {
            skill.steps = Mathf.FloorToInt(energyCounter * 100);
            skill.prefab.bar.SetMax(100);
            skill.prefab.bar.SetCurrent(skill.steps);
        } catch {

        }

    }



    public float Get3xValue(Skills skillType)
    {
        var skill = GetSkill(skillType);

        if (skill == null) return 0;

        // Falls linearly from 1.0 at level 0 to 0.33 at level 10; level 5 gives 0.33 + 0.335 =
        // 0.665.
        return 0.33f + 0.067f * (10 - skill.level);

    }

    public int AdditionalResources(Skills skillType)
    {
        // Percent chances indexed by the extra count; index 0 and indices above 7 never succeed.
        int[] chances = new int[] { 0, 64, 32, 16, 8, 4, 2, 1, 0, 0, 0 };

        int level = GetSkillLevel(skillType);

        int add = 0;

        // Tries the highest count the level allows first and stops at the first success. At level
        // 3 it rolls 16% for 3, then 32% for 2, then 64% for 1, and otherwise returns 0.
        for (int i = level; i >= 0; i--) {
            if (UnityEngine.Random.Range(0, 100) < chances[i]) {
                add = i;
                break;
            }
        }

        print(" additionalItems " + add.ToString());
        return add;
    }

    public List<Loot> ReturnLoot(List<Loot> loot, Skills skillType)
    {
        int count = AdditionalResources(skillType);

        var list = new List<Loot>();

        // Kept parallel to list, so an item's index here is the index of its Loot entry.
        List<ItemType> items = new List<ItemType>();
        for (int i = 0; i < count; i++) {
            int l = UnityEngine.Random.Range(0, loot.Count);
            var item = loot[l].item;
            var index = items.IndexOf(item);
            // A new item gets a 1..1 entry and repeats raise both bounds, so picks of Wood, Stone,
            // Wood give Wood 2..2 and Stone 1..1.
            if (index < 0) {
                Loot lootItem = new Loot();
                lootItem.item = item;
                lootItem.minCount = 1;
                lootItem.maxCount = 1;
                list.Add(lootItem);
                items.Add(item);
            } else {
                Loot lootItem = list[index];
                lootItem.minCount++;
                lootItem.maxCount++;
            }
        }

        return list;
    }

    /// <summary>
    /// Unlike ReturnLoot, this raises random existing entries of the given list in place.
    /// </summary>
    public void ModifyLoot(List<Loot> loot, Skills skillType)
    {
        int count = AdditionalResources(skillType);
        for (int i = 0; i < count; i++) {
            int l = UnityEngine.Random.Range(0, loot.Count);

            loot[l].minCount++;
            loot[l].maxCount++;
        }
    }

    public Skill GetSkill(Skills skill)
    {
        // Returns null when no skill of that type is in the list.
        return skills.Find(obj => obj.skillType == skill);
    }

    public int GetSkillLevel(Skills skill)
    {
        // Requires the skill to be present, because a missing one makes this throw.
        return GetSkill(skill).level;
    }
}
