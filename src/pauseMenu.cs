/*
 * Runs the in-race pause, restart, menu, garage, next-level and water-recovery flows by switching
 * UI panels, Time.timeScale, audio volumes and the shared static Config. Update drives three
 * timers every frame: waitForFinish shows the race-complete panel after a short delay, waitLoading
 * counts waitLoad down and then loads scene 4 or returns to play through reGo, and WaterWaiting
 * puts the car or the player back at a water point once waterWait runs out. pause copies the live
 * volumes into Config.saveVolume and Config.saveMusic before zeroing them, and resume, reGo,
 * Restart, Garage, Menu and WaterWaiting copy them back. Unpaused play runs at a time scale of
 * 1.25.
 */
using UnityEngine;
using UnityEngine.UI;

public class pauseMenu : MonoBehaviour
{
    /// <summary>
    /// Static, so one value is shared across instances and outlives a scene load; Awake resets it
    /// to false.
    /// </summary>
    public static bool isPause;
    public GameObject controlsUI;
    public GameObject carUI;
    public GameObject pauseUI;
    public GameObject UnWater;
    public sfxPlay sfx;
    public AudioClip click;
    public bool pausoCar;
    public AudioListener cam;
    public AudioListener carCam;
    public bool isCar;
    public MSSceneController msScene;
    public GameObject slowMotion;
    /// <summary>
    /// While true, waitLoading counts waitLoad down each frame and Update ignores Escape.
    /// </summary>
    public bool goLoad;
    /// <summary>
    /// Seconds left in the loading countdown, in scaled time; reGo refills it from maxWait, and
    /// afterFuel sets it from waitRefuelT.
    /// </summary>
    public float waitLoad;
    public float maxWait;
    public float waitRefuelT;
    public GameObject loadingScreen;
    public GameObject allUI;
    public GameObject allUI2;
    public GameObject gameOverUI;
    public GameObject player;
    public GameObject refuel;
    /// <summary>
    /// Chooses how the loading countdown ends: false loads scene 4, true returns to play through
    /// reGo and clears this flag.
    /// </summary>
    public bool waitRefuel;
    public bool isWaterScreen;
    public RCC_CarControllerV3 car;
    public Rigidbody carRigid;
    /// <summary>
    /// While true, WaterWaiting runs its countdown and Update ignores Escape.
    /// </summary>
    public bool waterLoading;
    public float waterWait;
    public float maxWaterWait;
    public Vector3 pos;
    public Vector3 rot;
    public DrowInWater drowWwater;
    public RCC_Camera camera;
    /// <summary>
    /// Keeps the water interstitial to once per water wait; it is cleared when the wait ends.
    /// </summary>
    public bool intShowed;

    public bool isRace;
    /// <summary>
    /// Once set by PlayerFinishedRace, Escape no longer pauses.
    /// </summary>
    public bool finishedRace;
    public GameObject completeRaceUI;
    public Text playerPositionText;

    public Transform respBtn;
    public Transform menBtn;

    public Button menuButton;
    public Button nextButton;
    public Button restartButton;

    public void findButtons()
    {
    }
    /// <summary>
    /// Picks four AI car ids from 0 to 15, all different from each other and from Config.car. Slots
    /// fill in order, and each slot is tried only once the earlier ones are set.
    /// </summary>
    public void RandomAiIds()
    {
        // Set once all four slots hold ids; later passes then do nothing, though the loop still
        // runs all 200.
        bool found = false;
        // Marks which of the four slots got an id during this call.
        bool[] carTrue = { false, false, false, false };

        // Each draw passes with at least 12 chances in 16, since at most four ids are excluded; a
        // slot still unset after 200 passes keeps whatever Config.aiCarsIds held before.
        for (int i = 0; i < 200; i++)
        {
            if (!found)
            {
                if (carTrue[0] == false)
                {
                    int r = Random.Range(0, 16);
                    if (r != Config.car)
                    {
                        Config.aiCarsIds[0] = r;
                        carTrue[0] = true;
                        Debug.Log("AI 1 CAR " + r);
                    }
                }
                // == binds tighter than &, so this reads as slot 0 set and slot 1 not set; a slot
                // filled earlier in the same pass lets the next slot draw in that pass too.
                if (carTrue[0] & carTrue[1] == false)
                {
                    int r = Random.Range(0, 16);
                    if (r != Config.car && r != Config.aiCarsIds[0])
                    {
                        Config.aiCarsIds[1] = r;
                        carTrue[1] = true;
                        Debug.Log("AI 2 CAR " + r);
                    }
                }
                if (carTrue[0] & carTrue[1] & carTrue[2] == false)
                {
                    int r = Random.Range(0, 16);
                    if (r != Config.car && r != Config.aiCarsIds[0] && r != Config.aiCarsIds[1])
                    {
                        Config.aiCarsIds[2] = r;
                        carTrue[2] = true;
                        Debug.Log("AI 3 CAR " + r);
                    }
                }
                if (carTrue[0] & carTrue[1] & carTrue[2] & carTrue[3] == false)
                {
                    int r = Random.Range(0, 16);
                    if (r != Config.car && r != Config.aiCarsIds[0] && r != Config.aiCarsIds[1] && r != Config.aiCarsIds[2])
                    {
                        Config.aiCarsIds[3] = r;
                        carTrue[3] = true;
                        Debug.Log("AI 4 CAR " + r);
                    }
                }
                if (carTrue[0] & carTrue[1] & carTrue[2] & carTrue[3])
                {
                    found = true;
                }

            }
        }
    }

