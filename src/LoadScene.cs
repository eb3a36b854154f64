/*
 * Shows a level-select panel that rises in with a tween. Each of the three buttons reverses the
 * tween, stores a scene name in the static sceneName, and after 1.2 seconds loads build index 1.
 * LoadGameScene later reads sceneName to pick the level it loads.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 关卡选择界面
/// </summary>
public class LoadScene : MonoBehaviour
{
    public static string sceneName = "01";//默认是第一关的场景
    public Button CgButton;//绑定
    public Button WjButton;
    public Button JszButton;
    private Tweener tw;
    // Start is called before the first frame update
    void Start()
    {
        //按钮点击后事件
        CgButton.onClick.AddListener(LoadCGScene);
        WjButton.onClick.AddListener(LoadWjScene);
        JszButton.onClick.AddListener(LoadJszScene);
        //对图片进行dotween动画，从下方升起
        tw = GetComponent<Image>().transform.DOLocalMoveY(15f, 1f).SetEase(Ease.OutBack).SetAutoKill(false);
        tw.PlayForward();//DOTweening函数，入场动画执行
    }

    void LoadCGScene()
    {
        tw.PlayBackwards();//离场动画执行
        StartCoroutine(LoadingScene(1));//协程在1.2秒后加载场景1
        // The name is set right after the coroutine starts, well before its 1.2 s wait ends, so it
        // is in place when the next scene loads.
        sceneName = "01";
    }

    void LoadWjScene()
    {
        tw.PlayBackwards();
        StartCoroutine(LoadingScene(1));
        sceneName = "03";
    }
    void LoadJszScene()
    {
        tw.PlayBackwards();
        StartCoroutine(LoadingScene(1));
        sceneName = "04";
    }

    IEnumerator LoadingScene(int SceneId)
    {
        yield return new WaitForSeconds(1.2f);
        SceneManager.LoadScene(SceneId);
    }
}
