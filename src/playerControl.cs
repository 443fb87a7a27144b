/*
 * Moves a CharacterController from the cross-platform Horizontal and Vertical axes on each physics
 * step. It turns the object to face its horizontal motion, drives the Speed_f animator value,
 * applies a timed jump or gravity, and halves speed inside Water triggers.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class playerControl : MonoBehaviour
{
    public Joystick joy;

    private CharacterController controller;
    private Vector3 moveDirection = Vector3.zero;
    private Vector3 moveDirectionFake = Vector3.zero;
    private Quaternion playerRot;
    private float joyXsin;
    private float joyYsin;
    private int focusY;
    public bool needjump;
    public Vector2 movement;
   
    private float vSpeed = 0.0f;
    [Header("-----=Animator=-----")]
    public Animator anim;
    float jumptimer = 1.5f;
    float gravity = 1.0f;
    float speed = 1.0f;
   


    // Use this for initialization
    void Start()
    {   
        controller = GetComponent<CharacterController>();

    }

    public void UpdateStats()
    {
    }
    void Update()
    {
        
    }
    void FixedUpdate()
    {
        UpdateMove();
    }
    private void UpdateMove()
    {
        movement = new Vector2(CrossPlatformInputManager.GetAxis("Horizontal"), CrossPlatformInputManager.GetAxis("Vertical"));
       
        movement *= speed;
        Vector3 v = Vector3.zero;

        // jumptimer is reset to 0.5 on every step without a jump, so a jump normally rises 2 / 20
        // = 0.1 units per step for 0.5 s.
        if (needjump && jumptimer > 0)
        {
            v.y = 2;
            jumptimer -= Time.deltaTime;
        }
        else
        {

            // Standing on the ground clears the fall speed, so a fall starts from rest.
            if (controller.isGrounded) vSpeed = 0;
            // vSpeed grows by 1 per second of gravity and is divided by 20 below to give the
            // per-step displacement.
            vSpeed -= gravity * Time.deltaTime;
            v.y = vSpeed;


            jumptimer = .5f;
            needjump = false;
        }

        // Dividing by 20 gives a displacement per step that is not scaled by time: full stick at
        // speed 1 moves 0.05 units per step, or 2.5 units/s at Unity's default 50 Hz.
        moveDirection = new Vector3(movement.x, v.y, movement.y) / 20;
        // The flattened copy has no vertical part, so jumping and falling don't tilt the facing; a
        // zero vector skips LookRotation.
        moveDirectionFake = new Vector3(movement.x, 0, movement.y) / 20;

        // This is the squared length of the scaled input, so full diagonal input gives 2 times
        // speed squared.
        anim.SetFloat("Speed_f", movement.sqrMagnitude);

        controller.Move(moveDirection);
        if (moveDirectionFake != Vector3.zero)
        {
            transform.rotation = Quaternion.LookRotation(moveDirectionFake);
        }
    }

    /// <summary>
    /// Only sets the flag; UpdateMove carries out the jump on the following physics steps.
    /// </summary>
    public void jump()
    {
        needjump = true;
    }


    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag== "Water")
        {
            // Halving on enter and doubling on exit restore speed when each entry is paired with
            // an exit; two overlapping Water triggers quarter it.
            speed /= 2;
        }
    }
    void OnTriggerExit(Collider col)
    {
        if(col.gameObject.tag == "Water")
        {
            speed *= 2;
        }
    }
}
