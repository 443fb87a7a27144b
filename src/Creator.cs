/*
 * Runs a build preview. LoadPreview copies an item's mesh, scale and offsets onto this object,
 * adds two box colliders and shows matching floor spots. While obj is set, Update snaps the
 * preview to a grid around target, drops it onto the ground below and tints it On or Of, and the
 * trigger callbacks snap obj to floor spots. CreateObj places obj, consumes the item and records
 * it, while CancelCreate and DeleteNonBuildOnject back out. All three return to idle: objtype
 * Fists, zero scale, no mesh and no box colliders.
 */
using UnityEngine;
using UnityEngine.UI;

public class Creator : MonoBehaviour {
	[Header ("References")]
	public AudioSource soundBuild;

	public GameObject btnCreator, btnCreatorCancel;
	public GameObject horizontalSlider, verticalSlider;

	[Header ("other")]
	public float fbGridSize;

	public ItemType objtype;
	public GameObject obj;
	public Transform target;
	public Material On, Of;
	private float gridStep;
	private MeshFilter meshFilter;
	private MeshRenderer meshRenderer;
	private Slider hSlide, vSlide;
	public Vector3 offsetPosition, offsetRotation, offsetScale;
	public ItemType type;

	/// <summary>
	/// Whether the current spot may be built on. LoadPreview, the water ray and the triggers set
	/// it, and CreateObj refuses when it is false.
	/// </summary>
	public bool canbuild;

	private Vector3 closerObj;
	public bool findparent;
	public buildMode buildMode;
	public bool FloorBuild;
	/// <summary>
	/// Set by UpdateObj once a position is found. canBuild shows the build button only when this
	/// and canbuild both hold.
	/// </summary>
	public bool buildNow = false;
    public LayerMask lms;
	private GameController gc;

	/// <summary>
	/// Zero scale hides the preview until LoadPreview gives it obj's scale. Fists is the idle type,
	/// for which Update hides both buttons.
	/// </summary>
	private void Awake () {
		gc = GameController.Instance;
		transform.localScale = Vector3.zero;
		btnCreator.SetActive (false);
		horizontalSlider.SetActive (false);
		verticalSlider.SetActive (false);

		gridStep = fbGridSize * 2;
		meshFilter = GetComponent<MeshFilter> ();
		meshRenderer = GetComponent<MeshRenderer> ();
		hSlide = horizontalSlider.GetComponent<Slider> ();
		vSlide = verticalSlider.GetComponent<Slider> ();
		objtype = ItemType.Fists;
	}

	public bool IsBoat (ItemType type) {
		return type == ItemType.Boat || type == ItemType.IceBoat || type == ItemType.ObsidianBoat || type == ItemType.BoneBoat;
	}

	int tmpk = 0;

	/// <summary>
	/// In OnlyFloorCraft mode the preview only snaps and turns. Otherwise a 10-unit ray down from
	/// the snapped point, ignoring IslandWarmZone, sets its height. buildNow ends true unless a
	/// non-boat is over water.
	/// </summary>
	void UpdateObj (ItemType it, Transform tr, int k = 2) {
		gridStep = fbGridSize * k;
		// Each horizontal slider step is 45 degrees: value 2 gives 90 plus offsetRotation.y.
		tr.eulerAngles = new Vector3 (offsetRotation.x, hSlide.value * 45f + offsetRotation.y, offsetRotation.z);

		// Rounds each axis to the nearest step: fbGridSize 0.5 and k 2 give step 1, so x 3.4
		// becomes 3 and 3.6 becomes 4.
		tr.position = new Vector3 (Mathf.Round (target.position.x / gridStep) * gridStep, Mathf.Round (target.position.y / gridStep) * gridStep, Mathf.Round (target.position.z / gridStep) * gridStep);
		if (IsBoat (objtype)) {
			if (tr.position.y <= 0) {
				tr.position = new Vector3 (tr.position.x, -0.1f, tr.position.z);
			}
		}

		if (buildMode != buildMode.OnlyFloorCraft) {
			RaycastHit hit;

			if (Physics.Raycast (tr.position, Vector3.down, out hit, 10, ~(1 << LayerMask.NameToLayer("IslandWarmZone")))) {
				// Only boats may be placed over the Water layer. Other items turn Of and skip the
				// height and offset steps.
				if (hit.collider.gameObject.layer == LayerMask.NameToLayer("Water")) {
					if (IsBoat (objtype)) {
						canbuild = true;
					} else {
						buildNow = false;
						meshRenderer.material = Of;
						return;
					}
				}

				// Sets y to the hit point plus extents.y plus 1.2, less 0.4 per vertical slider
				// step: hit y 0, extents 0.5 and slider 1 give 1.3.
				tr.localPosition = new Vector3 (tr.localPosition.x, 1.2f - vSlide.value * 0.4f + hit.point.y + meshRenderer.bounds.extents.y, tr.localPosition.z);
			}

			// Added after the ray, so the ray and the height use the unshifted point. CreateObj
			// subtracts it again for its distance check.
			tr.position = tr.position + offsetPosition;
		}
		buildNow = true;
	}

