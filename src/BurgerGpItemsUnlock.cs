/*
 * Sets up the burger kitchen when the scene starts. itemsEnable first turns on the item groups the
 * recipe progress allows, raising and saving that progress on the levels that unlock a group.
 * Saved PlayerPrefs upgrade levels then choose sprites for ingredients, buns, fries and machines,
 * and decide which extra plates and stoves stay locked. The burn-proof pan sprite comes from
 * SelectionScript.burnProoferBool. The code also decides how many juice glasses begin filling,
 * starting each one by a SendMessage to startJuiceFilling.
 */
using UnityEngine;

public class BurgerGPItemsUnlock : MonoBehaviour {

    public SpriteRenderer TomatoImage;
    public SpriteRenderer CheeseImage;
    public SpriteRenderer KetchUpImage;
    public SpriteRenderer PattyImage;
    public SpriteRenderer SausageImage;
    public SpriteRenderer BurgerBunImage;
    public SpriteRenderer HotDogBurgerBunImage;
    public SpriteRenderer ColaMachine;
    public SpriteRenderer FriesImage1;
    public SpriteRenderer FriesImage2;
    public SpriteRenderer FriesImage3;
    public SpriteRenderer FriesMachine;

    public Sprite[] TomatoSprite;
    public Sprite[] CheeseSprite;
    public Sprite[] KetchUpSprite;
    public Sprite[] PattySprite;
    public Sprite[] SausageSprite;
    public Sprite[] BurgerBunSprites;
    public Sprite[] HotDogBurgerBunSprites;
    public Sprite[] ColaMachineSprites;
    public Sprite[] FriesSprites;
    public Sprite[] FriesMachineSprites;

    public GameObject BurgerBunPlateLock1;
    public GameObject BurgerBunPlateLock2;
    public GameObject HotDogBunPlateLock1;
    public GameObject HotDogBunPlateLock2;

    public GameObject PattyStoveLock1;
    public GameObject PattyStoveLock2;
    public GameObject SausageStoveLock1;
    public GameObject SausageStoveLock2;
    public GameObject PattyStove2;
    public GameObject PattyStove3;
    public GameObject SausageStove2;
    public GameObject SausageStove3;

    public GameObject BurgerBunPlate1;
    public GameObject BurgerBunPlate2;
    public GameObject HotDogBunPlate1;
    public GameObject HotDogBunPlate2;

    /// <summary>
    /// Read only at indices 0 to 2, so each array needs at least three pans.
    /// </summary>
    public SpriteRenderer[] pattyPans;
    public SpriteRenderer[] sausagePans;

    public Sprite burnProofPattyPan;
    public Sprite burnProofSausagePan;
    private LevelTaskReadXml _ReadFileXml;

    public GameObject HotDogBunItem;
    public GameObject HotDogItem;
    public GameObject HotDogPlatesItem;
    public GameObject HotDogStovesPan1;
    public GameObject HotDogStovesPan2;
    public GameObject HotDogStovesPan3;
    public GameObject TomatoTopping;
    public GameObject CheeseTopping;
    public GameObject Juice1;
    public GameObject Juice2;
    public GameObject ketchup;
    public GameObject Juice3;
    public GameObject Fries;

