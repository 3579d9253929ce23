// The start: plays Unity's part for the main menu and the race scene. It builds each scene's objects
// inactive, wires the game's scripts as a scene holds them, activates them, runs frames through the
// engine stand-in and acts as a player does. Each step prints what it changed.
using System;
using UnityEngine;
using UnityEngine.UI;

// ---- Main menu scene: three cars (car 1 locked), three rims (rim 1 locked), six maps.
GameObject menuGo = new GameObject("MainMenu");
// The object is made inactive before the script is added, so every field below is set before
// activation wakes the script.
menuGo.SetActive(false);
MainMenu menu = menuGo.AddComponent<MainMenu>();
GameObject checkGo = new GameObject("Garage");
checkGo.SetActive(false);
checkCar check = checkGo.AddComponent<checkCar>();
GameObject discGo = new GameObject("SelectDisc");
discGo.SetActive(false);
SelectDisc disc = discGo.AddComponent<SelectDisc>();
GameObject mapGo = new GameObject("SelectMap");
mapGo.SetActive(false);
SelectMap maps = mapGo.AddComponent<SelectMap>();
// This object is left active and built with both components together: sfxPlay's Awake fetches the
// AudioSource on its own object, so that component has to be there when it wakes.
sfxPlay sfx = new GameObject("Sfx", typeof(AudioSource), typeof(sfxPlay)).GetComponent<sfxPlay>();

// The three rims differ only by name, which the printouts below read back.
Mesh[] rims = { new Mesh { name = "rim 0" }, new Mesh { name = "rim 1" }, new Mesh { name = "rim 2" } };
menu.playerCar = new GameObject[3];
menu.nCarBox = new GameObject[3];
disc.allCars = new Transform[3];
// Each car gets the same hierarchy: the car, a CAR_WHEELS child, four wheels, and under each wheel
// a Rim holding a MeshFilter and a MeshRenderer. The cars themselves are left inactive.
for (int i = 0; i < 3; i++)
{
    menu.playerCar[i] = new GameObject("Car" + (i + 1));
    menu.playerCar[i].SetActive(false);
    menu.nCarBox[i] = new GameObject("CarBox" + i, typeof(Image));
    disc.allCars[i] = menu.playerCar[i].transform;
    Transform wheels = new GameObject("CAR_WHEELS").transform;
    wheels.parent = disc.allCars[i];
    for (int w = 0; w < 4; w++)
    {
        Transform wheel = new GameObject("Wheel" + w).transform;
        wheel.parent = wheels;
        new GameObject("Rim", typeof(MeshFilter), typeof(MeshRenderer)).transform.parent = wheel;
    }
}
// unlockedCars and priceCar are read by car index, so car 1 is the only locked car and is priced
// 500.
check.unlockedCars = new bool[] { true, false, true };
check.priceCar = new int[] { 0, 500, 900 };
check.menu = menu;
check.sfx = sfx;
check.anim = checkGo.AddComponent<Animation>();
menu.check = check;
menu.sfx = sfx;
menu.selectDisc = disc;
menu.menuUi = new GameObject("MenuUI");
// menuUI and menuUi hold the same object, as do disc.menuUI and maps.Menu below, so showing or
// hiding the menu through any of these scripts changes that one object.
menu.menuUI = menu.menuUi;
menu.selectCar = new GameObject("SelectCarUI");
menu.selectCar.SetActive(false);
menu.unlockCar = new GameObject("UnlockCarButton");
menu.priceCar = new GameObject("PriceCar");
menu.priceCarText = new GameObject("PriceCarText", typeof(Text)).GetComponent<Text>();
menu.uniqueVehicle = new GameObject("UniqueVehicle", typeof(Text)).GetComponent<Text>();
menu.lock1 = new GameObject("Lock1");
menu.lock2 = new GameObject("Lock2");
menu.LevelN = new int[31];
disc.diskMeshs = rims;
// openDiscs, discsPrices and playerCarDiscs pair up by index: rim 0 is open and free, and rims 1
// and 2 are locked at 100 and 200. Each car's rim choice starts at 0, with white as its rim
// colour.
disc.openDiscs = new bool[] { true, false, false };
disc.discsPrices = new int[] { 0, 100, 200 };
disc.playerCarDiscs = new int[3];
disc.playerCarDiscsColors = new Color[] { Color.white, Color.white, Color.white };
disc.sfx = sfx;
disc.menuUI = menu.menuUi;
disc.wheelsUI = new GameObject("WheelsUI");
new GameObject("WheelsPanel").transform.parent = disc.wheelsUI.transform;
disc.wheelsUI2 = new GameObject("WheelsUI2");
disc.menuCam = new GameObject("MenuCamera", typeof(Camera)).GetComponent<Camera>();
disc.wleelCam = new GameObject("WheelCamera", typeof(Camera)).GetComponent<Camera>();
disc.price = new GameObject("RimPrice");
disc.unlockButton = new GameObject("UnlockRimButton");
disc.priceText = new GameObject("RimPriceText", typeof(Text)).GetComponent<Text>();
disc.colorCube = new GameObject("ColorCube", typeof(MeshRenderer)).GetComponent<MeshRenderer>();
maps.menu = menu;
maps.sfx = sfx;
maps.Menu = menu.menuUi;
maps.select = new GameObject("MapSelectUI");
maps.cam1 = new GameObject("MenuCam");
maps.cam2 = new GameObject("MapCam");
maps.maps = new GameObject[6];
// Only map 0 is unlocked; maps 1 to 5 cost 1000 to 5000 in steps of 1000.
maps.unlockMaps = new bool[] { true, false, false, false, false, false };
maps.unlockBtn = new GameObject[6];
maps.playBtn = new GameObject[6];
maps.prices = new int[] { 0, 1000, 2000, 3000, 4000, 5000 };
for (int i = 0; i < 6; i++)
{
    maps.maps[i] = new GameObject("Map" + i);
    maps.unlockBtn[i] = new GameObject("UnlockMap" + i);
    maps.playBtn[i] = new GameObject("PlayMap" + i);
}

