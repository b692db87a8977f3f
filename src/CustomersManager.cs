/*
 * Runs the customer seating and serving loop of a level. Each frame, Update claims the first free
 * seat in availablePointsForCustomers and spawns the next prefab from a rotating id queue there,
 * then waits until canCreateNewCustomer is set true again. When the player finishes a dish,
 * OrderMatching or OrderMatchingWithRecipe finds the first seated customer wanting it and credits
 * coins and served-dish counts to the game manager. The matched order entry is then removed, or,
 * on the customer's last order, the seat is freed and the customer dropped. Seat flags, the
 * customer list and the creation flag are shared state, reset together by
 * resetPointsForNewCustomers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CustomersManager : MonoBehaviour
{
    /// <summary>
    /// Receives the coin, serve, lose and leave counters, and decides level completion or failure.
    /// </summary>
    public GameManagerScript _gameManage;
    public TutorialScript _tutorialScript;
    /// <summary>
    /// Updated with coin and served-dish totals whenever a dish is matched.
    /// </summary>
    public UIControllerScript _UIControllerScript;

    //all customer data
    public GameObject[] customersPrefs;
    //all seats positions
    public Vector3[] customersPoint;
    //all seats avaliablity/unavaliability
    public bool[] availablePointsForCustomers;
    //if yes then gamer will add this customer into his seat
    public bool canCreateNewCustomer;
    //if its is unlimited the overcome to the sitting problem
    public bool unlimitedCustomers;

    /// <summary>
    /// Spawned customers are parented here with worldPositionStays false, so their positions are in
    /// this object's local space.
    /// </summary>
    public GameObject customersParent;

    //it hole the customer sit on available seat by number
    public int EmptySeat;

    /// <summary>
    /// Queue of prefab indices into customersPrefs. CreateCustomer always takes the front entry, so
    /// customers come in the order 0 to 5 and then repeat once the list is refilled. customersPrefs
    /// therefore needs at least six entries.
    /// </summary>
    public List<int> customerList = new List<int>()
    {
    0,
    1,
    2,
    3,
    4,
    5,
    };

    //customers data (ids) to make orders
    public List<List<int>> OrdersCategory1 = new List<List<int>>()
	{
        new List<int>() // pizza                      // 1 pizza         
        {
            // Each inner list holds ids only, and repeated ids count separately (two 1s mean two
            // of that item).
            1,
            1,

        },
        new List<int>() // strawberry                // 1 strawberry            
        {
            2,
        },

        new List<int>()  // banana                     // 1 pizza 1 banana            
        {
            2,
            1
        },
        new List<int>()   //MixBerry                  //2 pizza 1 straw orange         
        {
            1,
            1,
            2
        },
        new List<int>()   //DualFruitSmash            //1 pizza straw banana          
        {
            2,
            1,
            2
        },
		new List<int>() //1SpinachPie                  //1 pizza straw banana  orange  
		{
            1,
            1,
            2,
            3
        },
        new List<int>() //2SpinachPie                  //2 pizza straw banana orange  
		{
            2,
            1,
            2,
            3
        },
		new List<int>()//Charlie's Special             //all four
		{
            8
        }
    };


    public List<List<int>> OrdersCategory2 = new List<List<int>>()
	{
		//Category 2
		new List<int>() // olive                      //1 cheese 1 simple pizza 
		{
			1,//cheese
			1
		},
		new List<int>() // mashroom                //cheese
		{
			2
		},
		new List<int>()//Cheese Pizza              // 1 cheese Burger Patty
		{
			2,//cheese
			1,
		},
		new List<int>() //tomato burger patty     // 1 pizza cheese 
		{
			1,
			2
		},
		new List<int>()//Stacked Cheese Burger     // 1 simple pizza 2 cheese Burger Patty
		{
			2,
			2
		},
		new List<int>()//Liouis                    //1 pizza 1 cheese 1 burger 1 olive
		{
			1,
			1,
			2,
			3
		},
		new List<int>()//Classic CB                //1 pizza 1 cheese 2 burger 1 olive
		{
			2,
			1,
			2,
			3
		}
    };

	public List<List<int>> OrdersCategoryPizza = new List<List<int>>()
	{

		//// Category toping
		new List<int>() // mushroom                 
		{
			1,
			1,
			2
		},
		new List<int>() // olive       
		{
			2
		},
		new List<int>()////basil                     
		{
			2,
			1,
			2
		},
		new List<int>() //onion               
		{
			1,
			1,
			2,
			3
		},
		new List<int>()//tomato                    
		{
			2,
			1,
			2,
			3
		},
		new List<int>()//PepperoniPie                    
		{
			1,
			1,
			2,
			3,
			4
		},
		new List<int>()//MeatLover                    
		{
			2,
			1,
			2,
			3,
			4
		},
		new List<int>()//HotMess                    
		{
			1,
			1,
			2,
			3,
			5
		},
		new List<int>()//Lighting Spark                  
		{
			2,
			1,
			2,
			3,
			5
		},
		new List<int>()                           
		{
		1,
			1,
			2,
			3,
			6
		},
		new List<int>() //MushroomInsanity                     
		{
			2,
			1,
			2,
			3,
			6
		},
		///----------tutorial orders ------
		new List<int>()// for making tutorial
		{
			8
		},

	};

	/// <summary>
	/// The only customers the matching methods consider. Entries are looked up by position and
	/// removed when served or through ResetPointsForNext.
	/// </summary>
	public List<CustomerControll> CurrentlyAvailableCustomers = new List<CustomerControll>();

	/// <summary>
	/// Running total, only ever increased by starsADD.
	/// </summary>
	public int totalEarnedStars = 0;

    public GameObject coinsParticles, bottomAnchor;

    #region global methods

    /// <summary>
    /// Total_Customers of -1 marks a level with no customer limit. The customersCount and
    /// LeaveCustomersCount checks are then skipped.
    /// </summary>
    void Start()
    {
        //for events (Static)
        if (GameManagerScript.Total_Customers == -1)
        {
            //make unlimited customers
            unlimitedCustomers = true;
        }
    }

    //all points reset for new customer on seat
    public void resetPointsForNewCustomers()
    {
        // Frees every seat, whatever state it was in.
        for (int i = 0; i < customersPoint.Length; i++)
        {
            if (availablePointsForCustomers[i] == false)
            {
                availablePointsForCustomers[i] = true;
            }
        }
        // Re-enables spawning so Update can fill the freed seats on the following frames.
        canCreateNewCustomer = true;

        //clear customers list
        CurrentlyAvailableCustomers.Clear();
    }

    #endregion global methods


    //check seat
    bool checkSeatAvailablity()
    {
        // Takes the lowest-index free seat. The seat is marked taken here, before the caller
        // decides whether to spawn a customer, and it stays taken if no customer is created.
        for (int i = 0; i < customersPoint.Length; i++)
        {
            if (availablePointsForCustomers[i] == true)
            {
                availablePointsForCustomers[i] = false;
                // CheckSpaceForCustomers reads the claimed seat from this field straight after the
                // call.
                EmptySeat = i;
                return true;
            }
        }
        return false;
    }

    void Update()
    {
        // While the tutorial is unfinished, spawning ignores pause. It is gated by the tutorial's
        // customerBool, which is set true here so only one customer is made until that flag is
        // cleared again.
        if (PlayerPrefs.GetInt("TutorialDone") == 0)
        {
            if (TutorialScript._instance.customerBool == false && canCreateNewCustomer == true)
            {
                TutorialScript._instance.customerBool = true;

                CheckSpaceForCustomers();
            }
        }
        else if (GameManagerScript.PauseGameplay == false && canCreateNewCustomer == true)
        {
            // Normal play spawns at most one customer per frame. CreateCustomer clears
            // canCreateNewCustomer, so in practice only one is made until that flag is set true
            // again.
            CheckSpaceForCustomers();
        }
    }

    public void setCustomersText()
    {
        _UIControllerScript.setCustomersServe();
    }

    void CheckSpaceForCustomers()
    {
        // The seat claim happens first, so with a limited level and customersCount at 0 a seat is
        // still claimed.
        if (checkSeatAvailablity())
        {
            if (unlimitedCustomers)
            {
                CreateCustomer(EmptySeat);
            }
            else
            {
                if (_gameManage.customersCount > 0)
                {
                    CreateCustomer(EmptySeat);
                }
            }
        }
    }
    public void customerHandleCount()
    {
        // Only increments the manager's counter; nothing else here reads it.
        _gameManage.customerHandle += 1;
    }

    public void IsLastCustomerLeave()
    {
        // customerServe grows on every call, in both limited and unlimited levels.
        _gameManage.customerServe += 1;

        if (!unlimitedCustomers)
        {
            _gameManage.LeaveCustomersCount -= 1;

            // Only an exact 0 triggers the level check, so it fires once as the count passes
            // through zero.
            if (_gameManage.LeaveCustomersCount == 0)
            {
                _gameManage.checkLevelInfo();
            }

        }

    }

    public void starsADD(int value)
    {
        totalEarnedStars += value;
    }

    //create new customer
    void CreateCustomer(int seatIndex)
    {
        // Blocks further spawning from Update until something sets the flag true again.
        canCreateNewCustomer = false;

        //random selcetion of customer
        int random_customer;
        int customerListCount = customerList.Count;

        // The front entry is always used, despite the variable's name. An empty queue is refilled
        // with 0 to 5, so the cycle restarts at prefab 0.
        if (customerListCount > 0)
        {
            random_customer = customerList[0];
        }
        else
        {
            customerList = new List<int>() { 0, 1, 2,  3, 4, 5};
            random_customer = customerList[0];
        }

        // Remove deletes the first occurrence, which is the front entry just read.
        customerList.Remove(random_customer);

        //get customer gameobject
        GameObject _customerPrefab = customersPrefs[random_customer];

        Vector3 currentCustomerPoint = customersPoint[seatIndex];

        GameObject _customerInstantiated = Instantiate(_customerPrefab);
        // The prefab is placed under customersParent keeping its local transform. The customer is
        // then handed its seat index and target point, and moves there itself.
        _customerInstantiated.transform.SetParent(customersParent.transform, false);
        CustomerControll _customerControl = _customerInstantiated.GetComponent<CustomerControll>();
        _customerControl.mySeat = seatIndex;
        _customerControl.destination = currentCustomerPoint;
    }

    public void ResetPointsForNext(int current_seat, CustomerControll _customerControll)
    {
        // Frees the seat and drops the customer from the matching list. Used when a customer
        // leaves without being fully served.
        availablePointsForCustomers[current_seat] = true;
        CurrentlyAvailableCustomers.Remove(_customerControll);
    }

    IEnumerator coinsAnim(Vector3 customerPos)
    {
        // Two 0.3 s waits: the coin sprite appears after the first, and after the second it is
        // hidden and its child particle plays.
        yield return new WaitForSeconds(0.3f);

        GameObject coins_par = Instantiate(coinsParticles);
        coins_par.transform.SetParent(bottomAnchor.transform, false);
        // customerPos is the customer's localPosition, applied as a local position under
        // bottomAnchor, 0.3 units lower and at z 0.
        coins_par.transform.localPosition = new Vector3(customerPos.x, customerPos.y - 0.3f, 0);

        yield return new WaitForSeconds(0.3f);

        coins_par.GetComponent<SpriteRenderer>().enabled = false;
        coins_par.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
        // The particle object is destroyed 1 s after it starts playing.
        Destroy(coins_par, 1);
    }

    /// <summary>
    /// Compares the prepared items with one order's ordersHave as a multiset: same count, and each
    /// expected id found and removed once from a copy. Example: prepared {1,2,1} against {1,1,2}
    /// takes out 1, 1 and 2, leaving the copy empty, so it matches. Prepared {1,2,2} finds no
    /// second 1 and returns false.
    /// </summary>
    public bool OrderMatchWithCustomers(List<int> orderInList, int customerNum, int customerOrderNum) //return order and customer number and its original number in order list
    {
        List<int> OrderCopy = new List<int>();
        // Removing from a copy keeps the caller's list unchanged, because it is tested against
        // many customers.
        OrderCopy.AddRange(orderInList); // a copy of order is to prevent problem while removing items

        int RecipesInDish = CurrentlyAvailableCustomers[customerNum]._customerOrder[customerOrderNum].ordersHave.Count; //have this many number of recipes in the dish
        bool matchProcess = false;

        if (OrderCopy.Count == RecipesInDish)
        {
            for (int RecipeValue = 0; RecipeValue < RecipesInDish; RecipeValue++) //to become that item it needs many numer of that recipes
            {
                if (OrderCopy.Contains(CurrentlyAvailableCustomers[customerNum]._customerOrder[customerOrderNum].ordersHave[RecipeValue]))
                {
                    OrderCopy.Remove(CurrentlyAvailableCustomers[customerNum]._customerOrder[customerOrderNum].ordersHave[RecipeValue]);
                    Debug.Log("RecipeValue Removed == " + CurrentlyAvailableCustomers[customerNum]._customerOrder[customerOrderNum].ordersHave[RecipeValue]);
                    // matchProcess only turns true once an item is removed, so an empty order
                    // against an empty ordersHave returns false.
                    matchProcess = true;
                }
                else
                    return false; // this means not all orders were done by player in this dish
            }
            return matchProcess;
        }
        else
            return false;
    }


    /// <summary>
    /// Serves a combined dish to the first seated customer, in list order, whose order matches the
    /// prepared items; later customers are never checked once one matches. The dish object is
    /// shown, flown to the customer by iTween over 0.35 s, and the order's icon is hidden after 0.3
    /// s.
    /// </summary>
    public bool OrderMatchingWithRecipe(List<int> item_list, GameObject obj)
	{
        for (int customerValue = 0; customerValue < CurrentlyAvailableCustomers.Count; customerValue++)
        {
			// The count is cached, but this is safe because the method returns right after
			// changing any list.
			int customerOrdersCount = CurrentlyAvailableCustomers[customerValue].ordersList.Count;

			for (int customerOrderValue = 0; customerOrderValue < customerOrdersCount; customerOrderValue++)
			{
                if (CurrentlyAvailableCustomers[customerValue].isOnSeat == true && OrderMatchWithCustomers(item_list, customerValue, customerOrderValue)) //check if customer is on seat
				{
                    obj.SetActive(true);
                    coinsCount(CurrentlyAvailableCustomers[customerValue].ordersList[customerOrderValue]);
                    ServeDishesADD();

                    //orders done after matching
                    int itemNumber;
                    // orderIndex maps the order's current position to its original slot in
                    // orderItems. orderItems is never trimmed, so the stored index stays valid
                    // after earlier orders are removed.
                    itemNumber = CurrentlyAvailableCustomers[customerValue].orderIndex[customerOrderValue];

                    //game objects of orders done
                    GameObject itemOrder = CurrentlyAvailableCustomers[customerValue].orderItems[itemNumber].gameObject;
                    GameObject customerObj = CurrentlyAvailableCustomers[customerValue].gameObject;

                    iTween.MoveTo(obj.gameObject, iTween.Hash("time", 0.35f, "position", customerObj.transform.position, "easeType", iTween.EaseType.easeInBack, "islocal", false));
                    StartCoroutine(disableOrders(itemOrder, obj));
                    // On the last remaining order the customer is finished: ServeDone runs, coins
                    // animate, the seat is freed and the customer leaves the matching list.
                    if (customerOrdersCount == 1)
                    {
                        CurrentlyAvailableCustomers[customerValue].ServeDone();
                        StartCoroutine(coinsAnim(CurrentlyAvailableCustomers[customerValue].transform.localPosition));
                        availablePointsForCustomers[CurrentlyAvailableCustomers[customerValue].mySeat] = true;
                        CurrentlyAvailableCustomers.RemoveAt(customerValue);
                    }
                    else
                    {
                        // ordersList, _customerOrder and orderIndex are parallel lists and must
                        // lose the same index together, or later matches would pair the wrong
                        // entries.
                        CurrentlyAvailableCustomers[customerValue].ordersList.RemoveAt(customerOrderValue);
                        CurrentlyAvailableCustomers[customerValue]._customerOrder.RemoveAt(customerOrderValue);
                        CurrentlyAvailableCustomers[customerValue].orderIndex.RemoveAt(customerOrderValue);

                    }
                    return true;
                }
            }
        }
        return false;
    }


    /// <summary>
    /// Same flow as OrderMatchingWithRecipe, but a dish matches when its single id equals an entry
    /// in ordersList, not by comparing item lists.
    /// </summary>
    public bool OrderMatching(int order_match, GameObject obj)
    {
		for (int customerValue = 0; customerValue < CurrentlyAvailableCustomers.Count; customerValue++)
        {
			int customerOrdersCount = CurrentlyAvailableCustomers[customerValue].ordersList.Count;

			for (int customerOrderValue = 0; customerOrderValue < customerOrdersCount; customerOrderValue++)
			{
                if ((CurrentlyAvailableCustomers[customerValue].isOnSeat == true) && (CurrentlyAvailableCustomers[customerValue].ordersList[customerOrderValue] == order_match))
                {
                    obj.SetActive(true);
                    coinsCount(CurrentlyAvailableCustomers[customerValue].ordersList[customerOrderValue]);
                    ServeDishesADD();

                    //orders done after matching
                    int itemNumber;
                    itemNumber = CurrentlyAvailableCustomers[customerValue].orderIndex[customerOrderValue];

                    //game objects of orders done
                    GameObject itemOrder = CurrentlyAvailableCustomers[customerValue].orderItems[itemNumber].gameObject;
                    GameObject customerObj = CurrentlyAvailableCustomers[customerValue].gameObject;

                    iTween.MoveTo(obj.gameObject, iTween.Hash("time", 0.35f, "position", customerObj.transform.position, "easeType", iTween.EaseType.easeInBack, "islocal", false));
                    StartCoroutine(disableOrders(itemOrder, obj));
                    if (customerOrdersCount == 1)
                    {
                        // The customer's localPosition is passed by value here, so later movement
                        // of the customer does not shift the coin effect.
                        StartCoroutine(coinsAnim(CurrentlyAvailableCustomers[customerValue].transform.localPosition));
                        CurrentlyAvailableCustomers[customerValue].ServeDone();
                        availablePointsForCustomers[CurrentlyAvailableCustomers[customerValue].mySeat] = true;
                        CurrentlyAvailableCustomers.RemoveAt(customerValue);
                    }
                    else
                    {
                        CurrentlyAvailableCustomers[customerValue].ordersList.RemoveAt(customerOrderValue);
                        CurrentlyAvailableCustomers[customerValue]._customerOrder.RemoveAt(customerOrderValue);
                        CurrentlyAvailableCustomers[customerValue].orderIndex.RemoveAt(customerOrderValue);
                    }
                    return true;
                }
            }
        }
        return false;
    }

    IEnumerator disableOrders(GameObject order_item, GameObject anim_item)
    {
        // The 0.3 s delay roughly lines up with the 0.35 s flight, so the icon disappears as the
        // dish arrives.
        yield return new WaitForSeconds(0.3f);
        order_item.SetActive(false);
    }

    //dishes with cost task
	void coinsCount(int RecipeID)
	{
		// Any category other than 1 or 2 earns 0 coins.
		int recipeCoinsWithOutTip = 0;
		// pizza
		if (GameManagerScript.categoryNum == 1)
		{
			recipeCoinsWithOutTip = _gameManage.pizzaRecipeCoins(RecipeID);
		}
		// piza & toping
		else if (GameManagerScript.categoryNum == 2)
		{
			recipeCoinsWithOutTip = _gameManage.PastaRecipeCoins(RecipeID);
		}

		// The tip is a quarter of the base price, rounded down by integer division. Example: 10
		// coins gives a tip of 2 and a total of 12; 3 coins gives no tip.
		int tipForDish = recipeCoinsWithOutTip / 4;
		int totalCost = recipeCoinsWithOutTip + tipForDish;

		_gameManage.CoinsWithOutTip += recipeCoinsWithOutTip;
		_gameManage.CoinTips += tipForDish;

		// Base price and tip are tracked separately on the manager, while the static level total
		// gets both combined.
		GameManagerScript.coinsInLevels += totalCost;

		_UIControllerScript.setCoinsEarned(GameManagerScript.coinsInLevels);

	}

    //set customer served
    void ServeDishesADD()
    {
        _gameManage.serveDishesInLevels += 1;

        // The UI is refreshed with the new total straight after it is incremented.
        _UIControllerScript.setServeDishesText(_gameManage.serveDishesInLevels);
    }

    //like add customer
    public void LikesCustomersADD()
    {
        _gameManage.checkLikesCustomers();
    }

    //lose customer
    public void loseCustomersADD(Vector3 hintPosition)
    {
        // The count is raised before the failure check, so LoseCustomersLevelFailed sees the
        // updated number.
        _gameManage.LoseCustomersCount += 1;

        _gameManage.LoseCustomersLevelFailed(hintPosition);
    }

    //leave customers
    public void leaveCustomers()
    {
        // Tells every customer still in the matching list to leave.
        for (int i = 0; i < CurrentlyAvailableCustomers.Count; i++)
        {
            //customer will leave here
            CurrentlyAvailableCustomers[i].LeaveNow();
        }
    }

    public void tutorialJuice()
    {
        print("customer manager jucie");
        // Passes the tutorial's juice step on to the game manager.
        _gameManage.strawberryJuiceStart();
    }

}
