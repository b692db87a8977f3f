/*
 * Handles a finished donut sitting in a ready slot. Clicking it offers recipe_item to
 * CustomersManager.OrderMatching. On a match, it frees its slot in DonutManagerScript, leaves
 * AllReadyItems and is destroyed after 0.4 seconds. A click that does not match marks it as
 * selected, and two mouse presses within tapTime then send it to the dust bin. The manager calls
 * the two ADDToppingShow methods to reveal the child topping sprites.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReadyDonutScript : MonoBehaviour
{
    public GameManagerScript _gameManager;
    public DonutManagerScript _donutManager;
    private CustomersManager _customerManager;
    private TutorialScript _tutorialScript;

    /// <summary>
    /// Ready slot index set by DonutManagerScript; used to free readyDonutSlotBool when the donut
    /// leaves.
    /// </summary>
    public int Index_Num;
    public bool topping1Bool;
    public bool topping2Bool;

    public int topping1Num;
    public Sprite[] topping1Sprites;
    public Sprite[] topping2Sprites;
    public bool tapping;
    public float LastTap;
    public bool isClicked;
    private bool isMatch;
    /// <summary>
    /// The recipe sent to OrderMatching; it starts at 1 and is overwritten by the manager as
    /// toppings are added.
    /// </summary>
    public int recipe_item = 1;
    public float tapTime = 0.3f;

    // Start is called before the first frame update
    void Start()
    {
        _customerManager = FindObjectOfType<CustomersManager>();
        _gameManager = FindObjectOfType<GameManagerScript>();
        _donutManager = FindObjectOfType<DonutManagerScript>();
        _tutorialScript = FindObjectOfType<TutorialScript>();
    }

    // Update is called once per frame
    void Update()
    {
        // Checks every mouse press in the scene, not only presses on this donut, but acts only
        // after OnMouseDown has set isClicked.
        if (Input.GetMouseButtonDown(0))
        {
            if (isClicked)
            {
                // The first press after selection starts SingleTap. A second press within tapTime
                // of LastTap removes the donut at once, with the same slot, count and list cleanup
                // as serving it.
                if (!tapping)
                {
                    tapping = true;
                    StartCoroutine(SingleTap());
                }
                else
                {
                    //if double Tap
                    if ((Time.time - LastTap) < tapTime)
                    {
                        isClicked = false;
                        _gameManager.dustBinAnim(transform.position);
                        _donutManager.readyDonutSlotBool[Index_Num] = false;
                        _donutManager.readyDonutCount--;
                        _donutManager.AllReadyItems.Remove(this);
                        Destroy(this.gameObject);

                        tapping = false;
                    }
                }
                // Set on every press while the donut is selected, so the double-tap window is
                // measured from the previous press.
                LastTap = Time.time;
            }
            
            
        }
    }

    /// <summary>
    /// If no second press comes within tapTime, this clears the selection, so a later press starts
    /// over instead of counting as a double tap.
    /// </summary>
    IEnumerator SingleTap()
    {
        yield return new WaitForSeconds(tapTime);
        if (tapping)
        {
            Debug.Log("SingleTap == " + this.name);
            tapping = false;
            isClicked = false;
        }
    }

    /// <summary>
    /// Child 0 shows the first topping; topping1Num stores its ID, which addTopping2 compares
    /// against.
    /// </summary>
    public void ADDToppingShow1(int ToppingNumber)
    {
        transform.GetChild(0).gameObject.SetActive(true);
        topping1Num = ToppingNumber;
        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = topping1Sprites[topping1Num];
    }

    public void ADDToppingShow2(int ToppingNumber)
    {
        transform.GetChild(1).gameObject.SetActive(true);
        // The sprite is chosen by topping1Num, not by the argument; addTopping2 calls this only
        // when the two are equal.
        transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = topping2Sprites[topping1Num];
    }

    void OnMouseDown()
    {
        if (!_gameManager.IsPointerOverUIObject())
        {
            if (PlayerPrefs.GetInt("TutorialDone") == 0)
            {
                if (_tutorialScript.tutorialCount == 5)
                {
                   
                    _tutorialScript.ParentDisable();

                    // isMatch stops a second click from matching again during the 0.4-second delay
                    // before destruction. In the tutorial, a press counts only at step 5, and a
                    // miss does not select the donut.
                    if (!isMatch && _customerManager.OrderMatching(recipe_item, this.gameObject))
                    {
                        isMatch = true;
                        _donutManager.readyDonutSlotBool[Index_Num] = false;
                        _donutManager.readyDonutCount -= 1;
                        _donutManager.AllReadyItems.Remove(this);
                        Destroy(this.gameObject, 0.4f);
                    }
                }
            }
            else {
                if (!isMatch && _customerManager.OrderMatching(recipe_item, this.gameObject))
                {
                    isMatch = true;
                    _donutManager.readyDonutSlotBool[Index_Num] = false;
                    _donutManager.readyDonutCount -= 1;
                    _donutManager.AllReadyItems.Remove(this);
                    Destroy(this.gameObject, 0.4f);
                }
                else
                {
                    isClicked = true;
                    StartCoroutine(bubbleAnim(this.gameObject));
                }
            
        }
    }
    }



    IEnumerator bubbleAnim(GameObject obj)
    {
        Vector3 currentScale;
        currentScale = obj.transform.localScale;
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(currentScale.x + 0.1f, currentScale.y + 0.1f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);

        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(currentScale.x, currentScale.y, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
}
