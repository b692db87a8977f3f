/*
 * Sets up the kitchen once at scene start from upgrade levels stored in PlayerPrefs. Each
 * ingredient image takes sprite index 0 for level 1 and index 1 for level 2, while any other value
 * leaves the sprite set in the scene. The dish, stove, oven and coffee machine levels toggle lock
 * overlays and add extra stations. The static SelectionScript.burnProoferBool adds one burn-proof
 * overlay for each usable pan or oven. Coffee1 is always started; Coffee2 and Coffee3 are started
 * only when the machine level unlocks them.
 */
using UnityEngine;

public class GPCakeItemsUnlock : MonoBehaviour
{
    public SpriteRenderer HoneyImage;
    public SpriteRenderer BlueBerryTrayImage;
    public SpriteRenderer ChocolateImage;
    public SpriteRenderer StrawberryImage;
    public SpriteRenderer SprinklesImage;
    public SpriteRenderer PanCakeImage;
    public SpriteRenderer RoundCakeSimpleImage;
    public SpriteRenderer RoundCakeSpiralImage;
    public SpriteRenderer CupCakeImage1;
    public SpriteRenderer CupCakeImage2;
    public SpriteRenderer CupCakeImage3;
    public Sprite[] HoneySprite;
    public Sprite[] BlueBerryTraySprite;
    public Sprite[] ChocolateSprite;
    public Sprite[] StrawberrySprite;
    public Sprite[] SprinklesSprite;
    public Sprite[] PanCakeSprite;
    public Sprite[] RoundCakeSimpleSprite;
    public Sprite[] RoundCakeSpiralSprite;
    public Sprite[] CupCakeSprite;

    public GameObject PanCakeDishesLock1;
    public GameObject PanCakeDishesLock2;

    public GameObject RoundCakeDishesLock1;
    public GameObject RoundCakeDishesLock2;

    public GameObject PanCakeStoveLock1;
    public GameObject PanCakeStoveLock2;

    public GameObject pancakeFryPan1;
    public GameObject pancakeFryPan2;

    public GameObject RoundCakeStoveUnLock1;
    public GameObject RoundCakeStoveUnLock2;

    public GameObject PanCakeDish2;
    public GameObject PanCakeDish3;

    public GameObject RoundCakeDish2;
    public GameObject RoundCakeDish3;

    public GameObject Coffee1;
    public GameObject Coffee2;
    public GameObject Coffee3;

    public GameObject CoffeeMachineKnob2;
    public GameObject CoffeeMachineKnob3;

    public GameObject burnProofPan1;
    public GameObject burnProofPan2;
    public GameObject burnProofPan3;

    public GameObject burnProofOven1;
    public GameObject burnProofOven2;
    public GameObject burnProofOven3;

    public GameObject Honey;
    public GameObject RoundCakeSpiral;
    public GameObject BlueBerryTray;
    public GameObject Chocolate;
    public GameObject Strawberry;
    public GameObject Sprinkles;

    LevelTaskReadXml _ReadFileXml;

    /// <summary>
    /// Assigned in the scene; Start itself does not use it.
    /// </summary>
    public CupCakeManagerScript _cupCakeManager;

