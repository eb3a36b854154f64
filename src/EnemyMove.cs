/*
 * Makes an enemy chase the player over the NavMesh and always face them. It stops when within
 * space units or when the player's health is zero.
 */
using UnityEngine;

public class EnemyMove : MonoBehaviour {

    UnityEngine.AI.NavMeshAgent agent;
    Transform player;
    Animator anim;
    public float space = 1.5f ;
    void Awake () {
        agent =GetComponent<UnityEngine.AI.NavMeshAgent>();
        anim =GetComponent<Animator>();
    }
	
	// Use this for initialization
	void Start () {
        player = GameObject.FindGameObjectWithTag(Tags.Player).transform;
	}

    void Update()
    {
        // With the default space of 1.5, the agent halts and the move animation stops once the
        // enemy is closer than 1.5 units.
        if (Vector3.Distance(transform.position, player.position) < space ||
                    player.GetComponent<PlayerHealth>().presenthp<=0)
        {
            agent.ResetPath();
            anim.SetBool("IsMove", false);

        }
        else
        {
            agent.SetDestination(player.position);
            anim.SetBool("IsMove", true);
        }
        // The enemy turns toward the player every frame, even while standing still.
        transform.LookAt(player);
    }
}
