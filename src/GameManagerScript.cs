using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
#if UNITY_ANALYTICS
using UnityEngine.Analytics;
#endif


public class GameManagerScript : MonoBehaviour
	
{

	public static int currentLevel=1;
	public static int categoryNum=1;
	public static int[] StarsArray =new int[60];

	public UIControllerScript _uiControllerScript;
	public BoostManagerScript _boostManagerScript;
	public CustomersManager _customerManager;
	private LevelTaskReadXml _TaskReadXml;

	private SoundController _soundController;

	public bool LevelEnd=false;

    public GameObject strawberry, kiwi, Mango;


	public int customersCount;
	public int customerServe;
	public int customerHandle;
	public int LoseCustomersCount;
	public int LeaveCustomersCount;

	public int serveDishesInLevels;
	public int ServeDishesCount;

	public int LikesCustomersCount;
	public int LikesCustomersInLevels;
	public float timerCountInSec;
	public static int coinsInLevels;
	public int CoinTips;
	public int CoinsWithOutTip;


    public static int[] Target_CoinsT1 = new int[] { 45,85,-1,115,160,200,-1,320,-1,395,
										40, 75, -1, 105, 100, -1,145, 310,-1,200,
										60, -1, 100,-1,130,-1,-1,-1,385,360,
										300, 250, -1, 220, 320,-1,490,400,-1,-1,
										60, 85, -1, 125, 120,-1,145, 310, -1, 220};

	
	public static int[] Target_CoinsT2 = new int[] { 100, 95,140,-1,-1,285,-1,-1,-1,440,
											75, 110, 135, -1, 100, 180, -1, -1, -1, 260,
											 180,110, 115, 95, 80, -1, -1, -1, 305, -1,
											 -1, -1, -1, 500, 450, 430, 540, 400, -1,-1,
											 85, 130, 145, -1, 110, 180, -1, -1, -1, 280 };


	public static int[] Target_CoinsT3 = new int[] { -1, 140, 225, 190,285,395,440,-1,-1,605,
											-1, 170, 225, -1, 170, 170, 305, -1, -1, 385,
											-1,-1, 60, 115, 55, 75, 255,-1,305,135,
											-1, -1, -1, 360, 490, 500, 700, 650, -1, 590,
											-1, 190, 225, -1, 170, 180, 305, -1, -1, 390 };


	public static int[] Total_TimeT1 = new int[] { -1,-1,-1,-1,-1,90,-1,125,80,-1,
											-1, -1, -1, 70, -1, -1, -1, -1, 85, -1,
											-1,-1, -1, -1, 75, -1,-1,-1, 70,60,
											-1, 80, -1,-1,-1, 70,-1,60,-1,-1,
											-1, -1, -1, 80, -1, -1, -1, -1, 85, -1 };

	public static int[] Total_TimeT2 = new int[] { -1, -1, -1, -1, -1, 70, -1, -1, -1, -1,
											-1, -1, 55, -1, -1, 60, -1, -1, -1, -1,
											-1, 85, 85,95,-1,-1,-1,-1, -1, -1,
											-1, -1, -1,-1,-1,-1,-1,50, 60, 60,
											-1, -1, 55, -1, -1, 60, -1, -1, -1, -1 };

	public static int[] Total_TimeT3 = new int[] { -1, -1, -1, -1, -1, 60, -1, -1, -1, -1,
											-1, -1, -1,80, -1, -1, -1, 86, -1, -1,
											-1, -1, -1,50,30,-1,50,-1,50,-1,
											-1, -1, 95,-1,-1,-1,-1,-1, -1,60,
											-1, -1, -1, 90, -1, -1, -1, 90, -1, -1};


	public static int[] Total_CustomersT1 = new int[] { 6, 7, 10, 10, 10, -1, 10, -1, -1, 13,
												 5, 5, 5, -1, 7, 8, 8, 8, -1, 10,
												 8, 9, 9, 13, -1, 14, 8, 8, -1, -1,
												 16, -1, 16, 12, 14, -1, 13, -1, 16, 15,
												 8, 6, 6, -1, 9, 9, 8, 9, -1, 12 };


	public static int[] Total_CustomersT2 = new int[] { 8, 9, 12, 12, 10, -1, 14, 16, 15, 13,
												 8, 8, -1, 10, 7, -1, 12, 13, 14, 14,
												 12, -1, -1, -1,3,10, 10, 14, 17, 14,
												 14, 15, 16, 15, 16, 18, 18, -1, -1, -1,
												 9, 10, -1, 10, 8, -1, 15, 13, 15, 15};

	public static int[] Total_CustomersT3 = new int[] { 9, 10, 12, 13, 13, -1, 12, 17, 15, 15,
												8, 13, 12, -1, 12, 11, 12, -1, 14, 14,
												7, 9,3,-1,-1,4,-1, 14, -1, 4,
												14, 15, -1, 16, 16,18,18,18,22,-1,
												9, 15, 12, -1, 12, 11, 12, -1, 15, 13 };

	public static int[] Target_ServeDishesT1 = new int[] { -1, -1, 11, -1, -1, -1, -1, -1, -1, -1,
													-1, -1, 7, -1, -1, -1, -1, -1, -1, -1,
													-1, 13, -1, 11,-1,18,12,13, -1, -1,
													-1, -1, 30, -1, -1, -1, -1, -1, 25, -1,
													-1, -1, 9, -1, -1, -1, -1, -1, -1, -1};

	public static int[] Target_ServeDishesT2 = new int[] { -1, -1, -1, -1, 17, -1, -1, 30,28,-1,
													-1, -1, -1, 15, -1, -1, -1, 24,25,-1,
													-1, -1, -1, -1, -1,-1,-1,19, 20, -1,
													-1, -1, -1, 35, -1, -1, -1, -1, -1, 35,
													-1, -1, -1, -1, 18, -1, -1, -1, 25, 27, -1 };

	public static int[] Target_ServeDishesT3 = new int[] { 10, -1, -1, -1, -1, -1, -1, 43, -1, -1,
													10, -1, -1, -1, -1, -1, -1, 40, -1, -1,
													-1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
													-1, 25, -1, -1, -1, -1, -1,-1, -1, -1,
													12, -1, -1, -1, -1, -1, -1, 42, -1, -1 };

