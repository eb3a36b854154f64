/*
 * A mine that explodes when an enemy enters its trigger. It plays a particle effect, pushes nearby
 * rigidbodies and deals 150 damage to enemies within 6 units. It removes itself after 15 seconds,
 * after exploding, or when anything leaves its trigger.
 */
using UnityEngine;
using DG.Tweening;
public class MineScripts : MonoBehaviour
{
    public GameObject particle;

    // Use this for initialization
    void Start()
    {
        Destroy(this.gameObject, 15f);
    }
    private void OnTriggerExit(Collider other)
    {
        Destroy(this.gameObject);
    }
    private void OnTriggerEnter(Collider e)
    {
        if(e.gameObject.tag == Tags.Enemy)
        {
            GameObject obj = Instantiate(particle, transform.position, transform.rotation);
            obj.GetComponent<ParticleSystem>().Play();
            Destroy(obj, 2);
            // Colliders within a radius of 6 are gathered. The explosion force reaches out to 60
            // units from the mine's position.
            Collider[] cols = Physics.OverlapSphere(transform.position, 6f);
            foreach (Collider hit in cols)
            {
                // The player and other objects tagged Mine are skipped, so neither is pushed nor
                // damaged.
                if (hit.gameObject.tag == Tags.Player || hit.gameObject.tag == "Mine")
                    continue;
                Rigidbody rig = hit.GetComponent<Rigidbody>();
                if (rig != null)
                    rig.AddExplosionForce(800f, transform.position, 60f); 
                if (hit.transform.GetComponent<EnemyHealth>() != null)
                    hit.transform.GetComponent<EnemyHealth>().BeDamage(150,Vector3.zero);
            }

            Destroy(this.gameObject);
        }
    }
}
