/*
 * Manages player health, the floating life bar, damage feedback and death. Hits flash the body
 * red, and Update blends the colour back to white. Death by damage or by falling below y -30
 * disables shooting and both touch controls, then shows a game-over tip with the score after three
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class PlayerHealth : MonoBehaviour {

    public float HP = 100;
    public float presenthp = 100;
    public float smoothing = 3;

    public AudioClip deadClip;
    PlayerController playerMove;
    Animation deathAnim;
    SkinnedMeshRenderer bodyRenderer;
    AudioSource audioSource;
    PlayerShoot playerShoot;
    EasyButton eb;
    EasyJoystick ket;
    Slider slider;
   
    
    public GameObject DeathTip;
    // Use this for initialization
    void Awake () {

        deathAnim = GetComponent<Animation>();
        bodyRenderer = GameObject.FindGameObjectWithTag(Tags.Playerbody).GetComponent<SkinnedMeshRenderer>();
        audioSource = GetComponent<AudioSource>();
        playerShoot = GetComponentInChildren<PlayerShoot>();
        // The UI objects are found by exact names, so "New button", "New joystick" and "Lifebar"
        // must exist when Awake runs.
        eb = GameObject.Find("New button").GetComponent<EasyButton>();
        ket = GameObject.Find("New joystick").GetComponent<EasyJoystick>();
        slider = GameObject.Find("Lifebar").GetComponent<Slider>();
    }
    /// <summary>
    /// The body colour is eased back toward white at smoothing per second, fading out the red set
    /// by beDamage.
    /// </summary>
    void Update()
    {
        //The color of the restore
        bodyRenderer.material.color = Color.Lerp(bodyRenderer.material.color, Color.white, smoothing * Time.deltaTime);
        // For example, 45 of 100 health gives 0.6 less 0.15, a value of 0.45. The slider clamps
        // negative health to its minimum.
        slider.value = presenthp / HP;
        slider.transform.position = transform.position + new Vector3(0, 1.9f, 0);
        if (slider.value <= 0)
        {
            slider.transform.GetChild(1).GetComponentInChildren<Image>().enabled = false;
        }
        else
        {
            slider.transform.GetChild(1).GetComponentInChildren<Image>().enabled = true;
        }
        //如果掉下去，结束游戏
        if (transform.position.y<=-30)
        {
            // When the player falls below y -30, the minimap stops following and so does the main
            // camera.
            GameObject.Find("MinimapCamera").GetComponent<MinimapFollow>().enabled = false;
            // The camera's FollowTarget is turned off right after this check, so the enabled state
            // acts as a once-only guard for dead during a fall.
            if (Camera.main.GetComponent<FollowTarget>().enabled == true)
            {
                dead();
            }
            Camera.main.GetComponent<FollowTarget>().enabled = false;
           
        }
    }

    /// <summary>
    /// by attack.
    /// </summary>
    public void beDamage(int damageNum)
    {
        // Hits after death are ignored, so dead is not triggered twice by damage.
        if (presenthp <= 0)
        {
            return;
        }
        presenthp -= damageNum;
        // The red tint is cleared gradually by the colour blend in Update.
        bodyRenderer.material.color = Color.red;
        audioSource.Play();

        if (presenthp <= 0)
        {
            dead();
        }

    }

    void dead()
    {
        AudioSource.PlayClipAtPoint(deadClip, transform.position);
        deathAnim.Play("die");
        playerShoot.enabled = false;
        eb.enabled = false;
        ket.enabled = false;
        // The tip appears three seconds after death, giving the die animation time to play.
        Invoke("showTip",3);
    }
    public void LoadScene()
    {
        SceneManager.LoadScene("UI");
    }

    /// <summary>
    /// 按钮回复
    /// </summary>
    /// <param name="RestoreHp"></param>
    /// <returns></returns>
    public bool RestoreHealth(int RestoreHp)
    {
        // At full health nothing is restored and false is returned, which lets callers know the
        // restore was not used.
        if (presenthp>=HP)
        {
            presenthp = HP;
            return false;
        }
        // Healing is clamped. For example, HP 100, current 90 and restore 30 gives 120, which is
        // cut to 100 and returns true.
        presenthp += RestoreHp;
        if (presenthp > HP)
        {
            presenthp = HP;
        }
        return true;
    }
    void showTip()
    {
        // The tip text is a game-over line followed by the current text of the object named Score.
        ShowVictoryTip("游戏结束！\n"+ GameObject.Find("Score").GetComponent<Text>().text);
    }
    public void ShowVictoryTip(string tt)
    {
        DeathTip.SetActive(true);
        DeathTip.transform.GetChild(0).GetComponent<Text>().text = tt;

    }
}
