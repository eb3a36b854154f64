/*
 * Connects the settings sliders to audio volumes. Background music follows the BGM slider every
 * frame, while sound effects change only when ChangeSliderValue is called. ClickExit loads the
 * scene named UI.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SettingManager : MonoBehaviour {

    public AudioSource[] SoundEffects;
    public AudioSource BgAudio;
    public Slider SoundEffect;
    public Slider BGM;

    // Use this for initialization
    void Start () {
       
    }
	
	// Update is called once per frame
	void Update () {
        // Copying the volume each frame means moving the slider takes effect immediately, with no
        // event needed.
        BgAudio.volume = BGM.value;
    }

    
    /// <summary>
    /// 第二种方法，Button，触发器等
    /// </summary>
    public void ClickExit()
    {
        SceneManager.LoadScene("UI");
    }

    public void ChangeSliderValue()
    {
        // Every listed effect source gets the same volume, from 0 to 1 in the slider's range.
        foreach (AudioSource item in SoundEffects)
        {
            item.volume = SoundEffect.value;
        }
    }
}
