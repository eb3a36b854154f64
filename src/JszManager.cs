/*
 * Runs the saviour mode. It waits for a click, counts down from five seconds on the hint text,
 * then spawns a random enemy at every spawn point each spawnTime seconds. That interval starts at
 * 6 and drops by 0.01 every second.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class JszManager : MonoBehaviour {

    Text HintText;
    public Transform[] SpawnPoint;
    public GameObject[] Enemy;
    bool clicked;
    bool StartGame;
    float timer = 5;
    public float spawnTime = 6;
    void Start()
    {
        HintText = GameObject.Find("Hint").GetComponent<Text>();
        // ACC begins with the scene, so the interval already shrinks during the waiting and
        // countdown. Reaching the floor of 1 from 6 takes about 500 calls.
        InvokeRepeating("ACC",0, 1);
    }
    void ACC()
    {
        if (spawnTime <= 1) return;
        spawnTime -= 0.01f;
    }

    void Update()
    {
        if (StartGame)
        {
            timer += Time.deltaTime;
            if (timer>=spawnTime)
            {
                // The overshoot is kept. For example, timer 6.05 with spawnTime 6 leaves 0.05
                // toward the next wave.
                timer = timer - spawnTime;

                for (int i = 0; i < SpawnPoint.Length; i++)
                {
                    int index = Random.Range(0, Enemy.Length);
                   
                        SpawnEnemy(index, i);
                }
                
            }
        }

        if (StartGame) return;

        if(Input.GetMouseButtonDown(0)){clicked=true;}

        if (clicked)
        {
            // The countdown runs from 5 down past zero. The {0:0} format rounds the displayed
            // seconds.
            if (timer>=0)
            {
                timer = timer - Time.deltaTime;
                HintText.text = string.Format("欢迎来到救世主模式，游戏将在{0:0}秒后开始!",timer);
            }
            else
            {
                HintText.enabled=false;
                StartGame = true;
                // Zeroing the timer means the first wave arrives one full spawnTime after the hint
                // disappears.
                timer = 0;
            }
        }

        if (!clicked)
        {
            HintText.text = "点击屏幕开始游戏。";
        }
    }

    void SpawnEnemy(int i,int j)
    {
        Instantiate(Enemy[i],SpawnPoint[j].position,SpawnPoint[j].rotation);
    }
}
