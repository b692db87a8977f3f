/*
 * Fills the pre-level task panel for the current level and runs the burn-proof boost button and a
 * popup for locked boosts. taskSet reads the level's tier from the XML reader and copies that
 * level's targets from the matching tier arrays into GameManagerScript's shared static fields. It
 * then shows only the goal widgets whose value is not -1. burnProoferClick arms or disarms the
 * boost through SelectionScript.burnProoferBool and keeps the saved count in PlayerPrefs in step
 * with it. EndTaskPopup hides every widget and locks the boost buttons again, because taskSet only
 * ever switches widgets on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TaskTextSet : MonoBehaviour {

    /// <summary>
    /// Start replaces this with a scene search, so a value set in the Inspector is overwritten;
    /// taskSet reads levelTiers from it.
    /// </summary>
    public LevelTaskReadXml _ReadXmlFile;
    public SelectionScript _selectionScript;

    public InAppPurchaseScript _inappPurcahseScript;

    /// <summary>
    /// Found in Start and used by the popup coroutines for their open and close sounds.
    /// </summary>
    SoundController _soundController;

    public Text TasklevelText;

    /// <summary>
    /// The plain texts hold the goal numbers; the "In" texts hold the sentence form of the coins,
    /// dishes and likes goals.
    /// </summary>
    public Text TaskGoalCoinsText,
                TaskCustomersText,
                TaskTimersText,
                TaskServeDishesText,
                TaskLikesCustomersText,

                TaskCoinsInText,
                TaskServeDishesInText,
                TaskLikesCustomersInText;

    /// <summary>
    /// Goal rows and rule icons, each switched on by taskSet only when its value is not -1, and
    /// switched off again by EndTaskPopup.
    /// </summary>
    public GameObject TaskCoinsObject,
                TaskCustomersObject,
                TaskTimerObject,
                TaskServeDishesObject,
                TaskLikesCustomersObject,
                TaskDontLoseIcon,
                TaskDontThrowFood,
                TaskDontBurnFood;           

    public GameObject burnProoferLock, burnProofer;
    /// <summary>
    /// Nothing in this class unlocks these two boosts; EndTaskPopup only puts their lock objects
    /// back.
    /// </summary>
    public GameObject PriceDoublerLock, PriceDoubler, InstaCookLock, InstaCook;
    public Text burnProoferCountText;

    public GameObject BoostUnLockPanel;
    public GameObject BoostUnLockPopup;
    public Text BoostUnlockText;

    // Use this for initialization
    void Start()
    {
        // taskSet and the popup coroutines use these references, so they must run after Start.
        _soundController = FindObjectOfType<SoundController>();
        _ReadXmlFile = FindObjectOfType<LevelTaskReadXml>();
    }

    public void taskSet()
    {
        TasklevelText.text = "Level " + GameManagerScript.currentLevel;
        // A BurnProofUnlock value of 0 means the boost is still locked; the first taskSet call at
        // level 12 or higher saves 1 and shows the button, and later calls take the else branch.
        if(PlayerPrefs.GetInt("BurnProofUnlock") == 0)
        {
            if(GameManagerScript.currentLevel >=12)
            {
                PlayerPrefs.SetInt("BurnProofUnlock", 1);
                burnProoferLock.SetActive(false);
                burnProofer.SetActive(true);
            }
            // The saved stock count is written to the label even while the button stays locked.
            burnProoferCountText.text = PlayerPrefs.GetInt("AddBurnProofBoost").ToString();
        }
        else
        {
            burnProoferLock.SetActive(false);
            burnProofer.SetActive(true);

            // Child 2 of the button is shown only when the saved count is zero; this depends on
            // the order of the button's children.
            if (PlayerPrefs.GetInt("AddBurnProofBoost") == 0)
            {
                burnProofer.transform.GetChild(2).gameObject.SetActive(true);
            }
            else
            {
                burnProofer.transform.GetChild(2).gameObject.SetActive(false);
                burnProoferCountText.text = PlayerPrefs.GetInt("AddBurnProofBoost").ToString();
            }
        }

        // levelTiers is indexed from zero, so level 1 reads element 0, and currentLevel must be at
        // least 1 and within the array.
        int taskTierNum = _ReadXmlFile.levelTiers[GameManagerScript.currentLevel-1];

        // If the tier is not 1, 2 or 3, no branch runs and the GameManagerScript fields keep
        // whatever the previous call left in them.
        int getIndex = -1;

        if (taskTierNum == 1)
        {
            // Each tier indexes its arrays by the level itself, not by a position within the tier.
            // For example, level 5 in tier 2 reads element 4 of every T2 array, so each tier array
            // needs an entry for every level.
            getIndex = GameManagerScript.currentLevel - 1;

            GameManagerScript.DontBurn = GameManagerScript.DontBurnFoodT1[getIndex];
            GameManagerScript.DontLose = GameManagerScript.DontLoseCustomersT1[getIndex];
            GameManagerScript.DontThrow = GameManagerScript.DontThrowFoodT1[getIndex];

            GameManagerScript.Total_Time = GameManagerScript.Total_TimeT1[getIndex];
            GameManagerScript.Total_Coins = GameManagerScript.Target_CoinsT1[getIndex];
            GameManagerScript.Total_Customers = GameManagerScript.Total_CustomersT1[getIndex];
            GameManagerScript.Total_ServeDishes = GameManagerScript.Target_ServeDishesT1[getIndex];
            GameManagerScript.Total_Likes = GameManagerScript.Target_LikesCustomersT1[getIndex];
        }
        else if (taskTierNum == 2)
        {
            getIndex = GameManagerScript.currentLevel - 1;

            GameManagerScript.DontBurn = GameManagerScript.DontBurnFoodT2[getIndex];
            GameManagerScript.DontLose = GameManagerScript.DontLoseCustomersT2[getIndex];
            GameManagerScript.DontThrow = GameManagerScript.DontThrowFoodT2[getIndex];

            GameManagerScript.Total_Time = GameManagerScript.Total_TimeT2[getIndex];
            GameManagerScript.Total_Coins = GameManagerScript.Target_CoinsT2[getIndex];
            GameManagerScript.Total_Customers = GameManagerScript.Total_CustomersT2[getIndex];
            GameManagerScript.Total_ServeDishes = GameManagerScript.Target_ServeDishesT2[getIndex];
            GameManagerScript.Total_Likes = GameManagerScript.Target_LikesCustomersT2[getIndex];
        }
        else if (taskTierNum == 3)
        {
            getIndex = GameManagerScript.currentLevel - 1;

            GameManagerScript.DontBurn = GameManagerScript.DontBurnFoodT3[getIndex];
            GameManagerScript.DontLose = GameManagerScript.DontLoseCustomersT3[getIndex];
            GameManagerScript.DontThrow = GameManagerScript.DontThrowFoodT3[getIndex];

            GameManagerScript.Total_Time = GameManagerScript.Total_TimeT3[getIndex];
            GameManagerScript.Total_Coins = GameManagerScript.Target_CoinsT3[getIndex];
            GameManagerScript.Total_Customers = GameManagerScript.Total_CustomersT3[getIndex];
            GameManagerScript.Total_ServeDishes = GameManagerScript.Target_ServeDishesT3[getIndex];
            GameManagerScript.Total_Likes = GameManagerScript.Target_LikesCustomersT3[getIndex];
        }

        // A value of -1 marks a goal that the level does not have; any other value, 0 included,
        // shows the row. For example, a Total_Coins of 250 gives "Earn 250 Coins" and 250 in the
        // goal counter.
        if (GameManagerScript.Total_Coins != -1)
        {
            TaskCoinsInText.gameObject.SetActive(true);
            TaskCoinsInText.text = "Earn "+GameManagerScript.Total_Coins + " Coins";

            TaskCoinsObject.SetActive(true);
            TaskGoalCoinsText.text = GameManagerScript.Total_Coins.ToString();
        }

        // Customers and time get only a counter, with no sentence text.
        if (GameManagerScript.Total_Customers != -1)
        {
            TaskCustomersObject.SetActive(true);
            TaskCustomersText.text = GameManagerScript.Total_Customers.ToString();
        }

        if (GameManagerScript.Total_Time != -1)
        {
            TaskTimerObject.SetActive(true);
            TaskTimersText.text = GameManagerScript.Total_Time.ToString();
        }

        if (GameManagerScript.Total_ServeDishes != -1)
        {
            TaskServeDishesInText.gameObject.SetActive(true);
            TaskServeDishesInText.text = "Serve "+GameManagerScript.Total_ServeDishes + " Dishes";

            TaskServeDishesObject.SetActive(true);
            TaskServeDishesText.text = GameManagerScript.Total_ServeDishes.ToString();
        }

        if (GameManagerScript.Total_Likes != -1)
        {
            TaskLikesCustomersInText.gameObject.SetActive(true);
            TaskLikesCustomersInText.text = "Collect "+GameManagerScript.Total_Likes + " likes from Customers";

            TaskLikesCustomersObject.SetActive(true);
            TaskLikesCustomersText.text = GameManagerScript.Total_Likes.ToString();
        }

        // These three are rules rather than counts, so only their icon is shown.
        if (GameManagerScript.DontLose != -1)
        {
            TaskDontLoseIcon.SetActive(true);
        }
        if (GameManagerScript.DontThrow != -1)
        {
            TaskDontThrowFood.SetActive(true);
        }
        if (GameManagerScript.DontBurn != -1)
        {
            TaskDontBurnFood.SetActive(true);
        }
    }



    /// <summary>
    /// With none in stock and none armed, a tap opens the purchase popup. Otherwise the tap toggles
    /// the boost: switching it on spends one from the saved count at once, and switching it off
    /// refunds that one, so the stored count already reflects a boost that is armed.
    /// </summary>
    public void burnProoferClick()
    {
        if (PlayerPrefs.GetInt("AddBurnProofBoost") == 0 && !SelectionScript.burnProoferBool)
        {
            _selectionScript.InAppPopup();
            _inappPurcahseScript.boostBtn();
        }
        else
        {
            if (!SelectionScript.burnProoferBool)
            {
                SelectionScript.burnProoferBool = true;
                // Child 0 is the unarmed look and child 1 the armed look; EndTaskPopup restores
                // child 0.
                burnProofer.transform.GetChild(0).gameObject.SetActive(false);
                burnProofer.transform.GetChild(1).gameObject.SetActive(true);
                // This branch is reached only with a nonzero count, so a count of 1 drops to 0
                // while the boost is armed and returns to 1 if it is disarmed.
                PlayerPrefs.SetInt("AddBurnProofBoost", PlayerPrefs.GetInt("AddBurnProofBoost") - 1);
                burnProoferCountText.text = PlayerPrefs.GetInt("AddBurnProofBoost").ToString();
            }
            else if (SelectionScript.burnProoferBool)
            {
                SelectionScript.burnProoferBool = false;
                burnProofer.transform.GetChild(0).gameObject.SetActive(true);
                burnProofer.transform.GetChild(1).gameObject.SetActive(false);
                PlayerPrefs.SetInt("AddBurnProofBoost", PlayerPrefs.GetInt("AddBurnProofBoost") + 1);
                burnProoferCountText.text = PlayerPrefs.GetInt("AddBurnProofBoost").ToString();
            }
        }
    }

    /// <summary>
    /// An unlockNum of 11 shows "Complete Level 11 to unlock"; any other number shows "Coming
    /// Soon".
    /// </summary>
    public void BoostUnLockPopupActive(int unlockNum)
    {
        BoostUnLockPanel.SetActive(true);
        if(unlockNum == 11)
        {
            BoostUnlockText.text = "Complete Level " + unlockNum + " to unlock";
        }
        else
        {
            BoostUnlockText.text = "Coming Soon ";
        }
        
        StartCoroutine(PopupAnimForward(BoostUnLockPopup));
    }
    /// <summary>
    /// The popup shrinks over 0.1 + 0.3 seconds, while the panel is switched off by a separate
    /// coroutine after 0.32 seconds.
    /// </summary>
    public void BoostLockPopupClose()
    {
        StartCoroutine(PopupAnimReverse(BoostUnLockPopup));
        StartCoroutine(delayPanelOff(BoostUnLockPanel));
    }

    /// <summary>
    /// The popup grows to 1.1 in 0.2 seconds, then settles back to 1 in 0.1 seconds.
    /// </summary>
    IEnumerator PopupAnimForward(GameObject obj)
    {
        _soundController.PopupOpenSound();
        obj.SetActive(true);
        // The animations and waits ignore time scale, so they still play while the game is paused
        // with timeScale set to 0.
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", .2f, "scale", new Vector3(1.1f, 1.1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSecondsRealtime(.2f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", .1f, "scale", new Vector3(1f, 1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }

    IEnumerator PopupAnimReverse(GameObject obj)
    {
        _soundController.PlayButtonTap1Sound();
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", .1f, "scale", new Vector3(1.1f, 1.1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSecondsRealtime(.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", .3f, "scale", new Vector3(0f, 0f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSecondsRealtime(.3f);
        // Hidden popups keep a scale of zero, and PopupAnimForward scales them back up from there
        // the next time they open.
        iTween.Stop(obj);
        obj.SetActive(false);
    }
    IEnumerator delayPanelOff(GameObject panel)
    {
        yield return new WaitForSecondsRealtime(0.32f);
        panel.SetActive(false);
    }

    /// <summary>
    /// Returns the panel to its blank, locked state so the next taskSet shows only that level's
    /// goals and boosts.
    /// </summary>
    public void EndTaskPopup()
    {
        TaskCoinsObject.SetActive(false);
        TaskCustomersObject.SetActive(false);
        TaskTimerObject.SetActive(false);
        TaskServeDishesObject.SetActive(false);
        TaskLikesCustomersObject.SetActive(false);
        TaskDontLoseIcon.SetActive(false);
        TaskDontThrowFood.SetActive(false);
        TaskDontBurnFood.SetActive(false);
        TaskCoinsInText.gameObject.SetActive(false);
        TaskServeDishesInText.gameObject.SetActive(false);
        TaskLikesCustomersInText.gameObject.SetActive(false);

        burnProoferLock.SetActive(true);
        burnProofer.SetActive(false);
        
        PriceDoublerLock.SetActive(true);
        PriceDoubler.SetActive(false);

        InstaCookLock.SetActive(true);
        InstaCook.SetActive(false);

        burnProofer.transform.GetChild(0).gameObject.SetActive(true);
        burnProofer.transform.GetChild(1).gameObject.SetActive(false);

    }
}
