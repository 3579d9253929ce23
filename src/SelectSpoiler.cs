/*
 * Runs the same browse, buy and save flow as the rim screen, applied to the single SPOILER child
 * of each car and stored under "spoilerOpen" and "playerCarSpoilers" keys. Start loads unlock
 * flags and puts every car's saved spoiler mesh on it; openSpoiler enters the screen for the
 * selected car. nextDisc and prevDisc preview spoilers with wrap-around, UnlockDisc spends coins,
 * and saveDisc stores the choice and returns to the menu. latestOpenSpoiler holds the last
 * unlocked spoiler shown, so a locked one on display at save time is replaced by it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectSpoiler : MonoBehaviour{

	public GameObject menuUI;

	public GameObject spoilersUI;
    public GameObject spoilersUI2;

	public Camera menuCam;

	public Camera spoilerCam;

	public Transform[] allCars;

	public Mesh[] spoilerMeshes;

	public bool[] openSpoilers;

	public int[] playerCarSpoilers;

	public int[] spoilerPrices;

	public sfxPlay sfx;

	public AudioClip unlockSfx;

	public int currenCar;

	public int currentSpoiler;

	public Text priceText;

	public GameObject price;

	public GameObject unlockButton;

	public MainMenu menu;

	public AudioClip changeSfx;

	public int latestOpenSpoiler;

	public Transform spoilerTransform;

	/// <summary>
	/// Resolves the current car's SPOILER transform, skipped for car indices of 16 and up.
	/// </summary>
	public void SetWheels(){

		if (Config.car >= 16) {
			return;
		}

		spoilerTransform = allCars [currenCar].Find ("SPOILER");
	}


    void Start()
    {

       

        // As on the rim screen, this runs before currenCar takes Config.car; openSpoiler resolves
        // the transform again for the selected car.
        SetWheels();
        checkOpen();
        currenCar = Config.car;

		if (Config.car < 16) {
			
			// A missing key yields 0, the first spoiler mesh.
			currentSpoiler = PlayerPrefs.GetInt ("playerCarSpoilers" + currenCar);
			Config.currentSpoiler = spoilerMeshes[currentSpoiler];

		}

    }


	/// <summary>
	/// Wraps at the end, e.g. with 3 meshes index 2 goes to 0; locked spoilers are previewed with
	/// their price, while an unlocked one becomes latestOpenSpoiler.
	/// </summary>
	public void nextDisc(){

		if (currentSpoiler < spoilerMeshes.Length -1) {
			currentSpoiler++;
		} else {
			currentSpoiler = 0;
		}

		sfx.play (changeSfx);

		spoilerTransform.GetComponent<MeshFilter> ().mesh = spoilerMeshes [currentSpoiler];


		if (openSpoilers [currentSpoiler]) {
			latestOpenSpoiler = currentSpoiler;
			unlockButton.SetActive (false);
			price.SetActive (false);

		} else {
			price.SetActive (true);
			unlockButton.SetActive (true);
			priceText.text = "" + spoilerPrices [currentSpoiler];

		}
			
	}

	/// <summary>
	/// Backwards version of nextDisc; index 0 wraps to the last mesh.
	/// </summary>
	public void prevDisc(){

		if (currentSpoiler > 0) {
			currentSpoiler--;
		} else {
			currentSpoiler = spoilerMeshes.Length-1 ;
		}

		sfx.play (changeSfx);


		spoilerTransform.GetComponent<MeshFilter> ().mesh = spoilerMeshes [currentSpoiler];


		if (openSpoilers [currentSpoiler]) {
			latestOpenSpoiler = currentSpoiler;

			unlockButton.SetActive (false);
			price.SetActive (false);

		} else {
			price.SetActive (true);
			unlockButton.SetActive (true);
			priceText.text = "" + spoilerPrices [currentSpoiler];
		}


	}

	void checkOpen(){

		for (int i = 0; i < spoilerMeshes.Length; i++) {
			if (PlayerPrefs.HasKey ("spoilerOpen" + i)) {
                Debug.Log("HAS OPENED DISC " + i);
                openSpoilers [i] = true;
			} else {
                Debug.Log("NO OPENED DISC " + i);
            }
		}
		for (int i = 0; i < allCars.Length; i++) {
				if (PlayerPrefs.HasKey ("playerCarSpoilers" + i)) {
                    Debug.Log("HAS SPOILER FOR CAR" + i);
                    // The stored index goes straight into spoilerMeshes, so it must be in range.
                    playerCarSpoilers [i] = PlayerPrefs.GetInt ("playerCarSpoilers"+i);

					allCars [i].Find ("SPOILER").GetComponent<MeshFilter> ().mesh = spoilerMeshes [playerCarSpoilers [i]];
				} else {
					Debug.Log ("NO SPOILER FOR CAR" + i);
				}


		}

	}

	public void UnlockDisc(){

		// Equal coins are enough, as for cars.
		if (PlayerPrefs.GetInt ("coins") >= spoilerPrices [currentSpoiler]) {
			unlockButton.SetActive (false);
			price.SetActive (false);
			openSpoilers [currentSpoiler] = true;

			// Only the key's presence is checked on load; e.g. 300 coins and a price of 120 leave
			// 180.
			PlayerPrefs.SetInt ("spoilerOpen" + currentSpoiler, 1);
			int coins = PlayerPrefs.GetInt ("coins");
			coins = coins - spoilerPrices [currentSpoiler];
			PlayerPrefs.SetInt ("coins", coins);
			latestOpenSpoiler = currentSpoiler;


			GoogleAnalytics.Instance.LogEvent("Menu", "Unlock Disk ", ""+currentSpoiler, 0);
		}

	}

	public void saveDisc(){

		

		// When the displayed spoiler is the last unlocked one it is kept; otherwise the display
		// reverts to that spoiler before saving.
		if (currentSpoiler == latestOpenSpoiler) {
			
		} else {
			currentSpoiler = latestOpenSpoiler;
			spoilerTransform.GetComponent<MeshFilter> ().mesh = spoilerMeshes [currentSpoiler];

		}

		PlayerPrefs.SetInt ("playerCarSpoilers"+currenCar, currentSpoiler);

		spoilerCam.enabled = false;

		spoilersUI.SetActive (false);
		menuCam.gameObject.SetActive (true);
		menuUI.SetActive (true);
		menuCam.enabled = true;
		sfx.play (unlockSfx);
        spoilersUI2.SetActive(false);
        Config.currentSpoiler = spoilerMeshes[currentSpoiler];
        GoogleAnalytics.Instance.LogEvent("Menu", "Select Disk ", "" + currentSpoiler, 0);
    }


	/// <summary>
	/// Car indices above 15 have no spoiler screen. The saved spoiler becomes both current and
	/// latest open, with price and unlock button hidden.
	/// </summary>
	public void openSpoiler(){

		if (Config.car > 15) {
			return;
		}

		spoilersUI.transform.GetChild (0).gameObject.SetActive (true);
        spoilersUI2.SetActive(true);
        currenCar = Config.car;

		SetWheels ();
		menuCam.gameObject.SetActive (false);
		unlockButton.SetActive (false);
		price.SetActive (false);
		currenCar = Config.car;
		currentSpoiler = latestOpenSpoiler = PlayerPrefs.GetInt ("playerCarSpoilers" + currenCar);
		menuUI.SetActive (false);
		menuCam.enabled = false;
		spoilerCam.enabled = true;
		spoilersUI.SetActive (true);
		sfx.play (unlockSfx);

	}

	void Awake(){

	}






}
