// The scene's part for saving, missions and the map (issue 8): the map window with its tiles,
// marker and stars, the stars in the world, the encounter mission (claim points, a map part, the
// treasure, the boss) and the buttons of the win and lose screens that the core does not set.
using UnityEngine;
using UnityEngine.UI;
using static Kit;

public static partial class GameScene
{
	static GameObject starAnimPrefab, bossPrefab;

	static partial void RegisterSaving()
	{
		starAnimPrefab = EngineHost.CreatePrefab("StarAnim");
		bossPrefab = EngineHost.CreatePrefab("Boss");
		Box(bossPrefab, new Vector3(2, 3, 2));
	}

	static partial void BuildSaving()
	{
		var map = BuildMap();
		BuildStars(map);
		BuildEncounters(map);
		var lose = gc.ScreenLose.transform;
		Btn("ButtonReplayAds", lose, gc.PrepareToReplay, gc.RestartWithAds);
	}

	// The map window: 4 × 4 fogged tiles over the island, the player's marker and the star count.
	static Transform BuildMap()
	{
		var map = UI("MapPanel", canvas, false);
		Btn("ButtonMap", hud, () => map.SetActive(true));
		Btn("ButtonCloseMap", map.transform, () => map.SetActive(false));
		var mc = map.AddComponent<MapaController>();
		mc.Parent = UI("MapTiles", map.transform);
		for (int i = 0; i < 16; i++)
			Img("MapTile" + i, mc.Parent.transform).transform.localPosition = new Vector3(-128 + 27 * (i % 4), 3 + 27 * (i / 4), 0);
		var marker = Img("MapMarker", map.transform);
		marker.gameObject.AddComponent<MapaPosition>();
		mc.pltr = (RectTransform)marker.transform;
		mc.pltrObj = player.transform;
		mc.range = 20;

		var stars = UI("MapStars", map.transform).AddComponent<MapStars>();
		stars.starsOn = new GameObject[5];
		stars.starsOff = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			stars.starsOn[i] = Img("StarOn" + i, stars.transform).gameObject;
			stars.starsOff[i] = Img("StarOff" + i, stars.transform).gameObject;
		}
		Obj("MapPointHolder", world).AddComponent<MapPointHolder>().sprites = new Sprite[4];
		return map.transform;
	}

	// Three big stars to collect and a small one, each with its point on the map.
	static void BuildStars(Transform map)
	{
		var places = new[] { new Vector3(30, 2, 30), new Vector3(-40, 2, 20), new Vector3(20, 2, -50), new Vector3(-30, 2, -30) };
		for (int i = 0; i < places.Length; i++)
		{
			var go = Obj("FlyingStar" + i, world, places[i]);
			Box(go, new Vector3(2, 2, 2), true);
			var point = go.AddComponent<MapaPoint>();
			point.type = i < 3 ? MapPointHolder.MapPointType.BigStar_Empty : MapPointHolder.MapPointType.SmallStar;
			point.icon = Img("MapPoint" + i, map);
			var star = go.AddComponent<FlyingStarPoint>();
			star.ident = i;
			star.star = Obj("star", go.transform);
		}
	}

	// The encounter mission: three claim points and a map part placed at point groups of sizes
	// 2, 1, 2, 1; the treasure behind a lock where the boss comes.
	static void BuildEncounters(Transform map)
	{
		var check = Obj("MissionCheck", world).AddComponent<MissionCheck>();
		var points = new[] { new Vector3(50, 2, -20), new Vector3(55, 2, -25), new Vector3(-60, 2, -10),
			new Vector3(-20, 2, 60), new Vector3(-25, 2, 65), new Vector3(70, 2, 10) };
		check.spawnPoints = new GameObject[points.Length];
		for (int i = 0; i < points.Length; i++) check.spawnPoints[i] = Obj("SpawnPoint" + i, world, points[i]);
		check.pointCount = new[] { 2, 1, 2, 1 };
		check.encountersNeed = 4;
		check.missionText = Label("MissionCheckText", hud, "Find the map parts");
		check.WinScreen = gc.ScreenWin;
		Label("WinText", gc.ScreenWin.transform, "You found the treasure!");
		Btn("ButtonNextLevel", gc.ScreenWin.transform, check.WinSave, check.RespawnMissionObj, () => gc.ScreenWin.SetActive(false), () => gc.SetPause(false));

		var claim = Btn("ButtonClaim", hud);
		EngineHost.AddPersistentListener(claim.GetComponent<Button>().onClick, claim.AddComponent<MissionTriggerBtn>().OnClick);
		claim.SetActive(false);
		check.missionTrigger = new MissionTrigger[3];
		check.spawnobjects = new GameObject[4];
		for (int i = 0; i < 3; i++)
		{
			var go = Obj("MissionTrigger" + i, world, points[i == 0 ? 0 : i + 1]);
			Box(go, new Vector3(2, 2, 2), true);
			var t = go.AddComponent<MissionTrigger>();
			t.iPart = i;
			t.btn = claim;
			t.Staranim = starAnimPrefab;
			t.Star = Obj("ClaimedStar", go.transform, default(Vector3), false);
			t.Parent = go.transform;
			t.coin = go.AddComponent<AudioSource>();
			check.missionTrigger[i] = t;
			check.spawnobjects[i] = go;
		}
		var part = Obj("PartOfMap0", world, points[5]);
		Box(part, new Vector3(2, 2, 2), true);
		var pm = part.AddComponent<PartOfMap>();
		pm.mapa = Img("MapPiece0", map, false).gameObject;
		pm.partmapa = Img("MapPieceFog0", map).gameObject;
		pm.coin = part.AddComponent<AudioSource>();
		check.spawnobjects[3] = part;

		Box(Obj("Treasure", world, new Vector3(-95, 2, 95)), new Vector3(2, 2, 2), true).gameObject.AddComponent<MissionEncounter_Tresure>();
		check.Lock = Obj("TreasureLock", world, new Vector3(-93, 2, 93));
		check.BossLocation = Obj("BossLocation", world, new Vector3(-90, 2, 90));
		check.Boss = new[] { bossPrefab };
		check.boss = Label("BossWarning", hud, "A guardian is near", false).gameObject;
		Btn("ButtonBoss", hud, check.LoadBoss);
	}
}