foreach (GameObject go in new[] { menuGo, checkGo, discGo, mapGo })
{
    go.SetActive(true);
}
// The first frame runs Start for each script on an active object, then FixedUpdate and Update,
// with a 0.02 s step scaled by a Time.timeScale of 1.
Engine.RunFrame();
// Config.car indexes playerCar, so it has to be 0, 1 or 2 by now or this line throws.
Console.WriteLine($"menu: car {Config.car} shown ({menu.playerCar[Config.car].activeSelf}), rim {Config.discMesh.name}");

menu.openSelectCar();
Console.WriteLine($"open car browser: browser shown {menu.selectCar.activeSelf}, menu shown {menu.menuUi.activeSelf}");
menu.NextCar();
Console.WriteLine($"next car: car {Config.car}, locked {!check.unlockedCars[Config.car]}, price {menu.priceCarText.text} shown {menu.priceCar.activeSelf}");
menu.closeSelectCar();
// PlayerPrefs.GetInt gives 0 when PLAYERCARSELECT was never saved, so a 0 here does not tell car 0
// apart from no save.
Console.WriteLine($"close car browser: back to car {Config.car}, saved PLAYERCARSELECT {PlayerPrefs.GetInt("PLAYERCARSELECT")}");

disc.openWheels();
Console.WriteLine($"open rims: rim screen shown {disc.wheelsUI.activeSelf}, wheel camera on {disc.wleelCam.enabled}");
disc.nextDisc();
Console.WriteLine($"next rim: {rims[disc.currentDisc].name} on the wheels, locked, price {disc.priceText.text}");
disc.saveDisc();
Console.WriteLine($"save rims: kept the opened {Config.discMesh.name}, menu shown {menu.menuUi.activeSelf}");

maps.openSelect();
Console.WriteLine($"open maps: map screen shown {maps.select.activeSelf}");
maps.play(0);
Console.WriteLine($"play map 0: free ride {Config.freeRide}, multiplayer {Config.multiplayer}, AI cars {string.Join(",", Config.aiCarsIds)}");
// Application.LoadLevel only records the index and counts the load, so the scene asked for is read
// back from loadedLevel.
Engine.RunFrame();
Console.WriteLine($"loading wait over: scene {Application.loadedLevel} asked for");

foreach (GameObject go in new[] { menuGo, checkGo, discGo, mapGo })
{
    UnityEngine.Object.Destroy(go);
}

// ---- Race scene: the car, the water with three recovery points, the pause menu and the controls.
GameObject pauseGo = new GameObject("PauseMenu");
pauseGo.SetActive(false);
pauseMenu pm = pauseGo.AddComponent<pauseMenu>();
GameObject stopGo = new GameObject("StopTime");
stopGo.SetActive(false);
stopGo.AddComponent<stoptime>();
GameObject windGo = new GameObject("TimewindManager");
windGo.SetActive(false);
pm.timewindManager = windGo.AddComponent<TimewindManager>();
GameObject carGo = new GameObject("PlayerCar", typeof(Rigidbody), typeof(Collider));
carGo.SetActive(false);
pm.car = carGo.AddComponent<RCC_CarControllerV3>();
pm.carRigid = carGo.GetComponent<Rigidbody>();
GameObject waterGo = new GameObject("Water");
waterGo.SetActive(false);
DrowInWater water = waterGo.AddComponent<DrowInWater>();
GameObject pointsGo = new GameObject("WaterPoints");
// The points object stays active; its three children, added next, lie at x = 0, 50 and 100, with y
// 0 and z 10.
pm.waterPoints = pointsGo.AddComponent<WaterPoints>();
for (int i = 0; i < 3; i++)
{
    new GameObject("Point" + i).transform.parent = pointsGo.transform;
    // GetChild(i) is the point just parented, because each pass adds one child after the i already
    // there.
    pointsGo.transform.GetChild(i).position = new Vector3(i * 50, 0, 10);
}
GameObject moveGo = new GameObject("SelectCar");
pm.moveon = moveGo.AddComponent<SelectCar>();
pm.moveon.inCar = true;
pm.moveon.car = carGo.transform;
pm.moveon.player = new GameObject("PlayerOnFoot");
GameObject controlsGo = new GameObject("ChangeControls");
controlsGo.SetActive(false);
changeControls controls = controlsGo.AddComponent<changeControls>();

