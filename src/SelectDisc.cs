/*
 * Lets the player browse, buy and fit wheel rims and rim colours for the selected car, keeping
 * every choice in PlayerPrefs. If car 0 has no stored colour, Start saves one for it; then
 * checkOpen puts the unlock flags and each car's saved rim and colour onto its model. openWheels
 * swaps the menu camera and UI for the wheel screen and loads the current car's saved rim.
 * nextDisc and prevDisc preview rims, UnlockDisc spends coins, Update tints the rims while a
 * colour is being picked, and saveDisc stores the result and returns to the menu. latestOpenDisc
 * carries the last unlocked rim between these calls.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectDisc : MonoBehaviour{

	public GameObject menuUI;

	public GameObject wheelsUI;
    public GameObject wheelsUI2;

	public Camera menuCam;

	public Camera wleelCam;

	public Transform[] allCars;

	public Mesh[] diskMeshs;

	/// <summary>
	/// Indexed by rim, parallel to diskMeshs and discsPrices; entries are only ever set to true
	/// here, from saved keys or a purchase.
	/// </summary>
	public bool[] openDiscs;

	public int[] playerCarDiscs;

	public Color[] playerCarDiscsColors;

	public int[] discsPrices;

	public sfxPlay sfx;

	public AudioClip unlockSfx;

	public int currenCar;

	public int currentDisc;

	public Text priceText;

	public GameObject price;

	public GameObject unlockButton;

	public Color currentColor;

	public MainMenu menu;

	public MeshRenderer colorCube;

	public bool pickedColor;

	public AudioClip changeSfx;

	/// <summary>
	/// Index of the most recent unlocked rim shown or bought on this visit; saveDisc falls back to
	/// it when the rim on display is still locked.
	/// </summary>
	public int latestOpenDisc;

	public Transform[] wheelDisks;

	/// <summary>
	/// From this call on, Update copies the cube's colour onto the rims every frame until saveDisc
	/// clears pickedColor.
	/// </summary>
	public void inputColorPick(){

		pickedColor = true;

		currentColor = colorCube.material.color;

	}

	/// <summary>
	/// Runs every frame from Update but does nothing until inputColorPick has set pickedColor, so
	/// rims keep their current tint while no colour is being chosen.
	/// </summary>
	public void checkColor(){
		if (!pickedColor) {
			return;
		}
		currentColor = colorCube.material.color;
		wheelDisks [0].GetComponent<MeshRenderer> ().material.color = currentColor;
		wheelDisks [1].GetComponent<MeshRenderer> ().material.color = currentColor;
		wheelDisks [2].GetComponent<MeshRenderer> ().material.color = currentColor;
		wheelDisks [3].GetComponent<MeshRenderer> ().material.color = currentColor;

	}

	/// <summary>
	/// Takes each rim as the first child of one of the first four children of the car's CAR_WHEELS
	/// object; car indices of 16 and up are skipped, as in Start and openWheels.
	/// </summary>
	public void SetWheels(){

		if (Config.car >= 16) {
			return;
		}

		wheelDisks = new Transform[4];
		wheelDisks [0] = allCars [currenCar].Find ("CAR_WHEELS").GetChild (0).GetChild (0);
		wheelDisks [1] = allCars [currenCar].Find ("CAR_WHEELS").GetChild (1).GetChild (0);
		wheelDisks [2] = allCars [currenCar].Find ("CAR_WHEELS").GetChild (2).GetChild (0);
		wheelDisks [3] = allCars [currenCar].Find ("CAR_WHEELS").GetChild (3).GetChild (0);
	}


    void Start()
    {
        // On first launch car 0's inspector colour is saved, so checkOpen below finds a stored
        // colour for it.
        if (!PlayerPrefs.HasKey("discColor0r")) {
            PlayerPrefs.SetFloat("discColor" + 0 + "r", playerCarDiscsColors[0].r);
            PlayerPrefs.SetFloat("discColor" + 0 + "g", playerCarDiscsColors[0].g);
            PlayerPrefs.SetFloat("discColor" + 0 + "b", playerCarDiscsColors[0].b);

        }
       

        // Both calls run before currenCar is copied from Config.car, so SetWheels resolves rims
        // for whatever index currenCar holds at this point; openWheels resolves them again for the
        // selected car.
        SetWheels();
        checkOpen();
        currenCar = Config.car;

		if (Config.car < 16) {
			currentColor = playerCarDiscsColors [currenCar];
			// A missing key yields 0, the first rim mesh.
			currentDisc = PlayerPrefs.GetInt ("playerCarDiscs" + currenCar);
			Config.discMesh = diskMeshs [currentDisc];
			Config.currentDiscColor = playerCarDiscsColors [currenCar];

		}

    }


	/// <summary>
	/// Steps forward and wraps: with 5 meshes, index 4 goes to 0. The mesh goes onto all four rims
	/// before the lock check, so locked rims are previewed too; only an unlocked one moves
	/// latestOpenDisc, otherwise the price and unlock button are shown.
	/// </summary>
	public void nextDisc(){

		if (currentDisc < diskMeshs.Length -1) {
			currentDisc++;
		} else {
			currentDisc = 0;
		}

		sfx.play (changeSfx);

		wheelDisks [0].GetComponent<MeshFilter> ().mesh = diskMeshs [currentDisc];
		wheelDisks [1].GetComponent<MeshFilter> ().mesh = diskMeshs [currentDisc];
		wheelDisks [2].GetComponent<MeshFilter> ().mesh = diskMeshs [currentDisc];
		wheelDisks [3].GetComponent<MeshFilter> ().mesh = diskMeshs [currentDisc];


		if (openDiscs [currentDisc]) {
			latestOpenDisc = currentDisc;
			unlockButton.SetActive (false);
			price.SetActive (false);

		} else {
			price.SetActive (true);
			unlockButton.SetActive (true);
			priceText.text = "" + discsPrices [currentDisc];

		}
			
	}

	/// <summary>
	/// Mirror of nextDisc going backwards: index 0 wraps to diskMeshs.Length - 1, e.g. 4 with 5
	/// meshes.
	/// </summary>
	public void prevDisc(){

		if (currentDisc > 0) {
			currentDisc--;
		} else {
			currentDisc = diskMeshs.Length-1 ;
		}

		sfx.play (changeSfx);


		wheelDisks [0].GetComponent<MeshFilter> ().mesh = diskMeshs [currentDisc];
		wheelDisks [1].GetComponent<MeshFilter> ().mesh = diskMeshs [currentDisc];
		wheelDisks [2].GetComponent<MeshFilter> ().mesh = diskMeshs [currentDisc];
		wheelDisks [3].GetComponent<MeshFilter> ().mesh = diskMeshs [currentDisc];

		if (openDiscs [currentDisc]) {
			latestOpenDisc = currentDisc;

			unlockButton.SetActive (false);
			price.SetActive (false);

		} else {
			price.SetActive (true);
			unlockButton.SetActive (true);
			priceText.text = "" + discsPrices [currentDisc];
		}


	}

	/// <summary>
	/// Loads unlock flags for every rim, then for every car its saved colour and rim; openDiscs and
	/// playerCarDiscs must be at least as long as the arrays they are indexed against.
	/// </summary>
	void checkOpen(){

		for (int i = 0; i < diskMeshs.Length; i++) {
			// Only the presence of the key counts, not its stored value.
			if (PlayerPrefs.HasKey ("discOpen" + i)) {
                Debug.Log("HAS OPENED DISC " + i);
                openDiscs [i] = true;
			} else {
                Debug.Log("NO OPENED DISC " + i);
            }
		}
		for (int i = 0; i < allCars.Length; i++) {
                if (PlayerPrefs.HasKey("discColor" + i + "r")){
                    Debug.Log("THERE DISC COLOR FOR CA" + i);
                    playerCarDiscsColors[i] = new Color(PlayerPrefs.GetFloat("discColor" + i + "r"), PlayerPrefs.GetFloat("discColor" + i + "g"), PlayerPrefs.GetFloat("discColor" + i + "b"));
                        allCars[i].Find("CAR_WHEELS").GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material.color = playerCarDiscsColors[i];
                        allCars[i].Find("CAR_WHEELS").GetChild(1).GetChild(0).GetComponent<MeshRenderer>().material.color = playerCarDiscsColors[i];
                        allCars[i].Find("CAR_WHEELS").GetChild(2).GetChild(0).GetComponent<MeshRenderer>().material.color = playerCarDiscsColors[i];
                        allCars[i].Find("CAR_WHEELS").GetChild(3).GetChild(0).GetComponent<MeshRenderer>().material.color = playerCarDiscsColors[i];

				}else{
					Debug.Log ("NO DISC COLOR FOR CAR "+i);
				}

				if (PlayerPrefs.HasKey ("playerCarDiscs" + i)) {
                    Debug.Log("THERE SELECTED DISCS FOR CAR" + i);
                    // The stored index goes straight into diskMeshs, so it must stay below
                    // diskMeshs.Length.
                    playerCarDiscs [i] = PlayerPrefs.GetInt ("playerCarDiscs"+i);
					allCars [i].Find ("CAR_WHEELS").GetChild (0).GetChild (0).GetComponent<MeshFilter> ().mesh = diskMeshs [playerCarDiscs [i]];
					allCars [i].Find ("CAR_WHEELS").GetChild (1).GetChild (0).GetComponent<MeshFilter> ().mesh = diskMeshs [playerCarDiscs [i]];
					allCars [i].Find ("CAR_WHEELS").GetChild (2).GetChild (0).GetComponent<MeshFilter> ().mesh = diskMeshs [playerCarDiscs [i]];
					allCars [i].Find ("CAR_WHEELS").GetChild (3).GetChild (0).GetComponent<MeshFilter> ().mesh = diskMeshs [playerCarDiscs [i]];
				} else {
					Debug.Log ("NO SELECTED DISCS FOR CAR" + i);
				}

		}

	}

	/// <summary>
	/// Equal coins are enough, as for cars: with 100 coins a rim costing 100 unlocks.
	/// </summary>
	public void UnlockDisc(){

		if (PlayerPrefs.GetInt ("coins") >= discsPrices [currentDisc]) {
			unlockButton.SetActive (false);
			price.SetActive (false);
			openDiscs [currentDisc] = true;
			// checkOpen only tests that this key exists. Coins are then read again and reduced,
			// e.g. 250 coins and a price of 100 leave 150.
			PlayerPrefs.SetInt ("discOpen" + currentDisc, 1);
			int coins = PlayerPrefs.GetInt ("coins");
			coins = coins - discsPrices [currentDisc];
			PlayerPrefs.SetInt ("coins", coins);
			// Marking the bought rim as latest open lets saveDisc keep it.
			latestOpenDisc = currentDisc;


			GoogleAnalytics.Instance.LogEvent("Menu", "Unlock Disk ", ""+currentDisc, 0);
		}

	}

	public void saveDisc(){

		pickedColor = false;

		// The two match when the rim on display is the saved one or an unlocked one, so its colour
		// is stored; if no colour was picked since openWheels, currentColor still holds the car's
		// saved colour and the stored value is unchanged.
		if (currentDisc == latestOpenDisc) {
			PlayerPrefs.SetFloat ("discColor" + currenCar + "r", currentColor.r);
			PlayerPrefs.SetFloat ("discColor" + currenCar + "g", currentColor.g);
			PlayerPrefs.SetFloat ("discColor" + currenCar + "b", currentColor.b);
			playerCarDiscsColors [currenCar] = currentColor;
		} else {
			// A locked rim is not kept: the display returns to the last unlocked rim and the car's
			// saved colour, dropping any picked colour.
			currentDisc = latestOpenDisc;
			wheelDisks [0].GetComponent<MeshFilter> ().mesh = diskMeshs [currentDisc];
			wheelDisks [1].GetComponent<MeshFilter> ().mesh = diskMeshs [currentDisc];
			wheelDisks [2].GetComponent<MeshFilter> ().mesh = diskMeshs [currentDisc];
			wheelDisks [3].GetComponent<MeshFilter> ().mesh = diskMeshs [currentDisc];

			wheelDisks [0].GetComponent<MeshRenderer> ().material.color = playerCarDiscsColors [currenCar];
			wheelDisks [1].GetComponent<MeshRenderer> ().material.color = playerCarDiscsColors [currenCar];
			wheelDisks [2].GetComponent<MeshRenderer> ().material.color = playerCarDiscsColors [currenCar];
			wheelDisks [3].GetComponent<MeshRenderer> ().material.color = playerCarDiscsColors [currenCar];
		}

		// Saved in both cases, so the stored rim is always the car's saved rim or one opened during
		// this visit.
		PlayerPrefs.SetInt ("playerCarDiscs"+currenCar, currentDisc);

		// Reverses openWheels: the wheel camera and UI go off and the menu camera and UI come back
		// on.
		wleelCam.enabled = false;

		wheelsUI.SetActive (false);
        menuCam.gameObject.SetActive(true);
		menuUI.SetActive (true);
		menuCam.enabled = true;
		sfx.play (unlockSfx);
        wheelsUI2.SetActive(false);
        Config.discMesh = diskMeshs[currentDisc];
        GoogleAnalytics.Instance.LogEvent("Menu", "Select Disk ", "" + currentDisc, 0);
    }


	/// <summary>
	/// Car indices above 15 have no rim screen. The car's saved rim becomes both current and latest
	/// open, so saveDisc keeps it unless another is unlocked, and price and unlock button start
	/// hidden.
	/// </summary>
	public void openWheels(){

		if (Config.car > 15) {
			return;
		}

        

		wheelsUI.transform.GetChild (0).gameObject.SetActive (true);
        wheelsUI2.SetActive(true);
        // Must be set before SetWheels, which reads it to find this car's rims.
        currenCar = Config.car;

		SetWheels ();


        menuCam.gameObject.SetActive(false);
		unlockButton.SetActive (false);
		price.SetActive (false);
		currenCar = Config.car;
		currentDisc = latestOpenDisc = PlayerPrefs.GetInt ("playerCarDiscs" + currenCar);
		currentColor = playerCarDiscsColors [currenCar];
		menuUI.SetActive (false);
		menuCam.enabled = false;
		wleelCam.enabled = true;
		wheelsUI.SetActive (true);
		sfx.play (unlockSfx);

	}

	void Awake(){

	}

	/// <summary>
	/// Polls every frame so the rims follow the colour cube live while a colour is being picked.
	/// </summary>
	void Update(){
		checkColor ();

	}




}
