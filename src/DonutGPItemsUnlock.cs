/*
 * Sets up the donut gameplay stage from saved progress when the scene starts. It finds the
 * LevelTaskReadXml instance and runs three checks in a fixed order. Each check either raises
 * RecipesCategory1Limit by one and writes it back, when the current level is 3, 6 or 8, or shows
 * the strawberry, coconut or sparkles item if the limit already covers it. It then applies
 * PlayerPrefs values to the scene: topping sprites, which of three shake machines is active and
 * filling, glass sprites, the extra stove and serving trays, and burn-proof stove tray sprites.
 */
using UnityEngine;

public class DonutGPItemsUnlock : MonoBehaviour
{
    public ShakeManagerScript _shakeManager1;
    public ShakeManagerScript _shakeManager2;
    public ShakeManagerScript _shakeManager3;


    public GameObject StovesTray2;
    public GameObject DonutTray2a;
    public GameObject DonutTray2b;
    public GameObject Strawberry;
    public GameObject Cococunt;
    public GameObject Sparkles;

    public SpriteRenderer DonutImage;
    public SpriteRenderer chocolateImage;
    public SpriteRenderer strawberryImage;
    public SpriteRenderer coconutImage;
    public SpriteRenderer sparklesImage;
    public SpriteRenderer[] IceCreamGlassImage;
    public SpriteRenderer[] IceCreamGlassAnimImage;
   

    public Sprite[] DonutSprite;
    public Sprite[] chocolateSprite;
    public Sprite[] strawberrySprite;
    public Sprite[] coconutSprite;
    public Sprite[] sparklesSprite;

    public Sprite[] IceCreamGlassSprites;

    public GameObject ShakeMachine1;
    public GameObject ShakeMachine2;
    public GameObject ShakeMachine3;

    public SpriteRenderer stoveTray1;
    public SpriteRenderer stoveTray2;

    public Sprite burnProofStoveTray1;
    public Sprite burnProofStoveTray2;

    /// <summary>
    /// Looked up once in Start; every unlock check below reads and writes its
    /// RecipesCategory1Limit.
    /// </summary>
    private LevelTaskReadXml _ReadFileXml;

