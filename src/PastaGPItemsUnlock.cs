/*
 * Sets up the pasta kitchen at scene start from saved progress. First it unlocks red sauce, olives
 * and tomato by level and the recipe limit in LevelTaskReadXml. Then it swaps in upgrade sprites
 * and shows the stove and plate locks. Last it starts the juice glasses the machine level allows.
 * Each upgrade key works the same way: value 1 picks sprite index 0 and value 2 picks index 1. Any
 * other value keeps the sprite set in the scene.
 */
using UnityEngine;

public class PastaGPItemsUnlock : MonoBehaviour {
    public SpriteRenderer TomatoImage, OlivesImage, HerbalImage, WhiteSauceImage, RedSauceImage, PastaImage, ColaMachine;
    public Sprite[] TomatoSprite, OlivesSprite, HerbalSprite, WhiteSauceSprite, RedSauceSprite, PastaSprite, ColaMachineSprite;

    public GameObject PastaPlateLock1, PastaPlateLock2, PastaPlateLock3, PastaPlateLock4, WhiteSauceStoveLock1, WhiteSauceStoveLock2, RedSauceStoveLock1, RedSauceStoveLock2, WhiteSaucePot2, WhiteSaucePot3, RedSaucePot2, RedSaucePot3;
    public GameObject[] WhiteSauceBurnProofPots;
    public GameObject[] RedSauceBurnProofPots;
    private LevelTaskReadXml _ReadFileXml;
    public GameObject Juice1, Juice2, Juice3;
    public GameObject RedSauce, OlivesTopping, TomatoTopping;
    public GameObject[] RedSauceStoves;

    // Use this for initialization
    void Start () {
        // itemsEnable needs this reader, so the lookup must come before the call.
        _ReadFileXml = FindObjectOfType<LevelTaskReadXml>();
        itemsEnable();
        if (PlayerPrefs.GetInt("PastaTomatoTopping") == 1)
        {
            TomatoImage.sprite = TomatoSprite[0];
        }
        else if (PlayerPrefs.GetInt("PastaTomatoTopping") == 2)
        {
            TomatoImage.sprite = TomatoSprite[1];
        }

        if (PlayerPrefs.GetInt("PastaOlivesTopping") == 1)
        {
            OlivesImage.sprite = OlivesSprite[0];
        }
        else if (PlayerPrefs.GetInt("PastaOlivesTopping") == 2)
        {
            OlivesImage.sprite = OlivesSprite[1];
        }

        if (PlayerPrefs.GetInt("PastaHerbalTopping") == 1)
        {
            HerbalImage.sprite = HerbalSprite[0];
        }
        else if (PlayerPrefs.GetInt("PastaHerbalTopping") == 2)
        {
            HerbalImage.sprite = HerbalSprite[1];
        }

        if (PlayerPrefs.GetInt("WhiteSauce") == 1)
        {
            WhiteSauceImage.sprite = WhiteSauceSprite[0];
        }
        else if (PlayerPrefs.GetInt("WhiteSauce") == 2)
        {
            WhiteSauceImage.sprite = WhiteSauceSprite[1];
        }

        if (PlayerPrefs.GetInt("RedSauce") == 1)
        {
            RedSauceImage.sprite = RedSauceSprite[0];
        }
        else if (PlayerPrefs.GetInt("RedSauce") == 2)
        {
            RedSauceImage.sprite = RedSauceSprite[1];
        }

        if (PlayerPrefs.GetInt("PastaPref") == 1)
        {
            PastaImage.sprite = PastaSprite[0];
        }
        else if (PlayerPrefs.GetInt("PastaPref") == 2)
        {
            PastaImage.sprite = PastaSprite[1];
        }

        //Plates
        if (PlayerPrefs.GetInt("PastaPlates") == 0)
        {
            PastaPlateLock1.SetActive(true);
            PastaPlateLock2.SetActive(true);
            PastaPlateLock3.SetActive(true);
            PastaPlateLock4.SetActive(true);
        }else if (PlayerPrefs.GetInt("PastaPlates") == 1)
        {
            PastaPlateLock3.SetActive(true);
            PastaPlateLock4.SetActive(true);
        }

        // Burn proofing shows all three burn-proof pots for each sauce. This matches
        // ItemCookedPastaScript, which skips burning when the same flag is set.
        if (SelectionScript.burnProoferBool)
        {
            WhiteSauceBurnProofPots[0].SetActive(true);
            WhiteSauceBurnProofPots[1].SetActive(true);
            WhiteSauceBurnProofPots[2].SetActive(true);
        }
        //White sauce
        if (PlayerPrefs.GetInt("WhiteSauceStoves") == 0)
        {
            WhiteSauceStoveLock1.SetActive(true);
            WhiteSauceStoveLock2.SetActive(true);
            WhiteSaucePot2.SetActive(false);
            WhiteSaucePot3.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("WhiteSauceStoves") == 1)
        {
            WhiteSauceStoveLock2.SetActive(true);
            WhiteSaucePot3.SetActive(false);
        }

        if (SelectionScript.burnProoferBool)
        {
            RedSauceBurnProofPots[0].SetActive(true);
            RedSauceBurnProofPots[1].SetActive(true);
            RedSauceBurnProofPots[2].SetActive(true);
        }
        // Red Sauce
        if (PlayerPrefs.GetInt("RedSauceStoves") == 0)
        {
            RedSauceStoveLock1.SetActive(true);
            RedSauceStoveLock2.SetActive(true);
            RedSaucePot2.SetActive(false);
            RedSaucePot3.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("RedSauceStoves") == 1)
        {
            RedSauceStoveLock2.SetActive(true);
            RedSaucePot3.SetActive(false);
        }

        // SendMessage calls startJuiceFilling on the components of that object. The first glass
        // always fills, and machine levels 1 and 2 add the second and then the third.
        Juice1.SendMessage("startJuiceFilling");
        if (PlayerPrefs.GetInt("PastaJuiceMachine") == 1)
        {
            ColaMachine.sprite = ColaMachineSprite[0];
            Juice2.SetActive(true);

            Juice2.SendMessage("startJuiceFilling");
        }else if (PlayerPrefs.GetInt("PastaJuiceMachine") == 2)
        {
            ColaMachine.sprite = ColaMachineSprite[1];
            Juice2.SetActive(true);
            Juice2.SendMessage("startJuiceFilling");

            Juice3.SetActive(true);
            Juice3.SendMessage("startJuiceFilling");
        }
    }

