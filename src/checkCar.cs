/*
 * Runs the garage car picker. A trigger identifies the car that entered by its object name and
 * shows the price and unlock prompt for locked cars, while the public methods buy, paint or
 * promote the selected car. The selection is shared through Config.car, and unlocks, the coin
 * balance and the main car persist in PlayerPrefs. Awake restores unlocks, preMake restores the
 * main car, and Update keeps replaying the blip.
 */
using UnityEngine;
using UnityEngine.UI;

public class checkCar : MonoBehaviour {

    public Animation anim;

    public MainMenu menu;
    public bool forceLoad;
    public GameObject enter;
    public GameObject paint;
    public GameObject main;
    public ImageSaver painter;

    public bool[] unlockedCars;
    public int[] priceCar;
    public int mainCar;

    public Text priceText;
    public GameObject priceObj;
    public GameObject unlockObj;
    public sfxPlay sfx;
    public AudioClip unlockSFX;
    public AudioClip blockSFX;
    public Transform[] cars;
    public Vector3 posMain;
    public Quaternion rotMain;
    public float repiatTime;
    public float repiatNow;


    /// <summary>
    /// Called once per frame from Update. The timer only advances while anim is idle, so the blip
    /// replays repiatTime seconds after the last play ended.
    /// </summary>
    public void repiatBlip() {
        if (repiatNow < repiatTime) {
            if (!anim.isPlaying) {
                repiatNow += Time.deltaTime;
            }
        } else {
            anim.Play();
            repiatNow = 0;
        }


    }
    /// <summary>
    /// Restores the saved main car into Config.car. With no saved key, the current selection stays.
    /// </summary>
    public void preMake() {
        if (PlayerPrefs.HasKey("mainCar")) {
            Config.car = PlayerPrefs.GetInt("mainCar");

        }
    }
    void Awake() {
        // Loops over priceCar's length, so unlockedCars needs at least as many entries. Only the
        // presence of a key marks a car unlocked, not its value.
        for (int i = 0; i < priceCar.Length; i++) {
            if (PlayerPrefs.HasKey("unlockcar"+i)) {
                unlockedCars[i] = true;
            }
        }
    }

    public void makeMain() {
        // Swaps the selected car with the current main car. The selected transform is cached first
        // because it is overwritten next. If both indices match, positions end unchanged.
        posMain = cars[Config.car].transform.position;
        rotMain = cars[Config.car].transform.rotation;

        cars[Config.car].position = cars[mainCar].transform.position;
        cars[Config.car].rotation = cars[mainCar].transform.rotation;


        cars[mainCar].position = posMain;
        cars[mainCar].rotation = rotMain;

        mainCar = Config.car;
        // Persisted so that preMake can restore it.
        PlayerPrefs.SetInt("mainCar", Config.car);
    }

    public void unlockCar() {
        // Without a stored coins key nothing happens, not even the block sound.
        if (PlayerPrefs.HasKey("coins")) {
            if (PlayerPrefs.GetInt("coins") >= priceCar[Config.car]) {
                priceObj.SetActive(false);
                unlockObj.SetActive(false);
                unlockedCars[Config.car] = true;
                PlayerPrefs.SetInt("unlockcar" + Config.car, 1);
                sfx.play(unlockSFX);
                // Example: 500 coins and a price of 300 saves 200. The price is checked before the
                // deduction, so coins never go negative here.
                int coins = PlayerPrefs.GetInt("coins") - priceCar[Config.car];
                PlayerPrefs.SetInt("coins", coins);

                GoogleAnalytics.Instance.LogEvent("Garage", "Unlock  Car "+Config.car, "", 0);
                menu.latestOpened = Config.car;

            } else {
                sfx.play(blockSFX);
            }
        }
    }

    public void goPaint() {
        // Painting only runs for indices up to 15. The logged event uses a 1-based car number.
        if (Config.car <= 15 )  {
            GoogleAnalytics.Instance.LogEvent("Garage", "Car Paint Car "+(Config.car+1), "", 0);
            painter.GoPaint(Config.car);
        }
    }

    void OnTriggerEnter(Collider other) {

        if (other.tag =="Car") {

            // Maps the names Car1 to Car15 onto indices 0 to 14, so Car7 gives 6. Any other name
            // leaves Config.car as it was, and the lock check then uses that value.
            if (other.name == "Car1") {
                Config.car = 0;
            }
            if (other.name == "Car2") {
                Config.car = 1;
            }
            if (other.name == "Car3") {
                Config.car = 2;
            }
            if (other.name == "Car4") {
                Config.car = 3;
            }
            if (other.name == "Car5") {
                Config.car = 4;
            }
            if (other.name == "Car6") {
                Config.car = 5;
            }
            if (other.name == "Car7") {
                Config.car = 6;
            }
            if (other.name == "Car8") {
                Config.car = 7;
            }
            if (other.name == "Car9") {
                Config.car = 8;
            }
            if (other.name == "Car10") {
                Config.car = 9;
            }
            if (other.name == "Car11") {
                Config.car = 10;
            }
            if (other.name == "Car12") {
                Config.car = 11;
            }
            if (other.name == "Car13") {
                Config.car = 12;
            }
            if (other.name == "Car14") {
                Config.car = 13;
            }
            if (other.name == "Car15") {
                Config.car = 14;
            }

            // Locked cars show their price and the unlock button, while unlocked ones show nothing
            // new.
            if (!unlockedCars[Config.car]) {
                priceText.text = ""+priceCar[Config.car];
                priceObj.SetActive(true);
                unlockObj.SetActive(true);
            }
        }
      
    }

    void OnTriggerExit(Collider other) {

        // Leaving the trigger hides the prompt for any car.
        if (other.tag == "Car") {
            priceObj.SetActive(false);
            unlockObj.SetActive(false);
        }
    }


    // Update is called once per frame
    void Update() {
        repiatBlip();
    }
}