	public static int[] Target_LikesCustomersT1 = new int[] { -1, -1, -1, -1, -1, -1, 9, -1, 13, -1,
													   -1, -1, -1, -1, -1, 5, -1, -1, 18, -1,
													   -1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
													   -1, -1, -1, -1, -1, 15, -1, -1, -1, 14,
													   -1, -1, -1, -1, -1, 6, -1, -1, 18, -1};

	public static int[] Target_LikesCustomersT2 = new int[] { -1, -1, -1, 10, -1, -1, 13, -1, -1, -1,
													   -1,-1, -1, -1, -1, -1, 12, -1, -1,-1,
													   -1,-1, -1, -1, -1, -1, -1, 14, -1, 14,
													   13, 15, -1, -1, -1, -1, -1, -1, -1, -1,
													   -1, -1, -1, -1, -1, -1, 14, -1, -1, -1};

	public static int[] Target_LikesCustomersT3 = new int[] { -1, -1,-1,-1,-1, -1, -1, -1, 15,-1,
													   -1, -1,-1,15, -1, -1, -1, -1, 14,-1,
													   7, 9,-1,-1, -1,-1, -1, -14, -1, -1,
													   13, -1, 33, -1, -1, -1, -1, -1, 21,-1,
													   -1, -1, -1, 16, -1, -1, -1, -1, 15,-1 };




