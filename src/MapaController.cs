/*
 * Reveals a fogged map UI as the player explores. Start hides the fog pieces that were already
 * saved as cleared. Every 100 frames, Update hides and saves the pieces within range of the player
 * marker, then moves the marker to the player's mapped position and heading.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapaController : MonoBehaviour {

	private static MapaController _instance;
	public static MapaController Instance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType<MapaController>();
			}
			return _instance;
		}
	}

	public RectTransform [] mapPart;
    public GameObject Parent;
    public RectTransform pltr;
    public Transform pltrObj;
    private Transform tr;
    private RectTransform rt;
    public float cx = -88;
    public float cy = 43.5f;
    public float kx = -0.54473686f;
    public float ky = 0.54210526f;
	// Use this for initialization
	void Start () {
        // GetComponentsInChildren puts Parent's own RectTransform at index 0, which is why both
        // loops start at 1; the saved MapaFog keys depend on child order.
        mapPart = Parent.GetComponentsInChildren<RectTransform>();
        for (int i = 1; i < mapPart.Length;i++ )
        {
            if (PlayerPrefs.GetInt("MapaFog"+i, 0) == 1 )
            {
                mapPart[i].GetComponent<Image>().enabled = false;
            }
        }
       
	}
	
    void UpdatePos()
    {
        // Maps world x and z linearly onto the map: x = 100 gives 100 * kx + cx ≈ -142.5, and z =
        // 50 gives 50 * ky + cy ≈ 70.6.
        pltr.localPosition = new Vector3(pltrObj.position.x * kx + cx,pltrObj.position.z * ky + cy,0);
        pltr.localEulerAngles = new Vector3(0, 0, -pltrObj.localEulerAngles.y);
    }
    public float range;
	// Update is called once per frame
	void Update () {
		// Runs on frames 1, 101, 201 and so on; the map is revealed before the marker moves, so
		// the reveal uses the marker position from the previous pass.
		if(Time.frameCount % 100 == 1)
        {
            UpdateMap();
            UpdatePos();
        }
	}
	public void UpdateMap()
	{
        for (int i = 1; i < mapPart.Length; i++)
        {
            // Distance is measured between the world positions of the UI elements, so range is in
            // those units.
            if((pltr.transform.position - mapPart[i].position).magnitude <= range)
            {
                mapPart[i].GetComponent<Image>().enabled = false;
                PlayerPrefs.SetInt("MapaFog" + i, 1);
            }

        }

	}

    
}
