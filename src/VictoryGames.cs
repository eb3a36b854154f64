using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VictoryGames : MonoBehaviour {

    public Text VictoryText;

    /// <summary>
    /// 当物体触发终点时会显示victory
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerEnter(Collider other)
    {
        VictoryText.enabled = true;
        Invoke("LoadScene", 3);
    }

    void LoadScene()
    {
        SceneManager.LoadScene(0);
    }
}
