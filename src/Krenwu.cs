/*
 * Drives a quest panel from the shared score. It shows the current score each frame, shows the
 * completed object and hides the hint object once the score reaches 30, and opens, closes or
 * toggles the panel from UI calls.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Krenwu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
    public GameObject jiemian;
    public GameObject wancheng;
    public GameObject tishi;
    public Text text;
    private int jifen;
    // Update is called once per frame
    void Update () {
        jifen = AddScore.Instance.Score;
        text.text = string.Empty + jifen;

        // The two checks cover every score, so exactly one of the completed and hint objects is
        // active.
        if (jifen >= 30)
        {
            wancheng.SetActive(true);
            tishi.SetActive(false);
        }
        if (jifen < 30)
        {
            wancheng.SetActive(false);
            tishi.SetActive(true);
        }
    }
    bool isShow = true;
    /// <summary>
    /// Each call flips the panel, using isShow to remember which state comes next.
    /// </summary>
    public void renwu()
    {
        if (isShow)
        {
            jiemian.SetActive(true);
            isShow = false;
        }
        else
        {
            jiemian.SetActive(false);
            isShow = true;
        }
    }

    /// <summary>
    /// This hides the panel without touching isShow. If the panel had been opened with renwu, the
    /// next renwu call hides it again, and only the call after that shows it.
    /// </summary>
    public void guanbi()
    {
        jiemian.SetActive(false);
    }
}