    /// <summary>
    /// RecipesCategory2Limit works as a progress counter. Each feature shows once the counter
    /// reaches its threshold, or on its unlock level when the counter is still below it. Unlocking
    /// raises the counter and saves it. For example, at level 13 with a limit of 2, red sauce
    /// appears and the limit becomes 3, so later loads reach the else branch and show it at once.
    /// </summary>
    void itemsEnable()
    {
        if (_ReadFileXml.RecipesCategory2Limit < 3)
        {
            if (GameManagerScript.currentLevel == 13)
            {
                RedSauce.SetActive(true);
                RedSauceStoves[0].SetActive(true);
                RedSauceStoves[1].SetActive(true);
                RedSauceStoves[2].SetActive(true);
                _ReadFileXml.RecipesCategory2Limit++;
                _ReadFileXml.WriteCategoryAndLevelTierData();
            }
        }
        else
        {
            RedSauce.SetActive(true);
            RedSauceStoves[0].SetActive(true);
            RedSauceStoves[1].SetActive(true);
            RedSauceStoves[2].SetActive(true);
        }

        // This check reads the value the red sauce block may have just raised, so the order of the
        // blocks matters.
        if (_ReadFileXml.RecipesCategory2Limit < 4)
        {
            if (GameManagerScript.currentLevel == 16)
            {
                OlivesTopping.SetActive(true);
                // Olives set the limit straight to 5 and tomato to 7.
                _ReadFileXml.RecipesCategory2Limit = 5;
                _ReadFileXml.WriteCategoryAndLevelTierData();
            }
        }
        else
        {
            OlivesTopping.SetActive(true);
        }

        if (_ReadFileXml.RecipesCategory2Limit < 7)
        {
            if (GameManagerScript.currentLevel == 18)
            {
                TomatoTopping.SetActive(true);
                _ReadFileXml.RecipesCategory2Limit = 7;
                _ReadFileXml.WriteCategoryAndLevelTierData();
            }
        }
        else
        {
            TomatoTopping.SetActive(true);
        }
    }
}