    // Use this for initialization
    void Start()
    {
        _ReadFileXml = FindObjectOfType<LevelTaskReadXml>();

        // Calls a method named startJuiceFilling, by name, on Coffee1's components.
        Coffee1.SendMessage("startJuiceFilling");

        itemsEnable();
        // Example: CakeHoney 2 shows HoneySprite[1]. Each sprite array needs two entries if the
        // level can reach 2.
        if (PlayerPrefs.GetInt("CakeHoney") == 1)
        {
            HoneyImage.sprite = HoneySprite[0];
        }
        else if (PlayerPrefs.GetInt("CakeHoney") == 2)
        {
            HoneyImage.sprite = HoneySprite[1];
        }

        if (PlayerPrefs.GetInt("CakeBlueBerry") == 1)
        {
            BlueBerryTrayImage.sprite = BlueBerryTraySprite[0];
        }
        else if (PlayerPrefs.GetInt("CakeBlueBerry") == 2)
        {
            BlueBerryTrayImage.sprite = BlueBerryTraySprite[1];
        }

        if (PlayerPrefs.GetInt("CakeChocolate") == 1)
        {
            ChocolateImage.sprite = ChocolateSprite[0];
        }
        else if (PlayerPrefs.GetInt("CakeChocolate") == 2)
        {
            ChocolateImage.sprite = ChocolateSprite[1];
        }

        if (PlayerPrefs.GetInt("CakeStrawberry") == 1)
        {
            StrawberryImage.sprite = StrawberrySprite[0];
        }
        else if (PlayerPrefs.GetInt("CakeStrawberry") == 2)
        {
            StrawberryImage.sprite = StrawberrySprite[1];
        }

        if (PlayerPrefs.GetInt("CakeSprinkles") == 1)
        {
            SprinklesImage.sprite = SprinklesSprite[0];
        }
        else if (PlayerPrefs.GetInt("CakeSprinkles") == 2)
        {
            SprinklesImage.sprite = SprinklesSprite[1];
        }

        if (PlayerPrefs.GetInt("PanCake") == 1)
        {
            PanCakeImage.sprite = PanCakeSprite[0];
        }
        else if (PlayerPrefs.GetInt("PanCake") == 2)
        {
            PanCakeImage.sprite = PanCakeSprite[1];
        }

        if (PlayerPrefs.GetInt("RoundCake") == 1)
        {
            RoundCakeSimpleImage.sprite = RoundCakeSimpleSprite[0];
        }
        else if (PlayerPrefs.GetInt("RoundCake") == 2)
        {
            RoundCakeSimpleImage.sprite = RoundCakeSimpleSprite[1];
        }
        if (PlayerPrefs.GetInt("RoundCakeSpiral") == 1)
        {
            RoundCakeSpiralImage.sprite = RoundCakeSpiralSprite[0];
        }
        else if (PlayerPrefs.GetInt("RoundCakeSpiral") == 2)
        {
            RoundCakeSpiralImage.sprite = RoundCakeSpiralSprite[1];
        }

        // Level 0 shows both locks and hides dishes 2 and 3. Level 1 shows only lock 2 and hides
        // dish 3. Level 2 or more changes nothing and keeps the scene state.
        if (PlayerPrefs.GetInt("PanCakeDishes") == 0)
        {
            PanCakeDishesLock1.SetActive(true);
            PanCakeDishesLock2.SetActive(true);
            PanCakeDish2.SetActive(false);
            PanCakeDish3.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("PanCakeDishes") == 1)
        {
            PanCakeDishesLock2.SetActive(true);
            PanCakeDish3.SetActive(false);
        }

        // Switched off before the level is checked; only level 0 turns it back on.
        RoundCakeDishesLock1.SetActive(false);
        // Lock 2 is not reset first, so at level 2 or above it keeps whatever state the scene gave
        // it.
        if (PlayerPrefs.GetInt("RoundCakeDishes") == 0)
        {
            RoundCakeDishesLock1.SetActive(true);
            RoundCakeDishesLock2.SetActive(true);
            RoundCakeDish2.SetActive(false);
            RoundCakeDish3.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("RoundCakeDishes") == 1)
        {
            RoundCakeDishesLock2.SetActive(true);
            RoundCakeDish3.SetActive(false);
        }

        // The burn-proof overlays follow the stove level: level 0 enables one pan overlay, level 1
        // two, and any other value three. Level 0 also shows both locks and hides fry pans 1 and
        // 2.
        if (PlayerPrefs.GetInt("PanCakeStove") == 0)
        {
            PanCakeStoveLock1.SetActive(true);
            PanCakeStoveLock2.SetActive(true);
            pancakeFryPan1.SetActive(false);
            pancakeFryPan2.SetActive(false);
            if (SelectionScript.burnProoferBool)
                burnProofPan1.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("PanCakeStove") == 1)
        {
            // Level 1 removes the second lock and brings back the second fry pan; the first lock
            // keeps its scene state.
            PanCakeStoveLock2.SetActive(false);
            pancakeFryPan2.SetActive(true);
            if (SelectionScript.burnProoferBool)
            {
                burnProofPan1.SetActive(true);
                burnProofPan2.SetActive(true);
            }
        }
        else
        {
            if (SelectionScript.burnProoferBool)
            {
                burnProofPan1.SetActive(true);
                burnProofPan2.SetActive(true);
                burnProofPan3.SetActive(true);
            }
        }

        // The oven level shows no extra oven at 0, the first extra oven at 1, and both at any
        // other value. Its burn-proof overlays follow the same 1, 2, 3 pattern.
        if (PlayerPrefs.GetInt("RoundCakeOven") == 0)
        {
            if (SelectionScript.burnProoferBool)
                burnProofOven1.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("RoundCakeOven") == 1)
        {
            RoundCakeStoveUnLock1.SetActive(true);
            if (SelectionScript.burnProoferBool)
            {
                burnProofOven1.SetActive(true);
                burnProofOven2.SetActive(true);
            }
        }
        else
        {
            RoundCakeStoveUnLock1.SetActive(true);
            RoundCakeStoveUnLock2.SetActive(true);
            if (SelectionScript.burnProoferBool)
            {
                burnProofOven1.SetActive(true);
                burnProofOven2.SetActive(true);
                burnProofOven3.SetActive(true);
            }
        }

        // Level 1 adds the second knob and cup, and level 2 adds the third as well. Each cup is
        // activated before startJuiceFilling is sent to it; other values leave only Coffee1
        // running.
        if (PlayerPrefs.GetInt("CakeCoffeeMachine") == 1)
        {
            CoffeeMachineKnob2.SetActive(true);

            Coffee2.SetActive(true);
            Coffee2.SendMessage("startJuiceFilling");
        }
        else if (PlayerPrefs.GetInt("CakeCoffeeMachine") == 2)
        {
            CoffeeMachineKnob2.SetActive(true);
            CoffeeMachineKnob3.SetActive(true);

            Coffee2.SetActive(true);
            Coffee2.SendMessage("startJuiceFilling");
            Coffee3.SetActive(true);
            Coffee3.SendMessage("startJuiceFilling");
        }

        // The same cupcake sprite is applied to all three cupcake images, so they always match.
        if (PlayerPrefs.GetInt("CupCake") == 1)
        {
            CupCakeImage1.sprite = CupCakeSprite[0];
            CupCakeImage2.sprite = CupCakeSprite[0];
            CupCakeImage3.sprite = CupCakeSprite[0];
        }
        else if (PlayerPrefs.GetInt("CupCake") == 2)
        {
            CupCakeImage1.sprite = CupCakeSprite[1];
            CupCakeImage2.sprite = CupCakeSprite[1];
            CupCakeImage3.sprite = CupCakeSprite[1];
        }
    }

    void itemsEnable()
    {
    }
}
