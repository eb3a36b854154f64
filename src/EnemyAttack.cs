/*
 * Lets an enemy hurt the player while the player stays inside its trigger, at most once per
 * attackTime seconds. When the player's health reaches zero, it stops attacking entirely.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour {

    public int attack = 10;
    public float attackTime = 1;
    float timer = 0;
    Animator anim;
    EnemyHealth health;
    PlayerHealth playerHealth;
    // Use this for initialization
    void Start () {
        anim = GetComponent<Animator>();
        health = GetComponent<EnemyHealth>();
        playerHealth = GameObject.FindGameObjectWithTag(Tags.Player).GetComponent<PlayerHealth>();
    }
    void Update()
    {
        if (playerHealth.presenthp <= 0)
        {
            anim.SetBool("IsAttack", false);
            // Disabling this sphere collider stops OnTriggerStay from firing, so a dead player
            // takes no more hits.
            GetComponent<SphereCollider>().enabled = false;

        }
    }
    /// <summary>
    /// Attack player
    /// </summary>
    /// <param name="other"></param>
    public void OnTriggerStay(Collider other)
    {
        if (other.tag==Tags.Player&&health.Hp>0)
        {
            anim.SetBool("IsAttack",true);
            // The timer only advances while the player is inside the trigger, and it is not reset
            // on exit, so a partial wait carries over to the next contact.
            timer += Time.deltaTime;
            if (timer >= attackTime)
            {

                // Keeping the remainder holds the damage rate at one hit per attackTime even with
                // uneven frame times.
                timer = timer - attackTime;
                other.GetComponent<PlayerHealth>().beDamage(attack);
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        // This runs for any collider that leaves, not only the player.
        anim.SetBool("IsAttack",false);
    }


}
