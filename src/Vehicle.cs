/*
 * Base class for vehicles the player drives. Enter turns off the player's gravity, character
 * controller and first-person controller, then seats the player at inVehiclePosition. While
 * inVehicle, Update sums keyboard and touch axes into movement for subclasses to apply and keeps
 * the player pinned to the seat. Exit restores those components and drops the player at
 * outVehiclePosition.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.CrossPlatformInput;

public class Vehicle : MonoBehaviour {

    /// <summary>
    /// Also used by VehicleAirplane and VehicleCar as their rotation lerp rate.
    /// </summary>
    public const float LERP_SPEED = 0.0025f;

    [Header("References")]
    public GameObject enterButton;
    public GameObject exitButton;

    public Transform inVehiclePosition;
    [Tooltip("position on exit")]
    public Transform outVehiclePosition;

    [Header("Stats")]
    public bool inVehicle;
    public float speed = 8;
    public float speedRot = 14;

    protected Rigidbody rbVehicle;
    /// <summary>
    /// Set in Start, so Enter and Exit need Start to have run first.
    /// </summary>
    protected Transform player;
    protected Vector2 movement;

    public virtual void Enter() {
        enterButton.SetActive(false);
        exitButton.SetActive(true);
        GameController.Instance.ShowJumpButton(false);
        GameController.Instance.missionController.CheckEvent(Quest.GetToBoat);
        inVehicle = true;
        player.GetComponent<Rigidbody>().useGravity = false;
        player.GetComponent<CharacterController>().enabled = false;
        player.GetComponent<FirstPersonController>().enabled = false;
        player.rotation = transform.rotation;
        player.position = inVehiclePosition.position;
    }

    public virtual void Exit() {
        enterButton.SetActive(true);
        exitButton.SetActive(false);
        GameController.Instance.ShowJumpButton(true);
        
        inVehicle = false;
        player.GetComponent<Rigidbody>().useGravity = true;
        player.GetComponent<CharacterController>().enabled = true;
        player.GetComponent<FirstPersonController>().enabled = true;
        player.position = outVehiclePosition.position;
    }

    /// <summary>
    /// Virtual so that subclasses can seat the player differently; Update calls it every frame
    /// while inVehicle.
    /// </summary>
    public virtual void SetPlayerTransform() {

        player.position = inVehiclePosition.position;
    }

    // Use this for initialization
    void Start () {
        player = GameController.Instance.pltr;
        rbVehicle = GetComponent<Rigidbody>();
       
    }
	
	// Update is called once per frame
	void Update () {

        if (inVehicle) {
            // The two axis sources are added together, so holding both can push the value up to 2.
            float fwdMove = Input.GetAxis("Vertical") + CrossPlatformInputManager.GetAxis("Vertical");
            float horMove = Input.GetAxis("Horizontal") + CrossPlatformInputManager.GetAxis("Horizontal");

            movement = new Vector2(horMove, fwdMove);

            SetPlayerTransform();
        }
    }
        
}
