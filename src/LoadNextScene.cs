using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 当前关卡通关后自动跳转下一关卡界面
/// </summary>
public class LoadNextScene : MonoBehaviour
{

    public Scrollbar scrollbar;
    private AsyncOperation ao;
    // Use this for initialization
    void Start()
    {
        // Next level is always scene "02".
        ao = SceneManager.LoadSceneAsync("02");//自动跳转到02场景
    }

    // Update is called once per frame
    void Update()
    {
        // Bar size tracks load progress, which grows toward 1 while the scene loads.
        scrollbar.size = ao.progress;
    }
}