    /// <summary>
    /// Picks new AI ids, hides the in-game panels, shows the loading screen, advances
    /// Config.mapNumber and mapMode, then loads the next scene.
    /// </summary>
    public void nextLevel()
    {
        RandomAiIds();

        // GameObject.Find only returns active objects, so FailedUI is hidden only when it is
        // currently shown.
        if (GameObject.Find("FailedUI"))
            GameObject.Find("FailedUI").SetActive(false);

        pauseUI.SetActive(false);
        controlsUI.SetActive(false);
        UnWater.SetActive(false);
        loadingScreen.SetActive(true);
        if (!Config.disabledAds)
        {
            AdMob_Manager.Instance.ShowInterstitial(true);
        }
        if (completeRaceUI != null)
        {
            completeRaceUI.SetActive(false);
        }
        IAS_Manager.RefreshBanners(0, 2, false);
        Config.isGarage = false;
        Config.mapNumber++;
        // Scene 8 wraps back to scene 2; any other scene loads the next index. Both branches step
        // mapMode the same way.
        if (Application.loadedLevel == 8)
        {
            // mapMode steps 0 to 1, 1 to 2 and 2 to 0; any value above 2, such as 5, also drops to
            // 0.
            if (Config.mapMode < 2)
            {
                Config.mapMode++;
            }
            else
            {
                Config.mapMode = 0;
            }
            // Only mapMode 1 gets drift handling; every other value gets racing.
            if (Config.mapMode == 1)
            {
                RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Drift;
            }
            else
            {
                RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Racing;
            }
            Application.LoadLevel(2);
        }
        else
        {
            if (Config.mapMode < 2)
            {
                Config.mapMode++;
            }
            else
            {
                Config.mapMode = 0;
            }

            if (Config.mapMode == 1)
            {
                RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Drift;
            }
            else
            {
                RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Racing;
            }

            Application.LoadLevel(Application.loadedLevel + 1);
        }
    }
    void Start()
    {
        findButtons();

        if(Config.multiplayer || Config.mapMode == 5)
        {
            // Transform.Find looks for direct children by name, so pauseUI must have children
            // called Respawn and Menu for the next lines to work.
            respBtn = this.pauseUI.transform.Find("Respawn");
            menBtn = this.pauseUI.transform.Find("Menu");

            // Menu takes the place of the hidden Respawn button.
            menBtn.transform.position = respBtn.position;

            respBtn.gameObject.SetActive(false);
        }

        if (carRigid != null)
        {
            // Records the car's starting pose; SetCarPos takes the same snapshot on demand.
            pos = carRigid.transform.position;
            rot = carRigid.transform.eulerAngles;
        }
    }
    public void SetCarPos()
    {
        if (carRigid != null)
        {
            pos = carRigid.transform.position;
            rot = carRigid.transform.eulerAngles;
        }
    }
    public bool goWaitFinish;
    public float waitFinishTime;
    /// <summary>
    /// Called every frame from Update and idle until PlayerFinishedRace arms it. Time.deltaTime is
    /// scaled, so at timeScale 1.25 the 1.25 s set there passes in about one real second, and then
    /// completeRaceUI is shown once.
    /// </summary>
    public void waitForFinish()
    {
        if (!goWaitFinish)
            return;
        

        if(waitFinishTime > 0)
        {
            waitFinishTime -= Time.deltaTime;
        }
        else
        {
            completeRaceUI.SetActive(true);
            goWaitFinish = false;
        }
    }


