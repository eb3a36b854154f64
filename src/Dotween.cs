/*
 * Raises a panel to local Y 0 when one button is clicked and lowers it again when a button inside
 * the panel is clicked, by playing a single tween forward or backward.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Dotween : MonoBehaviour
{
    public Button teaching;
    public Image teachImage;
    private Tweener tweenTeach;//从下方升起到屏幕中间
    public Button close;

    private void Start()
    {
        close = teachImage.GetComponentInChildren<Button>();
        // Auto-kill is off so the finished tween stays alive and can be replayed in both
        // directions.
        tweenTeach = teachImage.transform.DOLocalMoveY(0,0.5f,false).SetEase(Ease.OutBack).SetAutoKill(false);
        tweenTeach.Pause();
    }

    private void OnEnable()
    {
        teaching.onClick.AddListener(ClickTeach);
        close.onClick.AddListener(ClickClose);
    }

    private void OnDisable()
    {
        teaching.onClick.RemoveListener(ClickTeach);
        close.onClick.RemoveListener(ClickClose);
    }

    void ClickTeach()
    {
        tweenTeach.PlayForward();//点击按钮teach后进行的tween以实现UI从下方升起的效果
    }

    void ClickClose()
    {
        tweenTeach.PlayBackwards();
    }

}
