/*
 * Shows a particle effect over the model of an enchanted weapon. A lazily found scene instance
 * receives ChangeWeaponTo on a weapon change and toggles emission by enchantment. For enchanted
 * weapons it also emits from the model's mesh while attached to that model.
 */
using UnityEngine;

public class MagicWeaponParticles : MonoBehaviour
{
    private static MagicWeaponParticles _instance;
    public static MagicWeaponParticles Instance
    {
        get
        {
            if (!_instance)
            {
                _instance = FindObjectOfType<MagicWeaponParticles>();
            }
            return _instance;
        }
    }

    private ParticleSystem ps;

    public void ChangeWeaponTo(Weapon w)
    {
        if(!ps)
            ps = GetComponent<ParticleSystem>();

        var emission = ps.emission;
        emission.enabled = w.isEnchanted;
        
        if (w.isEnchanted)
        {
            var meshFilter = w.weaponModelObject.GetComponentInChildren<MeshFilter>();
            Mesh mesh;
            
            // Falls back to a skinned mesh when the model has no MeshFilter; a model with neither
            // throws.
            if (!meshFilter)
                mesh = w.weaponModelObject.GetComponentInChildren<SkinnedMeshRenderer>().sharedMesh;
            else
                mesh = meshFilter.mesh;

            var shape = ps.shape;
            shape.mesh = mesh;
            // Advancing the simulation 100 seconds fills the shape with particles at once.
            ps.Simulate(100);

            transform.SetParent(w.weaponModelObject.transform);
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            transform.localScale = Vector3.one / 2;
        }

        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

}
