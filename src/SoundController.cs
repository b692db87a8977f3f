/*
 * Holds the game's audio sources and survives scene loads. Each play method checks the stored
 * Music or Sound flag first, so a muted sound is skipped rather than played.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
// making sure the same instance of playPersistently prefab, 
// will be available throughout our game play

// manages references to all sounds effects 

public class SoundController : MonoBehaviour
{
    public AudioSource _bgMusic, _mainmenuMusic , _BtnButtonTap1,  _BtnButtonTap2, _popupOpen, _cookingSound, _dustBinSound, _starsSound;

    void Awake()
    {
        // Keeping the object across scenes lets scripts in later scenes find it with
        // FindObjectOfType.
        DontDestroyOnLoad(this.gameObject);
    }

    public void PlayBgMusic()
    {
        if(MyUtils.GetBool("Music") == true)
            _bgMusic.Play();
    }

    public void StopBgMusic()
    {
        // Stopping is not gated on the Music flag, so it works whatever the setting.
        _bgMusic.Stop();
    }

    public void PlayButtonTap1Sound()
    {
        if(MyUtils.GetBool("Sound") == true)
            _BtnButtonTap1.Play();
    }

    public void PlayButtonTap2Sound()
    {
        if (MyUtils.GetBool("Sound") == true)
            _BtnButtonTap2.Play();
    }

    public void PopupOpenSound()
    {
        if (MyUtils.GetBool("Sound") == true)
            _popupOpen.Play();
    }
    public void playCookingSound()
    {
        if(MyUtils.GetBool("Sound") == true)
        {
            _cookingSound.Play();
        }
    }
    public void playdustbinSound()
    {
        if (MyUtils.GetBool("Sound") == true)
        {
            _dustBinSound.Play();
        }
    }
    public void playStarsSound()
    {
        if (MyUtils.GetBool("Sound") == true)
        {
            _starsSound.Play();
        }
    }

}