	void Start() {

        // itemsEnable reads _ReadFileXml, so this lookup has to come before the call below.
        _ReadFileXml = FindObjectOfType<LevelTaskReadXml>();

        itemsEnable();

        // Each ingredient follows the same pattern: upgrade level 1 picks sprite index 0 and level
        // 2 picks index 1. Level 0, a missing key or any other value keeps the sprite set in the
        // scene.
        if (PlayerPrefs.GetInt("BurgerTomatoTopping") == 1) {
			TomatoImage.sprite = TomatoSprite [0];
		} else if (PlayerPrefs.GetInt("BurgerTomatoTopping") == 2) {
			TomatoImage.sprite = TomatoSprite [1];
		}

		if (PlayerPrefs.GetInt("BurgerCheeseTopping") == 1) {
			CheeseImage.sprite = CheeseSprite [0];
		} else if (PlayerPrefs.GetInt("BurgerCheeseTopping") == 2) {
			CheeseImage.sprite = CheeseSprite [1];
		}

		if (PlayerPrefs.GetInt("BurgerKetchupTopping") == 1) {
			KetchUpImage.sprite = KetchUpSprite [0];
		} else if (PlayerPrefs.GetInt("BurgerKetchupTopping") == 2) {
			KetchUpImage.sprite = KetchUpSprite [1];
		}

		if (PlayerPrefs.GetInt("BurgerPatty") == 1) {
			PattyImage.sprite = PattySprite [0];
		} else if (PlayerPrefs.GetInt("BurgerPatty") == 2) {
			PattyImage.sprite = PattySprite [1];
		}

		if (PlayerPrefs.GetInt("BurgerSausage") == 1) {
			SausageImage.sprite = SausageSprite [0];
		} else if (PlayerPrefs.GetInt("BurgerSausage") == 2) {
			SausageImage.sprite = SausageSprite [1];
		}

        if (PlayerPrefs.GetInt("BurgerBun") == 1)
        {
            BurgerBunImage.sprite = BurgerBunSprites[0];
        }
        else if (PlayerPrefs.GetInt("BurgerBun") == 2)
        {
            BurgerBunImage.sprite = BurgerBunSprites[1];
        }

        if (PlayerPrefs.GetInt("HotDogBurgerBun") == 1)
        {
            HotDogBurgerBunImage.sprite = HotDogBurgerBunSprites[0];
        }
        else if (PlayerPrefs.GetInt("HotDogBurgerBun") == 2)
        {
            HotDogBurgerBunImage.sprite = HotDogBurgerBunSprites[1];
        }

        // Plate level 0 locks both extra plates and hides them, and level 1 locks only the second.
        // Level 2 or higher changes nothing, so both plates stay as placed in the scene.
        if (PlayerPrefs.GetInt("BurgerBunPlates") == 0)
        {
            BurgerBunPlateLock1.SetActive(true);
            BurgerBunPlateLock2.SetActive(true);
            BurgerBunPlate1.SetActive(false);
            BurgerBunPlate2.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("BurgerBunPlates") == 1)
        {
            BurgerBunPlateLock2.SetActive(true);
            BurgerBunPlate2.SetActive(false);
        }

        if (PlayerPrefs.GetInt("HotDogBunPlates") == 0)
        {
            HotDogBunPlateLock1.SetActive(true);
            HotDogBunPlateLock2.SetActive(true);
            HotDogBunPlate1.SetActive(false);
            HotDogBunPlate2.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("HotDogBunPlates") == 1)
        {
            HotDogBunPlateLock2.SetActive(true);
            HotDogBunPlate2.SetActive(false);
        }

        // Stoves use the same locking as plates. The burn-proof sprite is applied to all three
        // patty pans in every branch when the flag is set, whatever the stove level, including the
        // locked ones.
        if ( PlayerPrefs.GetInt("BurgerStoves")==0)
        {
            PattyStoveLock1.SetActive(true);
            PattyStoveLock2.SetActive(true);
            PattyStove2.SetActive(false);
            PattyStove3.SetActive(false); 

            if (SelectionScript.burnProoferBool)
            {
                pattyPans[0].sprite = burnProofPattyPan;
                pattyPans[1].sprite = burnProofPattyPan;
                pattyPans[2].sprite = burnProofPattyPan;
            }
        }
        else if (PlayerPrefs.GetInt("BurgerStoves") == 1)
        {
            PattyStoveLock2.SetActive(true);
            PattyStove3.SetActive(false); 

            if (SelectionScript.burnProoferBool)
            {
                pattyPans[0].sprite = burnProofPattyPan;
                pattyPans[1].sprite = burnProofPattyPan;
                pattyPans[2].sprite = burnProofPattyPan;
            }
        }
        else if (SelectionScript.burnProoferBool)
        {
            pattyPans[0].sprite = burnProofPattyPan;
            pattyPans[1].sprite = burnProofPattyPan;
            pattyPans[2].sprite = burnProofPattyPan;
        }

        // Same stove locking and burn-proof handling for the sausage stoves.
        if (PlayerPrefs.GetInt("HotDogStoves") == 0)
        {

            SausageStoveLock1.SetActive(true);
            SausageStoveLock2.SetActive(true);
            SausageStove2.SetActive(false);
            SausageStove3.SetActive(false); 

            if (SelectionScript.burnProoferBool)
            {
                sausagePans[0].sprite = burnProofSausagePan;
                sausagePans[1].sprite = burnProofSausagePan;
                sausagePans[2].sprite = burnProofSausagePan;
            }
        }
        else if (PlayerPrefs.GetInt("HotDogStoves") == 1)
        {
            SausageStoveLock2.SetActive(true);
            SausageStove3.SetActive(false); 

            if (SelectionScript.burnProoferBool)
            {
                sausagePans[0].sprite = burnProofSausagePan;
                sausagePans[1].sprite = burnProofSausagePan;
                sausagePans[2].sprite = burnProofSausagePan;
            }
        }
        else if (SelectionScript.burnProoferBool)
        {
            sausagePans[0].sprite = burnProofSausagePan;
            sausagePans[1].sprite = burnProofSausagePan;
            sausagePans[2].sprite = burnProofSausagePan;
        }

        // Juice Machines
        Juice1.SendMessage("startJuiceFilling");

        // The first glass has already been started unconditionally above. Machine level 1 adds the
        // second glass and level 2 adds the second and third. Each glass is activated before it is
        // told to start filling.
        if (PlayerPrefs.GetInt("BurgerJuiceMachine") == 1)
        {
            ColaMachine.sprite = ColaMachineSprites[0];
            Juice2.SetActive(true);
            Juice2.SendMessage("startJuiceFilling");
        }
        else if (PlayerPrefs.GetInt("BurgerJuiceMachine") == 2)
        {
            ColaMachine.sprite = ColaMachineSprites[1];
            Juice2.SetActive(true);
            Juice2.SendMessage("startJuiceFilling");
            Juice3.SetActive(true);
            Juice3.SendMessage("startJuiceFilling");
        }

        // Fries
        if(PlayerPrefs.GetInt("BurgerFries") == 1)
        {
            // All three fries servings share one upgrade sprite, chosen by the same 1 to index 0
            // and 2 to index 1 mapping.
            FriesImage1.sprite = FriesSprites[0];
            FriesImage2.sprite = FriesSprites[0];
            FriesImage3.sprite = FriesSprites[0];
        }
        else if (PlayerPrefs.GetInt("BurgerFries") == 2)
        {
            FriesImage1.sprite = FriesSprites[1];
            FriesImage2.sprite = FriesSprites[1];
            FriesImage3.sprite = FriesSprites[1];
        }

        //Fries Machines
        if (PlayerPrefs.GetInt("BurgerFriesMachine") == 1)
        {
            FriesMachine.sprite = FriesMachineSprites[0];
        }
        else if (PlayerPrefs.GetInt("BurgerFriesMachine") == 2)
        {
            FriesMachine.sprite = FriesMachineSprites[1];
        }

    }

