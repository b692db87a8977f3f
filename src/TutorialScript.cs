/*
 * Steps a first-play tutorial through the Texts hints, using tutorialCount both as the step
 * counter and as the 1-based index of the hint on screen. It starts only while TutorialDone is 0,
 * and shows Texts[0] after 4.2 seconds. After that, calls from elsewhere move it forward:
 * ParentDisable, disableServedItem, juiceFillingDone and burnPopupEnable. Most reshows go through
 * delayparentEnable, which also moves parentMove to the spot for that step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialScript : MonoBehaviour {
    public GameObject[] Texts;
    public GameObject parentObject,parentMove;
    public GameObject CucumberTopping;
    public bool customerBool;
    public bool CustomerEnable;
    public int tutorialCount;
    /// <summary>
    /// Set in Start, so it points to the most recently started instance.
    /// </summary>
    public static TutorialScript _instance;
    public DonutSelection _donutSelection;
    bool isStopBool;
	// Use this for initialization
	void Start () {
        _instance = this;
        if (PlayerPrefs.GetInt("TutorialDone") == 0)
        {
            StartCoroutine(startTutorial());
        }
	
	}
	IEnumerator startTutorial()
    {
        Debug.Log("tutorial");
        yield return new WaitForSeconds(4.2f);
        parentObject.SetActive(true);
        Texts[0].SetActive(true);
        tutorialCount++;
    }
    
    public void disableServedItem()
    {
        // Texts[tutorialCount - 1] is the hint on screen, because the count is incremented after
        // each hint is shown.
        Texts[tutorialCount - 1].SetActive(false);
        parentObject.SetActive(false);
        tutorialCount++;
    }
    public void ParentDisable()
    {
        Debug.Log("tutorial count --" + tutorialCount);
        Texts[tutorialCount - 1].SetActive(false);
        tutorialCount++;
        // At counts 2, 3, 4 and 6 the next hint is reshown after a short delay; at 5 nothing is
        // shown here, leaving the next hint to another call.
        if (tutorialCount == 2)
        {
            StartCoroutine(delayparentEnable());

        }
        else if(tutorialCount == 3)
        {
            StartCoroutine(delayparentEnable());

        }
        else if(tutorialCount == 4)
        {
            StartCoroutine(delayparentEnable());
        }
        else if(tutorialCount == 6)
        {
            StartCoroutine(delayparentEnable());
        }
        else if(tutorialCount == 7)
        {
            Texts[tutorialCount - 2].SetActive(false);
            parentObject.SetActive(false);
            // Saving the flag stops Start from running the tutorial on later loads.
            PlayerPrefs.SetInt("TutorialDone", 1);
            customerBool = false;
           
        }
    }
    public void juiceFillingDone()
    {
        StartCoroutine(delayHint());
    }

    IEnumerator delayHint()
    {
        yield return new WaitForSeconds(8f);
        StartCoroutine(delayparentEnable());
    }
    public void burnPopupEnable()
    {
        StartCoroutine(delayparentEnable());
    }

    IEnumerator delayparentEnable()
    {
        yield return new WaitForSeconds(0.2f);
        // Past step 7 no hint is shown, but the parent is still switched on.
        if(tutorialCount <= 7)
        {
            Texts[tutorialCount - 1].SetActive(true);
        }
        parentObject.SetActive(true);
        if (tutorialCount == 2)
        {
            parentMove.transform.localPosition = new Vector3(-1.47f, 1.66f, 0f);
            
        }
        else if (tutorialCount == 3)
        {
            
            parentMove.transform.localPosition = new Vector3(0f, 0.95f, 0);

        }
        else if (tutorialCount == 4)
        {
            
            // At step 4 the hint moves on by itself after 3 seconds: Texts[3] is swapped for
            // Texts[4], and the count becomes 5.
            parentMove.transform.localPosition = new Vector3(4.2f, 1.69f, 0f);
            yield return new WaitForSeconds(3f);
            Texts[tutorialCount - 1].SetActive(false);
            Texts[tutorialCount].SetActive(true);
            tutorialCount++;
        }
        else if (tutorialCount == 6)
        {
            
            parentMove.transform.localPosition = new Vector3(-2.67f, 2.02f, 0f);
        }
    }
}
