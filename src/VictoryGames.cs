/*
 * Shows the victory text when the player enters the trigger, then after 3 seconds loads build
 * index 0 through a name-based Invoke of LoadScene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VictoryGames : MonoBehaviour {

    public Text VictoryText;

    /// <summary>
    /// 当玩家触发终点时会显示victory
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag != Tags.Player) return;
        VictoryText.enabled = true;
        Invoke("LoadScene", 3);
    }

    void LoadScene()
    {
        SceneManager.LoadScene(0);
    }
}
