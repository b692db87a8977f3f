/*
 * Drives one customer from spawn to exit. Start builds one to three random orders for the current
 * category and shows their sprites, while GoToSeat walks the customer right from x = -10 to
 * destination.x, pops the order bubble and starts PatienceBar. The countdown and mood read static
 * flags on GameManagerScript and are frozen while the tutorial is unfinished. Running out of
 * patience or ServeDone ends in Leave, which walks the customer to x = 10, notifies
 * CustomersManager and destroys the object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CustomerControll : MonoBehaviour
{
    TutorialScript _tutorialScript;
    LevelTaskReadXml _TaskReadXml;
    float speed = 4.0f;
    float moveOutSpeed = 6.0f;
    bool isCustomerAdd = false;
    bool isLeaving = false;
    public bool isOnSeat = false;
    public int mySeat;
    public GameObject patienceBarFG;
    public GameObject patienceBarBG;
    public GameObject likesIcon;
    public float leaveTime = 0;
    public float creationTime;
    public float customerPatience;
    public float currentCustomerPatience;
    public Vector3 startingPosition;
    public Vector3 destination;
    /// <summary>
    /// Random 0–1 phase offset for the walking bob, so customers spawned together do not bob in
    /// step.
    /// </summary>
    float timeVarience;
    CustomersManager _customerManager;
    /// <summary>
    /// ordersList holds 1-based recipe numbers, orderIndex the orderItems slot each order uses, and
    /// _customerOrder a copied ingredient list per order; Init appends to all three in step, so
    /// matching indices describe the same order.
    /// </summary>
    public List<int> ordersList = new List<int>();
    public List<int> orderIndex = new List<int>();
    public List<CustomerOrder> _customerOrder = new List<CustomerOrder>();
    
    public int customerSideReq;

    [Serializable]
    public class CustomerOrder
    {
        public List<int> ordersHave = new List<int>();
    }

    /// <summary>
    /// Pool for the first order; it lacks 2, which the second order always takes, so the first two
    /// orders differ.
    /// </summary>
    public  int[] Arrayitem1 = new int[] { 1, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };

    public GameObject popup;
    public GameObject[] orderItems;

    public Sprite HappySpr;
    public Sprite AngrySpr;
    public GameObject expression;

    public GameObject Eyeblink;

    private SpriteRenderer expSpriteRenderer;

    public float yPos;
    bool isAngry;
    public bool stopCurrentCustomerPatience;

    // Use this for initialization
    void Awake()
    {
        isOnSeat = false;
        isCustomerAdd = false;
        leaveTime = 0;
        isLeaving = false;
        creationTime = Time.time;
        transform.localPosition = new Vector3(-10, yPos, 0);
        startingPosition = transform.localPosition;
        expSpriteRenderer = expression.GetComponent<SpriteRenderer>();
        patienceBarFG.GetComponent<SpriteRenderer>().color = Color.green;
        // A missing TutorialDone key reads as 0, so on a fresh install this customer's patience is
        // frozen during the tutorial.
        if(PlayerPrefs.GetInt("TutorialDone") == 0)
        {
            stopCurrentCustomerPatience = true;
        }
    }

    // Use this for initialization
    void Start()
    {
        _tutorialScript = FindObjectOfType<TutorialScript>();
        _TaskReadXml = FindObjectOfType<LevelTaskReadXml>();
        _customerManager = FindObjectOfType<CustomersManager>();
        currentCustomerPatience = customerPatience;
        // Total_Likes of -1 marks a level without likes; any other value shows the like icon,
        // which ServeDone later shrinks away.
        if(GameManagerScript.Total_Likes != -1)
        {
            likesIcon.SetActive(true);
        }
        Init();
        StartCoroutine(GoToSeat());
    }

    private void Update()
    {
        UpdateCustomerMood();
    }

    void UpdateCustomerMood()
    {
        // Turns angry once, at a third of full patience: with 30 s of patience this fires when 10
        // s remain; once isLeaving is set during the walk out it no longer switches.
        if (!isLeaving && currentCustomerPatience <= customerPatience / 3f && !isAngry)
        {
            patienceBarFG.GetComponent<SpriteRenderer>().color = Color.red;
            isAngry = true;
            expressionEnable();
            expSpriteRenderer.sprite = AngrySpr;
        }
    }

    IEnumerator PatienceBar()
    {
        // Runs one step per frame; while paused, globally stopped or frozen, the countdown holds
        // but the loop keeps yielding, so a served customer stays here until the object is
        // destroyed.
        while (currentCustomerPatience > 0)
        {
            if (!GameManagerScript.PauseGameplay && !GameManagerScript.stopCustomerTime && !stopCurrentCustomerPatience)
            {
                currentCustomerPatience -= Time.deltaTime;
                // Shrinks the bar's y scale by 1/customerPatience per second, a total drop of 1
                // over full patience; with 20 s of patience and a 0.02 s frame the step is 0.001.
                patienceBarFG.transform.localScale = new Vector3(patienceBarFG.transform.localScale.x, patienceBarFG.transform.localScale.y - ((1 / customerPatience) * Time.deltaTime), patienceBarFG.transform.localScale.z);
            }

            yield return 0;
        }

        if (currentCustomerPatience <= 0)
        {
            patienceBarBG.GetComponent<Renderer>().enabled = false;
            // When DontLose is not -1, only loseCustomersADD is told this customer's position and
            // Leave is not started here; otherwise ResetPointsForNext frees the seat first, then
            // the customer leaves.
            if(GameManagerScript.DontLose != -1) { _customerManager.loseCustomersADD(transform.position); }
            else
            {
                _customerManager.ResetPointsForNext(mySeat, this);
                LeaveNow();
            }
        }
    }

    /// <summary>
    /// Appends a CustomerOrder holding an element-by-element copy of the manager's ingredient list
    /// at orderItemIndex: category 1 reads OrdersCategoryPizza, categories 2 and 4 read
    /// OrdersCategory2, any other leaves it empty. Callers pass recipe number minus one, so recipe
    /// 3 copies entry 2.
    /// </summary>
    void CopyListToOtherList(int orderItemIndex)
    {
        _customerOrder.Add(new CustomerOrder());
        int recentCustIndex = _customerOrder.Count - 1;

        if (GameManagerScript.categoryNum == 1)
        {
            for (int i = 0; i < _customerManager.OrdersCategoryPizza[orderItemIndex].Count; i++)
            {
                _customerOrder[recentCustIndex].ordersHave.Add(_customerManager.OrdersCategoryPizza[orderItemIndex][i]);
            }
        }
        else if(GameManagerScript.categoryNum == 2)
        {
            for (int i = 0; i < _customerManager.OrdersCategory2[orderItemIndex].Count; i++)
            {
                _customerOrder[recentCustIndex].ordersHave.Add(_customerManager.OrdersCategory2[orderItemIndex][i]);
            }
        }
        else if (GameManagerScript.categoryNum == 4)
        {
            for (int i = 0; i < _customerManager.OrdersCategory2[orderItemIndex].Count; i++)
            {
                _customerOrder[recentCustIndex].ordersHave.Add(_customerManager.OrdersCategory2[orderItemIndex][i]);
            }
        }
    }

    /// <summary>
    /// Chooses orders by category and tutorial state; categories other than 1 and 2 get none. Each
    /// order's sprite, recipe number, ingredient copy and slot are added together so the lists stay
    /// aligned.
    /// </summary>
    void Init()
    {
        int levelT = GameManagerScript.currentLevel;
        if (GameManagerScript.categoryNum == 1)
        {
            if(PlayerPrefs.GetInt("TutorialDone") == 0)
            {
                // The tutorial always serves a single order: recipe 1 at tutorial step 0, recipe 2
                // at step 6 after the manager's tutorialJuice call, otherwise 1 or 2 at random.
                int count = 1;
                for (int x = 0; x < count; x++)
                {
                    int orderCalculate = 0;
                    Debug.Log("count tutorial== " + TutorialScript._instance.tutorialCount);
                    if (TutorialScript._instance.tutorialCount == 0)
                    {
                        orderCalculate = 1;
                    }
                    else if (TutorialScript._instance.tutorialCount == 6)
                    {
                        _customerManager.tutorialJuice();
                        orderCalculate = 2;
                    }
                    else
                    {
                        orderCalculate = UnityEngine.Random.Range(1, 3);
                    }
                    orderItems[x].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("PizzaRecipeOrders/Order" + orderCalculate);
                    orderItems[x].SetActive(true);
                    ordersList.Add(orderCalculate);
                    CopyListToOtherList(orderCalculate - 1);
                    orderIndex.Add(x);
                }
            }
            else
            {
                // One to three orders, reduced to one or two on levels up to 2; orderItems needs
                // at least three entries.
                int count = UnityEngine.Random.Range(1, 4);
                if(levelT <= 2)
                {
                    count = UnityEngine.Random.Range(1, 3);
                }
                for (int x = 0; x < count; x++)
                {
                    int orderCalculate = 0;
                    if (x == 0)
                    {
                        // Index runs from 0 to limit-2: with RecipesCategory1Limit 5 the index is
                        // 0–3, giving recipe 1, 3, 4 or 5.
                        orderCalculate = Arrayitem1[UnityEngine.Random.Range(0, _TaskReadXml.RecipesCategory1Limit - 1)];
                    }


                    else if (x == 1)
                    {
                        orderCalculate = 2;

                    }

                    else if (x == 2)
                    {
                        orderCalculate = UnityEngine.Random.Range(1, _TaskReadXml.RecipesCategory1Limit + 1);
                    }
                    // Loads the order picture from a Resources path built from the recipe number,
                    // e.g. PizzaRecipeOrders/Order3.
                    orderItems[x].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("PizzaRecipeOrders/Order" + (orderCalculate));
                    orderItems[x].SetActive(true);
                    ordersList.Add(orderCalculate);
                    CopyListToOtherList(orderCalculate - 1);
                    orderIndex.Add(x);
                }
            }

            
        }
        else if (GameManagerScript.categoryNum == 2)
        {
            int count = UnityEngine.Random.Range(1, 4);
            if(levelT <= 12)
            {
                count = UnityEngine.Random.Range(1, 3);
            }
            for (int x = 0; x < count; x++)
            {
                int orderCalculate = 0;
                if (x == 0)
                {
                    orderCalculate = Arrayitem1[UnityEngine.Random.Range(0, _TaskReadXml.RecipesCategory2Limit - 1)];
                }
                else if (x == 1)
                {
                    orderCalculate = 2;

                }

                else if (x == 2)
                {
                    orderCalculate = UnityEngine.Random.Range(1, _TaskReadXml.RecipesCategory2Limit + 1);
                }
                orderItems[x].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("PastaRecipeOrders/Order" + (orderCalculate));
                orderItems[x].SetActive(true);
                ordersList.Add(orderCalculate);
                CopyListToOtherList(orderCalculate - 1);
                orderIndex.Add(x);
            }
        }
    }

    /// <summary>
    /// Walks right at speed units per second until world x reaches destination.x; while paused it
    /// neither moves nor arrives but keeps yielding. The first frame registers this customer in
    /// CurrentlyAvailableCustomers, guarded by isCustomerAdd so it is added once.
    /// </summary>
    IEnumerator GoToSeat()
    {
        timeVarience = UnityEngine.Random.value;
        while (!isOnSeat)
        {
            if (!isCustomerAdd)
            {
                isCustomerAdd = true;
                _customerManager.CurrentlyAvailableCustomers.Add(this);
            }

            if (!GameManagerScript.PauseGameplay)
            {
                // Bob height is sin((time + offset) × 10) / 8, so y swings up to 0.125 above and
                // below the base.
                transform.position = new Vector3(transform.position.x + Time.deltaTime * speed, startingPosition.y + Mathf.Sin((Time.time + timeVarience) * 10) / 8, transform.position.z);

                if (transform.position.x >= destination.x)
                {
                    isOnSeat = true;
                    GetComponent<SpriteRenderer>().sortingLayerName = "Default";
                    expSpriteRenderer.sortingLayerName = "Default";
                    Eyeblink.GetComponent<SpriteRenderer>().sortingLayerName = "Default";
                    _customerManager.canCreateNewCustomer = true;
                    transform.position = new Vector3(transform.position.x, startingPosition.y, transform.position.z);
                    iTween.ScaleTo(popup.gameObject, iTween.Hash("time", 0.3f, "scale", Vector3.one, "easeType", iTween.EaseType.easeOutBack));
                    _customerManager.setCustomersText();
                    // Waits out the 0.3 s bubble tween so patience starts draining only once the
                    // order is fully shown.
                    yield return new WaitForSeconds(0.3f);
                    StartCoroutine(PatienceBar());

                    yield break;
                }
            }

            yield return 0;
        }
    }

    void expressionEnable()
    {
        Eyeblink.SetActive(false);
        expression.SetActive(true);
    }

    /// <summary>
    /// Freezes the countdown, then leaves. Stars come from remaining patience in every case; in
    /// likes mode the happy face and a like need at least half patience left, e.g. 14 of 30 s gives
    /// two stars but no like.
    /// </summary>
    public void ServeDone()
    {
        stopCurrentCustomerPatience = true;
        _customerManager.customerHandleCount();
        if(GameManagerScript.Total_Likes == -1)
        {
            expressionEnable();
            expSpriteRenderer.sprite = HappySpr;
            starsFind();
        }
        else
        {
            starsFind();
            if (currentCustomerPatience >= (customerPatience / 2))
            {
                iTween.ScaleTo(likesIcon.gameObject, iTween.Hash("time", 0.3f, "delay", 0.1f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBack));
                expressionEnable();
                expSpriteRenderer.sprite = HappySpr;
                _customerManager.LikesCustomersADD();
            }
        }
        LeaveNow();
    }

    /// <summary>
    /// Awards stars by thirds of full patience: with 30 s, above 20 gives 3, above 10 gives 2,
    /// above 0 gives 1, and none at zero.
    /// </summary>
    void starsFind()
    {
        float patienceDevide = (customerPatience / 3);
        if (currentCustomerPatience > patienceDevide * 2)
        {
            _customerManager.starsADD(3);
        }
        else if (currentCustomerPatience > patienceDevide)
        {
            _customerManager.starsADD(2);
        }
        else if (currentCustomerPatience > 0)
        {
            _customerManager.starsADD(1);
        }
    }

    public void LeaveNow()
    {
        StartCoroutine(Leave());
    }

    /// <summary>
    /// If LeaveNow is called again, both coroutines repeat the waits and tweens, but the isLeaving
    /// check after them lets only the first walk out.
    /// </summary>
    IEnumerator Leave()
    {
        if (PlayerPrefs.GetInt("TutorialDone") == 0)
        {
            if (!TutorialScript._instance.CustomerEnable)
            {
                TutorialScript._instance.CustomerEnable = true;
                TutorialScript._instance.customerBool = false;
            }
        }
        yield return new WaitForSeconds(0.5f);

        iTween.ScaleTo(popup.gameObject, iTween.Hash("time", 0.3f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBack));
        GetComponent<SpriteRenderer>().sortingLayerName = "CustomerOut";
        expSpriteRenderer.sortingLayerName = "CustomerOut";
        Eyeblink.GetComponent<SpriteRenderer>().sortingLayerName = "CustomerOut";
        yield return new WaitForSeconds(1.5f);

        if (isLeaving)
            yield break;
        isLeaving = true;
        // Walks right at moveOutSpeed, 6 units per second, bobbing 0.25 lower than on the way in,
        // until x reaches 10; IsLastCustomerLeave is called before the object is destroyed.
        while (transform.position.x < 10)
        {
            transform.position = new Vector3(transform.position.x + Time.deltaTime * moveOutSpeed, startingPosition.y - 0.25f + Mathf.Sin(Time.time * 10) / 8, transform.position.z);

            if (transform.position.x >= 10)
            {
                _customerManager.IsLastCustomerLeave();
                Destroy(gameObject);
                yield break;
            }

            yield return 0;
        }
    }
}
