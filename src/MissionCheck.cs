/*
 * Tracks mission progress: Start reads the saved encounter count and game level and restores
 * finished mission triggers. Pickups raise encounters, and when the count equals encountersNeed,
 * Update calls WinTrig to show the win screen and pause. RespawnMissionObj scatters the mission
 * objects over grouped spawn points, and WinSave stores score, XP and levels.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionCheck : MonoBehaviour
{

	private static MissionCheck _instance;
	/// <summary>
	/// Never returns null: if the scene has no MissionCheck, it creates a GameObject that carries a
	/// new one.
	/// </summary>
	public static MissionCheck Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<MissionCheck>();

				if (_instance == null)
				{
					GameObject container = new GameObject("MissionCheck");
					_instance = container.AddComponent<MissionCheck>();
				}
			}

			return _instance;
		}
	}


    public MissionTrigger [] missionTrigger;
    public GameObject[] spawnobjects;
    public GameObject[] spawnPoints;
    /// <summary>
    /// Sizes of consecutive runs in spawnPoints: group g covers the pointCount[g] points that
    /// follow the earlier groups, and spawnobjects[g] is moved to one of them.
    /// </summary>
    public int[] pointCount;
    public GameObject[] Boss;
    public GameObject BossLocation;
    public bool [] spawnsFree;
    public Text missionText;
    public Text currentLvl;
    public GameObject boss;
    public GameObject Lock;
    public int encounters;
    public int encountersNeed;
    public bool spawn;
    public GameObject WinScreen;
    

    public int GameLvl;
    public bool Win;
    // Use this for initialization
    void Start()
    {
        encounters = PlayerPrefs.GetInt("Encounter", 0);
        GameLvl = PlayerPrefs.GetInt("GameLVL", 1);
        LoadMission();
    }

    /// <summary>
    /// WinTrig raises GameLvl and scores without saving them, so this must run after it for the new
    /// level to persist.
    /// </summary>
    public void WinSave()
    {
        PlayerPrefs.SetInt("scores", GameController.Instance.playerData.scores);
        PlayerPrefs.SetInt("playerXP", GameController.Instance.playerData.playerXP);
        PlayerPrefs.SetInt("playerLVL", GameController.Instance.playerData.playerLVL);
        PlayerPrefs.SetInt("GameLVL", GameLvl);
    }

    /// <summary>
    /// Example with pointCount {3, 2}: if points 0 and 1 fail the roll, group 0 lands on point 2,
    /// and point then moves to 3, the first point of group 1. encountersNeed must not exceed the
    /// number of groups or of spawnobjects.
    /// </summary>
    public void RespawnMissionObj()
    {

        int placed = 0;
        int pointTotal = 0;
        for(int i = 0; i < pointCount.Length;i++)
        {
            pointTotal += pointCount[i];
        }
        spawnsFree = new bool[pointTotal];
        int group = 0;
        int point = 0;
        int pointInGroup = 0;
        // Each loop takes a point with about half chance, or the group's last point.
        while (placed < encountersNeed)
        {            
            // Range(0, 100) yields 0 to 99, so 51 to 99 pass: 49 chances in 100.
            if (Random.Range(0, 100) > 50)
            {
                spawnobjects[group].transform.position = spawnPoints[point].transform.position;
                group++;
                placed++;
                // Rewinds point to the group start then skips the group just used; both counters step
                // once more below, onto the next group's first point.
                point -= pointInGroup + 1;
                point += pointCount[group - 1];
                pointInGroup = -1;
            }
            else if (pointInGroup == pointCount[group] - 1)
            {
                spawnobjects[group].transform.position = spawnPoints[point].transform.position;
                group++;
                placed++;
                point -= pointInGroup + 1;
                point += pointCount[group - 1];
                pointInGroup = -1;
            }
            pointInGroup++;
            point++;            
        }
    }
    public void SaveMission()
    {
        
    }
    /// <summary>
    /// The key Missions + i uses the array position, as MissionTriggerBtn does, so reordering
    /// missionTrigger shifts saved progress; checked triggers ignore the player.
    /// </summary>
    public void LoadMission()
    {
        for (int i = 0; i < missionTrigger.Length;i++)
        {
            if (PlayerPrefs.GetInt("Missions" + i, 0) == 1)
            {
                missionTrigger[i].check = true;
                missionTrigger[i].Star.SetActive(true);

            }

        }
    }

    /// <summary>
    /// Triggered from Update when encounters equals encountersNeed; resetting encounters, saved
    /// count too, stops it repeating.
    /// </summary>
    public void WinTrig()
    {
        encounters = 0;
        PlayerPrefs.SetInt("Encounter", encounters);
        Win = true;
        WinScreen.SetActive(true);
        GameController.Instance.SetPause(true);
        GameController.Instance.playerData.scores += 5000;
        Instance.GameLvl++;
    }

    /// <summary>
    /// Spawns one random Boss prefab at BossLocation once the player is within 100 units, and opens
    /// Lock; spawn blocks any repeat. The int RandomRange excludes Boss.Length.
    /// </summary>
    public void LoadBoss()
    {
        missionText.text = "Find the treasure";
        if (!boss.activeSelf)
        {
            boss.SetActive(true);

        }
        if (!spawn)
        {
            if ((GameController.Instance.playerController.gameObject.transform.position - BossLocation.transform.position).magnitude < 100)
            {
                Instantiate(Boss[Random.RandomRange(0, Boss.Length)], BossLocation.transform.position, Quaternion.identity);
                Lock.SetActive(false);
                spawn = true;
            }
        }
    }

    
	// Update is called once per frame
	void Update () {
        // encounters is raised by MissionTriggerBtn.OnClick and by PartOfMap pickups.
        if (encounters == encountersNeed)
        {
            WinTrig();
            

        }
	}
}