	/// <summary>
	/// For each floor spot it walks meshes. A name match enables the spot's renderer and collider
	/// and stops, and a mismatch before that disables them, so a spot ends enabled just when one of
	/// its meshes matches. The preview mesh name must equal the spot mesh name plus " Instance".
	/// </summary>
	public void FindAllFloor () {
		CreatorMeshPlace[] places = FindObjectsOfType (typeof (CreatorMeshPlace)) as CreatorMeshPlace [];

		for (int i = 0; i < places.Length; i++) {
			for (int k = 0; k < places[i].meshes.Length; k++) {
				if (places[i].meshes[k].name + " Instance" == meshFilter.mesh.name) {
					places[i].GetComponent<MeshRenderer> ().enabled = true;
					places[i].GetComponent<BoxCollider> ().enabled = true;
					break;
				}
				places[i].GetComponent<BoxCollider> ().enabled = false;
				places[i].GetComponent<MeshRenderer> ().enabled = false;
			}
		}
	}

	/// <summary>
	/// Without buildNow only the button is hidden, and the material stays as it was.
	/// </summary>
	public void canBuild () {
		if (buildNow) {
			if (canbuild) {
				meshRenderer.material = On;
				btnCreator.SetActive (true);
			} else {
				meshRenderer.material = Of;
				btnCreator.SetActive (false);
			}
		} else {
			btnCreator.SetActive (false);
		}
	}

	/// <summary>
	/// Reads objtype for the quest events and the boat rule, so objtype must be set first. Of the
	/// two added colliders, one is a trigger and the other a solid 1.1 box. canbuild starts false
	/// in OnlyFloorCraft, which needs a floor spot, and for boats, which need the water ray.
	/// </summary>
	public void LoadPreview (GameObject obj, buildMode bMode) {
		GetComponent<MeshRenderer> ().enabled = true;
		buildMode = bMode;
		BoxCollider box = gameObject.AddComponent<BoxCollider> ();
		box.isTrigger = true;
		BoxCollider box2 = gameObject.AddComponent<BoxCollider> ();
		box2.size = new Vector3 (1.1f, 1.1f, 1.1f);
		meshFilter.mesh = obj.GetComponent<ReferenceOnMeshFilter> ().Mesh.sharedMesh;
		transform.localScale = obj.transform.localScale;

		transform.rotation = obj.transform.rotation;

		offsetPosition = obj.GetComponent<ReferenceOnMeshFilter> ().offsetPosition;

		offsetRotation = obj.GetComponent<ReferenceOnMeshFilter> ().offsetRotation;
		offsetScale = obj.GetComponent<ReferenceOnMeshFilter> ().offsetScale;

		if (objtype == ItemType.BFloor || objtype == ItemType.BFloor1 || objtype == ItemType.BFloor2) {
			GameController.Instance.missionController.CheckEvent(Quest.CraftFoundation);
		}

		if (objtype == ItemType.BWall || objtype == ItemType.BWallSWD2 || objtype == ItemType.BFloor2) {
			GameController.Instance.missionController.CheckEvent(Quest.CraftWall);
		}

		if (objtype == ItemType.BRoof || objtype == ItemType.BRoofS) {
			GameController.Instance.missionController.CheckEvent(Quest.CraftRoof);
		}

		FindAllFloor ();

		// Hidden during the preview; CreateObj shows it again.
		if (obj.GetComponentInChildren<SetOff> ()) {
			obj.GetComponentInChildren<SetOff> ().setObject.SetActive (false);
		}
    
		if (buildMode == buildMode.OnlyFloorCraft) {
			canbuild = false;
		} else {
			canbuild = true;
			if ((IsBoat (objtype))) {
				canbuild = false;
			}
		}


	}

