/*
 * Owns the three stove slots for sausages. sausgeInstantiate spawns the prefab as a child, puts it
 * in the first free slot and stores that slot on its SausageCookedScript; readyBunCheck moves a
 * cooked sausage onto the first bun without a patty and frees its slot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SausageManagerScript : MonoBehaviour
{
    //sausageBunManager
    public BurgerManagerScript _sausageBunManager;
    public Vector3[] points;
    public int sausageCount;
    public GameObject sausagePref;
    public bool[] sausageSlotBool;

    void Start()
    {
        
    }

    public void sausgeInstantiate()
    {
        GameObject go = Instantiate(sausagePref);
        go.transform.SetParent(this.transform, false);
        StartCoroutine(bubbleAnim(go));

        SausageCookedScript scr = go.GetComponent<SausageCookedScript>();
        // Only the first three slots are scanned; if none is free the new sausage keeps its prefab
        // position with no slot and the count is unchanged, which SausageSelection avoids by
        // requiring fewer than three sausages.
        for (int r = 0; r < 3; r++)
        {
            if (!sausageSlotBool[r])
            {
                sausageSlotBool[r] = true;
                go.transform.localPosition = points[r];
                scr.PositionNum = r;
                scr.arrayIndex = r;
                sausageCount++;
                break;
            }
        }
    }
    //sausageBunManager
    public void readyBunCheck(GameObject obj)
    {
        // With no bun free of a patty nothing happens and the sausage stays on its stove slot.
        if (_sausageBunManager.AllReadyBunItems.Count > 0)
        {
            for (int i = 0; i < _sausageBunManager.AllReadyBunItems.Count; i++)
            {
                if (!_sausageBunManager.AllReadyBunItems[i].isPattyExist)
                {
                    _sausageBunManager.AllReadyBunItems[i].isPattyExist = true;
                    _sausageBunManager.AllReadyBunItems[i].transform.GetChild(2).gameObject.SetActive(true);
                    StartCoroutine(bubbleAnim(_sausageBunManager.AllReadyBunItems[i].gameObject));
                    _sausageBunManager.AllReadyBunItems[i].recipID = 3;
                    int index = obj.GetComponent<SausageCookedScript>().arrayIndex;
                    sausageSlotBool[index] = false;
                    sausageCount--;
                    Destroy(obj.gameObject);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Pulses relative to the current scale, +0.1 on x and y, then back, so scaled objects keep
    /// their size.
    /// </summary>
    IEnumerator bubbleAnim(GameObject obj)
    {
        Vector3 currentScale = obj.transform.localScale;
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(currentScale.x + 0.1f, currentScale.y + 0.1f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(currentScale.x, currentScale.y, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
}
