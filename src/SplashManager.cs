/*
 * On first launch, seeds the default settings, currency and boost counts, then loads build index 1
 * after 3.5 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

        // A missing playFirst key reads as 0, so this block runs once and is skipped on every
        // later launch while the preferences remain.
        if (PlayerPrefs.GetInt("playFirst") == 0)
        {
            PlayerPrefs.SetInt("playFirst", 1);
            MyUtils.SetBool("Music", true);
            MyUtils.SetBool("Sound", true);
            PlayerPrefs.SetInt("totalCoins", 300);
            PlayerPrefs.SetInt("totalSpoons", 10);
            PlayerPrefs.SetInt("AddCustomersBoost", 3);
            PlayerPrefs.SetInt("AddTimerBoost", 3);
            PlayerPrefs.SetInt("AddBurnProofBoost", 3);
            PlayerPrefs.SetInt("AddCandyBoost", 3);
        }
        Invoke("loadNextLevel", 3.5f);
    }

    private void loadNextLevel()
    {
        SceneManager.LoadScene(1);
    }
}
