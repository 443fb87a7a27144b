/*
 * Flies an airplane with separate air and ground handling, sharing only the lerp constant with
 * Vehicle. Touching the trigger seats the player, and Update then keeps the player at playerPlace.
 * FixedUpdate casts a ray below the wheel to choose the mode and applies rotation and forces from
 * the touch axes. SetInCarFalse releases the player and starts a five-second timer that blocks
 * re-entry.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.CrossPlatformInput;

public class VehicleAirplane : MonoBehaviour {
    /// <summary>
    /// Re-entry cooldown; Update clamps it to exactly 0 so that the equality test on entry can
    /// pass.
    /// </summary>
    public float timer;

    Vector3 vdown = new Vector3(0,-1,0);

    public bool inAirplane;
    public bool inAir;
    public float speed;
    public float speedRot;

    public Transform wheel;

    public Transform playerPlace;

    Rigidbody rb;
    Transform pltr;
    GameObject btn;

    float lerpSpeed;

    float h;
    float v;
    float acc;
    float acct;
    float boost;
    float qe;

    public void SetInCarFalse(){

        timer = 5;
        inAirplane = false;
        pltr.GetComponent<Rigidbody>().useGravity = true;
        pltr.GetComponent<FirstPersonController>().m_UseHeadBob = true;
        pltr.GetComponent<CharacterController>().enabled = true;
        // A zero scale hides the exit button while its object stays active.
        btn.transform.localScale = new Vector3(0,0,0);
        // Keeps only the yaw so that the player stands upright after leaving.
        pltr.rotation = Quaternion.Euler(0f, pltr.rotation.eulerAngles.y, 0f);

    }

    void Awake(){
        lerpSpeed = Vehicle.LERP_SPEED;
        btn = GameObject.Find("ButtonExitFromVehicle");
        pltr = GameObject.Find("FPSController").transform;
        rb = GetComponent<Rigidbody>();
    }

    void OnTriggerEnter(Collider col){
        if(col.CompareTag("Player") && timer==0){
            inAirplane = true;
            pltr.GetComponent<CharacterController>().enabled = false;
            pltr.GetComponent<AudioSource>().enabled = false;
            pltr.GetComponent<Rigidbody>().useGravity = false;
            pltr.GetComponent<FirstPersonController>().m_UseHeadBob = false;
            btn.transform.localScale = new Vector3(1,1,1);
			pltr.rotation = Quaternion.Euler(pltr.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, pltr.rotation.eulerAngles.z);
        }
    }

    void FixedUpdate () {

        h = CrossPlatformInputManager.GetAxis("Horizontal");
        v = CrossPlatformInputManager.GetAxis("Vertical");

        acc = 0;
        qe = 0;

        // The plane counts as airborne when nothing lies within 1 unit along the wheel's down
        // direction.
        if(Physics.Raycast(wheel.position, -wheel.up, 1)){
            inAir=false;
        } else {
            inAir=true;
        }

        if(inAirplane){

            if(inAir){

                rb.drag = 3f;

                if (Mathf.Abs (v) > 0.1f) {
                    transform.Rotate (speedRot * v * 0.75f * Time.fixedDeltaTime, 0f, 0f);
                }

                if (Mathf.Abs (h) > 0.1f) {
                    // Roll uses a factor of -2 against the pitch factor of 0.75, so it turns about
                    // 2.7 times faster and with the input sign inverted.
                    transform.Rotate (0f, 0f, speedRot * h * -2.0f * Time.fixedDeltaTime);
                }

                if (Mathf.Abs (qe) > 0.1f) {
                    transform.Rotate (0f, speedRot * qe * 0.8f * Time.fixedDeltaTime, 0f);
                }

                if (Mathf.Abs (acc) > 0.1f) {
                    // Boost climbs with elapsed time up to 5 and otherwise decays at a quarter of
                    // that rate, so a full boost takes 5 s to build and 20 s to fade.
                    boost+=Time.fixedDeltaTime;
                    if(boost>5){
                        boost=5;
                    }
                    rb.AddForce(transform.up * boost/4.5f);
                    transform.Rotate(speedRot * -0.011f * Time.fixedDeltaTime, 0f, 0f);

                }else{
                    boost-=Time.fixedDeltaTime*0.25f;
                    if(boost<0){
                    	boost=0;
                    }
                }

                // A base thrust of half speed always applies in the air, and boost adds up to a
                // full speed more, reached at boost 5.
                rb.AddForce(transform.forward * speed*0.5f);
                rb.AddForce(transform.forward * speed * boost/5);

            }else{

                rb.drag = 2.5f;

                if (Mathf.Abs (v) > 0.1f) {
                    rb.AddTorque(transform.right * speedRot * v * 0.002f);
                }
                if (Mathf.Abs (h) > 0.1f) {
                    // Ground steering scales with squared velocity, so a stationary plane cannot
                    // turn and a faster one turns much harder.
                    transform.Rotate (0f, speedRot * h * 0.04f * rb.velocity.sqrMagnitude * Time.fixedDeltaTime, 0f);
                }
                if (Mathf.Abs (acc) > 0.1f) {
                    boost+=Time.fixedDeltaTime;
                    if(boost>5){
                        boost=5;
                    }
                    rb.AddForce(transform.up * rb.velocity.sqrMagnitude * 0.15f * acc);
                    rb.AddTorque(transform.right * speedRot * -0.07f);

                }else{
                    boost-=Time.fixedDeltaTime*0.25f;
                    if(boost<0){
                    	boost=0;
                    }
                }

                rb.AddForce(transform.forward * speed * boost/5);
            }
        }

    }

    void Update () {

        if(timer>0){
            timer-=Time.deltaTime;
        }else{
            timer=0;
        }

        if(inAirplane){
            // The lerp factor grows with total game time at 0.0025 per second and reaches 1 after
            // 400 seconds. From then on the player snaps to the seat rotation each frame.
            pltr.rotation = Quaternion.Lerp (pltr.rotation, playerPlace.rotation, Time.time * lerpSpeed);
            pltr.position = playerPlace.position;
        }
    }
}