    public TimewindManager timewindManager;    
    public SelectCar moveon;
    public WaterPoints waterPoints;
    public GameObject playersObj;


    /// <summary>
    /// Arms the finish delay and hides the controls; finishedRace then keeps Escape from pausing.
    /// </summary>
    public void PlayerFinishedRace(playerPosition position)
    {
        waitFinishTime = 1.25f;

        finishedRace = true;
        controlsUI.SetActive(false);
        goWaitFinish = true;
    }
    /// <summary>
    /// Runs every frame; while waterLoading it counts waterWait down, then returns the car or the
    /// player to the nearest water point and restores play.
    /// </summary>
    public void WaterWaiting()
    {
        if (waterLoading)
        {
            // Reapplied every frame while waiting, so a time scale of 0 left by pause cannot
            // freeze the countdown.
            Time.timeScale = 1.25f;
            if (waterWait > 0)
            {
                waterWait -= Time.deltaTime;
            }
            else
            {
                // In this branch waterWait is already at most 0, so the first test always holds
                // and only intShowed decides.
                if (waterWait <= 1 && !intShowed)
                {
                    if (Config.multiplayer && Config.freeRide)
                    {
                        valueProgress1.sendMusicStat = true;
                    }
                    if (!Config.disabledAds)
                    {
                        AdMob_Manager.Instance.ShowInterstitial(true);
                    }
                    GoogleAnalytics.Instance.LogEvent("GamePlay", "loading water", "", 0);
                    intShowed = true;
                }

                // playerInWater false means the car went in: it is stopped and placed at the
                // nearest water point, and the player is put back into it if outside.
                if (!drowWwater.playerInWater)
                {
                    carRigid.velocity *= 0;
                    Transform closeP = waterPoints.ClosePoint(car.transform);
                    car.transform.position = closeP.position;
                    car.transform.eulerAngles = closeP.eulerAngles;

                    if (!moveon.inCar)
                    {
                        moveon.moveToCar();
                        drowWwater.camPlayer.enabled = true;
                    }

                    // Velocity is cleared again after the move, angular velocity too, and Sleep
                    // keeps the body still until something wakes it.
                    car.rigid.velocity = Vector3.zero;
                    car.rigid.angularVelocity = Vector3.zero;
                    car.rigid.Sleep();
                }
                else
                {
                    // Otherwise the player went in on foot: the player goes to the nearest point
                    // and the car is brought to the player.
                    Transform closePlayer = waterPoints.ClosePoint(drowWwater.playersingle.transform);

                    drowWwater.playersingle.transform.position = closePlayer.position;
                    drowWwater.playersingle.transform.rotation = closePlayer.rotation;
                    moveon.moveCarToPlayer();
                    drowWwater.camPlayer.enabled = true;
                }
                UnWater.SetActive(false);
                // resume sets the time scale back to 1.25, re-enables the time components and
                // restores the saved volumes.
                resume();
                allUI.SetActive(true);
                allUI2.SetActive(true);
                waterLoading = false;
                // Refilled from maxWaterWait so the next water event starts a full wait.
                waterWait = maxWaterWait;
                drowWwater.Drowned = false;
                // Only the car path resumes stoptime and switches the camera back to third person.
                if (!drowWwater.playerInWater)
                {
                    stoptime.returnStop = true;
                    camera.ChangeCamera(RCC_Camera.CameraMode.TPS);
                }
                intShowed = false;
                Config.volume = Config.saveVolume;
                Config.musicVolume = Config.saveMusic;
            }
        }
    }

