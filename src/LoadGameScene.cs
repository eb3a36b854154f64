using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// 自动跳转到主游戏界面
/// </summary>
public class LoadGameScene : MonoBehaviour {
    public Scrollbar scrollbar;
    private AsyncOperation ao;
	// Use this for initialization
	void Start () {
        // sceneName is static, so it keeps the level picked on the selection screen.
        ao = SceneManager.LoadSceneAsync(LoadScene.sceneName);
	}
	
	// Update is called once per frame
	void Update () {
        // Progress grows toward 1 while loading, filling the bar.
        scrollbar.size = ao.progress; 
	}
}
