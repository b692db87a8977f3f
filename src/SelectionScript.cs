/*
 * Drives the level-selection screen. It reads unlock and tier data from LevelTaskReadXml to enable
 * the category and level buttons, opens the level list for a category, and sends a level tap
 * either to the task popup or to a no-jobs popup, depending on that level's tier. Almost every
 * popup works the same way: its backing panel is activated and PopupAnimForward scales the popup
 * in; closing runs PopupAnimReverse on the popup while delayPanelOff hides the panel shortly
 * after. The chosen category and level are written to GameManagerScript statics, and later
 * handlers (purchase, store, category back) read them to pick which objects to show. Coin and
 * spoon totals are shown straight from PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectionScript : MonoBehaviour
{
    public InAppPurchaseScript _inappPurcahseScript;
    public LevelTaskReadXml _ReadXmlFile;
    private SoundController _soundController;
    public TaskTextSet _taskTextSet;

    public GameObject levelBtnPanel;
    public GameObject levelBtnPopup;
    public GameObject taskPopup;
    public GameObject taskPanel;
    public GameObject storePopup;
    public GameObject storePopup2;
    public GameObject storePopup3;
    public GameObject storePopup4;
    public GameObject storePopup5;
    public GameObject storePanel;
    public Text totalCoins;
    public Text totalSpoons;
    /// <summary>
    /// Item number of the task tip now shown, or -1 when none is shown. TaskItemPopupActive
    /// compares a tap against it, so tapping the same item twice closes the tip.
    /// </summary>
    public int lastSelectItem = -1;
    /// <summary>
    /// Handle of the latest closing animation of the task tip, kept so that reopening a tip can
    /// stop it.
    /// </summary>
    Coroutine taskItemClose;


    //Level Assigning Variables
    public static string sceneName;
    /// <summary>
    /// Indexed by level number minus one. SetCategoryAndTierData touches the first 20 entries, so
    /// at least 20 buttons must be assigned.
    /// </summary>
    public GameObject[] LevelsButtons;
    /// <summary>
    /// categorySelectBtns and glowAnimImg are indexed in parallel by category number minus one.
    /// </summary>
    public Button[] categorySelectBtns;
    public GameObject[] glowAnimImg;
    public Sprite TierSprite1, TierSprite2, TierSprite3;

    /// <summary>
    /// Static fields keep their values across scene loads. startButton sets this flag, and Start
    /// reads it to decide whether to offer the rate popup.
    /// </summary>
    public static bool startFromGameplay;
    /// <summary>
    /// Cleared 0.3 s after the task popup closes, in offTargetText.
    /// </summary>
    public static bool burnProoferBool;


    public GameObject continentPanel;

    public GameObject PizzaCategroy1;
    public GameObject PastaCategroy2;

    public Image BlackBG;
    public GameObject levelInAppPopup;
    public GameObject InappPanel;
    public GameObject purchasedPanel1;
    public GameObject purchasedPanel2;
    public GameObject purchasedPanel3;
    public GameObject purchasedPanel4;
    public GameObject purchasedPanel5;
    public GameObject purchsedPopup;
    public GameObject purchsedPopup2;
    public GameObject purchsedPopup3;
    public GameObject purchsedPopup4;
    public GameObject purchsedPopup5;
    public GameObject NoJobsPanel;
    public GameObject NoJobsPopup;
    public GameObject LockPanel;
    public GameObject LockPopup;

    public GameObject loadingScreen;

    /// <summary>
    /// Set just before a rewarded video is requested from the store. It is static, so it survives
    /// scene loads, and this class never clears it.
    /// </summary>
    public static bool selectionStoreReward;
    public GameObject RatePanel;
    public GameObject RatePopup;
    public GameObject TaskItemPopup;
    public Text TaskItemText;

    // Start is called before the first frame update
    void Start()
    {
        _soundController = FindObjectOfType<SoundController>();
        _ReadXmlFile = FindObjectOfType<LevelTaskReadXml>();

        // The rate popup is offered only if Rate Now was never pressed, the current level is a
        // multiple of 3 (level 6 passes, level 7 does not) and startFromGameplay is true. The flag
        // is cleared only inside this branch, so after level 7 it stays true until a later visit
        // passes the level test.
        if (PlayerPrefs.GetInt("RatePopupActive") == 0 && GameManagerScript.currentLevel % 3 == 0 && startFromGameplay == true)
        {
            startFromGameplay = false;
            RatePanelActive();
        }

        setTotalCoins();
        SetCategoryAndTierData();
        totalSpoons.text = PlayerPrefs.GetInt("totalSpoons").ToString();
    }

    public void setTotalCoins()
    {
        totalCoins.text = PlayerPrefs.GetInt("totalCoins").ToString();
    }
    public void OpenEuropeContinent()
    {
        continentPanel.SetActive(true);
    }

    public void continentCloseBtn()
    {
        continentPanel.SetActive(false);
    }


    public void SetCategoryAndTierData()
    {
        // Enables categories 1 to categoryUnlock - 1. With categoryUnlock = 3 the loop runs for i
        // = 1 and 2 and enables the buttons and glows at indices 0 and 1; a value of 1 or less
        // enables none.
        for (int i = 1; i < _ReadXmlFile.categoryUnlock; i++)
        {
            categorySelectBtns[i - 1].interactable = true;
            glowAnimImg[i - 1].SetActive(true);
        }

        // Handles each tier value as follows. Above 1 hides the button's first child. Values 1 to
        // 3 make the button interactable, and 2 and 3 also swap in TierSprite1 and TierSprite2. A
        // value of 4 makes it interactable with TierSprite3. Any other value, such as 0, leaves
        // the button as it was set up in the scene.
        for (int i = 0; i < 20; i++)
        {
            Debug.Log("Tiers value " + _ReadXmlFile.levelTiers[i]);

            if (_ReadXmlFile.levelTiers[i] > 1)
                LevelsButtons[i].transform.GetChild(0).gameObject.SetActive(false);

            if (_ReadXmlFile.levelTiers[i] >= 1 && _ReadXmlFile.levelTiers[i] < 4)
            {
                LevelsButtons[i].GetComponent<Button>().interactable = true;
                if (_ReadXmlFile.levelTiers[i] == 2)
                    LevelsButtons[i].GetComponent<Image>().sprite = TierSprite1;
                else if (_ReadXmlFile.levelTiers[i] == 3)
                    LevelsButtons[i].GetComponent<Image>().sprite = TierSprite2;
            }
            else if (_ReadXmlFile.levelTiers[i] == 4)
            {
                LevelsButtons[i].GetComponent<Button>().interactable = true;
                LevelsButtons[i].GetComponent<Image>().sprite = TierSprite3;
            }
        }
    }

    /// <summary>
    /// Stores the category in GameManagerScript.categoryNum, which the purchase, store and back
    /// handlers read later. Only categories 1 and 2 show a level list object and set sceneName; any
    /// other value just opens the shared level panel.
    /// </summary>
    public void levelSelectPopup(int categoryType)
    {
        GameManagerScript.categoryNum = categoryType;
        if (categoryType == 1)
        {
            PizzaCategroy1.SetActive(true);
            sceneName = "NewPizzaGP";
        }
        else if (categoryType == 2)
        {
            PastaCategroy2.SetActive(true);
            sceneName = "NewPastaGP";
        }

        levelBtnPanel.SetActive(true);
        StartCoroutine(PopupAnimForward(levelBtnPopup));
    }

    IEnumerator BlackBGAnimate()
    {
        Debug.Log("clikc level");
        yield return new WaitForSeconds(.5f);
    }

    public void InAppPopup()
    {
        // Asks the purchase script to prepare its coin view before the in-app popup scales in.
        _inappPurcahseScript.coinBtn();
        InappPanel.SetActive(true);
        StartCoroutine(PopupAnimForward(levelInAppPopup));
    }

    public void closeInAppPopup()
    {
        StartCoroutine(PopupAnimReverse(levelInAppPopup));
        StartCoroutine(delayPanelOff(InappPanel));
    }

    /// <summary>
    /// level is 1-based, so level 3 reads levelTiers[2]. A tier below 4 fills the task text and
    /// opens the task popup; tier 4 opens the no-jobs popup instead.
    /// </summary>
    public void levelStart(int level)
    {
        _soundController.PlayButtonTap2Sound();
        GameManagerScript.currentLevel = level;
        
        int tierValue = _ReadXmlFile.levelTiers[GameManagerScript.currentLevel - 1];
        if (tierValue < 4)
        {
            _taskTextSet.taskSet();
            taskPanel.SetActive(true);
            StartCoroutine(PopupAnimForward(taskPopup));
        }
        else
        {
            NoJobsPanel.SetActive(true);
            StartCoroutine(PopupAnimForward(NoJobsPopup));
        }
    }

    public void NoJobPopupClose()
    {
        StartCoroutine(PopupAnimReverse(NoJobsPopup));
        StartCoroutine(delayPanelOff(NoJobsPanel));
    }

    /// <summary>
    /// Starts three coroutines at once: the popup shrinks over 0.4 s, the panel hides at 0.32 s and
    /// the task text ends at 0.3 s.
    /// </summary>
    public void closeTaskPopup()
    {
        StartCoroutine(PopupAnimReverse(taskPopup));
        StartCoroutine(delayPanelOff(taskPanel));
        StartCoroutine(offTargetText());
    }

    IEnumerator offTargetText()
    {
        yield return new WaitForSeconds(.3f);
        _taskTextSet.EndTaskPopup();
        burnProoferBool = false;
    }

    /// <summary>
    /// Picks the panel and popup from categoryNum 1 to 5; any other value opens nothing.
    /// purchasePopupClose must see the same categoryNum to close the matching pair.
    /// </summary>
    public void purchasePopup()
    {
        if (GameManagerScript.categoryNum == 1)
        {
            purchasedPanel1.SetActive(true);
            StartCoroutine(PopupAnimForward(purchsedPopup));
        }
        else if (GameManagerScript.categoryNum == 2)
        {
            purchasedPanel2.SetActive(true);
            StartCoroutine(PopupAnimForward(purchsedPopup2));
        }
        else if (GameManagerScript.categoryNum == 3)
        {
            purchasedPanel3.SetActive(true);
            StartCoroutine(PopupAnimForward(purchsedPopup3));
        }
        else if (GameManagerScript.categoryNum == 4)
        {
            purchasedPanel4.SetActive(true);
            StartCoroutine(PopupAnimForward(purchsedPopup4));
        }
        else if (GameManagerScript.categoryNum == 5)
        {
            purchasedPanel5.SetActive(true);
            StartCoroutine(PopupAnimForward(purchsedPopup5));
        }
    }

    public void purchasePopupClose()
    {
        if (GameManagerScript.categoryNum == 1)
        {
            StartCoroutine(PopupAnimReverse(purchsedPopup));
            StartCoroutine(delayPanelOff(purchasedPanel1));
        }
        else if (GameManagerScript.categoryNum == 2)
        {
            StartCoroutine(PopupAnimReverse(purchsedPopup2));
            StartCoroutine(delayPanelOff(purchasedPanel2));
        }
        else if (GameManagerScript.categoryNum == 3)
        {
            StartCoroutine(PopupAnimReverse(purchsedPopup3));
            StartCoroutine(delayPanelOff(purchasedPanel3));
        }
        else if (GameManagerScript.categoryNum == 4)
        {
            StartCoroutine(PopupAnimReverse(purchsedPopup4));
            StartCoroutine(delayPanelOff(purchasedPanel4));
        }
        else if (GameManagerScript.categoryNum == 5)
        {
            StartCoroutine(PopupAnimReverse(purchsedPopup5));
            StartCoroutine(delayPanelOff(purchasedPanel5));
        }
    }

    public void LockPopupActive()
    {
        LockPanel.SetActive(true);
        StartCoroutine(PopupAnimForward(LockPopup));
    }

    public void LockPopupClose()
    {
        StartCoroutine(PopupAnimReverse(LockPopup));
        StartCoroutine(delayPanelOff(LockPanel));
    }

    /// <summary>
    /// Resets the per-level counters and flags in GameManagerScript, marks the next visit to this
    /// scene as coming from gameplay, then shows the loading screen. This method does not load a
    /// scene itself.
    /// </summary>
    public void startButton()
    {
        Exit.stopAtLoading = true;
        _soundController.PlayButtonTap2Sound();
        startFromGameplay = true;
        GameManagerScript.PauseGameplay = true;
        GameManagerScript.coinsInLevels = 0;
        GameManagerScript.stopCustomerTime = false;
        GameManagerScript.timerPopupBarRun = true;

        loadingScreen.SetActive(true);
    }

    /// <summary>
    /// Waits one second, calls the ad controller's LOADING_2, waits another second, then loads the
    /// gameplay scene asynchronously. The four coroutines that follow differ only in the scene
    /// name.
    /// </summary>
    IEnumerator nextSceneLoad()
    {
        yield return new WaitForSeconds(1);
        AdsController._adsController.LOADING_2();
        yield return new WaitForSeconds(1);
        AsyncOperation async = SceneManager.LoadSceneAsync("GameplayDonut");
        // Yields one frame at a time until the asynchronous load reports completion.
        while (!async.isDone)
        {
            yield return null;
        }
    }
    IEnumerator nextSceneLoad2()
    {
        yield return new WaitForSeconds(1);
        AdsController._adsController.LOADING_2();
        yield return new WaitForSeconds(1);
        AsyncOperation async = SceneManager.LoadSceneAsync("GameplayBurger");
        while (!async.isDone)
        {
            yield return null;
        }
    }
    IEnumerator nextSceneLoad3()
    {
        yield return new WaitForSeconds(1);
        AdsController._adsController.LOADING_2();
        yield return new WaitForSeconds(1);
        AsyncOperation async = SceneManager.LoadSceneAsync("GameplayPasta");
        while (!async.isDone)
        {
            yield return null;
        }
    }
    IEnumerator nextSceneLoad4()
    {
        yield return new WaitForSeconds(1);
        AdsController._adsController.LOADING_2();
        yield return new WaitForSeconds(1);
        AsyncOperation async = SceneManager.LoadSceneAsync("GameplaySteaks");
        while (!async.isDone)
        {
            yield return null;
        }
    }
    IEnumerator nextSceneLoad5()
    {
        yield return new WaitForSeconds(1);
        AdsController._adsController.LOADING_2();
        yield return new WaitForSeconds(1);
        AsyncOperation async = SceneManager.LoadSceneAsync("GameplayCake");
        while (!async.isDone)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Closes the task popup and opens the store. The store panel opens for every category, but
    /// only categories 1 and 2 have a store popup to show.
    /// </summary>
    public void upgradeButton()
    {
        closeTaskPopup();
        storePanel.SetActive(true);
        if (GameManagerScript.categoryNum == 1)
        {
            storePopup.SetActive(true);
        }
        else if (GameManagerScript.categoryNum == 2)
        {
            storePopup2.SetActive(true);
        }
    }
    /// <summary>
    /// Closes the store without returning to the task popup, unlike CloseStoreButton.
    /// </summary>
    public void closeStoreFromFind()
    {
        if (GameManagerScript.categoryNum == 1)
        {
            storePopup.SetActive(false);
        }
        else if (GameManagerScript.categoryNum == 2)
        {
            storePopup2.SetActive(false);
        }
        storePanel.SetActive(false);
    }
    public void CloseStoreButton()
    {
        if (GameManagerScript.categoryNum == 1)
        {
            storePopup.SetActive(false);
        }
        else if (GameManagerScript.categoryNum == 2)
        {
            storePopup2.SetActive(false);
        }
        storePanel.SetActive(false);
        // After 0.1 s the task popup is rebuilt and reopened, so leaving the store brings the
        // player back to the level's tasks.
        StartCoroutine(delayStoreBtn());
    }

    private IEnumerator delayStoreBtn()
    {
        yield return new WaitForSeconds(0.1f);
        _taskTextSet.taskSet();
        taskPanel.SetActive(true);
        StartCoroutine(PopupAnimForward(taskPopup));
    }
    public void StoreRewardButton()
    {
        selectionStoreReward = true;
        AdsController._adsController.REWARDED_VIDEO();
    }

    public void backButton()
    {
        _soundController.PlayButtonTap2Sound();
        // Loads the scene at build index 1, the same index SplashManager loads.
        SceneManager.LoadScene(1);
    }
    public void CategorybackButton()
    {
        _soundController.PlayButtonTap2Sound();
        // Exit.stopAtLoading stays true for the 0.5 s of the back animation and is cleared at the
        // end of categoryBackAnim.
        Exit.stopAtLoading = true;
        StartCoroutine(categoryBackAnim());
    }

    IEnumerator categoryBackAnim()
    {
        StartCoroutine(PopupAnimReverse(levelBtnPopup));
        StartCoroutine(delayPanelOff(levelBtnPanel));

        // The half-second wait lets the popup's reverse animation and the panel shutdown run
        // before the category's level list is hidden.
        yield return new WaitForSeconds(.5f);

        if (GameManagerScript.categoryNum == 1)
        {
            PizzaCategroy1.SetActive(false);
        }
        else if (GameManagerScript.categoryNum == 2)
        {
            PastaCategroy2.SetActive(false);
        }
        Exit.stopAtLoading = false;
    }

    public void RatePanelActive()
    {
        RatePanel.SetActive(true);
        StartCoroutine(PopupAnimForward(RatePopup));
    }

    public void RateNowButton()
    {
        _soundController.PlayButtonTap2Sound();
        // Storing 1 stops Start from offering the rate popup again. Rate Later stores nothing, so
        // the popup can return on a later level that is a multiple of 3.
        PlayerPrefs.SetInt("RatePopupActive", 1);
        StartCoroutine(PopupAnimReverse(RatePopup));
        StartCoroutine(delayPanelOff(RatePanel));

        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
    }

    public void RateLaterButton()
    {
        _soundController.PlayButtonTap2Sound();
        StartCoroutine(PopupAnimReverse(RatePopup));
        StartCoroutine(delayPanelOff(RatePanel));
    }

    /// <summary>
    /// Overshoots to 110 percent in 0.2 s, then settles to full size in 0.1 s. The tweens ignore
    /// the time scale.
    /// </summary>
    IEnumerator PopupAnimForward(GameObject obj)
    {
        _soundController.PopupOpenSound();
        obj.SetActive(true);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1.1f, 1.1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(.2f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(1f, 1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
    /// <summary>
    /// Grows to 110 percent in 0.1 s and shrinks to zero in 0.3 s, then stops any tween on the
    /// object and deactivates it, 0.4 s in all. The object is left at zero scale, so the next
    /// forward animation grows it from zero.
    /// </summary>
    IEnumerator PopupAnimReverse(GameObject obj)
    {
        _soundController.PlayButtonTap1Sound();
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(1.1f, 1.1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.3f, "scale", new Vector3(0f, 0f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(.3f);
        iTween.Stop(obj);
        obj.SetActive(false);
    }
    /// <summary>
    /// Switches panels off after 0.32 s, while the matching popup's reverse animation runs on until
    /// 0.4 s.
    /// </summary>
    IEnumerator delayPanelOff(GameObject panel)
    {
        yield return new WaitForSeconds(.32f);
        panel.SetActive(false);
    }

    /// <summary>
    /// Tapping the item already shown closes the tip. Tapping any other item moves the tip, sets
    /// its text and scales it in. Items 1 and 2 sit at x = -300, items 3 to 5 at x = -140 and items
    /// 6 to 8 at x = 0. A number outside 1 to 8 reopens the tip with its previous text and
    /// position.
    /// </summary>
    public void TaskItemPopupActive(int itemNum) //for each number have diffrent text and all animation are same
    {
        if (lastSelectItem == itemNum)
        {
            lastSelectItem = -1;
            taskItemClose = StartCoroutine(PopupAnimReverse(TaskItemPopup));
        }
        else
        {
            lastSelectItem = itemNum;
            // Starting from zero scale makes each new tip grow in rather than jump from its
            // previous size.
            TaskItemPopup.transform.localScale = Vector2.zero;
            if (itemNum == 1)
            {
                TaskItemPopup.transform.localPosition = new Vector3(-300f, 140f, 0f);
                TaskItemText.text = "Serve as many customers as you can before times runs out.";
            }
            else if (itemNum == 2)
            {
                TaskItemPopup.transform.localPosition = new Vector3(-300f, 140f, 0f);
                // The counts in these texts are read from GameManagerScript statics at the moment
                // of the tap.
                TaskItemText.text = GameManagerScript.Total_Customers + " customers are available to complete this level.";
            }
            else if (itemNum == 3)
            {
                TaskItemPopup.transform.localPosition = new Vector3(-140f, 140f, 0f);
                TaskItemText.text = "Earn " + GameManagerScript.Total_Coins + " coins by the end of your shift!";
            }
            else if (itemNum == 4)
            {
                TaskItemPopup.transform.localPosition = new Vector3(-140f, 140f, 0f);
                TaskItemText.text = "Serve " + GameManagerScript.Total_ServeDishes + " dishes to complete this level!";
            }
            else if (itemNum == 5)
            {
                TaskItemPopup.transform.localPosition = new Vector3(-140f, 140f, 0f);
                TaskItemText.text = "collect " + GameManagerScript.Total_Likes + " likes from customers to complete this level!";
            }
            else if (itemNum == 6)
            {
                TaskItemPopup.transform.localPosition = new Vector3(0f, 140f, 0f);
                TaskItemText.text = "Don't Lose any customers!";
            }
            else if (itemNum == 7)
            {
                TaskItemPopup.transform.localPosition = new Vector3(0f, 140f, 0f);
                TaskItemText.text = "Don't throw out any food!";
            }
            else if (itemNum == 8)
            {
                TaskItemPopup.transform.localPosition = new Vector3(0f, 140f, 0f);
                TaskItemText.text = "Careful! Don't burn anything!";
            }
            // A close still running would hide the tip it has just reopened.
            if (taskItemClose != null)
                StopCoroutine(taskItemClose);
            StartCoroutine(PopupAnimForward(TaskItemPopup));
        }
    }
    public void TaskItemPopupClose()
    {
        // Clears the selection so the next tap on any item opens it, and keeps the handle so a
        // quick reopen can cancel this close.
        lastSelectItem = -1;
        taskItemClose = StartCoroutine(PopupAnimReverse(TaskItemPopup));
    }
}
