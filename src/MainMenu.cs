/*
 * Drives a car game's main menu scene: camera and panel switching, browsing and picking the
 * player's car, opening the coin store, and starting a race by loading a scene. The chosen car,
 * map, difficulty and mode go into static Config fields, and some are also saved in PlayerPrefs so
 * later scenes and sessions can read them. In-app purchases run as a handshake: BuyCoins starts a
 * store request, store event callbacks set flags, and Update polls those flags each frame to grant
 * coins. Scene loading works the same way, with a static flag and a countdown checked in Update.
 * Awake must run before Start because Start's lock-icon logic and optional garage view read the
 * Config.car value that Awake restores.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
	//MSN Cams
	public GameObject cam1;
	public GameObject cam2;
	public GameObject spoilerCam;
	public GameObject castomizationCam;
	public GameObject selectCar;
	public GameObject wheelUI;
	public GameObject spoilerUI;
	public GameObject castomization;
	public GameObject[]nCarBox;
	public GameObject[] playerCar;
	public GameObject unlockCar;
	public GameObject priceCar;
	public Text priceCarText;
	/// <summary>
	/// Index of the last unlocked car shown in the car browser. Closing the browser reverts to this
	/// car, so the player can never leave it with a locked car selected.
	/// </summary>
	public int latestOpened;
	public Color openCar;
	public Color openCarUnique;
	public Color lockCar;
	public Color lockCarUnique;
	public checkCar check;

	public GameObject camPlayer;
	public GameObject anypurchasetext;

	public int gameplayLevel;
	public GameObject menuUI;
	public GameObject LoadingUI;
	public GameObject menuCanvas;
	public GameObject creditsCanvas;
	public sfxPlay sfx;
	public AudioClip clip;
	public AudioClip startClip;
	public GameObject story;
	/// <summary>
	/// Static, so it keeps its value across scene loads and instances. Update reads it through
	/// waitLoading to know when a load is pending.
	/// </summary>
	public static bool goLoad;
	/// <summary>
	/// Delay in seconds before the pending scene load. waitLoading counts it down and PlayN sets it
	/// to zero.
	/// </summary>
	public float waitLoad;
	public string moreURL;
	public string rateURL;
	public bool man;

	public GameObject selectPersUi;
	public GameObject menuUi;

	public int selectedMap;
	public GameObject[] selectMap;
	public GameObject playerObject;
	public GameObject[] raceWindow;
	public int raceWindowN;

	public float[] price;
	public Text[] priceText;
	public GameObject buyCoins;

	/// <summary>
	/// Pack number (1 to 3) of the purchase in progress. waitForBuy reads it later to pick the coin
	/// amount, because the store callback does not carry it.
	/// </summary>
	public int packN;
	public bool replacedAllPrices;

	/// <summary>
	/// Blocks a second purchase request while one is pending. BuyCoins sets it, and the failure and
	/// completion callbacks and OnApplicationFocus clear it.
	/// </summary>
	public bool cantbuy;
	/// <summary>
	/// Set by CompletePurchase, possibly off the frame flow, and consumed by waitForBuy in Update,
	/// which grants the coins once and then resets it.
	/// </summary>
	public bool succesBuy;

	//cam
	public ThirdPersonOrbitCamBasicMobile thirdCam;
	public Transform playerTransform;
	public Transform manTransform;
	public Transform womanTransform;

	public GameObject netLoading;
	public GameObject TypeSingle;
	public GameObject TypeMulti;
	public Text vsText;

	public bool failedPurchase;

	public GameObject stuntDrive;
	public GameObject chooseMenu;

	public GameObject PreGameUI;
	public AudioClip nextWindowSfx;
	public AudioClip buySfx;
	public AudioClip changeSfx;
	public AudioClip clickSfx;
	public SelectDisc selectDisc;

	public GameObject lock1;
	public GameObject lock2;

	public Text uniqueVehicle;

	/// <summary>
	/// These four flags record which panel openBuy hid, so closeBuy can show the same panel again.
	/// At most one is true after openBuy, and all are false when no panel was open.
	/// </summary>
	public bool isSpoilerActivate;
	public bool isWheelActivate;
	public bool isSelectCarActivate;
	public bool isMapSelectActive;
	public GameObject SelectMap;
	public GameObject selectSpoilerGUI;
	public GameObject typeMap;

	public void openCastomization()
	{
		cam1.SetActive(false);
		castomizationCam.SetActive(true);
		menuUi.SetActive(false);
		castomization.SetActive(true);
		sfx.play(clickSfx);
	}

	public void closeCastomization()
	{
		castomizationCam.SetActive(false);
		cam1.SetActive(true);
		castomization.SetActive(false);
		menuUi.SetActive(true);
		sfx.play(clickSfx);
	}

	public void openSelectSpoiler()
	{
		castomizationCam.SetActive(false);
		spoilerCam.SetActive(true);
		castomization.SetActive(false);
		spoilerUI.SetActive(true);
		sfx.play(clickSfx);
	}

	public void closeSelectSpoiler()
	{
		spoilerCam.SetActive(false);
		castomizationCam.SetActive(true);
		sfx.play(clickSfx);
		spoilerUI.SetActive(false);
		castomization.SetActive(true);
	}

	/// <summary>
	/// Shows the car browser for the current Config.car. The car model is already active from Awake
	/// or earlier browsing, so only the highlight and the lock and price UI are updated here.
	/// </summary>
	public void openSelectCar()
	{
		uniqueVehicle.text = string.Empty;
		sfx.play(nextWindowSfx);
		IAS_Manager.RefreshBanners(0, 1, false, null);
		menuUi.SetActive(false);
		selectCar.SetActive(true);
		// Indices 16 and above are the unique cars, which use their own highlight colour and a
		// label. For example, car 17 gets openCarUnique and "#UNIQUE VEHICLE".
		if (Config.car < 16)
		{
			nCarBox[Config.car].GetComponent<Image>().color = openCar;
		}
		else
		{
			nCarBox[Config.car].GetComponent<Image>().color = openCarUnique;
			uniqueVehicle.text = "#UNIQUE VEHICLE";
		}
		// An unlocked car becomes the fallback that closeSelectCar reverts to. A locked car shows
		// its price from check.priceCar instead.
		if (check.unlockedCars[Config.car])
		{	
			unlockCar.SetActive(false);
			priceCar.SetActive(false);
			latestOpened = Config.car;
		}
		else
		{
			unlockCar.SetActive(true);
			priceCar.SetActive(true);
			priceCarText.text = string.Empty + check.priceCar[Config.car];
		}
	}

	/// <summary>
	/// Leaves the browser and always commits latestOpened as the selected car, not the car
	/// currently on screen. For example, browsing from unlocked car 3 to locked car 4 and closing
	/// shows car 3 again and saves 3.
	/// </summary>
	public void closeSelectCar()
	{
		uniqueVehicle.text = string.Empty;
		sfx.play(nextWindowSfx);
		if (Config.car < 16)
		{
			nCarBox[Config.car].GetComponent<Image>().color = lockCar;
			
		}
		else
		{
			nCarBox[Config.car].GetComponent<Image>().color = lockCarUnique;
			uniqueVehicle.text = "#UNIQUE VEHICLE";
		}
			
		selectCar.SetActive(false);
		menuUi.SetActive(true);

		// Hides the car being viewed before showing the committed one. When they are the same
		// index, the second call makes it visible again.
		playerCar[Config.car].SetActive(false);
		playerCar[latestOpened].SetActive(true);
		Config.car = latestOpened;
		PlayerPrefs.SetInt("PLAYERCARSELECT", Config.car);
		// The two lock objects switch on whether the committed car is a unique car (16 and above).
		if (Config.car >= 16)
		{
			lock1.SetActive(false);
			lock2.SetActive(true);
		}
		else
		{
			lock1.SetActive(true);
			lock2.SetActive(false);
		}
		// GetInt returns 0 when no disc choice has been saved for this car, so disc mesh 0 is used
		// by default.
		Config.discMesh = selectDisc.diskMeshs[PlayerPrefs.GetInt("playerCarDiscs" + Config.car)];
	}

	/// <summary>
	/// Steps to the next car and wraps from the last index back to 0. It removes the old highlight,
	/// moves the index, applies the new highlight and model, then updates latestOpened or the price
	/// UI.
	/// </summary>
	public void NextCar()
	{
		uniqueVehicle.text = string.Empty;
		sfx.play(changeSfx);
		if (Config.car < 16)
		{
			nCarBox[Config.car].GetComponent<Image>().color = lockCar;
		}
		else
		{
			nCarBox[Config.car].GetComponent<Image>().color = lockCarUnique;
		
		}
		playerCar[Config.car].SetActive(false);
		// Wrap test. With 20 cars, index 19 goes to 0 and any other index goes up by one.
		if (Config.car < playerCar.Length - 1)
		{
			Config.car++;
		}
		else
		{
			Config.car = 0;
		}
		if (Config.car < 16)
		{
			nCarBox[Config.car].GetComponent<Image>().color = openCar;
		}
		else
		{
			uniqueVehicle.text = "#UNIQUE VEHICLE";
			nCarBox[Config.car].GetComponent<Image>().color = openCarUnique;
		}

		playerCar[Config.car].SetActive(true);
		// Only unlocked cars move latestOpened, so passing over locked cars keeps the last
		// unlocked one as the fallback.
		if (check.unlockedCars[Config.car])
		{
			unlockCar.SetActive(false);
			priceCar.SetActive(false);
			latestOpened = Config.car;
		}
		else
		{
			unlockCar.SetActive(true);
			priceCar.SetActive(true);
			priceCarText.text = string.Empty + check.priceCar[Config.car];
		}
	}
	/// <summary>
	/// Mirror of NextCar. It steps back and wraps from 0 to the last index in playerCar.
	/// </summary>
	public void prevCar()
	{
		uniqueVehicle.text = string.Empty;
		sfx.play(changeSfx);
		if (Config.car < 16)
		{
			nCarBox[Config.car].GetComponent<Image>().color = lockCar;
		}
		else
		{
			nCarBox[Config.car].GetComponent<Image>().color = lockCarUnique;
		}
		playerCar[Config.car].SetActive(false);
		// With 20 cars, index 0 goes to 19.
		if (Config.car > 0)
		{
			Config.car--;
		}
		else
		{
			Config.car = playerCar.Length - 1;
		}
		playerCar[Config.car].SetActive(true);
		if (Config.car < 16)
		{
			nCarBox[Config.car].GetComponent<Image>().color = openCar;
		}
		else
		{
			uniqueVehicle.text = "#UNIQUE VEHICLE";
			nCarBox[Config.car].GetComponent<Image>().color = openCarUnique;
		}
		if (check.unlockedCars[Config.car])
		{
			unlockCar.SetActive(false);
			priceCar.SetActive(false);
			latestOpened = Config.car;
		}
		else
		{
			unlockCar.SetActive(true);
			priceCar.SetActive(true);
			priceCarText.text = string.Empty + check.priceCar[Config.car];
		}
	}
	public void BuyCar()
	{
		check.unlockCar();
	}

	public void openStuntDrive()
	{
		chooseMenu.SetActive(false);
		stuntDrive.SetActive(true);
	}
	public void closeStuntDrive()
	{
		stuntDrive.SetActive(false);
		chooseMenu.SetActive(true);
	}
	public void Continue()
	{
		sfx.play(nextWindowSfx);
		PreGameUI.SetActive(false);
		menuUi.SetActive(true);
	}
	/// <summary>
	/// Fills Config.aiCarsIds[0..3] with four distinct random regular-car indices (0 to 15) that
	/// also differ from the player's car. Slots are filled strictly in order, and each pass draws
	/// once for the first empty slot it reaches and may fill later slots in the same pass.
	/// </summary>
	public void RandomAiIds()
	{
		bool allGetIds = false;
		bool[] hasId = new bool[4];
		// The loop is capped at 200 passes. A slot that is still empty after 200 passes keeps
		// whatever value Config.aiCarsIds held before.
		for (int i = 0; i < 200; i++)
		{
			if (!allGetIds)
			{
				if (!hasId[0])
				{
					int tempInt = UnityEngine.Random.Range(0, 16);
					if (tempInt != Config.car)
					{
						Config.aiCarsIds[0] = tempInt;
						hasId[0] = true;
						Debug.Log("AI 1 CAR " + tempInt);
					}
				}
				if (hasId[0] && !hasId[1])
				{
					int tempInt = UnityEngine.Random.Range(0, 16);
					if (tempInt != Config.car && tempInt != Config.aiCarsIds[0])
					{
						Config.aiCarsIds[1] = tempInt;
						hasId[1] = true;
						Debug.Log("AI 2 CAR " + tempInt);
					}
				}
				if (hasId[0] && hasId[1] && !hasId[2])
				{
					int tempInt = UnityEngine.Random.Range(0, 16);
					if (tempInt != Config.car && tempInt != Config.aiCarsIds[0] && tempInt != Config.aiCarsIds[1])
					{
						Config.aiCarsIds[2] = tempInt;
						hasId[2] = true;
						Debug.Log("AI 3 CAR " + tempInt);
					}
				}
				if (hasId[0] && hasId[1] && hasId[2] && !hasId[3])
				{
					int tempInt = UnityEngine.Random.Range(0, 16);
					if (tempInt != Config.car && tempInt != Config.aiCarsIds[0] && tempInt != Config.aiCarsIds[1] && tempInt != Config.aiCarsIds[2])
					{
						Config.aiCarsIds[3] = tempInt;
						hasId[3] = true;
						Debug.Log("AI 4 CAR " + tempInt);
					}
				}
				if (hasId[0] && hasId[1] && hasId[2] && hasId[3])
				{
					allGetIds = true;
				}
			}
		}
	}


	public void SavePositions()
	{
		Config.isSavedPlayer = true;
	}
	public void LoadPositions()
	{
	}
	/// <summary>
	/// Starts a store purchase unless one is already pending. packN is stored so waitForBuy knows
	/// which reward to grant when the completion flag arrives.
	/// </summary>
	public void BuyCoins(string id, int packnumber)
	{
		if (!cantbuy)
		{
			packN = packnumber;
			IAB_Manager.Instance.PurchaseItem(id);
			cantbuy = true;
		}
	}

	/// <summary>
	/// Hides whichever selection panel is open and records it in the is*Activate flags before
	/// showing the coin store. When no panel is open, the player model is hidden instead.
	/// </summary>
	public void openBuy()
	{
		if (!wheelUI.activeSelf && !selectCar.activeSelf && !SelectMap.activeSelf && !spoilerUI.activeSelf)
		{
			playerObject.SetActive(false);
			isSelectCarActivate = false;
			isWheelActivate = false;
			isMapSelectActive = false;
			isSpoilerActivate = false;
		}
		if (wheelUI.activeSelf)
		{
			isWheelActivate = true;
			isSelectCarActivate = false;
			isMapSelectActive = false;
			wheelUI.SetActive(false);
			isSpoilerActivate = false;
		}
		if (selectCar.activeSelf)
		{
			selectCar.SetActive(false);
			isSelectCarActivate = true;
			isWheelActivate = false;
			isMapSelectActive = false;
			isSpoilerActivate = false;
		}
		if (SelectMap.activeSelf)
		{
			SelectMap.SetActive(false);
			isSelectCarActivate = false;
			isWheelActivate = false;
			isMapSelectActive = true;
			isSpoilerActivate = false;
		}
		// The spoiler case hides selectSpoilerGUI rather than spoilerUI, and closeBuy restores
		// that same object.
		if (spoilerUI.activeSelf)
		{
			selectSpoilerGUI.SetActive(false);
			isSelectCarActivate = false;
			isWheelActivate = false;
			isMapSelectActive = false;
			isSpoilerActivate = true;
		}
		buyCoins.SetActive(true);
	}
	/// <summary>
	/// Reverses openBuy: it shows the remembered panel again and clears its flag, or shows the
	/// player model again when no panel was remembered.
	/// </summary>
	public void closeBuy()
	{
		buyCoins.SetActive(false);
		if (!isSelectCarActivate && !isWheelActivate && !isMapSelectActive && !isSpoilerActivate)
		{
			playerObject.SetActive(true);
		}
		if (isWheelActivate)
		{
			isWheelActivate = false;
			isSelectCarActivate = false;
			wheelUI.SetActive(true);
		}
		if (isSelectCarActivate)
		{
			selectCar.SetActive(true);
			isSelectCarActivate = false;
			isWheelActivate = false;
		}
		if (isMapSelectActive)
		{
			SelectMap.SetActive(true);
			isMapSelectActive = false;
			isSelectCarActivate = false;
			isWheelActivate = false;
		}
		if (isSpoilerActivate)
		{
			selectSpoilerGUI.SetActive(true);
			isSpoilerActivate = false;
			isMapSelectActive = false;
			isSelectCarActivate = false;
			isWheelActivate = false;
		}
	}

	/// <summary>
	/// Failure callbacks only raise failedPurchase and unlock buying, and waitForBuy handles the
	/// rest on the next frame.
	/// </summary>
	public void failedPurchasing1(string sku, string error)
	{
		failedPurchase = true;
		cantbuy = false;
	}
	public void failedPurchasing2(string sku)
	{
		failedPurchase = true;
		cantbuy = false;
	}

	/// <summary>
	/// Store events are subscribed only while this component is enabled, and OnDisable removes the
	/// same handlers so no stale handler is left on the static events.
	/// </summary>
	void OnEnable()
	{
		GoogleIABAgent.OnPurchaseCancelledByGoogle += failedPurchasing2;
		GoogleIABAgent.OnPurchaseCancelled += failedPurchasing2;
		GoogleIABAgent.OnPurchaseFailed += failedPurchasing1;
		GoogleIABAgent.OnPurchaseCompleted += CompletePurchase;
		GoogleIABAgent.OnItemDataReady += replaceTexts;
	}
	void OnDisable()
	{
		GoogleIABAgent.OnPurchaseCancelledByGoogle -= failedPurchasing2;
		GoogleIABAgent.OnPurchaseCancelled -= failedPurchasing2;
		GoogleIABAgent.OnPurchaseFailed -= failedPurchasing1;
		GoogleIABAgent.OnPurchaseCompleted -= CompletePurchase;
		GoogleIABAgent.OnItemDataReady -= replaceTexts;
	}
	/// <summary>
	/// Shows the prices cached by replaceTexts in an earlier run, so the buttons have localized
	/// prices before the store reports item data. It is skipped when "price1" has never been saved.
	/// </summary>
	public void replaceTextsPrefs()
	{
		if (PlayerPrefs.HasKey("price1"))
		{
			priceText[0].text = PlayerPrefs.GetString("price1");
			priceText[1].text = PlayerPrefs.GetString("price2");
			priceText[2].text = PlayerPrefs.GetString("price3");
		}
	}
	/// <summary>
	/// Called when the store's item data is ready. It writes the formatted price of each pack to
	/// its button and caches the texts in PlayerPrefs for replaceTextsPrefs.
	/// </summary>
	public void replaceTexts()
	{
		priceText[0].text = IAB_Manager.Instance.GetItem("small_pack").FormattedPrices;
		priceText[1].text = IAB_Manager.Instance.GetItem("medium_pack").FormattedPrices;
		priceText[2].text = IAB_Manager.Instance.GetItem("large_pack").FormattedPrices;
		PlayerPrefs.SetString("price1", priceText[0].text);
		PlayerPrefs.SetString("price2", priceText[1].text);
		PlayerPrefs.SetString("price3", priceText[2].text);
		Debug.Log("REPLACE TEXTS");
	}
	/// <summary>
	/// Any focus change, gained or lost, clears the pending-purchase block, which lets the player
	/// retry after leaving the store dialog.
	/// </summary>
	void OnApplicationFocus(bool hasFocus)
	{
		cantbuy = false;
	}
	/// <summary>
	/// Polled every frame from Update. A failure flag takes precedence and discards a success
	/// raised in the same frame, and a success grants its reward exactly once because succesBuy is
	/// reset at the end.
	/// </summary>
	public void waitForBuy()
	{
		if (failedPurchase)
		{
			succesBuy = false;
			failedPurchase = false;
		}
		else
		{
			if (succesBuy)
			{
				// Any successful pack purchase also turns off ads, both for this session through
				// Config and for later sessions through the "noads" key that Awake checks.
				PlayerPrefs.SetInt("noads", 1);
				Config.disabledAds = true;
				int money = 0;
				if (PlayerPrefs.HasKey("coins"))
				{
					money = PlayerPrefs.GetInt("coins");
				}
				// Coin reward by pack: 1 gives 5000, 2 gives 25000 and 3 gives 100000. For
				// example, 1200 saved coins plus pack 2 become 26200, and any other packN adds
				// nothing.
				if (packN == 1)
				{
					money = money + 5000;
				}
				if (packN == 2)
				{
					money = money + 25000;
				}
				if (packN == 3)
				{
					money = money + 100000;
				}
				PlayerPrefs.SetInt("coins", money);
				Debug.Log("PUR COMPLETE ALL");
				closeBuy();
				AdMob_Manager.Instance.HideBanner(false);
				anypurchasetext.SetActive(false);
				succesBuy = false;
			}
		}
	}

	/// <summary>
	/// Only raises a flag, leaving the coin grant to waitForBuy in Update.
	/// </summary>
	public void CompletePurchase(GoogleIABReceipt receipt)
	{
		succesBuy = true;
		cantbuy = false;
	}
	public void buyPack1()
	{
		BuyCoins("small_pack", 1);
	}
	public void buyPack2()
	{
		BuyCoins("medium_pack", 2);
	}
	public void buyPack3()
	{
		BuyCoins("large_pack", 3);
	}

	/// <summary>
	/// Remembers the opened window index so clickRaceWindowCancel closes the same window. Window 0
	/// also hides the single-race type panel.
	/// </summary>
	public void clickRaceWindow(int n)
	{
		raceWindowN = n;
		menuCanvas.SetActive(false);
		if (n == 0)
		{
			TypeSingle.SetActive(false);
		}
		raceWindow[n].SetActive(true);
		sfx.play(clip);
	}
	public void clickRaceWindowCancel()
	{
		raceWindow[raceWindowN].SetActive(false);
		menuCanvas.SetActive(true);
		sfx.play(clip);
	}
	public void selectPers()
	{
		AdMob_Manager.Instance.HideBanner(false);
		selectPersUi.SetActive(true);
		menuUi.SetActive(false);
	}
	public void selectedMan()
	{
		Config.isMan = true;
		GoogleAnalytics.Instance.LogEvent("Selected Character", "Male", string.Empty, 0);
		goStory();
	}
	public void selectedWoman()
	{
		Config.isMan = false;
		GoogleAnalytics.Instance.LogEvent("Selected Character", "Female", string.Empty, 0);
		goStory();
	}

	/// <summary>
	/// Runs after Awake has restored Config.car. It sets the lock icons, fills cached prices, and
	/// opens the car browser directly when the menu was entered from the garage.
	/// </summary>
	void Start()
	{
		LoadPositions();
		if (Config.car >= 16)
		{
			lock1.SetActive(false);
			lock2.SetActive(true);
		}
		else
		{
			lock1.SetActive(true);
			lock2.SetActive(false);
		}
		replaceTextsPrefs();
		if(Config.isGarage)
		{
			openSelectCar();

		}
	}
	/// <summary>
	/// Restores the saved car (0 when none is saved) and shows its model before any Start runs. It
	/// also reads the ad-free state from the "noads" key.
	/// </summary>
	void Awake()
	{
		if (PlayerPrefs.HasKey("PLAYERCARSELECT"))
		{
			Config.car = PlayerPrefs.GetInt("PLAYERCARSELECT");
		}
		else
		{
			Config.car = 0;
		}
		playerCar[Config.car].SetActive(true);
		Config.disabledAds = PlayerPrefs.HasKey("noads");
		// Removes the named virtual axes and buttons from the shared VirtualInput registry each
		// time the menu loads.
		VirtualInput.RemoveAxis("Analog X");
		VirtualInput.RemoveAxis("Analog Y");
		VirtualInput.RemoveAxis("Horizontal");
		VirtualInput.RemoveAxis("Vertical");
		VirtualInput.RemoveButton("Jump");
		VirtualInput.RemoveButton("Sprint");
		// Resumes all audio in case it was paused before this scene loaded.
		AudioListener.pause = false;

	}

	/// <summary>
	/// Both checks are polled every frame: purchase results from store callbacks and the pending
	/// scene load.
	/// </summary>
	void Update()
	{
		waitForBuy();
		waitLoading();
	}
	/// <summary>
	/// While goLoad is set, counts waitLoad down by frame time. Once it reaches zero or less it
	/// loads scene index Config.SelectedMap and clears the flag, so the load starts only once.
	/// </summary>
	public void waitLoading()
	{
		if (goLoad)
		{
			if (waitLoad > 0.0f)
			{
				waitLoad -= Time.deltaTime;
			}
			else
			{
				Application.LoadLevel(Config.SelectedMap);
				goLoad = false;
			}
		}
	}
	public void openTypeSingle()
	{
		TypeSingle.SetActive(true);
		typeMap.SetActive(false);
	}
	public void backTypeSingle()
	{
		TypeSingle.SetActive(false);
		typeMap.SetActive(true);
	}
	/// <summary>
	/// Starts a single-player free ride. Disc mesh and colour are copied from selectDisc only for
	/// regular cars (below 16), so unique cars keep the current Config values.
	/// </summary>
	public void FreeRide()
	{
		if (Config.car < 16)
		{
			Config.discMesh = selectDisc.diskMeshs[selectDisc.playerCarDiscs[Config.car]];
			Config.currentDiscColor = selectDisc.playerCarDiscsColors[Config.car];
		}
		PlayN(30);
	}

	public void openType()
	{
		cam1.SetActive(false);
		cam2.SetActive(true);
		IAS_Manager.RefreshBanners(0, 1, false, null);
		AdMob_Manager.Instance.HideBanner(false);
		typeMap.SetActive(true);
		playerObject.SetActive(false);
	}
	public void closeType()
	{
		cam2.SetActive(false);
		cam1.SetActive(true);
		typeMap.SetActive(false);
		playerObject.SetActive(true);

	}

	/// <summary>
	/// Map mode per play option, indexed by PlayN's argument. It needs at least 31 entries for
	/// FreeRide's PlayN(30).
	/// </summary>
	public int[] LevelN;

	/// <summary>
	/// The chosen map index is kept so closeChoose can hide the same panel.
	/// </summary>
	public void openChoose(int n)
	{
		selectedMap = n;
		selectMap[n].SetActive(true);
		typeMap.SetActive(false);
	}
	public void closeChoose()
	{
		selectMap[selectedMap].SetActive(false);
		typeMap.SetActive(true);
	}
	/// <summary>
	/// Each difficulty button hides the story panel and stores a level from 0 (easy) to 3
	/// (impossible) in Config.difficult.
	/// </summary>
	public void playEasy()
	{
		story.SetActive(false);
		GoogleAnalytics.Instance.LogEvent("Menu", "Click Play Easy", string.Empty, 0);
		Config.difficult = 0;
	}
	public void playNormal()
	{
		story.SetActive(false);
		GoogleAnalytics.Instance.LogEvent("Menu", "Click Play Normal", string.Empty, 0);
		Config.difficult = 1;
	}
	public void playHard()
	{
		story.SetActive(false);
		GoogleAnalytics.Instance.LogEvent("Menu", "Click Play Hard", string.Empty, 0);
		Config.difficult = 2;
	}
	public void playImpossible()
	{
		story.SetActive(false);
		GoogleAnalytics.Instance.LogEvent("Menu", "Click Play Impossible", string.Empty, 0);
		Config.difficult = 3;
	}

	/// <summary>
	/// Play1, Play2 and Play3 differ only in the scene index: 3, 5 and 6. They leave waitLoad
	/// unchanged, so the load waits for whatever value that field holds.
	/// </summary>
	public void Play1()
	{
		Config.SelectedMap = 3;
		GoogleAnalytics.Instance.LogEvent("Menu", "Click Play Car " + (Config.car + 1), string.Empty, 0);
		GoogleAnalytics.Instance.LogEvent("Menu", "SELECTED MAP 1", string.Empty, 0);
		IAS_Manager.RefreshBanners(0, 1, false, null);
		// Interstitials are shown only to players without the ad-free purchase.
		if (!Config.disabledAds)
		{
			AdMob_Manager.Instance.ShowInterstitial(true);
		}
		story.SetActive(false);
		menuUI.SetActive(false);
		LoadingUI.SetActive(true);
		sfx.play(startClip);
		goLoad = true;
		GoogleAnalytics.Instance.LogScreen("Gameplay");
		AdMob_Manager.Instance.HideBanner(false);
	}
	public void Play2()
	{
		Config.SelectedMap = 5;
		GoogleAnalytics.Instance.LogEvent("Menu", "Click Play Car " + (Config.car + 1), string.Empty, 0);
		GoogleAnalytics.Instance.LogEvent("Menu", "SELECTED MAP 2", string.Empty, 0);
		IAS_Manager.RefreshBanners(0, 1, false, null);
		if (!Config.disabledAds)
		{
			AdMob_Manager.Instance.ShowInterstitial(true);
		}
		story.SetActive(false);
		menuUI.SetActive(false);
		LoadingUI.SetActive(true);
		sfx.play(startClip);
		goLoad = true;
		GoogleAnalytics.Instance.LogScreen("Gameplay");
		AdMob_Manager.Instance.HideBanner(false);
	}
	public void Play3()
	{
		Config.SelectedMap = 6;
		GoogleAnalytics.Instance.LogEvent("Menu", "Click Play Car " + (Config.car + 1), string.Empty, 0);
		GoogleAnalytics.Instance.LogEvent("Menu", "SELECTED MAP 2", string.Empty, 0);
		IAS_Manager.RefreshBanners(0, 1, false, null);
		if (!Config.disabledAds)
		{
			AdMob_Manager.Instance.ShowInterstitial(true);
		}
		story.SetActive(false);
		menuUI.SetActive(false);
		LoadingUI.SetActive(true);
		sfx.play(startClip);
		goLoad = true;
		GoogleAnalytics.Instance.LogScreen("Gameplay");
		AdMob_Manager.Instance.HideBanner(false);
	}
	/// <summary>
	/// Queues a load of scene 2 in free-ride mode with four AI cars. Argument 30 means single
	/// player, and every other value means multiplayer.
	/// </summary>
	public void PlayN(int n)
	{
	SavePositions();
		if (n == 30)
		{
			Config.SelectedMap = 2;
			Config.multiplayer = false;
		}
		else
		{
			Config.SelectedMap = 2;
			Config.multiplayer = true;
		}
		// LevelN is indexed by n, so n must lie inside the array.
		Config.mapMode = LevelN[n];
		Config.freeRide = true;
		GoogleAnalytics.Instance.LogEvent("Menu", "Click Play Car " + (Config.car + 1), string.Empty, 0);
		IAS_Manager.RefreshBanners(0, 1, false, null);
		// Multiplayer games skip the interstitial even when ads are enabled.
		if (!Config.disabledAds && !Config.multiplayer)
		{
			AdMob_Manager.Instance.ShowInterstitial(true);
		}
		sfx.play(startClip);
		RandomAiIds();
		// Zero delay means waitLoading starts the load on the next Update.
		waitLoad = 0;
		goLoad = true;
		GoogleAnalytics.Instance.LogScreen("Gameplay");
	}
	/// <summary>
	/// Shows the story panel. A top smart banner is loaded only when ads are not disabled.
	/// </summary>
	public void goStory()
	{
		menuUI.SetActive(false);
		story.SetActive(true);
		if (!Config.disabledAds)
		{
			AdMob_Manager.Instance.LoadBanner(AdSize.SmartBanner, AdPosition.Top, true);
		}
	}
	/// <summary>
	/// Swaps the main menu canvas for the credits canvas, and backCredits swaps them back.
	/// </summary>
	public void Credits()
	{
		IAS_Manager.RefreshBanners(0, 1, false, null);
		menuCanvas.SetActive(false);
		creditsCanvas.SetActive(true);
		sfx.play(clip);
	}

	public void moregames()
	{
		GoogleAnalytics.Instance.LogEvent("Menu", "Click More Games", string.Empty, 0);
		GoogleAnalytics.Instance.LogScreen("More Games");
		IAS_Manager.RefreshBanners(0, 1, false, null);
		Application.OpenURL(moreURL);
	}

	public void rateGame()
	{
		GoogleAnalytics.Instance.LogEvent("Menu", "Click Rate Game", string.Empty, 0);
		IAS_Manager.RefreshBanners(0, 1, false, null);
		Application.OpenURL(rateURL);
	}
	public void backCredits()
	{
		menuCanvas.SetActive(true);
		creditsCanvas.SetActive(false);
		sfx.play(clip);
	}
	public void clickStory()
	{
		menuCanvas.SetActive(false);
		story.SetActive(true);
		sfx.play(clip);
	}
	public void backStory()
	{

	}
	public void exit()
	{
	}
}
