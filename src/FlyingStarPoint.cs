using UnityEngine;

/// <summary>
/// A star floating in the world, with its MapaPoint on the same object. The player touching it
/// while its point is BigStar_Empty collects it.
/// </summary>
public class FlyingStarPoint : MonoBehaviour
{
	// Suffix of the saved "StarPoint" key.
	public int ident;
	public MapaPoint mapaPoint;
	// The floating star, shown until collected.
	public GameObject star;

	void Awake()
	{
		if (mapaPoint == null)
			mapaPoint = GetComponent<MapaPoint>();
	}

	void Start()
	{
		UpdateState();
	}

	public void UpdateState()
	{
		star.SetActive(mapaPoint.type == MapPointHolder.MapPointType.BigStar_Empty);
	}

	void OnTriggerEnter(Collider other)
	{
		if (!other.CompareTag("Player") || mapaPoint.type != MapPointHolder.MapPointType.BigStar_Empty)
			return;
		mapaPoint.ChangeTo(MapPointHolder.MapPointType.BigStar_Full);
		GameController.Instance.missionController.CheckEvent(Quest.FindStar);
		UpdateState();
		LootJournal.Instance.AddText("Star found");
	}
}
