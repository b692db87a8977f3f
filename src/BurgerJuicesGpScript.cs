/*
 * Runs one juice glass from the machine. A SendMessage to startJuiceFilling launches JuiceTimer,
 * which shows a bounce-in progress bar, fills it step by step, then swaps in the full-glass sprite
 * and marks the glass ready. Tapping a ready glass tries to serve it through
 * CustomersManager.OrderMatching. On a match, the glass empties and the timer restarts, while
 * resetPositionAnim puts the serving animation back.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BurgerJuicesGpScript : MonoBehaviour {
    public bool juiceReadyForServe;
    public CustomersManager _customerManager;
    public TutorialScript _tutorialScript;
    public int JuiceRecipeNum;
    public GameObject juiceAnim;
    public GameObject timerParent;
    private GameManagerScript _gameManager;
    /// <summary>
    /// Default fill time in seconds. Start overrides it for the machine upgrade and the tutorial.
    /// </summary>
    public float totalCookingTime = 7f;
    public float increaseRateCooking = 0.01f;
    public Image fill_Image;
    public Image FillingParent;  
    public float fillAmountRateCooking;

    public Sprite EmptyGlass;
    public Sprite[] ColaFull;
    public  GameObject juiceParticles;
    public string prefKey;

    // Use this for initialization
    void Start () {     
        _gameManager = FindObjectOfType<GameManagerScript>();   

        // A level 1 machine fills in 5 s and a level 2 machine in 3 s. Any other level keeps the
        // value set in the inspector.
        if (PlayerPrefs.GetInt("BurgerJuiceMachine") == 1)
        {
            totalCookingTime = 5;
        }
        else if (PlayerPrefs.GetInt("BurgerJuiceMachine") == 2)
        {
            totalCookingTime = 3;
        }

        // While the tutorial is not done, the time is forced to 5 s, whatever the machine level.
        if (PlayerPrefs.GetInt("TutorialDone") == 0)
        {
            totalCookingTime = 5;
        }

        // Seconds to wait per progress step. For example, 7 s gives 0.07 s per step.
        fillAmountRateCooking = (totalCookingTime / 100f);
    }

    public void startJuiceFilling()
    {
        juiceParticles.SetActive(true);
        timerParent.SetActive(true);
        StartCoroutine("JuiceTimer");
    } 

    void OnMouseDown()
    {
         if (!_gameManager.IsPointerOverUIObject())
         { 
            if(juiceReadyForServe)
            {
                // During the tutorial, a glass is served only at tutorial step 6. At that step the
                // tutorial overlay is also closed.
                if(PlayerPrefs.GetInt("TutorialDone") == 0)
                {
                    if (TutorialScript._instance.tutorialCount == 6)
                    {
                        if(_customerManager.OrderMatching(JuiceRecipeNum, juiceAnim.gameObject))
                        {
                            TutorialScript._instance.ParentDisable();
                            StartCoroutine("resetPositionAnim");
                            juiceReadyForServe = false;
                            GetComponent<SpriteRenderer>().sprite = EmptyGlass;
                            timerParent.SetActive(true);
                            StartCoroutine("JuiceTimer");
                        }
                    }
                }
                else
                {
                    // Starts the serving animation from this glass's position before OrderMatching
                    // uses it.
                    juiceAnim.transform.localPosition = gameObject.transform.localPosition;

                    if (_customerManager.OrderMatching(JuiceRecipeNum, juiceAnim.gameObject))
                    {
                        StartCoroutine("resetPositionAnim");
                        juiceReadyForServe = false;
                        GetComponent<SpriteRenderer>().sprite = EmptyGlass;
                        timerParent.SetActive(true);
                        StartCoroutine("JuiceTimer");
                    }
                }
            }
        }
    }

    IEnumerator resetPositionAnim()
    {
        // Records the start position so the animation object can be returned there after iTween
        // has moved it.
        Vector3 currentPosition = juiceAnim.transform.localPosition;
        yield return new WaitForSeconds(0.4f);
        iTween.Stop(juiceAnim);
        juiceAnim.SetActive(false);
        juiceAnim.transform.localPosition = currentPosition;
    }

    IEnumerator JuiceTimer()
    {
        float value = 0f;
        timerParent.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1.0f, 1.0f, 1), "easeType", iTween.EaseType.easeOutBounce, "ignoretimescale", true));
        yield return new WaitForSeconds(0.2f);
        transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        // With steps of 0.01, the bar takes about 100 steps to fill. A step adds progress only
        // while GameManagerScript.timerPopupBarRun is true, so the wait simply repeats when it is
        // false and the fill stretches out.
        while (value < 1)
        {
            yield return new WaitForSeconds(fillAmountRateCooking); 
            if (GameManagerScript.timerPopupBarRun)
            {
                value += increaseRateCooking;
                fill_Image.fillAmount = value;
            }          
        }
		
		fill_Image.fillAmount = 0;
		value = 0;
        transform.GetChild(0).gameObject.SetActive(false);
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
        yield return new WaitForSeconds(0.23f);
        // The full-glass sprite is chosen by the saved level for prefKey, so ColaFull needs an
        // entry for every level that can be saved.
        GetComponent<SpriteRenderer>().sprite = ColaFull[PlayerPrefs.GetInt(prefKey)];	
		timerParent.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		juiceReadyForServe = true;
		StopCoroutine ("JuiceTimer");
	}
}
