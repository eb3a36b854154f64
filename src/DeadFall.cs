/*
 * Gives each dying enemy a one-in-299 chance to end the game in victory. It polls the Animator's
 * IsDeath flag, rolls once, then shows the victory text and loads scene 0 three seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class DeadFall : MonoBehaviour {
    public Text VictoryText;
    Animator anim;
    // Use this for initialization
    void Start () {
        anim = GetComponent<Animator>();

	}

    void Update()
    {
        if (anim.GetBool("IsDeath"))
        {
            // Disabling itself stops Update, so the roll happens only once per death.
            enabled = false;
            // The integer Range excludes its upper bound, so values 0 to 298 are possible and only
            // 0 wins.
            int roll = Random.Range(0, 299);

            if (roll == 0)
            {
                VictoryText.text = "掉落神器，获得游戏胜利";
                Invoke("LoadScene", 3);
            }
        }
    }
    void LoadScene()
    {
        SceneManager.LoadScene(0);
    }
}
