/*
 * Handles the settings popup and the music and sound toggles, whose state lives in the "Music" and
 * "Sound" preferences read and written through MyUtils. Opening the popup pauses the game by
 * setting the time scale to zero, and closing it restores the scale to one. Because of that pause,
 * the popup tweens are told to ignore the time scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SettingButtonsScript : MonoBehaviour
{
    private SoundController _soundController;
    public GameObject settingBtn;
    public GameObject homeBtn;
    public GameObject musicBtn, soundBtn;
    public Image imgMusicBtn,imgSoundBtn;
    public Sprite musicOnSprite, musicOffSprite, SoundOnSprite, SoundOffSprite;

    public GameObject SettingPanel, SettingPopup;

    // Start is called before the first frame update
    void Start()
    {
        _soundController = FindObjectOfType<SoundController>();

        // Only the off states are applied here; when a setting is on, its button keeps the sprite
        // it has in the scene.
        if (MyUtils.GetBool("Music") == false)
        {
            imgMusicBtn.sprite = musicOffSprite;
        }
        if (MyUtils.GetBool("Sound") == false)
        {
            imgSoundBtn.sprite = SoundOffSprite;
        }
    }

    public void SettingPopupOpen()
    {
        // The popup opens only once TutorialDone is 1; otherwise the tap does nothing.
        if (PlayerPrefs.GetInt("TutorialDone") == 1)
        {
            SettingPanel.SetActive(true);
            PopupAnimForwardPanel(SettingPopup);
        }

    }

    public void SettingPopupClose()
    {
        PopupAnimReversePanel(SettingPopup);
    }

    void PopupAnimForwardPanel(GameObject obj)
    {
        Time.timeScale = 0;
        _soundController.PopupOpenSound();
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.3f, "scale", Vector3.one, "ignoretimescale", true, "easeType", iTween.EaseType.easeOutBack));
    }
    void PopupAnimReversePanel(GameObject obj)
    {
        // The time scale is restored before delayPanelOff starts, because its WaitForSeconds
        // counts scaled time and would not advance at zero.
        Time.timeScale = 1;
        _soundController.PlayButtonTap1Sound();
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.3f, "scale", Vector3.zero, "ignoretimescale", true, "easeType", iTween.EaseType.easeInBack));
        StartCoroutine(delayPanelOff(SettingPanel));

    }
    IEnumerator delayPanelOff(GameObject panel)
    {
        yield return new WaitForSeconds(.32f);
        panel.SetActive(false);
    }

    public void MusicBtnClick()
    {
        // Flips the stored flag and the sprite together, and starts or stops the background music
        // to match.
        if(MyUtils.GetBool("Music") == true)
        {
            imgMusicBtn.sprite = musicOffSprite;
            MyUtils.SetBool("Music",false);
            _soundController.StopBgMusic();
        }
        else if (MyUtils.GetBool("Music") == false)
        {
            imgMusicBtn.sprite = musicOnSprite;
            MyUtils.SetBool("Music", true);
            _soundController.PlayBgMusic();
        }
    }

    public void SoundBtnClick()
    {
        if (MyUtils.GetBool("Sound") == true)
        {
            imgSoundBtn.sprite = SoundOffSprite;
            MyUtils.SetBool("Sound", false);
        }
        else if (MyUtils.GetBool("Sound") == false)
        {            
            imgSoundBtn.sprite = SoundOnSprite;
            _soundController.PlayButtonTap2Sound();
            MyUtils.SetBool("Sound", true);
        }
    }

}