pm.sfx = new GameObject("RaceSfx", typeof(AudioSource), typeof(sfxPlay)).GetComponent<sfxPlay>();
pm.controlsUI = new GameObject("ControlsUI");
pm.pauseUI = new GameObject("PauseUI");
pm.pauseUI.SetActive(false);
pm.UnWater = new GameObject("UnWater");
pm.UnWater.SetActive(false);
pm.loadingScreen = new GameObject("Loading");
pm.loadingScreen.SetActive(false);
pm.allUI = new GameObject("AllUI");
pm.allUI2 = new GameObject("AllUI2");
pm.refuel = new GameObject("Refuel");
pm.refuel.SetActive(false);
pm.playersObj = pm.moveon.player;
pm.camera = new GameObject("RaceCamera", typeof(RCC_Camera)).GetComponent<RCC_Camera>();
pm.camera.cameraMode = RCC_Camera.CameraMode.FPS;
pm.drowWwater = water;
pm.waterWait = 2;
pm.maxWaterWait = 2;
water.menu = pm;
water.playersingle = pm.moveon.player;
water.camPlayer = new GameObject("PlayerCamera", typeof(Camera)).GetComponent<Camera>();
controls.controls = new GameObject("MobileButtons", typeof(RCC_MobileButtons)).GetComponent<RCC_MobileButtons>();
controls.butControls = new GameObject("ButtonControls");
controls.tiltControls = new GameObject("TiltControls");
controls.wheelControls = new GameObject("WheelControls");
controls.nitro = (RectTransform)new GameObject("Nitro", typeof(RectTransform)).transform;
controls.pos1 = (RectTransform)new GameObject("NitroPos1", typeof(RectTransform)).transform;
controls.pos2 = (RectTransform)new GameObject("NitroPos2", typeof(RectTransform)).transform;
// pos1 keeps the origin, so the nitro button has two distinct places, (0,0,0) and (300,40,0).
controls.pos2.localPosition = new Vector3(300, 40, 0);

// This is set before activation, so Awake, OnEnable and Start already see 1.25; RunFrame then
// counts a 0.02 s frame as 0.025 s of game time.
Time.timeScale = 1.25f;
// pauseGo comes last in the activation order, after the objects its fields point to.
foreach (GameObject go in new[] { stopGo, windGo, carGo, waterGo, controlsGo, pauseGo })
{
    go.SetActive(true);
}
Engine.RunFrame();
Console.WriteLine($"race: playing, time scale {Time.timeScale}, volume {Config.volume}, controls type {controls.controlsType}");

// Escape is held for this one frame only, since RunFrame clears the keys at its end, so the second
// press below is a new key-down.
Engine.RunFrame(0.02f, KeyCode.Escape);
Console.WriteLine($"Escape: paused {pauseMenu.isPause}, time scale {Time.timeScale}, volume {Config.volume}, music {Config.musicVolume}, pause screen {pm.pauseUI.activeSelf}");
Engine.RunFrame(0.02f, KeyCode.Escape);
Console.WriteLine($"Escape: paused {pauseMenu.isPause}, time scale {Time.timeScale}, volume {Config.volume}, music {Config.musicVolume}, pause screen {pm.pauseUI.activeSelf}");

controls.ChangeControls();
Console.WriteLine($"change controls: type {controls.controlsType}, tilt panel {controls.tiltControls.activeSelf}, buttons panel {controls.butControls.activeSelf}");

carGo.transform.position = new Vector3(60, -1, 12);
pm.carRigid.velocity = new Vector3(20, 0, 0);
// SendMessage calls DrowInWater.OnTriggerEnter with the car's collider. Because that collider is
// on pm.car's object, the car branch runs: playerInWater becomes false, Drowned true, the water
// screen shows, both race UIs hide and waterLoading is set.
waterGo.SendMessage("OnTriggerEnter", carGo.GetComponent<Collider>());
Console.WriteLine($"car drives into the water: water screen {pm.UnWater.activeSelf}, race UI {pm.allUI.activeSelf}, recovering {pm.waterLoading}");
int frames = 0;
// Each pass is a 0.5 s frame scaled by whatever Time.timeScale the pause left, and the loop counts
// frames until a script clears waterLoading.
while (pm.waterLoading)
{
    Engine.RunFrame(0.5f);
    frames++;
}
Console.WriteLine($"after {frames} frames: car at {carGo.transform.position} (nearest point), velocity {pm.carRigid.velocity}, race UI {pm.allUI.activeSelf}, camera {pm.camera.cameraMode}");

// The scene that Menu asks for is read from Application.loadedLevel, which holds the last index
// passed to LoadLevel.
pm.Menu();
Console.WriteLine($"Menu: scene {Application.loadedLevel} asked for, garage {Config.isGarage}");
