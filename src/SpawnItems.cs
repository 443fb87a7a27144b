using UnityEngine;

/// <summary>
/// Reactivates a taken item after the base time plus a random extra.
/// </summary>
public class SpawnItems : MonoBehaviour {

    private bool itemTaken = false;
    public GameObject itemGO;

    public bool doRespawn = true;	// if the Item will Respawn
    public float respawnTimerBase = 90.0f;	// time in seconds until respawn
    public float randomModifier = 10.0f;	// random modifier added to the time until respawn
    private float _respawnTimer;			// the actual timer variable, decreased on every update()

    void Awake()
    {
        // The first respawn uses the base time with no random extra.
        _respawnTimer = respawnTimerBase;
    }

    void Update()
    {
        // The timer runs only while the item is taken.
        if (itemTaken == true && doRespawn == true)
            _respawnTimer -= Time.deltaTime;	// decrease timer
		
		// respawn item when timer reaches zero
        if (doRespawn == true && _respawnTimer <= 0.0f)
        {
            // Example: base 90 and modifier 10 give 90 to 100 seconds.
            _respawnTimer = respawnTimerBase + Random.Range(0.0f, this.randomModifier);
            this.SetActive(true);
        }
    }

    /// <summary>
    /// Use this to take (false) or restore (true) the item so the flag stays in sync.
    /// </summary>
    public void SetActive(bool on)
    {
        this.itemGO.SetActive(on);
        this.itemTaken = !on;	// reverse the bool, because if the item is deactivate, it has been taken
    }
}