	/// <summary>
	/// canBuild runs after the type and floor checks, so its verdict on the build button wins. It
	/// sees buildNow from the previous frame's UpdateObj, which runs after it.
	/// </summary>
	private void Update () {
		if (objtype == ItemType.Fists) {
			FloorBuild = false;
            btnCreator.SetActive(false);
            btnCreatorCancel.SetActive(false);
		} else {
			btnCreator.SetActive(true);
			btnCreatorCancel.SetActive(true);
        }

		if (buildMode == buildMode.OnlyFloorCraft && !FloorBuild) {
			btnCreator.SetActive(false);

		}

        canBuild();
        if (obj)
        {
            UpdateObj(objtype, transform, 2);
        }    

	}

	/// <summary>
	/// On touching a floor spot not inside obj, obj itself takes the spot's pose and becomes the
	/// visible preview, since this object's mesh is hidden.
	/// </summary>
	private void OnTriggerEnter (Collider other) {
		if (buildMode != buildMode.None) {
			if (other.gameObject.GetComponent<CreatorMeshPlace> () && !other.transform.IsChildOf (obj.transform)) {
				canbuild = true;
				FloorBuild = true;
				obj.transform.position = other.gameObject.transform.position;
				obj.transform.rotation = other.gameObject.transform.rotation;

				btnCreator.SetActive (true);
				GetComponent<MeshRenderer> ().enabled = false;
			}
		}
	}

	/// <summary>
	/// A boat leaving water is blocked. Leaving a floor spot sends the object back to the origin.
	/// In Normal mode any exit allows building again, but for a boat, which only the water ray allows.
	/// </summary>
	private void OnTriggerExit (Collider other) {
		// Runs before the mode check, so it applies even with no preview.
		if (IsBoat(objtype))
        {
            Debug.Log("- " + other.name);
            if (other.gameObject.layer == LayerMask.NameToLayer("Water"))
            {
                canbuild = false;
            }
        }

		if (buildMode != buildMode.None) {
			if (other.gameObject.GetComponent<CreatorMeshPlace> () && !other.transform.IsChildOf (obj.transform)) {
				obj.transform.position = Vector3.zero;
				canbuild = false;
				FloorBuild = false;
				
				GetComponent<MeshRenderer> ().enabled = true;
			}
			if (buildMode == buildMode.Normal && !IsBoat (objtype)) {
				canbuild = true;
			}
		}
	}