    // Start is called before the first frame update
    void Start()
    {

        _ReadFileXml = FindObjectOfType<LevelTaskReadXml>();


        // The limits 4, 5 and 6 are checked in order, and each check sees any increment made by
        // the one before. Example: with a limit of 3 at level 3, the strawberry is shown and the
        // limit becomes 4. The next check, 4 < 5, is true, but the level is not 6, so the coconut
        // stays hidden. With a limit of 6, all three items are shown and nothing is written.
        if (_ReadFileXml.RecipesCategory1Limit < 4)
        {
            if (GameManagerScript.currentLevel == 3)
            {
                Strawberry.SetActive(true);
                _ReadFileXml.RecipesCategory1Limit += 1;
                // Called right after each increment, so the new limit is written once for each
                // unlock.
                _ReadFileXml.WriteCategoryAndLevelTierData();
            }
        }
        else
        {
            Strawberry.SetActive(true);
        }

        if (_ReadFileXml.RecipesCategory1Limit < 5)
        {
            if (GameManagerScript.currentLevel == 6)
            {
                Cococunt.SetActive(true);
                _ReadFileXml.RecipesCategory1Limit += 1;
                _ReadFileXml.WriteCategoryAndLevelTierData();
            }
        }
        else
        {
            Cococunt.SetActive(true);
        }

        if (_ReadFileXml.RecipesCategory1Limit < 6)
        {
            if (GameManagerScript.currentLevel == 8)
            {
                Sparkles.SetActive(true);
                _ReadFileXml.RecipesCategory1Limit += 1;
                _ReadFileXml.WriteCategoryAndLevelTierData();
            }
        }
        else
        {
            Sparkles.SetActive(true);
        }

        // A value of 1 for each of these keys switches the topping image to the first sprite of
        // its array. Any other value, including 0 for a missing key, keeps the sprite set in the
        // scene.
        if (PlayerPrefs.GetInt("DonutChocolate") == 1)
        {
            chocolateImage.sprite = chocolateSprite[0];
        }

        if (PlayerPrefs.GetInt("DonutStrawberry") == 1)
        {
            strawberryImage.sprite = strawberrySprite[0];
        }

        if (PlayerPrefs.GetInt("DonutCoconut") == 1)
        {
            coconutImage.sprite = coconutSprite[0];
        }

        if (PlayerPrefs.GetInt("DonutSparkles") == 1)
        {
            sparklesImage.sprite = sparklesSprite[0];
        }

        // Key value 0, which is also the value for an unset key, activates machine 1; 1 activates
        // machine 2 and 2 activates machine 3. Any other value activates none. Machine 1 starts
        // filling only once the tutorial is done, while machines 2 and 3 start at once.
        if (PlayerPrefs.GetInt("DonutIceMachine") == 0)
        {
            ShakeMachine1.SetActive(true);
            if (PlayerPrefs.GetInt("TutorialDone") == 1)
            {
                _shakeManager1.StartShakesFilling();
            }
        }
        else if (PlayerPrefs.GetInt("DonutIceMachine") == 1)
        {
            ShakeMachine2.SetActive(true);
            _shakeManager2.StartShakesFilling();
        }
        else if (PlayerPrefs.GetInt("DonutIceMachine") == 2)
        {
            ShakeMachine3.SetActive(true);
            _shakeManager3.StartShakesFilling();
        }

        // Glass value 1 uses sprite index 0 and value 2 uses index 1, applied to the first three
        // static renderers and the first three animation renderers. Both renderer arrays need at
        // least three entries; other values keep the scene sprites.
        if (PlayerPrefs.GetInt("DonutIceGlass") == 1)
        {
            IceCreamGlassImage[0].sprite = IceCreamGlassSprites[0];
            IceCreamGlassImage[1].sprite = IceCreamGlassSprites[0];
            IceCreamGlassImage[2].sprite = IceCreamGlassSprites[0];

            IceCreamGlassAnimImage[0].sprite = IceCreamGlassSprites[0];
            IceCreamGlassAnimImage[1].sprite = IceCreamGlassSprites[0];
            IceCreamGlassAnimImage[2].sprite = IceCreamGlassSprites[0];
        }
        else if (PlayerPrefs.GetInt("DonutIceGlass") == 2)
        {
            IceCreamGlassImage[0].sprite = IceCreamGlassSprites[1];
            IceCreamGlassImage[1].sprite = IceCreamGlassSprites[1];
            IceCreamGlassImage[2].sprite = IceCreamGlassSprites[1];

            IceCreamGlassAnimImage[0].sprite = IceCreamGlassSprites[1];
            IceCreamGlassAnimImage[1].sprite = IceCreamGlassSprites[1];
            IceCreamGlassAnimImage[2].sprite = IceCreamGlassSprites[1];
        }

        // Unlike the checks above, these hide objects: the extra trays are hidden when the key is
        // 0 or unset, so they appear only once the stored value is nonzero.
        if (PlayerPrefs.GetInt("DonutsStovesTray") == 0)
        {
            StovesTray2.SetActive(false);
        }

        if (PlayerPrefs.GetInt("DonutServingTray") == 0)
        {
            DonutTray2a.SetActive(false);
            DonutTray2b.SetActive(false);
        }



        // This is a static flag on SelectionScript rather than a PlayerPrefs key; when it is set,
        // both stove tray renderers get the burn-proof sprites.
        if (SelectionScript.burnProoferBool)
        {
            stoveTray1.sprite = burnProofStoveTray1;
            stoveTray2.sprite = burnProofStoveTray2;
        }

    }

}
