/*
 * Runs the in-level HUD and the complete, fail and pause popups. On Start it reads the static
 * level goals in GameManagerScript, where -1 marks a goal the level lacks, turns on only the
 * matching top-bar widgets and copies the targets into the game manager's counters. The setter
 * methods then rewrite those counters as play goes on. Each popup freezes gameplay through static
 * flags, scales in with iTween and, after a short wait, calls AdsController, while closing the
 * pause popup clears the flags again. Retry reloads the scene, and next or home hide par1, par2
 * and par3 and show the loading screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class UIControllerScript : MonoBehaviour
{

    /// <summary>
    /// Found by FindObjectOfType in Start. Start writes goals into its counters and the popups read
    /// its totals, so a GameManagerScript must be in the scene before Start runs.
    /// </summary>
    private GameManagerScript _gameManager;
    private SoundController _soundController;
    /// <summary>
    /// The coin, dish and like labels show progress as "done/target", while the customer and timer
    /// labels show a single number.
    /// </summary>
    public Text TopBarCustomersText;
    public Text TopBarTimerText;
    public Text TopBarCoinsText;
    public Text TopBarServeDishesText;
    public Text TopBarLikesCustomersText;
    public Text TopBarCandyText;

    public GameObject TopBarCoinsObject;
    public GameObject TopBarCustomersObject;
    public GameObject TopBarTimerObject;
    public GameObject TopBarServeDishesObject;
    public GameObject TopBarLikesCustomersObject;

    public GameObject TopBarDontLoseIcon;
    public GameObject TopBarDontThrowFood;
    public GameObject TopBarDontBurn;
    public GameObject TopBarCandy;

    /// <summary>
    /// Shared backdrop that PopupAnimForward turns on and PopupAnimReverse turns off.
    /// </summary>
    public GameObject TransBG;
    public GameObject levelCompletePopup;
    public GameObject levelFailedPopup;
    public GameObject pausePopup;

    /// <summary>
    /// The customer goal and the timer goal share this one label on the complete popup.
    /// </summary>
    public Text customerAndTimerTextCompletePop;
    public Text coinsEarnedCompletePop;
    public GameObject CustomerCompShow;
    public GameObject TimerCompShow;
    public GameObject coinsCompShow;
    public GameObject serveDishCompShow;
    public GameObject likesCompShow;

    public Text customerandTimerTextFailPop;
    public Text TargetTextFailPop;
    public Text coinsEarnedFailPop;
    public GameObject CustomerFailShow;
    public GameObject TimerFailShow;
    public GameObject coinsFailShow;
    public GameObject serveDishFailShow;
    public GameObject likesFailShow;
    /// <summary>
    /// Burn-proof boost widgets on the pause popup, filled in by PausePopupOpen once
    /// "BurnProofUnlock" is 1.
    /// </summary>
    public GameObject burnProoferLock;
    public GameObject burnProofer;
    public Text burnProoferCountText;

    /// <summary>
    /// homeButton and nextTapButton only activate this object and start no scene load themselves.
    /// </summary>
    public GameObject loadingScreen;

    public GameObject par1;
    public GameObject par2;
    public GameObject par3;

    void Start()
    {

        _soundController = FindObjectOfType<SoundController>();
        _gameManager = FindObjectOfType<GameManagerScript>();


        // The saved flag stays 0 until a level of 35 or higher is first reached. It is then stored
        // as 1, so the candy widget appears on every later level, including lower ones.
        if (PlayerPrefs.GetInt("CandyUnlock") == 0)
        {
            if (GameManagerScript.currentLevel >= 35)
            {
                PlayerPrefs.SetInt("CandyUnlock", 1);
                TopBarCandy.SetActive(true);
                TopBarCandyText.text = PlayerPrefs.GetInt("AddCandyBoost").ToString();
            }
        }
        else
        {
            TopBarCandy.SetActive(true);
            TopBarCandyText.text = PlayerPrefs.GetInt("AddCandyBoost").ToString();
        }
        // A Total_ value other than -1 turns on its widget. For example, Total_Customers 8 shows
        // "8" and sets both customersCount and LeaveCustomersCount to 8.
        if (GameManagerScript.Total_Customers != -1)
        {
            TopBarCustomersObject.SetActive(true);
            _gameManager.customersCount = GameManagerScript.Total_Customers;
            TopBarCustomersText.text = _gameManager.customersCount.ToString();

            _gameManager.LeaveCustomersCount = _gameManager.customersCount;
        }

        if (GameManagerScript.Total_Time != -1)
        {
            TopBarTimerObject.SetActive(true);
            _gameManager.timerCountInSec = GameManagerScript.Total_Time;
            TopBarTimerText.text = _gameManager.timerCountInSec.ToString();
        }

        // Coins start as "0/target", and setCoinsEarned rewrites the left side later.
        if (GameManagerScript.Total_Coins != -1)
        {
            TopBarCoinsObject.SetActive(true);
            TopBarCoinsText.text = "0/" + GameManagerScript.Total_Coins.ToString();
        }

        if (GameManagerScript.Total_ServeDishes != -1)
        {
            TopBarServeDishesObject.SetActive(true);
            _gameManager.ServeDishesCount = GameManagerScript.Total_ServeDishes;
            TopBarServeDishesText.text = "0/" + GameManagerScript.Total_ServeDishes.ToString();
        }

        if (GameManagerScript.Total_Likes != -1)
        {
            TopBarLikesCustomersObject.SetActive(true);
            _gameManager.LikesCustomersCount = GameManagerScript.Total_Likes;
            TopBarLikesCustomersText.text = "0/" + GameManagerScript.Total_Likes.ToString();
        }

        // These restriction icons are only shown here, and no rule is checked.
        if (GameManagerScript.DontLose != -1)
        {
            TopBarDontLoseIcon.SetActive(true);
        }

        if (GameManagerScript.DontThrow != -1)
        {
            TopBarDontThrowFood.SetActive(true);
        }

        if (GameManagerScript.DontBurn != -1)
        {
            TopBarDontBurn.SetActive(true);
        }
    }
    /// <summary>
    /// For example, 40 coins with Total_Coins 100 shows "40/100".
    /// </summary>
    public void setCoinsEarned(int coins)
    {
        TopBarCoinsText.text = coins.ToString() + "/" + GameManagerScript.Total_Coins.ToString();
    }

    /// <summary>
    /// Uses the same "count/target" format as setCoinsEarned, here for served dishes.
    /// </summary>
    public void setServeDishesText(int DishesCount)
    {
        TopBarServeDishesText.text = DishesCount.ToString() + "/" + GameManagerScript.Total_ServeDishes;
    }

    public void setLikesCustomersText(int Likes_customer)
    {
        TopBarLikesCustomersText.text = Likes_customer.ToString() + "/" + GameManagerScript.Total_Likes;
    }

    /// <summary>
    /// Each call lowers customersCount by one and shows the new value.
    /// </summary>
    public void setCustomersServe()
    {
        _gameManager.customersCount--;
        TopBarCustomersText.text = _gameManager.customersCount.ToString();
    }

    /// <summary>
    /// The three static flags freeze gameplay before the popup opens, so customers and timers stop
    /// during the animation.
    /// </summary>
    public void levelDonePopup()
    {
        _soundController.PopupOpenSound();
        GameManagerScript.PauseGameplay = true;
        GameManagerScript.stopCustomerTime = true;
        GameManagerScript.timerPopupBarRun = false;
        // Spoons are awarded by level band: levels 1–10 add 1, 11–20 add 2 and 21–30 add 3, and
        // any other level adds none. For example, level 15 with 4 saved spoons stores 6.
        if (GameManagerScript.currentLevel >= 1 && GameManagerScript.currentLevel < 11)
        {
            PlayerPrefs.SetInt("totalSpoons", PlayerPrefs.GetInt("totalSpoons") + 1);
        }
        else if (GameManagerScript.currentLevel > 10 && GameManagerScript.currentLevel < 21)
        {
            PlayerPrefs.SetInt("totalSpoons", PlayerPrefs.GetInt("totalSpoons") + 2);
        }
        else if (GameManagerScript.currentLevel > 20 && GameManagerScript.currentLevel < 31)
        {
            PlayerPrefs.SetInt("totalSpoons", PlayerPrefs.GetInt("totalSpoons") + 3);
        }

        GameManagerScript.PauseGameplay = true;

        if (GameManagerScript.Total_Coins != -1)
        {
            coinsCompShow.SetActive(true);
        }
        if (GameManagerScript.Total_ServeDishes != -1)
        {
            serveDishCompShow.SetActive(true);
        }
        if (GameManagerScript.Total_Likes != -1)
        {
            likesCompShow.SetActive(true);
        }
        // When both the customer and timer goals are set, the timer branch runs second, so
        // Total_Time is the value left in the shared label.
        if (GameManagerScript.Total_Customers != -1)
        {
            CustomerCompShow.SetActive(true);
            customerAndTimerTextCompletePop.text = _gameManager.customerHandle.ToString();
        }
        if (GameManagerScript.Total_Time != -1)
        {
            TimerCompShow.SetActive(true);
            customerAndTimerTextCompletePop.text = GameManagerScript.Total_Time.ToString();
        }

        // The coins shown are base coins plus tips, for example 120 + 30 shows 150.
        coinsEarnedCompletePop.text = (_gameManager.CoinsWithOutTip + _gameManager.CoinTips).ToString();

        // Both coroutines run side by side. The ad call waits 0.4 s, which is after the 0.3 s
        // scale-in has finished.
        StartCoroutine(PopupAnimForward(levelCompletePopup));

        StartCoroutine(delayLevelSuccess());

    }

    public void levelFailPopup()
    {
        _soundController.PopupOpenSound();
        GameManagerScript.PauseGameplay = true;
        GameManagerScript.stopCustomerTime = true;
        GameManagerScript.timerPopupBarRun = false;
        // Each active goal writes TargetTextFailPop in turn (coins, then dishes, then likes), so
        // the last active one in that order is what stays.
        if (GameManagerScript.Total_Coins != -1)
        {
            coinsFailShow.SetActive(true);
            TargetTextFailPop.text = GameManagerScript.coinsInLevels + "/" + GameManagerScript.Total_Coins;
        }
        if (GameManagerScript.Total_ServeDishes != -1)
        {
            serveDishFailShow.SetActive(true);
            TargetTextFailPop.text = _gameManager.serveDishesInLevels + "/" + GameManagerScript.Total_ServeDishes;
        }
        if (GameManagerScript.Total_Likes != -1)
        {
            likesFailShow.SetActive(true);
            TargetTextFailPop.text = _gameManager.LikesCustomersInLevels + "/" + GameManagerScript.Total_Likes;
        }
        if (GameManagerScript.Total_Customers != -1)
        {
            CustomerFailShow.SetActive(true);
            customerandTimerTextFailPop.text = _gameManager.customerHandle.ToString();

        }
        if (GameManagerScript.Total_Time != -1)
        {
            TimerFailShow.SetActive(true);
            customerandTimerTextFailPop.text = GameManagerScript.Total_Time.ToString();
        }

        coinsEarnedFailPop.text = (_gameManager.CoinsWithOutTip + _gameManager.CoinTips).ToString();

        StartCoroutine(PopupAnimForward(levelFailedPopup));

        StartCoroutine(delayLevelFail());

    }


    IEnumerator delayPanelOff(GameObject panel)
    {

        yield return new WaitForSeconds(0.32f);
        panel.SetActive(false);

    }

    /// <summary>
    /// Plays its own sound and leaves TransBG untouched. It grows to 1.1 over 0.2 s, then settles
    /// to 1 over 0.1 s. "ignoretimescale" keeps the tween running even when Time.timeScale is 0.
    /// </summary>
    IEnumerator PopupAnimForwardPanel(GameObject obj)
    {
        _soundController.PopupOpenSound();
        obj.SetActive(true);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1.1f, 1.1f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(1, 1, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));

    }

    /// <summary>
    /// Bounces to 1.1 in 0.1 s and shrinks to 0 in 0.3 s. It then stops the tweens on obj and
    /// deactivates it, leaving TransBG as it was.
    /// </summary>
    IEnumerator PopupAnimReversePanel(GameObject obj)
    {
        _soundController.PlayButtonTap1Sound();
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(1.1f, 1.1f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.3f, "scale", new Vector3(0, 0, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.3f);
        iTween.Stop(obj);
        obj.SetActive(false);

    }

    /// <summary>
    /// Calls the ads controller 0.4 s after the complete popup starts opening.
    /// </summary>
    IEnumerator delayLevelSuccess()
    {
        yield return new WaitForSeconds(0.4f);
        AdsController._adsController.ON_SUCCESS();
    }

    IEnumerator delayLevelFail()
    {
        yield return new WaitForSeconds(0.4f);
        AdsController._adsController.ON_FAIL();

    }

    /// <summary>
    /// Does nothing until the saved "TutorialDone" flag is 1. Pause.pauseClicked and
    /// Exit.stopExitPopUp are set so those scripts know a pause popup is open.
    /// </summary>
    public void PausePopupOpen()
    {
        if (PlayerPrefs.GetInt("TutorialDone") == 1)
        {
            Pause.pauseClicked = true;
            Exit.stopExitPopUp = true;
            GameManagerScript.PauseGameplay = true;
            GameManagerScript.stopCustomerTime = true;
            GameManagerScript.timerPopupBarRun = false;
            if (PlayerPrefs.GetInt("BurnProofUnlock") == 1)
            {
                burnProoferLock.SetActive(false);
                burnProofer.SetActive(true);
                // With zero saved boosts, child index 2 of burnProofer is shown instead of a
                // count, which relies on the child order of that object.
                if (PlayerPrefs.GetInt("AddBurnProofBoost") == 0)
                {
                    burnProofer.transform.GetChild(2).gameObject.SetActive(true);
                }
                else
                {
                    burnProoferCountText.text = PlayerPrefs.GetInt("AddBurnProofBoost").ToString();
                }
            }
            _soundController.PopupOpenSound();
            StartCoroutine(PopupAnimForward(pausePopup));
            StartCoroutine(delayPauseADD());
        }
    }

    IEnumerator delayPauseADD()
    {
        // The ad request fires 2 s after the pause opens, even if the popup has been closed in the
        // meantime.
        yield return new WaitForSeconds(2.0f);
        AdsController._adsController.ON_PAUSE();
    }

    IEnumerator delayPauseTimer()
    {
        yield return new WaitForSeconds(0.31f);
    }

    /// <summary>
    /// Undoes the gameplay flags set by PausePopupOpen and allows the exit popup again.
    /// Pause.pauseClicked is left unchanged.
    /// </summary>
    public void ClosePausePopup()
    {
        Exit.stopExitPopUp = false;
        GameManagerScript.PauseGameplay = false;
        GameManagerScript.stopCustomerTime = false;
        GameManagerScript.timerPopupBarRun = true;
        _soundController.PlayButtonTap1Sound();
        StartCoroutine(PopupAnimReverse(pausePopup));
    }
    /// <summary>
    /// Turns on TransBG and the popup, scales it to 1.1 in 0.2 s, then back to 1 in 0.1 s.
    /// </summary>
    IEnumerator PopupAnimForward(GameObject obj)
    {
        TransBG.SetActive(true);
        obj.SetActive(true);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1.1f, 1.1f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(1, 1, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));

    }
    /// <summary>
    /// The 0.26 s wait covers the 0.25 s shrink, so stopping the tween and hiding the popup and
    /// TransBG happen only after the animation finishes. The whole sequence takes about 0.36 s.
    /// </summary>
    IEnumerator PopupAnimReverse(GameObject obj)
    {
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(1.1f, 1.1f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.25f, "scale", new Vector3(0, 0, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(.26f);
        iTween.Stop(obj);
        obj.SetActive(false);
        TransBG.SetActive(false);

    }
    /// <summary>
    /// Reloads the active scene by name. coinsInLevels is static and survives the reload, so it is
    /// cleared here.
    /// </summary>
    public void retryButton()
    {
        _soundController.PlayButtonTap2Sound();
        GameManagerScript.PauseGameplay = true;
        GameManagerScript.stopCustomerTime = false;
        GameManagerScript.timerPopupBarRun = true;
        GameManagerScript.coinsInLevels = 0;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Restores Time.timeScale to 1, since the time scale carries across scenes and would otherwise
    /// leave later timed code frozen.
    /// </summary>
    public void homeButton()
    {
        Exit.stopAtLoading = true;
        Debug.Log("HomeBtn");
        Time.timeScale = 1.0f;
        par1.SetActive(false);
        par2.SetActive(false);
        par3.SetActive(false);
        _soundController.PlayButtonTap2Sound();
        loadingScreen.SetActive(true);
    }

    /// <summary>
    /// These statics persist into the next scene, so the level state and ResetVariables are reset
    /// before the loading screen appears.
    /// </summary>
    public void nextTapButton()
    {
        Exit.stopAtLoading = true;
        par1.SetActive(false);
        par2.SetActive(false);
        par3.SetActive(false);
        _soundController.PlayButtonTap2Sound();
        SelectionScript.startFromGameplay = true;
        GameManagerScript.PauseGameplay = true;
        GameManagerScript.coinsInLevels = 0;
        GameManagerScript.stopCustomerTime = false;
        GameManagerScript.timerPopupBarRun = true;
        SelectionScript.burnProoferBool = false;
        _gameManager.ResetVariables();
        loadingScreen.SetActive(true);
    }

    /// <summary>
    /// Does the same reset as nextTapButton. After 2 s it loads "SelectionScene" asynchronously,
    /// checks once per frame until the load is done, then ends the analytics session.
    /// </summary>
    IEnumerator nextSceneLoad()
    {
        Debug.Log("NextScene");
        SelectionScript.startFromGameplay = true;
        GameManagerScript.PauseGameplay = true;
        GameManagerScript.coinsInLevels = 0;
        GameManagerScript.stopCustomerTime = false;
        GameManagerScript.timerPopupBarRun = true;
        SelectionScript.burnProoferBool = false;
        _gameManager.ResetVariables();

        yield return new WaitForSeconds(2.0f);
        AsyncOperation async = SceneManager.LoadSceneAsync("SelectionScene");
        while (!async.isDone)
        {
            yield return null;
        }
        FlurryAnalyticsCheck.EndSessionFlurry();
    }

    /// <summary>
    /// Passes the request to the shared AdsController instance.
    /// </summary>
    public void rewardedButton()
    {
        AdsController._adsController.REWARDED_VIDEO();
    }

}