	/// <summary>
	/// Refuses to build when another Tree-tagged object on layer 8 lies within 0.1 of the snapped
	/// position with the offset removed. The scan skips obj itself.
	/// </summary>
	public void CreateObj () {
		if (!canbuild)
			return;

		GameObject[] tagged = GameObject.FindGameObjectsWithTag ("Tree");

		for (int k = 0; k < tagged.Length; k++) {
			if (tagged[k].layer == 8) {
				if (tagged[k] == obj) {
					continue;
				}
				if (Vector3.Distance (transform.position - offsetPosition, tagged[k].transform.position) < 0.1f) {
					return;
				}
			}
		}

		soundBuild.Play ();
		buildNow = false;
		if (obj.GetComponentInChildren<SetOff> ()) {
            obj.GetComponentInChildren<SetOff>().setObject.SetActive(true);
        }
		// Only a free placement copies the preview's pose to obj; after a floor snap, obj keeps
		// the spot's pose. The copied scale is then replaced by offsetScale.
		if (buildMode != buildMode.OnlyFloorCraft && !FloorBuild) {

			obj.transform.rotation = transform.rotation;
			obj.transform.position = transform.position;
			obj.transform.localScale = transform.localScale;

			if (IsBoat(objtype)){
				obj.transform.Rotate(-offsetRotation);
			obj.transform.position = new Vector3(transform.position.x, 0, transform.position.z);
			}
			obj.transform.localScale = offsetScale;
		}
		if (objtype == ItemType.Boat || objtype == ItemType.BoneBoat || objtype == ItemType.IceBoat || objtype == ItemType.ObsidianBoat) {
            GameController.Instance.missionController.CheckEvent(Quest.CraftBoat);
        }
		buildMode = buildMode.None;
		transform.localScale = Vector3.zero;

		// Both read objtype and obj, so they run before objtype is reset to Fists.
		GameController.Instance.ConsumeItem (objtype);
		GameController.Instance.buildsaver.AddBuild (objtype, obj.transform);

		btnCreator.SetActive (false);
		btnCreatorCancel.SetActive (false);
		horizontalSlider.SetActive (false);
		verticalSlider.SetActive (false);
		offsetPosition = Vector3.zero;
		offsetRotation = Vector3.zero;
		offsetScale = Vector3.zero;
		objtype = ItemType.Fists;
		meshFilter.mesh = null;
		FindAllFloor ();

		canbuild = false;
		// Removes both colliders LoadPreview added, so the next preview starts with none.
		foreach (BoxCollider box in GetComponents<BoxCollider> ()) Destroy (box);
	}

	/// <summary>
	/// Unlike CreateObj, destroys obj and consumes nothing, then resets the same state.
	/// </summary>
	public void CancelCreate () {
		buildMode = buildMode.None;
		buildNow = false;
		transform.localScale = Vector3.zero;

		btnCreator.SetActive (false);
		btnCreatorCancel.SetActive (false);
		horizontalSlider.SetActive (false);
		verticalSlider.SetActive (false);
		offsetPosition = Vector3.zero;
		offsetRotation = Vector3.zero;
		offsetScale = Vector3.zero;

		Destroy (obj);
		objtype = ItemType.Fists;

		meshFilter.mesh = null;
		FindAllFloor ();

		canbuild = false;
		foreach (BoxCollider box in GetComponents<BoxCollider> ()) Destroy (box);
	}

    /// <summary>
    /// In free placement obj is kept. On a floor spot or in OnlyFloorCraft, obj is destroyed only
    /// while the build button shows. The reset then matches CancelCreate.
    /// </summary>
    public void DeleteNonBuildOnject()
    {
        if (buildMode != buildMode.OnlyFloorCraft && !FloorBuild)
        {
            objtype = ItemType.Fists;
        }
        else
        {
            if(btnCreator.activeInHierarchy)
            Destroy(obj);
            objtype = ItemType.Fists;
        }
        buildMode = buildMode.None;
        buildNow = false;
        transform.localScale = Vector3.zero;

        btnCreator.SetActive(false);
        btnCreatorCancel.SetActive(false);
        horizontalSlider.SetActive(false);
        verticalSlider.SetActive(false);
        offsetPosition = Vector3.zero;
        offsetRotation = Vector3.zero;
        offsetScale = Vector3.zero;

        meshFilter.mesh = null;
        FindAllFloor();

        canbuild = false;
        foreach (BoxCollider box in GetComponents<BoxCollider>()) Destroy(box);
    }
}
