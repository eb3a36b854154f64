/*
 * Increments a score and writes it into this object's Text; the last instance to run Awake becomes
 * Instance.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 分数：击杀的敌人数，显示在Score文本上
/// </summary>
public class AddScore : MonoBehaviour {

    public static AddScore Instance;
    public int Score;

    void Awake () {
        Instance = this;
    }

    public void scoreAdd()
    {
        Score++;
        GetComponent<Text>().text = "得分：" + Score;
    }
}
