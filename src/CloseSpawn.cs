/*
 * Turns off the linked Spawn component once the player walks into this object's trigger, which
 * stops its timed enemy waves.
 */
using UnityEngine;
using DG.Tweening;
public class CloseSpawn : MonoBehaviour
{

    public Spawn spawn;

	// Use this for initialization
	void Start () {
		
	}
	
	
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag==Tags.Player)
        {
            spawn.enabled = false;
        }
    }
}