	public static int[] DontLoseCustomersT1 = new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
													-1, -1, -1, -1, -1, -1, -1, -1, -1, 1,
													-1, -1,1,-1, -1,-1 ,-1, -1, -1, -1,
												    1, 1 ,-1,-1, 1 ,-1 , 1, -1, -1, -1,
												    -1, -1 ,-1 ,-1,-1 , -1 , -1, -1, -1, 1};

	public static int[] DontLoseCustomersT2 = new int[] { -1, -1, -1, -1, 1, -1, 1,-1, 1, -1,
												-1,-1,-1,-1,-1,-1,-1,-1,1,-1,
												-1,-1,-1,-1,-1,-1,1,-1,-1, -1,
												-1, -1 ,-1,1,-1,-1,1,-1,-1,-1,
												-1, -1, -1, -1, -1, -1, -1, -1, 1, -1};

	public static int[] DontLoseCustomersT3 = new int[] { -1, -1, -1, -1, -1,1,-1,-1, -1, -1,
												  -1,-1,1, -1, -1,1, -1, -1,-1,-1,
												  -1, 1,-1,-1, 1,1 , 1,-1, -1, 1,
												  -1, -1, -1, -1, -1, -1, 1, -1, -1, -1,
												  -1, -1, 1, -1, -1, 1, -1, -1, -1, -1 };




	public static int[] DontThrowFoodT1 = new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
											  -1, -1, -1, -1, 1, 1, -1, -1, -1, -1,
											  -1, -1,-1, -1,1,1,1,1, -1, 1,
											  -1,-1 , -1, -1, -1, -1,-1,-1,1,-1,
											  -1, -1, -1, -1, 1, 1, -1, -1, -1, -1 };

	public static int[] DontThrowFoodT2 = new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
											-1,-1,-1,-1,1,-1,-1, -1, -1, -1,
											-1,-1,-1,-1, 1, -1,-1,-1,-1, -1,
											-1, -1 ,1,-1,-1,1,-1,-1,-1,-1,
											-1,-1, -1, -1, 1, -1, -1, -1, -1, -1 };

	public static int[] DontThrowFoodT3 = new int[] { -1, -1, -1, -1, -1,-1,-1,1,1,1,
											  -1,-1,-1, -1, 1,-1,-1, -1,-1,1,
											  -1,-1,-1,-1,-1,-1,-1,-1,-1, -1,
											  -1, 1,-1,1,1,-1,-1,-1,1,-1,
											  -1, -1, -1, -1, 1, -1, -1, -1, -1, 1 };




	public static int[] DontBurnFoodT1 = new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
											 -1,1,-1,-1, -1, -1, -1, -1, -1, -1,
											 -1,-1,-1,-1,-1,-1,-1,-1, 1,-1,
											 -1, -1, -1, -1, -1, 1, -1, 1, -1, -1,
											 -1, 1 ,-1, -1, -1, -1, -1, -1, -1, -1 };

	public static int[] DontBurnFoodT2 = new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
											 -1,1,1,1, -1, 1, -1, 1, -1,1,
											 -1, -1, -1, -1, -1,1,-1, -1, -1, 1,
											 1,-1,-1,-1, -1, -1, -1, -1, -1, -1,
											 -1, 1, 1, 1 ,-1,1,-1, 1, -1, 1 };

	public static int[] DontBurnFoodT3 = new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
											 -1,1,-1, -1, -1, -1, 1, -1, -1, -1,
											 -1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
											 1,-1,1,-1,-1,-1,-1,-1, -1, -1,
											 -1, 1, -1, -1, -1, -1, 1, -1, -1, -1 };






	public static bool PauseGameplay=true;
	public static bool timerPopupBarRun=true;
	public static bool stopCustomerTime=false;

	public static int DontBurn = -1;//specific level mission
	public static int DontLose = -1;//specific level mission
	public static int DontThrow = -1;//specific level mission
	public static int Total_Time =-1;
	public static int Total_Coins =-1;
	public static int Total_Customers = -1;
	public static int Total_ServeDishes = -1;
	public static  int Total_Likes= -1;


	public ShakeManagerScript _shakeManager;
	public Button CandyButton;
	public Text CandyCountShow;
	public GameObject candyParticles;

	public Text burnProofCountText;
	public GameObject burnProofPlus;

	public GameObject DontThrowObject;
	public GameObject DontLoseObject;
	public GameObject DontBurnObject;
	public GameObject ArrowCircleHint;
	public GameObject CircleHintTransBG;
	public GameObject DustBinCloseObject,TrashImg;


	public GameObject[] levelCompleteStars;





	public Text timerText;
	public int consumedTime;



	public static int[] PizzaRecipeC1 = new int[] { 5,7,9};
	public static int[] PizzaRecipeT1 = new int[] { 2,4,6};
	public static int[] PizzaRecipeT2 = new int[] { 3,5,8};
	public static int[] PizzaRecipeC4 = new int[] { 6, 9, 12};



	public static int[] DonutRecipeC1 = new int[] { 5, 7 };
	public static int[] DonutRecipeC2 = new int[] { 3, 5 };
	public static int[] DonutRecipeC3 = new int[] { 2, 4 };
	public static int[] DonutRecipeC4 = new int[] { 1, 3 };
	public static int[] DonutRecipeC5 = new int[] { 6, 8 ,10};

	public static int[] CoinsRecipeItems = new int[] { 5, 7, 9 };
	public static int[] CoinsRecipeBuns = new int[] { 3, 4, 5 };
	public static int[] CoinsRecipeTopping = new int[] { 2,3 , 5 };
	public static int[] PastaGarlicBreadRecipe = new int[] { 5, 7, 9 };
	public static int[] PastaSaucesRecipe = new int[] { 7, 10,12 };
	public static int[] PastaRecipe = new int[] { 5, 7, 9 };
	public static int[] PastaToppingRecipe = new int[] { 3,6,9 };
	public static int[] PastaJuicesRecipe = new int[] { 4,6,8 };
	public static int[] SteaksGPMeat = new int[] { 6,9, 12 };
	public static int[] SteaksGPTopping = new int[] { 2, 4, 6 };
	public static int[] SteaksGPSoup = new int[] { 6, 9, 12 };
	public static int[] SteaksGPJuice = new int[] { 5, 8, 11 };
	public static int[] BakeryGPCake = new int[] { 6,9,12 };
	public static int[] BakeryGPTopping = new int[] { 2, 4, 6 };
	public static int[] BakeryGPCupCake = new int[] { 6, 9, 12 };
	public static int[] BakeryGPCoffee = new int[] { 8,8,8 };



	void Start()
	{

		Time.timeScale = 1;
		_soundController = FindObjectOfType<SoundController>();
		_TaskReadXml = FindObjectOfType<LevelTaskReadXml>();
		setVariables();
		startGameplay();

	}


	public void setVariables()//setting variables depending on command
	{
		if (Total_Customers ==-1)//unlimited customers in levels
		{
			_customerManager.unlimitedCustomers=true;
		}
	}

	public void ResetVariables()
	{
		DontBurn = -1;//specific level mission
		DontLose = -1;//specific level mission
		DontThrow = -1;//specific level mission
		Total_Time = -1;
		Total_Coins = -1;
		Total_Customers = -1;
		Total_ServeDishes = -1;
		Total_Likes = -1;
	}




	public void strawberryJuiceStart()
	{
		TutorialScript._instance.juiceFillingDone();
		Debug.Log("start juice filling");
		strawberry.SendMessage("startJuiceFilling");
		
	}


	public void startGameplay()
	{
		Time.timeScale = 1;
		PauseGameplay = false;
		timerPopupBarRun = true;
		stopCustomerTime = false;



		if (Total_Time != -1)
		{
			consumedTime = Total_Time;
			StartCoroutine("TimeCountDownStart");

			timeGivenForLevel=true;
		}



	}


	IEnumerator TimeCountDownStart()
	{

		yield return new WaitForSeconds(4);
		StartCoroutine("time");

	}


	public void OkBtnForAddCustomers()
	{
		if (PlayerPrefs.GetInt("AddCustomersBoost") > 0)
		{

			PlayerPrefs.SetInt("AddCustomersBoost", (PlayerPrefs.GetInt("AddCustomersBoost") - 1));
			PauseGameplay=false;
			LevelEnd=false;
			customersCount+= 3;
			LeaveCustomersCount = customersCount;
			PauseGameplay=false;
			stopCustomerTime = false;
			timerPopupBarRun = true;
			
			_boostManagerScript.CloseOutOfCustomersPopup();

		}
		else if (PlayerPrefs.GetInt("totalSpoons") >= 35)
		{
			PlayerPrefs.SetInt("totalSpoons", (PlayerPrefs.GetInt("totalSpoons") - 35));
			PauseGameplay=false;
			LevelEnd=false;
			customersCount+= 3;
			LeaveCustomersCount = customersCount;
			PauseGameplay=false;
			stopCustomerTime = false;
			timerPopupBarRun = true;

			_boostManagerScript.CloseOutOfCustomersPopup();
		}
		else if (PlayerPrefs.GetInt("AddCustomersBoost") == 0)
		{

			_boostManagerScript.purchaseCustomersInAppPopupOpen();
		}
	}


	public void OkBtnForAddTimer()
	{
		Debug.Log("Timer == "+PlayerPrefs.GetInt("AddTimerBoost")+"spoons == "+PlayerPrefs.GetInt("totalSpoons"));
		if (PlayerPrefs.GetInt("AddTimerBoost") > 0)
		{
			PlayerPrefs.SetInt("AddTimerBoost", (PlayerPrefs.GetInt("AddTimerBoost") - 1));
			PauseGameplay=false;
			stopCustomerTime = false;
			timerPopupBarRun = true;
			LevelEnd=false;
			consumedTime += 30;
			TimerStart();
			_boostManagerScript.CloseOutOfOutOfTimerPopup();

		}
		else if (PlayerPrefs.GetInt("totalSpoons") >= 35)
		{
			PlayerPrefs.SetInt("totalSpoons", (PlayerPrefs.GetInt("totalSpoons") - 35));
			PauseGameplay=false;
			stopCustomerTime = false;
			timerPopupBarRun = true;
			LevelEnd=false;
			consumedTime += 30;
			TimerStart();
			_boostManagerScript.CloseOutOfOutOfTimerPopup();
		}
		else if (PlayerPrefs.GetInt("AddTimerBoost") == 0)
		{

			_boostManagerScript.purchaseTimerInAppPopupOpen();
		}
	}




	public void CandyButtonStopTime()
	{
		if (PlayerPrefs.GetInt("AddCandyBoost") > 0)
		{
			PlayerPrefs.SetInt("AddCandyBoost", (PlayerPrefs.GetInt("AddCandyBoost") - 1));
			CandyCountShow.text = PlayerPrefs.GetInt("AddCandyBoost").ToString();
			stopCustomerTime = true;
			CandyButton.interactable = false;
			candyParticles.SetActive(true);
			StartCoroutine(candyReset());


		}
		else
		{
			_boostManagerScript.OutOfCandyPopupOpen();

		}
	}

	IEnumerator candyReset()
	{
		yield return new WaitForSeconds(5.0f);
		candyParticles.SetActive(false);
		stopCustomerTime = false;
		CandyButton.interactable = true;
	}


	public void OkBtnForAddCandy()
	{
		if (PlayerPrefs.GetInt("AddCandyBoost") > 0)
		{
			PlayerPrefs.SetInt("AddCandyBoost", (PlayerPrefs.GetInt("AddCandyBoost") - 1));
			CandyCountShow.text = PlayerPrefs.GetInt("AddCandyBoost").ToString();
			stopCustomerTime = true;
			CandyButton.interactable = false;
			candyParticles.SetActive(true);
			StartCoroutine(candyReset());
			_boostManagerScript.OutOfCandyPopupClose();
			
		}
		else if (PlayerPrefs.GetInt("totalSpoons") >= 13)
		{
			PlayerPrefs.SetInt("totalSpoons", (PlayerPrefs.GetInt("totalSpoons") - 13));
			CandyCountShow.text = PlayerPrefs.GetInt("AddCandyBoost").ToString();
			stopCustomerTime = true;
			CandyButton.interactable = false;
			candyParticles.SetActive(true);
			StartCoroutine(candyReset());
			_boostManagerScript.OutOfCandyPopupClose();
			
		}
		else
		{
			_boostManagerScript.purchaseCandyInAppPopupOpen();
		}
	}

	public void OkBtnForAddBurnProof()
	{
		if (PlayerPrefs.GetInt("totalSpoons") >= 17)
		{
			PlayerPrefs.SetInt("totalSpoons", (PlayerPrefs.GetInt("totalSpoons") - 17));
			_boostManagerScript.purchaseBurnProofPopupClose();

			PlayerPrefs.SetInt("AddBurnProofBoost", (PlayerPrefs.GetInt("AddBurnProofBoost") + 1));
			burnProofCountText.text = PlayerPrefs.GetInt("AddBurnProofBoost").ToString();
			burnProofPlus.SetActive(false);
			burnProofCountText.gameObject.SetActive(true);
		}
		else
		{
			Debug.Log("Click burn proof");
			_boostManagerScript.purchaseBurnProofInAppPopupOpen();
		}
	}


	public bool timeGivenForLevel=false;

	IEnumerator delayCheck()
	{

		_customerManager.leaveCustomers();
		PauseGameplay = true;
		LevelEnd = true;

		yield return new WaitForSeconds(3);

		CircleHintTransBG.SetActive(false);
		ArrowCircleHint.SetActive(false);
		DontThrowObject.SetActive(false);
		DontLoseObject.SetActive(false);
		DontBurnObject.SetActive(false);

		_uiControllerScript.levelFailPopup();

	}

	public void throwItemOnDustbinLevelFailed(Vector3 hintPosition)
	{
		if (!LevelEnd)
		{
			
			CircleHintTransBG.SetActive(true);
			ArrowCircleHint.transform.position = hintPosition;
			ArrowCircleHint.SetActive(true);
			DontThrowObject.SetActive(true);
			StartCoroutine(delayCheck());
		}
	}



	public void LoseCustomersLevelFailed(Vector3 hintPosition)
	{
		if (!LevelEnd)
		{
			CircleHintTransBG.SetActive(true);
            ArrowCircleHint.transform.position = hintPosition;
            ArrowCircleHint.SetActive(true);
			DontLoseObject.SetActive(true);
			StartCoroutine(delayCheck());
			StartCoroutine(delayloseCustomer());

		}
	}
	IEnumerator delayloseCustomer()
    {
		yield return new WaitForSeconds(1);
		ArrowCircleHint.SetActive(false);
		DontLoseObject.SetActive(false);

	}



	public void BurnFoodLevelFailed(Vector3 hintPosition)
	{
		if (!LevelEnd)
		{
			CircleHintTransBG.SetActive(true);
			ArrowCircleHint.SetActive(true);
			ArrowCircleHint.transform.position = hintPosition;
			DontBurnObject.SetActive(true);
			StartCoroutine(delayCheck());
		}
	}



	public void dustBinAnim(Vector3 hintPosition)
    {

		
		
			if (DontThrow != -1)
			{
				throwItemOnDustbinLevelFailed(hintPosition);
			}
		

		
		StartCoroutine(dustbinAnimRun());


    }

	IEnumerator dustbinAnimRun()
	{
	yield	return new WaitForSeconds(0.1f);
		DustBinCloseObject.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		TrashImg.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		TrashImg.gameObject.SetActive(false);
		DustBinCloseObject.SetActive(true);
	}



	public void UnlockLevels()//unlocking levels when level is pass
	{

		starsInLevel();



		if (currentLevel < 20&& _TaskReadXml.levelTiers[currentLevel- 1] < 4)
		{
			if (_TaskReadXml.levelTiers[currentLevel - 1]==1)//to unlock semi levels or level2
			{
				_TaskReadXml.levelTiers[currentLevel]++;
				if (currentLevel % 10 == 0)
				{
					_TaskReadXml.categoryUnlock++;
				}
            }
			_TaskReadXml.levelTiers[currentLevel-1]++;
			_TaskReadXml.WriteCategoryAndLevelTierData();
        }
	}


	public void starsInLevel()
	{
		int Totalstars = customerServe * 3;
		int oneStar = customerServe ;
		int twoStar =  customerServe * 2;
		int threeStar =  customerServe * 3;


		if (_customerManager.totalEarnedStars > Totalstars - oneStar)
		{
				SetStarsValues(3);
		}

		else if (_customerManager.totalEarnedStars > Totalstars - twoStar)
		{
				SetStarsValues(2);
		}

		else if (_customerManager.totalEarnedStars > Totalstars - threeStar)
		{
				SetStarsValues(1);
		}

	}


	void SetStarsValues(int StarsValue)
    {
		if (StarsArray[currentLevel-1] < StarsValue) 
		{
			StarsArray[currentLevel-1 ] = StarsValue;
			PlayerPrefsX.SetIntArray ("StarsArray", StarsArray);
			StartCoroutine(starsAnim(StarsValue));
		}
		else
			StartCoroutine(starsAnim(StarsValue));


	}

	IEnumerator starsAnim(int NoOFSTars)
	{
		yield return new WaitForSeconds(0.3f);
		int i = 0;
		while (i < NoOFSTars)
		{
			yield return new WaitForSeconds(0.3f);
			_soundController.playStarsSound();
			iTween.ScaleTo(levelCompleteStars[i].gameObject, iTween.Hash("time", 0.5f, "scale", Vector3.one, "easeType", iTween.EaseType.easeInBounce));
			i++;
		}

	}




	void TargetNotMeet()
	{
		PauseGameplay = true;
		stopCustomerTime = true;
		timerPopupBarRun = false;
		LevelEnd = true;
		PlayerPrefs.SetInt("totalCoins", (PlayerPrefs.GetInt("totalCoins") + coinsInLevels));//level fail coins reward
		if (Total_Time != -1)//in levels when coins target not meet
		{
			_customerManager.leaveCustomers();
			_customerManager.resetPointsForNewCustomers();
			StartCoroutine(delayOutofTimer());

		}
		else if (Total_Customers != -1)//in levels when coins target not meet
		{
		
			_customerManager.resetPointsForNewCustomers();
			_boostManagerScript.OutOfCustomersPopupOpen();
		}
	}	
		IEnumerator delayOutofTimer()
    {
		yield return new WaitForSeconds(3);
		_boostManagerScript.OutOfTimerPopupOpen();
	}

	public void checkLevelInfo()
	{

	

		if (!LevelEnd)
		{
			LevelEnd = true;
		

			if (Total_Coins != -1 )//in levels when level missions is coins
			{
				if (coinsInLevels >= Total_Coins)
				{
                    UnlockLevels();
                    _uiControllerScript.levelDonePopup();

                    PlayerPrefs.SetInt("totalCoins", (PlayerPrefs.GetInt("totalCoins") + coinsInLevels));
				}
				else
				{
					TargetNotMeet();
				}
			}


			else if (Total_ServeDishes != -1)//in levels when level missions is serve dishes
			{
				
				if (serveDishesInLevels >= Total_ServeDishes)
				{
                    UnlockLevels();
                    _uiControllerScript.levelDonePopup();

                    PlayerPrefs.SetInt("totalCoins", (PlayerPrefs.GetInt("totalCoins") + coinsInLevels));
                }
                
				else
				{
					TargetNotMeet();
				}
			}


			else if (Total_Likes != -1)//in levels when level missions is likes customers
			{
				if (LikesCustomersInLevels >= Total_Likes)
				{
					UnlockLevels();
					_uiControllerScript.levelDonePopup();

					PlayerPrefs.SetInt("totalCoins", (PlayerPrefs.GetInt("totalCoins") + coinsInLevels));
				}
				else
				{
					TargetNotMeet();
				}
				
			}

		}
	}



	private void TimerStart()
	{
		StartCoroutine("time");
	}

	IEnumerator time()
	{

		if (consumedTime <= 0)
		{
			StopCoroutine("time");
			StopCoroutine("TimeBegin");
			checkLevelInfo();
		}
		else
		{
			yield return new WaitForSeconds(0.0f);
			StartCoroutine(TimeBegin());
		}
	}



	IEnumerator TimeBegin()
	{
		if(!PauseGameplay)
		{
			consumedTime--;
		}
		yield return new WaitForSeconds(1);
		timerText.GetComponent<Text> ().text = consumedTime.ToString();
		TimerStart();
	}




	public void checkLikesCustomers()
	{
		if(Total_Likes != -1)
		{
			LikesCustomersInLevels++;
			_uiControllerScript.setLikesCustomersText(LikesCustomersInLevels);
		}
	}



	public bool IsPointerOverUIObject()
	{
		PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
		eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		List<RaycastResult> results = new List<RaycastResult>();
		EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
		return results.Count > 0;
	}



	public int pizzaRecipeCoins(int recipe)//in pizza category all recipes
	{
		if (recipe == 1)
		{
			int pizza = PlayerPrefs.GetInt("RoundPizza");
			int Sauce = PlayerPrefs.GetInt("PizzaSauceTopping");
			int Cheese = PlayerPrefs.GetInt("PizzaCheeseTopping");
			return PizzaRecipeC1[pizza] + PizzaRecipeT1[Sauce] + PizzaRecipeT1[Cheese];
		}
		else if (recipe == 2)
		{
			int Juice = PlayerPrefs.GetInt("PizzaJuice");
			return PizzaRecipeC4[Juice];
		}
		else if (recipe == 3)
		{
			int pizza = PlayerPrefs.GetInt("SquarePizza");
			int Sauce = PlayerPrefs.GetInt("PizzaSauceTopping");
			int Cheese = PlayerPrefs.GetInt("PizzaCheeseTopping");
			return PizzaRecipeC1[pizza] + PizzaRecipeT1[Sauce] + PizzaRecipeT1[Cheese];
		}
		else if (recipe == 4)
		{
			int pizza = PlayerPrefs.GetInt("RoundPizza");
			int Sauce = PlayerPrefs.GetInt("PizzaSauceTopping");
			int Cheese = PlayerPrefs.GetInt("PizzaCheeseTopping");
			int Pepproni = PlayerPrefs.GetInt("PizzaPepproniTopping");
			return PizzaRecipeC1[pizza] + PizzaRecipeT1[Sauce] + PizzaRecipeT1[Cheese] + PizzaRecipeT1[Pepproni];
		}
		else if (recipe == 5)
		{
			int pizza = PlayerPrefs.GetInt("SquarePizza");
			int Sauce = PlayerPrefs.GetInt("PizzaSauceTopping");
			int Cheese = PlayerPrefs.GetInt("PizzaCheeseTopping");
			int Pepproni = PlayerPrefs.GetInt("PizzaPepproniTopping");
			return PizzaRecipeC1[pizza] + PizzaRecipeT1[Sauce] + PizzaRecipeT1[Cheese] + PizzaRecipeT1[Pepproni];
		}
		else if (recipe == 6)
		{
			int pizza = PlayerPrefs.GetInt("RoundPizza");
			int Sauce = PlayerPrefs.GetInt("PizzaSauceTopping");
			int Cheese = PlayerPrefs.GetInt("PizzaCheeseTopping");
			int Pepproni = PlayerPrefs.GetInt("PizzaPepproniTopping");
			int Capsicum = PlayerPrefs.GetInt("PizzaCapsicumTopping");
			return PizzaRecipeC1[pizza] + PizzaRecipeT1[Sauce] + PizzaRecipeT1[Cheese] + PizzaRecipeT1[Pepproni] + PizzaRecipeT2[Capsicum];

		}
		else if (recipe == 7)
		{
			int pizza = PlayerPrefs.GetInt("SquarePizza");
			int Sauce = PlayerPrefs.GetInt("PizzaSauceTopping");
			int Cheese = PlayerPrefs.GetInt("PizzaCheeseTopping");
			int Pepproni = PlayerPrefs.GetInt("PizzaPepproniTopping");
			int Capsicum = PlayerPrefs.GetInt("PizzaCapsicumTopping");

			return PizzaRecipeC1[pizza] + PizzaRecipeT1[Sauce] + PizzaRecipeT1[Cheese] + PizzaRecipeT1[Pepproni] + PizzaRecipeT2[Capsicum];
		}
		else if (recipe == 8)
		{
			int pizza = PlayerPrefs.GetInt("RoundPizza");
			int Sauce = PlayerPrefs.GetInt("PizzaSauceTopping");
			int Cheese = PlayerPrefs.GetInt("PizzaCheeseTopping");
			int Pepproni = PlayerPrefs.GetInt("PizzaPepproniTopping");
			int Olives = PlayerPrefs.GetInt("PizzaOlivesTopping");

			return PizzaRecipeC1[pizza] + PizzaRecipeT1[Sauce] + PizzaRecipeT1[Cheese] + PizzaRecipeT1[Pepproni] + PizzaRecipeT2[Olives];
		}
		else if (recipe == 9)
		{
			int pizza = PlayerPrefs.GetInt("SquarePizza");
			int Sauce = PlayerPrefs.GetInt("PizzaSauceTopping");
			int Cheese = PlayerPrefs.GetInt("PizzaCheeseTopping");
			int Pepproni = PlayerPrefs.GetInt("PizzaPepproniTopping");
			int Olives = PlayerPrefs.GetInt("PizzaOlivesTopping");

			return PizzaRecipeC1[pizza] + PizzaRecipeT1[Sauce] + PizzaRecipeT1[Cheese] + PizzaRecipeT1[Pepproni] + PizzaRecipeT2[Olives];
		}
		else if (recipe == 10)
		{
			int pizza = PlayerPrefs.GetInt("RoundPizza");
			int Sauce = PlayerPrefs.GetInt("PizzaSauceTopping");
			int Cheese = PlayerPrefs.GetInt("PizzaCheeseTopping");
			int Pepproni = PlayerPrefs.GetInt("PizzaPepproniTopping");
			int Mushroom = PlayerPrefs.GetInt("PizzaMushroomTopping");

			return PizzaRecipeC1[pizza] + PizzaRecipeT1[Sauce] + PizzaRecipeT1[Cheese] + PizzaRecipeT1[Pepproni] + PizzaRecipeT2[Mushroom];
		}
		else if (recipe == 11)
		{
			int pizza = PlayerPrefs.GetInt("SquarePizza");
			int Sauce = PlayerPrefs.GetInt("PizzaSauceTopping");
			int Cheese = PlayerPrefs.GetInt("PizzaCheeseTopping");
			int Pepproni = PlayerPrefs.GetInt("PizzaPepproniTopping");
			int Mushroom = PlayerPrefs.GetInt("PizzaMushroomTopping");

			return PizzaRecipeC1[pizza] + PizzaRecipeT1[Sauce] + PizzaRecipeT1[Cheese] + PizzaRecipeT1[Pepproni] + PizzaRecipeT2[Mushroom];
		}
		else if (recipe == 12)
		{
			int GP= PlayerPrefs.GetInt("PizzaGarlicBread");
			return PizzaRecipeC4[GP];
		}

		return 0;
	}
	public int PastaRecipeCoins(int recipe)//in pasta category all recipes
	{
		if (recipe == 1)
		{
			int Pasta = PlayerPrefs.GetInt("PastaPref");
			int Sauce = PlayerPrefs.GetInt("WhiteSauce");
			int Topping = PlayerPrefs.GetInt("PastaHerbalTopping");
			return PastaRecipe[Pasta]+ PastaSaucesRecipe[Sauce]+ PastaToppingRecipe[Topping];
		}
		else if (recipe == 2)
		{
			int Juice = PlayerPrefs.GetInt("PastaJuiceGlass");
			return PastaJuicesRecipe[Juice];
		}
		else if (recipe == 3)
		{
			int Pasta = PlayerPrefs.GetInt("PastaPref");
			int Sauce = PlayerPrefs.GetInt("RedSauce");
			int Topping = PlayerPrefs.GetInt("PastaHerbalTopping");
			return PastaRecipe[Pasta] + PastaSaucesRecipe[Sauce] + PastaToppingRecipe[Topping];
		}
		else if (recipe == 4)
		{
			int Pasta = PlayerPrefs.GetInt("PastaPref");
			int Sauce = PlayerPrefs.GetInt("WhiteSauce");
			int Topping = PlayerPrefs.GetInt("PastaOlivesTopping");
			return PastaRecipe[Pasta] + PastaSaucesRecipe[Sauce] + PastaToppingRecipe[Topping];
		}
		else if (recipe == 5)
		{
			int Pasta = PlayerPrefs.GetInt("PastaPref");
			int Sauce = PlayerPrefs.GetInt("RedSauce");
			int Topping = PlayerPrefs.GetInt("PastaOlivesTopping");
			return PastaRecipe[Pasta] + PastaSaucesRecipe[Sauce] + PastaToppingRecipe[Topping];
		}
		else if (recipe == 6)
		{
			int Pasta = PlayerPrefs.GetInt("PastaPref");
			int Sauce = PlayerPrefs.GetInt("WhiteSauce");
			int Topping = PlayerPrefs.GetInt("PastaHerbalTopping");
			int Topping2 = PlayerPrefs.GetInt("PastaOlivesTopping");
			int Topping3 = PlayerPrefs.GetInt("PastaTomatoTopping");
			return PastaRecipe[Pasta] + PastaSaucesRecipe[Sauce] + PastaToppingRecipe[Topping] + PastaToppingRecipe[Topping2] + PastaToppingRecipe[Topping3];
		}
		else if (recipe == 7)
		{
			int Pasta = PlayerPrefs.GetInt("PastaPref");
			int Sauce = PlayerPrefs.GetInt("RedSauce");
			int Topping = PlayerPrefs.GetInt("PastaHerbalTopping");
			int Topping2 = PlayerPrefs.GetInt("PastaOlivesTopping");
			int Topping3 = PlayerPrefs.GetInt("PastaTomatoTopping");
			return PastaRecipe[Pasta] + PastaSaucesRecipe[Sauce] + PastaToppingRecipe[Topping] + PastaToppingRecipe[Topping2] + PastaToppingRecipe[Topping3];
		}


		return 0;
	}

	/////////////////////Donuts////////////

	public int RecipeCoins(int recipe)//in donut shoop category all donut recipes
	{

		if (recipe == 1)
		{
			int index = PlayerPrefs.GetInt("Donuts");
			return DonutRecipeC1[index];
		}
		else if (recipe == 2)
		{
			int index = PlayerPrefs.GetInt("DonutIceGlass");
			return DonutRecipeC5[index];
		}
		else if (recipe == 3)
		{
			int index = PlayerPrefs.GetInt("Donuts");
			return DonutRecipeC1[index] + DonutRecipeC2[index];
		}
		else if (recipe == 4)
		{
			int index = PlayerPrefs.GetInt("Donuts");
			return DonutRecipeC1[index] + DonutRecipeC2[index];
		}
		else if (recipe == 5)
		{
			int index = PlayerPrefs.GetInt("Donuts");
			int index2 = PlayerPrefs.GetInt("DonutCoconut");
			return DonutRecipeC1[index] + DonutRecipeC2[index] + DonutRecipeC3[index2];
		}
		else if (recipe == 6)
		{
			int index = PlayerPrefs.GetInt("Donuts");
			int index2 = PlayerPrefs.GetInt("DonutSparkles");
			return DonutRecipeC1[index] + DonutRecipeC2[index] + DonutRecipeC3[index2];
		}
		return 0;
	}


	///////////////////////Burger Shop/////////////////

	public int RecipeCoinsCategory2(int recipe)//in Burger shoop category all burger recipes
	{

		if (recipe == 1)
		{
			int bun = PlayerPrefs.GetInt("BurgerBun");
			int meat = PlayerPrefs.GetInt("BurgerPatty");
			return CoinsRecipeBuns[bun] + CoinsRecipeItems[meat];
		}
		else if (recipe == 2)
		{
			int juicer = PlayerPrefs.GetInt("BurgerJuice");
			return CoinsRecipeItems[juicer];
		}
		else if (recipe == 3)
		{
			int Hotbun = PlayerPrefs.GetInt("HotDogBurgerBun");
			int meat= PlayerPrefs.GetInt("BurgerSausage");
			return CoinsRecipeBuns[Hotbun] + CoinsRecipeItems[meat];
		}
		else if (recipe == 4)
		{
			int Hotbun = PlayerPrefs.GetInt("HotDogBurgerBun");
			int Saussage = PlayerPrefs.GetInt("BurgerSausage");
			int ketchup = PlayerPrefs.GetInt("BurgerKetchupTopping");
			return CoinsRecipeBuns[Hotbun] + CoinsRecipeItems[Saussage] + CoinsRecipeTopping[ketchup];
		}
		else if (recipe == 5)
		{
			int bun = PlayerPrefs.GetInt("BurgerBun");
			int meat = PlayerPrefs.GetInt("BurgerPatty");
			int tomato = PlayerPrefs.GetInt("BurgerTomatoTopping");
			return CoinsRecipeBuns[bun] + CoinsRecipeItems[meat] + CoinsRecipeTopping[tomato];
		}
		else if (recipe == 6)
		{
			int bun = PlayerPrefs.GetInt("BurgerBun");
			int meat = PlayerPrefs.GetInt("BurgerPatty");
			int Cheese = PlayerPrefs.GetInt("BurgerCheeseTopping");
			return CoinsRecipeBuns[bun] + CoinsRecipeItems[meat] + CoinsRecipeTopping[Cheese];
		}
		else if (recipe == 7)
		{
			int bun = PlayerPrefs.GetInt("BurgerBun");
			int meat = PlayerPrefs.GetInt("BurgerPatty");
			int cheese = PlayerPrefs.GetInt("BurgerCheeseTopping");
			int tomato = PlayerPrefs.GetInt("BurgerTomatoTopping");
			return CoinsRecipeBuns[bun] + CoinsRecipeItems[meat] + CoinsRecipeTopping[cheese] + CoinsRecipeTopping[tomato];
		}
		else if (recipe == 8)
		{
			int fries = PlayerPrefs.GetInt("BurgerFries");
			return CoinsRecipeItems[fries];
		}
		return 0;
	}




	public int RecipeCoinsCategory3(int recipe)//in Pasta shoop category all pasta recipes
	{

		if (recipe == 1)
		{
			int Pasta = PlayerPrefs.GetInt("WhitePasta");
			int Sauce = PlayerPrefs.GetInt("WhiteSauce");
			return PastaRecipe[Pasta] + PastaSaucesRecipe[Sauce];
		}
		else if (recipe == 2)
		{
			int Juice = PlayerPrefs.GetInt("PastaJuice");
			return PastaJuicesRecipe[Juice];
		}
		else if (recipe == 3)
		{
			int Pasta = PlayerPrefs.GetInt("RedPasta");
			int Sauce = PlayerPrefs.GetInt("RedSauce");
			return PastaRecipe[Pasta] + PastaSaucesRecipe[Sauce];
		}
		else if (recipe == 4)
		{
			int Pasta = PlayerPrefs.GetInt("WhitePasta");
			int Sauce = PlayerPrefs.GetInt("WhiteSauce");
			int Topping = PlayerPrefs.GetInt("PastaTomatoTopping");
			return PastaRecipe[Pasta] + PastaSaucesRecipe[Sauce] + PastaToppingRecipe[Topping];
		}
		else if (recipe == 5)
		{
			int Pasta = PlayerPrefs.GetInt("RedPasta");
			int Sauce = PlayerPrefs.GetInt("RedSauce");
			int Topping = PlayerPrefs.GetInt("PastaCheeseTopping");
			return PastaRecipe[Pasta] + PastaSaucesRecipe[Sauce] + PastaToppingRecipe[Topping];
		}
		else if (recipe == 6)
		{
			int Pasta = PlayerPrefs.GetInt("RedPasta");
			int Sauce = PlayerPrefs.GetInt("RedSauce");
			int Topping = PlayerPrefs.GetInt("PastaOlivesTopping");
			return PastaRecipe[Pasta] + PastaSaucesRecipe[Sauce] + PastaToppingRecipe[Topping];
		}
		else if (recipe == 7)
		{
			int Pasta = PlayerPrefs.GetInt("RedPasta");
			int Sauce = PlayerPrefs.GetInt("RedSauce");
			int Topping = PlayerPrefs.GetInt("PastaOlivesTopping");
			int Topping2 = PlayerPrefs.GetInt("PastaCheeseTopping");
			return PastaRecipe[Pasta] + PastaSaucesRecipe[Sauce] + PastaToppingRecipe[Topping]+ PastaToppingRecipe[Topping2];
		}
		else if (recipe == 8)
		{
			int GP = PlayerPrefs.GetInt("PastaGarlicBread");
			return PastaGarlicBreadRecipe[GP];
		}
		return 0;
	}



	public int RecipeCoinsCategory4(int recipe)//in SpecialShop category all SpecialShop recipes
	{

		if (recipe == 1)
		{
			int Steak = PlayerPrefs.GetInt("Steak");
			return SteaksGPMeat[Steak];
		}
		else if (recipe == 2)
		{
			int SteaksJuiceGlass = PlayerPrefs.GetInt("SteakJuiceMachine");
			return SteaksGPJuice[SteaksJuiceGlass];
		}
		else if (recipe == 3)
		{
			int Fish = PlayerPrefs.GetInt("Fish");
			return SteaksGPMeat[Fish];
		}
		else if (recipe == 4)
		{
			int Steak = PlayerPrefs.GetInt("Steak");
			int Toiping1 = PlayerPrefs.GetInt("SteakCucumber");
			return SteaksGPMeat[Steak]+ SteaksGPTopping[Toiping1];
		}
		else if (recipe == 5)
		{
			int fish = PlayerPrefs.GetInt("Fish");
			int Toiping1 = PlayerPrefs.GetInt("SteakBellPepper");
			return SteaksGPMeat[fish] + SteaksGPTopping[Toiping1];
		}
		else if (recipe == 6)
		{
			int Steak = PlayerPrefs.GetInt("Steak");
			int Toiping1 = PlayerPrefs.GetInt("SteakOnion");
			int Toiping2 = PlayerPrefs.GetInt("SteakCucumber");
			return SteaksGPMeat[Steak] + SteaksGPTopping[Toiping1] + SteaksGPTopping[Toiping2];
		}
		else if (recipe == 8)
		{
			int SteakSoup = PlayerPrefs.GetInt("SteakSoup");
			return SteaksGPSoup[SteakSoup];
		}
		return 0;
	}


	public int RecipeCoinsCategory5(int recipe)//in Bakery category all Bakery recipes
	{

		if (recipe == 1)
		{
			int Cake = PlayerPrefs.GetInt("PanCake");
			return BakeryGPCake[Cake];
		}
		else if (recipe == 2)
		{
			int Cake = PlayerPrefs.GetInt("RoundCake");
			return BakeryGPCake[Cake];
		}
		else if (recipe == 3)
		{
			int Coffee = PlayerPrefs.GetInt("Coffee");
			return BakeryGPCoffee[Coffee];
		}
		else if (recipe == 4)
		{
			int cake = PlayerPrefs.GetInt("RoundCakeSpiral");
			return BakeryGPCake[cake];
		}
		else if (recipe == 5)
		{
			int Pancake = PlayerPrefs.GetInt("PanCake");
			int Honey = PlayerPrefs.GetInt("CakeHoney");
			return BakeryGPCake[Pancake]+ BakeryGPTopping[Honey];
		}
		else if (recipe == 6)
		{
			int Pancake = PlayerPrefs.GetInt("PanCake");
			int Honey = PlayerPrefs.GetInt("CakeHoney");
			int Blueberry = PlayerPrefs.GetInt("CakeBlueBerry");
			return BakeryGPCake[Pancake] + BakeryGPTopping[Honey] + BakeryGPTopping[Blueberry];
		}
		else if (recipe == 7)
		{
			int Cake = PlayerPrefs.GetInt("RoundCake");
			int Chocolate = PlayerPrefs.GetInt("CakeChocolate");
			return BakeryGPCake[Cake] + BakeryGPTopping[Chocolate];
		}
		else if (recipe == 8)
		{
			int cake = PlayerPrefs.GetInt("RoundCakeSpiral");
			int chocolate = PlayerPrefs.GetInt("CakeChocolate");
			return BakeryGPCake[cake] + BakeryGPTopping[chocolate];
		}
		else if (recipe == 9)
		{
			int Cake = PlayerPrefs.GetInt("RoundCake");
			int StrewBerry = PlayerPrefs.GetInt("CakeStrawberry");
			return BakeryGPCake[Cake] + BakeryGPTopping[StrewBerry];
		}
		else if (recipe == 10)
		{
			int Cake = PlayerPrefs.GetInt("RoundCakeSpiral");
			int StrewBerry = PlayerPrefs.GetInt("CakeStrawberry");
			return BakeryGPCake[Cake] + BakeryGPTopping[StrewBerry];
		}
		else if (recipe == 11)
		{
			int cupCake = PlayerPrefs.GetInt("CupCake");
			return BakeryGPCupCake[cupCake];
		}
		else if (recipe == 12)
		{
			int Cake = PlayerPrefs.GetInt("RoundCake");
			int Chocolate = PlayerPrefs.GetInt("CakeChocolate");
			int Sprikles = PlayerPrefs.GetInt("CakeSprinkles");
			return BakeryGPCake[Cake] + BakeryGPTopping[Chocolate] + BakeryGPTopping[Sprikles];
		}
		else if (recipe == 13)
		{
			int Cake = PlayerPrefs.GetInt("RoundCakeSpiral");
			int Chocolate = PlayerPrefs.GetInt("CakeChocolate");
			int Sprikles = PlayerPrefs.GetInt("CakeSprinkles");
			return BakeryGPCake[Cake] + BakeryGPTopping[Chocolate] + BakeryGPTopping[Sprikles];
		}
		else if (recipe == 14)
		{
			int Cake = PlayerPrefs.GetInt("RoundCake");
			int StrewBerry = PlayerPrefs.GetInt("CakeStrawberry");
			int Sprikles = PlayerPrefs.GetInt("CakeSprinkles");
			return BakeryGPCake[Cake] + BakeryGPTopping[StrewBerry] + BakeryGPTopping[Sprikles];
		}
		else if (recipe == 15)
		{
			int Cake = PlayerPrefs.GetInt("RoundCakeSpiral");
			int StrewBerry = PlayerPrefs.GetInt("CakeStrawberry");
			int Sprikles = PlayerPrefs.GetInt("CakeSprinkles");
			return BakeryGPCake[Cake] + BakeryGPTopping[StrewBerry] + BakeryGPTopping[Sprikles];
		}
		return 0;
	}




}
