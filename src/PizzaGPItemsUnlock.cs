/*
 * Sets up the kitchen scene from saved progress at start. itemsEnable first reveals content
 * unlocked by level, reading and raising a recipe-limit counter held by LevelTaskReadXml. Start
 * then reads one PlayerPrefs upgrade tier per station and swaps in the matching sprite, shows
 * plate locks, opens oven slots and starts the juice machines. Tiers 1 and 2 map to sprite indices
 * 0 and 1. Unset keys read 0 and leave the scene as it was built.
 */
using UnityEngine;

public class PizzaGPItemsUnlock : MonoBehaviour {

    public SpriteRenderer SauceImage;
    public SpriteRenderer CheeseImage;
    public SpriteRenderer PepproniImage;
    public SpriteRenderer CapsicumImage;
    public SpriteRenderer MushroomsImage;
    public SpriteRenderer OlivesImage;
    public SpriteRenderer RoundPizzaImage;
    public SpriteRenderer SquarePizzaImage;
    public SpriteRenderer GarlicBreadImage1;
    public SpriteRenderer GarlicBreadImage2;
    public SpriteRenderer GarlicBreadImage3;
    public SpriteRenderer GarlicBreadMachine;

    public Sprite[] SauceSprite;
    public Sprite[] CheeseSprite;
    public Sprite[] PepproniSprite;
    public Sprite[] CapsicumSprite;
    public Sprite[] MushroomsSprite;
    public Sprite[] OlivesSprite;
    public Sprite[] RoundPizzaSprites;
    public Sprite[] SquarePizzaSprites;
    public Sprite[] GarlicBreadSprites;
    public Sprite[] GarlicBreadMachineSprites;
    public GameObject RoundPizzaPlateLock1;
    public GameObject RoundPizzaPlateLock2;
    public GameObject SquarePizzaPlateLock1;
    public GameObject SquarePizzaPlateLock2;
    public GameObject knob2;
    public GameObject knob3;
    public GameObject OvenLight2;
    public GameObject OvenLight3;
    public GameObject ovenClose2;
    public GameObject ovenClose3;
    /// <summary>
    /// This is found in Start and used by itemsEnable, so a scene without LevelTaskReadXml throws
    /// there.
    /// </summary>
    LevelTaskReadXml _ReadFileXml;

    public GameObject SquarePizza;
    public GameObject PepproniTopping;
    public GameObject CapsicumTopping;
    public GameObject MushroomsTopping;
    public GameObject OlivesTopping;
    public GameObject Juice1;
    public GameObject Juice2;
    public GameObject Juice3;
    public GameObject GarlicParent;

    void Start ()
    {
        _ReadFileXml = FindObjectOfType<LevelTaskReadXml>();
        itemsEnable();
        // Every station follows the same rule: tier 1 picks the first sprite, tier 2 the second,
        // and any other value keeps the sprite set in the scene.
        if (PlayerPrefs.GetInt("PizzaSauceTopping") == 1)
        {
            SauceImage.sprite = SauceSprite[0];
        }
        else if (PlayerPrefs.GetInt("PizzaSauceTopping") == 2)
        {
            SauceImage.sprite = SauceSprite[1];
        }

        if (PlayerPrefs.GetInt("PizzaCheeseTopping") == 1)
        {
            CheeseImage.sprite = CheeseSprite[0];
        }
        else if (PlayerPrefs.GetInt("PizzaCheeseTopping") == 2)
        {
            CheeseImage.sprite = CheeseSprite[1];
        }

        if (PlayerPrefs.GetInt("PizzaPepproniTopping") == 1)
        {
            PepproniImage.sprite = PepproniSprite[0];
        }
        else if (PlayerPrefs.GetInt("PizzaPepproniTopping") == 2)
        {
            PepproniImage.sprite = PepproniSprite[1];
        }

        if (PlayerPrefs.GetInt("PizzaCapsicumTopping") == 1)
        {
            CapsicumImage.sprite = CapsicumSprite[0];
        }
        else if (PlayerPrefs.GetInt("PizzaCapsicumTopping") == 2)
        {
            CapsicumImage.sprite = CapsicumSprite[1];
        }

        if (PlayerPrefs.GetInt("PizzaMushroomTopping") == 1)
        {
            MushroomsImage.sprite = MushroomsSprite[0];
        }
        else if (PlayerPrefs.GetInt("PizzaMushroomTopping") == 2)
        {
            MushroomsImage.sprite = MushroomsSprite[1];
        }

        if (PlayerPrefs.GetInt("PizzaOlivesTopping") == 1)
        {
            OlivesImage.sprite = OlivesSprite[0];
        }
        else if (PlayerPrefs.GetInt("PizzaOlivesTopping") == 2)
        {
            OlivesImage.sprite = OlivesSprite[1];
        }

        if (PlayerPrefs.GetInt("RoundPizza") == 1)
        {
            RoundPizzaImage.sprite = RoundPizzaSprites[0];
        }
        else if (PlayerPrefs.GetInt("RoundPizza") == 2)
        {
            RoundPizzaImage.sprite = RoundPizzaSprites[1];
        }

        if (PlayerPrefs.GetInt("SquarePizza") == 1)
        {
            SquarePizzaImage.sprite = SquarePizzaSprites[0];
        }
        else if (PlayerPrefs.GetInt("SquarePizza") == 2)
        {
            SquarePizzaImage.sprite = SquarePizzaSprites[1];
        }

        // For plate locks, 0 shows both locks, 1 shows only the second, and 2 or more shows
        // neither. This method only shows locks and never hides them.
        if (PlayerPrefs.GetInt("RoundPizzaPlates") == 0)
        {
            RoundPizzaPlateLock1.SetActive(true);
            RoundPizzaPlateLock2.SetActive(true);
        }else if(PlayerPrefs.GetInt("RoundPizzaPlates") == 1)
        {
            RoundPizzaPlateLock2.SetActive(true);
        }

        if (PlayerPrefs.GetInt("SquarePizzaPlates") == 0)
        {
            SquarePizzaPlateLock1.SetActive(true);
            SquarePizzaPlateLock2.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("SquarePizzaPlates") == 1)
        {
            SquarePizzaPlateLock2.SetActive(true);
        }

        // Oven tier 1 opens slot 2 by lighting it and hiding its closed cover; tier 2 opens slots
        // 2 and 3. Slot 1 is not touched.
        if (PlayerPrefs.GetInt("PizzaOvenMachine") == 1)
        {
            OvenLight2.SetActive(true);
            ovenClose2.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("PizzaOvenMachine") == 2)
        {
            OvenLight2.SetActive(true);
            OvenLight3.SetActive(true);
            ovenClose2.SetActive(false);
            ovenClose3.SetActive(false);
        }

        // startJuiceFilling is called by name through SendMessage, so each juice object needs a
        // component with that method. Juice1 waits for the tutorial to finish; Juice2 and Juice3
        // are also activated by the machine tier.
        if (PlayerPrefs.GetInt("TutorialDone") == 1)
        {
            Juice1.SendMessage("startJuiceFilling");
        }
        if (PlayerPrefs.GetInt("PizzaJuiceMachine") == 1)
        {
            Juice2.SetActive(true);
            Juice2.SendMessage("startJuiceFilling");
        }
        else if (PlayerPrefs.GetInt("PizzaJuiceMachine") == 2)
        {
            Juice2.SetActive(true);
            Juice2.SendMessage("startJuiceFilling");
            Juice3.SetActive(true);
            Juice3.SendMessage("startJuiceFilling");
        }

        // All three garlic bread images share one sprite chosen by the tier.
        if (PlayerPrefs.GetInt("PizzaGarlicBread") == 1)
        {
            GarlicBreadImage1.sprite = GarlicBreadSprites[0];
            GarlicBreadImage2.sprite = GarlicBreadSprites[0];
            GarlicBreadImage3.sprite = GarlicBreadSprites[0];
        }
        else if (PlayerPrefs.GetInt("PizzaGarlicBread") == 2)
        {
            GarlicBreadImage1.sprite = GarlicBreadSprites[1];
            GarlicBreadImage2.sprite = GarlicBreadSprites[1];
            GarlicBreadImage3.sprite = GarlicBreadSprites[1];
        }

        if (PlayerPrefs.GetInt("PizzaGarlicBreadMachine") == 1)
        {
            GarlicBreadMachine.sprite = GarlicBreadMachineSprites[0];
        }
        else if (PlayerPrefs.GetInt("PizzaGarlicBreadMachine") == 2)
        {
            GarlicBreadMachine.sprite = GarlicBreadMachineSprites[1];
        }
    }

