/*
 * Runs one juice glass on the pasta kitchen's machine: a timer fills it, it moves to the tray, and
 * a click serves it to a matching customer order. Serving puts an empty glass back on the machine
 * and starts the timer again. juiceReadyForServe gates clicks so only a full glass on the tray can
 * be served.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PastaJuicesGpScript : MonoBehaviour {
    public bool juiceReadyForServe;
    public GameObject juiceAnim;
    public CustomersManager _customerManager;
    public int JuiceRecipeNum;
    public GameObject timerParent;
    private GameManagerScript _gameManager;
    public Image fill_Image;
    public Image FillingParent;
    public float totalCookingTime = 7;
    public float increaseRateCooking = 0.01f;
    public float fillAmountRateCooking;
    public Sprite EmptyGlass;
    public Sprite[] ColaFull;
    public Vector3 JuiceOnMachine, JuiceOnTrayPos;
    public TutorialScript _tutorialScript;

    // Use this for initialization
    void Start () {
        _gameManager = FindObjectOfType<GameManagerScript>();
        // Fill time is read from the juice machine key. An unfinished tutorial forces
        // 5 s no matter the upgrade.
        if (PlayerPrefs.GetInt("PastaJuiceMachine") == 1)
        {
            totalCookingTime = 5;
        }
        else if (PlayerPrefs.GetInt("PastaJuiceMachine") == 2)
            totalCookingTime = 3;
        if (PlayerPrefs.GetInt("TutorialDone") == 0)
        {
            totalCookingTime = 5;
        }
        // Each fill step waits totalCookingTime / 100 seconds and adds increaseRateCooking. With
        // the default 0.01 that is 100 steps, so 3 s gives 0.03 s steps and about 3 s in all.
        fillAmountRateCooking = totalCookingTime / 100;
    }

    /// <summary>
    /// Called through SendMessage from PastaGPItemsUnlock. The coroutine is started by name, so
    /// StopCoroutine("JuiceTimer") can find it.
    /// </summary>
    public void startJuiceFilling()
    {
        timerParent.SetActive(true);
        StartCoroutine("JuiceTimer");
    }

    void OnMouseDown()
    {
        if (!_gameManager.IsPointerOverUIObject() && juiceReadyForServe)
        {
            // The serve animation starts from the glass's position, and OrderMatching receives
            // that object.
            juiceAnim.transform.localPosition = transform.localPosition;
            if (_customerManager.OrderMatching(JuiceRecipeNum, juiceAnim.gameObject))
            {
                // The glass resets and refills only when an order matched. A failed match leaves
                // it full and ready on the tray.
                StartCoroutine("resetPositionAnim");
                juiceReadyForServe = false;
                GetComponent<SpriteRenderer>().sprite = EmptyGlass;
                transform.localPosition = JuiceOnMachine;
                timerParent.SetActive(true);
                StartCoroutine("JuiceTimer");
            }
        }
    }

    /// <summary>
    /// Keeps the animation object's start position and waits 0.4 s. Then it stops any tweens on it,
    /// hides it and puts it back, so the next serve starts from a known state.
    /// </summary>
    IEnumerator resetPositionAnim()
    {
        Vector3 currentPosition = juiceAnim.transform.localPosition;
        yield return new WaitForSeconds(0.4f);
        iTween.Stop(juiceAnim);
        juiceAnim.SetActive(false);
        juiceAnim.transform.localPosition = currentPosition;
    }

    IEnumerator JuiceTimer()
    {
        float value = 0;
        timerParent.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1, 1, 1), "easeType", iTween.EaseType.easeOutBounce, "ignoretimescale", true));
        yield return new WaitForSeconds(0.2f);
        transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);

        // The wait runs even while timerPopupBarRun is false, so a paused bar keeps ticking time
        // but adds no fill.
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
        // The saved glass upgrade level indexes ColaFull directly, so it has to stay inside that
        // array.
        GetComponent<SpriteRenderer>().sprite = ColaFull[PlayerPrefs.GetInt("PastaJuiceGlass")];
        yield return new WaitForSeconds(0.1f);
        transform.localPosition = JuiceOnTrayPos;
        timerParent.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        juiceReadyForServe = true;
        StopCoroutine("JuiceTimer");
    }
}
