/*
 * Spawns waves of random enemies at every spawn point once the player leaves this trigger. The
 * interval starts at spawnTime and shrinks by 0.01 each second down to 1. CloseSpawn stops it by
 * disabling this component.
 */
using UnityEngine;
using DG.Tweening;
public class Spawn : MonoBehaviour {

    public Transform[] SpawnPoint;
    public GameObject[] Enemy;
    bool SpawnSwitch;
    float timer;
    public float spawnTime = 3;


    // Use this for initialization
    void Start () {
        // ACC runs from the start, even before spawning is switched on, so the interval may
        // already be shorter when the first wave comes.
        InvokeRepeating("ACC", 0, 1);
    }
    void ACC()
    {
        if (spawnTime <= 1) return;
        spawnTime -= 0.01f;
    }

    // 离开触发器时触发
    private void OnTriggerExit(Collider other)
    {
        if (other.tag==Tags.Player)
        {
            // The switch is never turned off here. Spawning ends only when the component is
            // disabled.
            SpawnSwitch = true;
        }
        
    }
    
    void Update()
    {
        if (SpawnSwitch)
        {
            timer += Time.deltaTime;
            if (timer>=spawnTime)
            {
                // The overshoot is kept, so timer 3.1 with spawnTime 3 carries 0.1 into the next
                // wave.
                timer = timer - spawnTime;
                for (int i = 0; i < SpawnPoint.Length; i++)
                {
                    int index= Random.Range(0, Enemy.Length);
                    SpawnEnemy(index,i);
                }
                
            }
        }
    }
    void SpawnEnemy(int i,int j)
    {
        Instantiate(Enemy[i],SpawnPoint[j].position,SpawnPoint[j].rotation);
    }

}
