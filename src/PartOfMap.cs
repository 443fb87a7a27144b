/*
 * A floating map-piece pickup: it bobs around its start height, and on Player contact it plays
 * coin, shows mapa, counts and saves an encounter, saves its Mapa key, hides partmapa and destroys
 * itself.
 */
using UnityEngine;

public class PartOfMap : MonoBehaviour {
    public int iPart;
    public GameObject mapa;
    public GameObject partmapa;
    public AudioSource coin;
    private float t, baseY;


    void Awake()
    {
        baseY = transform.position.y;
    }

    void Update()
    {
        t += Time.deltaTime;
        // Using baseY from Awake keeps the bob from drifting: it moves ±0.15 units with a period
        // of 2π/7 ≈ 0.9 s.
        transform.position = new Vector3(transform.position.x, baseY + Mathf.Sin(t * 7) * 0.15F, transform.position.z);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            coin.Play();
            mapa.SetActive(true);

            MissionCheck.Instance.encounters++;
            PlayerPrefs.SetInt("Encounter", MissionCheck.Instance.encounters);
            PlayerPrefs.SetInt("Mapa" + iPart.ToString(), 1);
            partmapa.SetActive(false);
            Destroy(gameObject);
        }
        
    }
    
}
