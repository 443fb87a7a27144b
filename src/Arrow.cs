/*
 * Turns a held arrow into a physics projectile and lodges it in the first object it hits once the
 * grace period has passed. Shoot aims the arrow's holder at the nearest raycast hit from the main
 * camera, detaches the arrow, destroys the holder and turns on the collider, constant force and
 * rigidbody. OnCollisionEnter damages an animal's BotController, parents the arrow to the struck
 * object and freezes it. It also sets hasHit, so Update starts the countdown that destroys the
 * arrow.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class Arrow : MonoBehaviour
{
    public float destroyTimer = 10;
    public Weapon bow;

    public Collider coll;
    public Rigidbody rbody;
    public ConstantForce force;
    public GameObject parentObject;
    public bool hasHit;

    public Vector3 targetPosition;
    /// <summary>
    /// Grace period in seconds, counted down from Awake rather than from Shoot; collisions are
    /// ignored until it drops below zero.
    /// </summary>
    private float ignoreHitsTime;

    private void Awake()
    {
        ignoreHitsTime = 0.3f;
        coll = GetComponent<Collider>();
        rbody = GetComponent<Rigidbody>();
        force = GetComponent<ConstantForce>();
        // The arrow must spawn as a child of a holder object, because Shoot destroys that holder.
        parentObject = transform.parent.gameObject;
    }

    private void Update()
    {
        ignoreHitsTime -= Time.deltaTime;
        if (hasHit)
        {
            destroyTimer -= Time.deltaTime;
            if (destroyTimer <= 0)
            {
                Destroy(gameObject);
            }
        }
    }

    public void Shoot()
    {
        var camTransform = Camera.main.transform;
        var hits = Physics.RaycastAll(camTransform.position, camTransform.forward, 500).OrderBy(h => h.distance);
        // Takes the nearest hit that either has no rigidbody or is not the player, to aim at what
        // the crosshair points to.
        var item = hits.FirstOrDefault(h => h.rigidbody == null || h.collider.GetComponent<FirstPersonController>() == null);

        if (item.collider != null)
        {
            // Rotating the parent before detaching lets the arrow keep the aimed world rotation
            // once it is unparented.
            transform.parent.LookAt(item.point);
            Debug.DrawLine(camTransform.position, item.point, Color.red, 2f);
        }

        // Detach first, since destroying the holder would also destroy any children still attached
        // to it.
        transform.parent = null;
        transform.position += Vector3.forward * 0.1f;
        Destroy(parentObject);
        coll.enabled = true;
        force.enabled = true;
        rbody.isKinematic = false;
        rbody.interpolation = RigidbodyInterpolation.Interpolate;
    }
    
    public void OnCollisionEnter(Collision other)
    {
        print(other.gameObject.name);
        if (ignoreHitsTime < 0f && other.collider.GetComponent<FirstPersonController>() == null)
        {
            if (other.gameObject.tag == "Animal")
            {
                var bController = other.gameObject.GetComponent<BotController>();
                if (bController != null)
                {
                    // Damage rolls between 80% and 100% of baseDamage times damageCoefArmor, e.g.
                    // 10 × 1.5 = 15 gives a value from 12 to 15.
                    var dmg = bow.baseDamage * bow.damageCoefArmor;
                    bController.GetHit(Random.Range(dmg * 0.8f, dmg));

                    if (bController.gameObject)
                        transform.parent = bController.gameObject.transform;
                    else
                        transform.parent = other.transform;
                }
            }
            else
                transform.parent = other.transform;

            hasHit = true;
            coll.enabled = false;
            force.enabled = false;
            rbody.velocity = Vector3.zero;
            rbody.isKinematic = true;
        }
    }
}