    public void FIXCONTROLS()
    {
    }
    /// <summary>
    /// Returns from a loading countdown to play without loading a scene, refilling waitLoad and
    /// restoring the saved volumes.
    /// </summary>
    public void reGo()
    {
        waitLoad = maxWait;

        pauseUI.SetActive(false);
        loadingScreen.SetActive(false);
        controlsUI.SetActive(true);
        if (completeRaceUI != null)
        {
            completeRaceUI.SetActive(false);
        }
        Config.volume = Config.saveVolume;
        Config.musicVolume = Config.saveMusic;
        playersObj.SetActive(true);
    }
    /// <summary>
    /// Starts the refuel countdown: waitLoad takes waitRefuelT and goLoad is set, so waitLoading
    /// ends it later through reGo or scene 4, as waitRefuel decides.
    /// </summary>
    public void afterFuel()
    {
        if (!Config.disabledAds)
        {
            AdMob_Manager.Instance.ShowInterstitial(true);
        }
        sfx.play(click);
        // In multiplayer the current time scale is left as it is.
        if (!Config.multiplayer)
        {
            Time.timeScale = 1.25f;
        }
        waitLoad = waitRefuelT;
        pauseUI.SetActive(false);
        controlsUI.SetActive(false);
        loadingScreen.SetActive(true);
        goLoad = true;
        AudioListener.pause = false;
    }
    /// <summary>
    /// Example: Garage, Menu and MenuINIT set waitLoad to 0, so the next call finds it expired and
    /// loads scene 4, or returns to play if waitRefuel is true.
    /// </summary>
    public void waitLoading()
    {
        if (goLoad)
        {
            if (waitLoad > 0)
            {
                waitLoad -= Time.deltaTime;

            }
            else
            {
                if (waitRefuel == false)
                {
                    Application.LoadLevel(4);
                }
                else
                {
                    reGo();

                    waitRefuel = false;
                }

                goLoad = false;
            }
        }
    }
    /// <summary>
    /// The timers run before the Escape check, so they keep ticking while paused, though at
    /// timeScale 0 their deltaTime is 0.
    /// </summary>
    void Update()
    {
        waitForFinish();
        waitLoading();
        WaterWaiting();

        if (!waterLoading)
        {
            // Escape toggles pause except during water recovery, after the race is finished,
            // during a loading countdown, or while the refuel panel is showing.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (finishedRace)
                {
                    return;
                }

                if (!goLoad)
                {
                    if (isPause)
                    {
                        if (refuel.activeSelf == false)
                        {
                            resume();
                        }
                    }
                    else
                    {
                        if (refuel.activeSelf == false)
                        {
                            FIXCONTROLS();
                            pause();
                        }
                    }
                }
            }
        }
    }

    public void changeScreen()
    {
        if (isCar)
        {
            isCar = false;
        }
        else
        {
            isCar = true;
        }
    }
    /// <summary>
    /// Clears the static pause flag and unpauses audio on each load, since Garage, Menu and
    /// MenuINIT pause AudioListener before leaving the scene.
    /// </summary>
    void Awake()
    {
        isPause = false;
        AudioListener.pause = false;
    }
    /// <summary>
    /// Undoes pause; called without a pause before it, it restores whatever Config.saveVolume and
    /// Config.saveMusic already hold.
    /// </summary>
    public void resume()
    {
        IAS_Manager.RefreshBanners(0, 1, false);
        isPause = false;
        Time.timeScale = 1.25f;
        stoptime.globalWork = true;


        timewindManager.enabled = true;
        Config.stopTime.enabled = true;

        sfx.play(click);
        Config.volume = Config.saveVolume;
        Config.musicVolume = Config.saveMusic;

        controlsUI.SetActive(true);
        pauseUI.SetActive(false);
    }
    public void pause()
    {
        timewindManager.enabled = false;
        AdMob_Manager.Instance.HideBanner(false);
        GoogleAnalytics.Instance.LogEvent("GamePlay", "Click Pause", "", 0);

        controlsUI.SetActive(false);
        pauseUI.SetActive(true);
        isPause = true;
        stoptime.globalWork = false;
        Config.stopTime.enabled = false;

        // At 0, every countdown here that uses Time.deltaTime stops advancing until the time scale
        // changes again.
        Time.timeScale = 0;
        sfx.play(click);
        // The live volumes must be saved before they are zeroed; in the other order zeros would be
        // saved and resume would restore silence.
        Config.saveMusic = Config.musicVolume;
        Config.saveVolume = Config.volume;
        Config.volume = 0;
        Config.musicVolume = 0;
    }
    /// <summary>
    /// Lighter pause: shows pauseUI and sets isPause but leaves controls, volumes and stoptime as
    /// they are, and in multiplayer time keeps running.
    /// </summary>
    public void pauseCar()
    {
        GoogleAnalytics.Instance.LogEvent("GamePlay", "Click Pause", "", 0);
        pausoCar = true;
        pauseUI.SetActive(true);
        isPause = true;
        if (!Config.multiplayer)
            Time.timeScale = 0;
        sfx.play(click);
    }
    public void Restart()
    {
        RandomAiIds();

        GoogleAnalytics.Instance.LogEvent("GamePlay", "Click Restart", "", 0);
        GoogleAnalytics.Instance.LogScreen("Restart");

        // The interstitial is offered on every other restart: the flag flips on each call, even
        // when ads are disabled.
        if (!Config.retryAdShowed)
        {
            if (!Config.disabledAds)
                AdMob_Manager.Instance.ShowInterstitial(true);
            Config.retryAdShowed = true;
            Debug.Log("ADMOB RETRY SHOW");
        }
        else
        {
            Config.retryAdShowed = false;
            Debug.Log("ADMOB RETRY NOT SHOW");
        }
        sfx.play(click);
        Time.timeScale = 1.25f;
        stoptime.globalWork = true;

        if (GameObject.Find("FailedUI"))
            GameObject.Find("FailedUI").SetActive(false);

        pauseUI.SetActive(false);
        controlsUI.SetActive(false);
        UnWater.SetActive(false);
        if (completeRaceUI != null)
        {
            completeRaceUI.SetActive(false);
        }
        Config.volume = Config.saveVolume;
        Config.musicVolume = Config.saveMusic;

        // Reloads the current scene index, which runs Awake again and clears isPause.
        Application.LoadLevel(Application.loadedLevel);
    }
    /// <summary>
    /// In multiplayer no scene loads here: waitLoad 0 with goLoad hands the load to waitLoading on
    /// the next frame; single player loads scene 4 directly at the end.
    /// </summary>
    public void Garage()
    {

        if (Config.multiplayer == true)
        {
            waitLoad = 0;
            goLoad = true;
        }
        Config.volume = Config.saveVolume;
        Config.musicVolume = Config.saveMusic;
        // Audio stays paused until Awake in the next scene unpauses it.
        AudioListener.pause = true;
        GoogleAnalytics.Instance.LogEvent("GamePlay", "Click Menu", "", 0);
        sfx.play(click);
        Time.timeScale = 1.25f;
        if (GameObject.Find("FailedUI"))
            GameObject.Find("FailedUI").SetActive(false);

        pauseUI.SetActive(false);
        controlsUI.SetActive(false);
        UnWater.SetActive(false);
        if (completeRaceUI != null)
        {
            completeRaceUI.SetActive(false);
        }
        if (!Config.freeRide)
        {
            if (!Config.disabledAds)
                AdMob_Manager.Instance.ShowInterstitial(true);
        }
        Time.timeScale = 1.25f;
        IAS_Manager.RefreshBanners(0, 2, false);
        // The only step that differs from Menu, which sets this flag to false.
        Config.isGarage = true;
        if (Config.multiplayer != true)
        {
            Application.LoadLevel(4);
        }
    }
    /// <summary>
    /// Same steps as Garage, except that Config.isGarage ends up false.
    /// </summary>
    public void Menu()
    {

        if (Config.multiplayer == true)
        {
            waitLoad = 0;
            goLoad = true;
        }
        Config.volume = Config.saveVolume;
        Config.musicVolume = Config.saveMusic;
        AudioListener.pause = true;
        GoogleAnalytics.Instance.LogEvent("GamePlay", "Click Menu", "", 0);
        sfx.play(click);
        Time.timeScale = 1.25f;
        if (GameObject.Find("FailedUI"))
            GameObject.Find("FailedUI").SetActive(false);

        pauseUI.SetActive(false);
        controlsUI.SetActive(false);
        UnWater.SetActive(false);
        if (completeRaceUI != null)
        {
            completeRaceUI.SetActive(false);
        }
        if (!Config.freeRide)
        {
            if (!Config.disabledAds)
                AdMob_Manager.Instance.ShowInterstitial(true);
        }
        Time.timeScale = 1.25f;
        IAS_Manager.RefreshBanners(0, 2, false);
        Config.isGarage = false;
        if (Config.multiplayer != true)
        {
            Application.LoadLevel(4);
        }
    }
    /// <summary>
    /// Like Menu, but it always goes through the waitLoading countdown, even in single player, and
    /// it leaves the Config volumes as they are.
    /// </summary>
    public void MenuINIT()
    {
        if (!Config.freeRide)
        {
            if (!Config.disabledAds)
                AdMob_Manager.Instance.ShowInterstitial(true);
        }

        AudioListener.pause = true;
        GoogleAnalytics.Instance.LogEvent("GamePlay", "Click Menu", "", 0);
        sfx.play(click);
        Time.timeScale = 1.25f;
        if (GameObject.Find("FailedUI"))
            GameObject.Find("FailedUI").SetActive(false);

        pauseUI.SetActive(false);
        controlsUI.SetActive(false);
        UnWater.SetActive(false);
        if (completeRaceUI != null)
        {
            completeRaceUI.SetActive(false);
        }
       
        Time.timeScale = 1.25f;
        IAS_Manager.RefreshBanners(0, 2, false);
        Config.isGarage = false;

        waitLoad = 0;
        goLoad = true;
    }
    public void Weapons()
    {
    }
}