    /// <summary>
    /// Works through a ladder of thresholds on RecipesCategory2Limit. A group is enabled either
    /// because the limit has already passed its step, or because this is the unlocking level, in
    /// which case the limit is raised and written out. The checks run in order on the updated
    /// value. For example, with a limit of 3 at level 16, the hot dog items turn on through the
    /// else branch, then ketchup turns on and the limit becomes 4. The tomato check then sees 4
    /// &lt; 5 at a level other than 18, so the tomato stays off.
    /// </summary>
    void itemsEnable()
    {
        // With a limit of 2 at level 13, the hot dog bun, sausage, plates and all three pans turn
        // on, and the limit becomes 3 and is saved.
        if(_ReadFileXml.RecipesCategory2Limit < 3) { 
            if (GameManagerScript.currentLevel == 13)
            {
                HotDogBunItem.SetActive(true);
                HotDogItem.SetActive(true);
                HotDogPlatesItem.SetActive(true);
                HotDogStovesPan1.SetActive(true);
                HotDogStovesPan2.SetActive(true);
                HotDogStovesPan3.SetActive(true);
                _ReadFileXml.RecipesCategory2Limit += 1;
                _ReadFileXml.WriteCategoryAndLevelTierData();
            }
        }else
        {
            HotDogBunItem.SetActive(true);
            HotDogItem.SetActive(true);
            HotDogPlatesItem.SetActive(true);
            HotDogStovesPan1.SetActive(true);
            HotDogStovesPan2.SetActive(true);
            HotDogStovesPan3.SetActive(true);
        }

        // Ketchup unlocks at level 16, or is already shown once the limit is 4 or more.
        if (_ReadFileXml.RecipesCategory2Limit < 4)
        {
            if (GameManagerScript.currentLevel == 16)
            {
                ketchup.SetActive(true);
                _ReadFileXml.RecipesCategory2Limit += 1;
                _ReadFileXml.WriteCategoryAndLevelTierData();
            }
        }else
        {
            ketchup.SetActive(true);
        }

        // Tomato unlocks at level 18, or once the limit is 5 or more.
        if (_ReadFileXml.RecipesCategory2Limit < 5)
        {
            if (GameManagerScript.currentLevel == 18)
            {
                TomatoTopping.SetActive(true);
                _ReadFileXml.RecipesCategory2Limit += 1;
                _ReadFileXml.WriteCategoryAndLevelTierData();
            }
        }else
        {
            TomatoTopping.SetActive(true);
        }

        // Cheese and fries unlock together at level 20, or once the limit is 6 or more.
        if (_ReadFileXml.RecipesCategory2Limit < 6)
        {
            if (GameManagerScript.currentLevel == 20)
            {
                CheeseTopping.SetActive(true);
                Fries.SetActive(true);
                // Jumps straight to 8 rather than adding one, so every later run takes the else
                // branches of all four checks.
                _ReadFileXml.RecipesCategory2Limit = 8;
                _ReadFileXml.WriteCategoryAndLevelTierData();
            }
        }else
        {
            CheeseTopping.SetActive(true);
            Fries.SetActive(true);
        }
    }

}