    /// <summary>
    /// Each block has a threshold on RecipesCategory1Limit. Below the threshold, the item appears
    /// only on its unlock level, and that visit raises the counter and saves it. At or above the
    /// threshold, the item appears on every level, since currentLevel is not checked. The blocks
    /// run in order, so a raise made by one block is seen by the next in the same call.
    /// </summary>
    void itemsEnable()
    {
        if (_ReadFileXml.RecipesCategory1Limit < 3)
        {
            // For example, with the limit at 2 on level 3, the square pizza shows and the limit
            // becomes 3. The next block sees 3 < 4, but level 3 is not 6, so the toppings stay
            // hidden.
            if (GameManagerScript.currentLevel == 3)
            {
                SquarePizza.SetActive(true);
                _ReadFileXml.RecipesCategory1Limit++;
                _ReadFileXml.WriteCategoryAndLevelTierData();
            }
        }
        else
        {
            SquarePizza.SetActive(true);
        }

        if (_ReadFileXml.RecipesCategory1Limit < 4)
        {
            if (GameManagerScript.currentLevel == 6)
            {
                PepproniTopping.SetActive(true);
                CapsicumTopping.SetActive(true);
                // Adding 4 to the 3 set at level 3 gives 7, which passes the 4 threshold; the next
                // step gives 11 and then 12.
                _ReadFileXml.RecipesCategory1Limit = _ReadFileXml.RecipesCategory1Limit + 4; 
                _ReadFileXml.WriteCategoryAndLevelTierData();
            }
        }
        else
        {
            PepproniTopping.SetActive(true);
            CapsicumTopping.SetActive(true);
        }

        if (_ReadFileXml.RecipesCategory1Limit < 8)
        {
            if (GameManagerScript.currentLevel == 8)
            {
                MushroomsTopping.SetActive(true);
                OlivesTopping.SetActive(true);
                _ReadFileXml.RecipesCategory1Limit = _ReadFileXml.RecipesCategory1Limit + 4;
                _ReadFileXml.WriteCategoryAndLevelTierData();
            }
        }
        else
        {
            MushroomsTopping.SetActive(true);
            OlivesTopping.SetActive(true);
        }

        // This step adds only 1, so the counter must be 11 on level 10 to reach the 12 that keeps
        // the garlic station on afterwards. Starting lower, it stays below 12, and the station
        // shows only on level 10.
        if (_ReadFileXml.RecipesCategory1Limit < 12)
        {
            if (GameManagerScript.currentLevel == 10)
            {
                GarlicParent.SetActive(true);
                _ReadFileXml.RecipesCategory1Limit = _ReadFileXml.RecipesCategory1Limit + 1;
                _ReadFileXml.WriteCategoryAndLevelTierData();
            }
        }
        else
        {
            GarlicParent.SetActive(true);
        }
    }
}
