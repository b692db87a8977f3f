/*
 * Turns a click on an item button into a spawn request for ItemSelectedManager. Item 1 is gated by
 * the tutorial step, and both types are gated by a capacity that depends on the upgrade tier. A
 * bubble pulse plays as feedback whether or not an item is spawned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class ItemSelectionScript : MonoBehaviour
{
    private SoundController _soundController;
    public ItemSelectedManager __itemSelectedManager;
    public string prefKey;
    public int selectItemNum;
    void Start()
    {
        _soundController = FindObjectOfType<SoundController>();
    }

    void OnMouseDown()
    {
        if (!IsClickOverUIElement._instance.IsPointerOverUIObject())
        {
            if (selectItemNum == 1)
            {
                // While the tutorial is unfinished, item 1 responds only at tutorial step 1, and
                // that click also calls ParentDisable. Item 2 has no tutorial gate.
                if (PlayerPrefs.GetInt("TutorialDone") == 0)
                {
                    if (TutorialScript._instance.tutorialCount == 1)
                    {
                        TutorialScript._instance.ParentDisable();
                        itemAdd1();
                    }
                }
                else
                {
                    itemAdd1();
                }   
            }
            else if (selectItemNum == 2)
            {
                itemAdd2();
            }
        }
    }

    public void itemAdd1()
    {
        // At most three items are allowed, and tier L in prefKey allows L + 1 of them. For
        // example, tier 0 allows one item and tier 2 allows three.
        if(__itemSelectedManager.itemSelectionCount1 < 3 && PlayerPrefs.GetInt(prefKey) >= __itemSelectedManager.itemSelectionCount1)
        {
            _soundController.playCookingSound();
            __itemSelectedManager.ItemInstantiate(selectItemNum);
            StartCoroutine(bubbleAnim(gameObject));
        }
        else
        {
            StartCoroutine(bubbleAnim(gameObject));
        }
    }

    public void itemAdd2()
    {
        // This is the same capacity rule as for item 1, applied to itemSelectionCount2.
        if (__itemSelectedManager.itemSelectionCount2 < 3 && PlayerPrefs.GetInt(prefKey) >= __itemSelectedManager.itemSelectionCount2)
        {
            _soundController.playCookingSound();
            __itemSelectedManager.ItemInstantiate(selectItemNum);
            StartCoroutine(bubbleAnim(gameObject));
        }
        else
        {
            StartCoroutine(bubbleAnim(gameObject));
        }
    }

    IEnumerator bubbleAnim(GameObject obj)
    {
        // The button scales to a fixed 1.1 and back to 1, unlike the manager's pulse, which works
        // from the current scale.
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f,
            "scale", new Vector3(1.1f, 1.1f, 1),
            "easeType", iTween.EaseType.linear, "ignoretimescale", true));

        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f,
            "scale", new Vector3(1, 1, 1),
            "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
}
