/*
 * Drives the main menu and its car, rim, spoiler, map, shop, loading and name screens through the
 * engine. Helpers build a menu wired to a checkCar and a SelectDisc, and car hierarchies whose
 * rims and spoilers can be read back. Tests set PlayerPrefs keys, Config values and arrays before
 * activation, because the scripts read them back as they start. The tests then check wrap-round
 * browsing, buying with the "coins" key at exactly the price or too little, what is saved and
 * restored per car, and which screens or cameras are shown. Coin packs are paid through
 * GoogleIABAgent callbacks; levels load through Application, and AdMob_Manager counts ads.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : UnityTest
{
    /// <summary>
    /// Four distinct colours so each car-box assertion tells open, open unique, locked and locked
    /// unique apart.
    /// </summary>
    static readonly Color Open = new Color(0, 1, 0), OpenUnique = new Color(0, 0, 1), Lock = new Color(1, 0, 0), LockUnique = new Color(1, 0, 1);

    /// <summary>
    /// Every per-car array is sized to cars, and check.menu points back at the menu. The three
    /// price texts receive the store prices of the three coin packs. LevelN has 31 entries because
    /// map play reads index 30 and PlayN reads the index it is given.
    /// </summary>
    static MainMenu Menu(int cars)
    {
        MainMenu m = Make<MainMenu>();
        m.playerCar = Objs(cars);
        m.nCarBox = Objs(cars, typeof(Image));
        m.check = Make<checkCar>();
        m.check.menu = m;
        m.check.unlockedCars = new bool[cars];
        m.check.priceCar = new int[cars];
        m.selectDisc = Make<SelectDisc>();
        m.selectDisc.diskMeshs = new[] { new Mesh(), new Mesh() };
        m.selectDisc.playerCarDiscs = new int[cars];
        m.selectDisc.playerCarDiscsColors = new Color[cars];
        m.priceText = Objs(3, typeof(Text)).Select(o => o.GetComponent<Text>()).ToArray();
        m.LevelN = new int[31];
        (m.openCar, m.openCarUnique, m.lockCar, m.lockCarUnique) = (Open, OpenUnique, Lock, LockUnique);
        return m;
    }

    /// <summary>Cars with four wheels, each holding its rim, under CAR_WHEELS, and a SPOILER.</summary>
    static Transform[] Cars(int n)
    {
        Transform[] cars = new Transform[n];
        for (int i = 0; i < n; i++)
        {
            // Each car gets CAR_WHEELS and SPOILER as direct children. Each wheel's first child is
            // its rim, which is the layout Rim walks.
            cars[i] = Obj("Car" + i).transform;
            Transform wheels = Obj("CAR_WHEELS").transform;
            wheels.parent = cars[i];
            for (int w = 0; w < 4; w++)
            {
                Transform wheel = Obj("Wheel").transform;
                wheel.parent = wheels;
                Obj("Rim", true, typeof(MeshFilter), typeof(MeshRenderer)).transform.parent = wheel;
            }
            Obj("SPOILER", true, typeof(MeshFilter)).transform.parent = cars[i];
        }
        return cars;
    }

    /// <summary>
    /// Finds CAR_WHEELS by name, takes the wheel at that index, then its first child, the rim.
    /// </summary>
    static Transform Rim(Transform car, int wheel) => car.Find("CAR_WHEELS").GetChild(wheel).GetChild(0);

    /// <summary>
    /// Builds five cars and three rims, of which only rim 0 is open, priced 0, 100 and 200. Every
    /// car starts on rim 0 in white, and wheelsUI is given a child named Panel.
    /// </summary>
    static SelectDisc Disc()
    {
        SelectDisc d = Make<SelectDisc>();
        d.allCars = Cars(5);
        d.diskMeshs = new[] { new Mesh(), new Mesh(), new Mesh() };
        d.openDiscs = new[] { true, false, false };
        d.discsPrices = new[] { 0, 100, 200 };
        d.playerCarDiscs = new int[5];
        d.playerCarDiscsColors = Enumerable.Repeat(Color.white, 5).ToArray();
        Obj("Panel").transform.parent = d.wheelsUI.transform;
        return d;
    }

    [Fact]
    public void CarBrowserWrapsRoundAndClosesOnTheLastOpenedCar()
    {
        MainMenu m = Menu(17);
        (m.check.unlockedCars[0], m.check.priceCar[16], m.latestOpened) = (true, 700, 3);
        PlayerPrefs.SetInt("PLAYERCARSELECT", 16);
        PlayerPrefs.SetInt("playerCarDiscs0", 1);
        Config.isGarage = true;
        Activate(m);
        Engine.RunFrame();
        Assert.True(m.selectCar.activeSelf);
        Assert.Equal(OpenUnique, m.nCarBox[16].GetComponent<Image>().color);
        Assert.Equal("#UNIQUE VEHICLE", m.uniqueVehicle.text);
        Assert.True(m.unlockCar.activeSelf && m.priceCar.activeSelf);
        Assert.Equal("700", m.priceCarText.text);

        // From car 16, NextCar wraps to 0. Car 0 is unlocked, so neither the price nor the unlock
        // button shows, and only its model is active.
        m.NextCar();
        Assert.Equal(0, Config.car);
        Assert.Equal(LockUnique, m.nCarBox[16].GetComponent<Image>().color);
        Assert.Equal(Open, m.nCarBox[0].GetComponent<Image>().color);
        Assert.Equal(new[] { 0 }, Enumerable.Range(0, 17).Where(i => m.playerCar[i].activeSelf));
        Assert.False(m.unlockCar.activeSelf || m.priceCar.activeSelf);

        // From car 0, prevCar wraps back to 16, recolouring box 0 as locked.
        m.prevCar();
        Assert.Equal(16, Config.car);
        Assert.Equal(Lock, m.nCarBox[0].GetComponent<Image>().color);
        // Closing while on locked car 16 returns to car 0, the only unlocked car here. It saves 0
        // as PLAYERCARSELECT and takes car 0's stored rim 1 as Config.discMesh.
        m.closeSelectCar();
        Assert.Equal(0, Config.car);
        Assert.Equal(new[] { 0 }, Enumerable.Range(0, 17).Where(i => m.playerCar[i].activeSelf));
        Assert.Equal(0, PlayerPrefs.GetInt("PLAYERCARSELECT", -1));
        Assert.True(m.lock1.activeSelf && !m.lock2.activeSelf);
        Assert.Same(m.selectDisc.diskMeshs[1], Config.discMesh);
    }

    [Fact]
    public void BuyingACarWithCoinsEqualToItsPriceUnlocksIt()
    {
        MainMenu m = Menu(3);
        checkCar c = m.check;
        // The unlockcar2 key, set before activation, unlocks car 2 on start. Then 500 coins buy
        // car 1 at exactly its price: coins drop to 0, unlockcar1 is saved, the buy widgets hide
        // and latestOpened becomes 1.
        c.priceCar = new[] { 0, 500, 900 };
        PlayerPrefs.SetInt("unlockcar2", 1);
        Activate(c);
        Assert.True(c.unlockedCars[2]);
        Config.car = 1;
        PlayerPrefs.SetInt("coins", 500);
        c.priceObj.SetActive(true);
        c.unlockObj.SetActive(true);
        m.BuyCar();
        Assert.True(c.unlockedCars[1]);
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
        Assert.True(PlayerPrefs.HasKey("unlockcar1"));
        Assert.False(c.priceObj.activeSelf || c.unlockObj.activeSelf);
        Assert.Equal(1, m.latestOpened);
    }

    [Fact]
    public void TooFewCoinsBuyNoCarRimSpoilerOrMapAndNoCoinsKeyDoesNothing()
    {
        checkCar c = Make<checkCar>();
        (c.unlockedCars, c.priceCar, c.blockSFX) = (new bool[2], new[] { 0, 500 }, new AudioClip());
        Config.car = 1;
        c.unlockCar();
        Assert.Null(c.sfx.audi.lastOneShot);
        PlayerPrefs.SetInt("coins", 499);
        c.unlockCar();
        Assert.Same(c.blockSFX, c.sfx.audi.lastOneShot);
        SelectDisc d = Make<SelectDisc>();
        (d.discsPrices, d.openDiscs) = (new[] { 500 }, new bool[1]);
        d.UnlockDisc();
        SelectSpoiler s = Make<SelectSpoiler>();
        (s.spoilerPrices, s.openSpoilers) = (new[] { 500 }, new bool[1]);
        s.UnlockDisc();
        SelectMap map = Make<SelectMap>();
        (map.prices, map.unlockMaps) = (new[] { 500 }, new bool[1]);
        map.unlock(0);
        Assert.False(c.unlockedCars[1] || d.openDiscs[0] || s.openSpoilers[0] || map.unlockMaps[0]);
        Assert.Equal(499, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void GarageStandSelectsSwapsRestoresBlipsAndPaints()
    {
        checkCar c = Make<checkCar>();
        (c.unlockedCars, c.priceCar) = (new[] { true, false, false }, new[] { 0, 500, 900 });
        // Car 2 is placed at x 10 so makeMain's swap with car 0 shows in both positions.
        c.cars = Enumerable.Range(0, 3).Select(i => Obj("C" + i).transform).ToArray();
        c.cars[2].position = new Vector3(10, 0, 0);
        c.painter = Make<ImageSaver>();
        Activate(c);
        Collider car3 = Obj("Car3", true, typeof(Collider)).GetComponent<Collider>();
        car3.tag = "Car";
        // A collider tagged Car and named Car3 selects index 2 and shows that car's price of 900.
        // Its exit hides the buy widgets again.
        c.gameObject.SendMessage("OnTriggerEnter", car3);
        Assert.Equal(2, Config.car);
        Assert.Equal("900", c.priceText.text);
        Assert.True(c.priceObj.activeSelf && c.unlockObj.activeSelf);
        c.gameObject.SendMessage("OnTriggerExit", car3);
        Assert.False(c.priceObj.activeSelf || c.unlockObj.activeSelf);

        c.makeMain();
        Assert.Equal(Vector3.zero, c.cars[2].position);
        Assert.Equal(new Vector3(10, 0, 0), c.cars[0].position);
        Config.car = 1;
        // From car 1, preMake sets car 2.
        c.preMake();
        Assert.Equal(2, Config.car);

        // With repiatTime 1, two half-second frames after Stop do not restart the animation; the
        // next frame does.
        c.repiatTime = 1;
        c.anim.Play();
        Frames(2, 0.5f);
        c.anim.Stop();
        Frames(2, 0.5f);
        Assert.False(c.anim.isPlaying);
        Engine.RunFrame();
        Assert.True(c.anim.isPlaying);

        // Car 16 cannot be painted; car 15 opens the paint screen and hands its index to the
        // painter.
        Config.car = 16;
        c.goPaint();
        Assert.False(c.painter.paintUI.activeSelf);
        Config.car = 15;
        c.goPaint();
        Assert.True(c.painter.paintUI.activeSelf);
        Assert.Equal(15, c.painter.paintCar);
    }

    [Fact]
    public void RimsRestoreEveryCarThenBrowseUnlockColourAndSave()
    {
        SelectDisc d = Disc();
        // Rim 2 is opened by discOpen2, and cars 4 and 3 are saved on rim 2. Car 4's stored red
        // channel is 1, with green and blue unset, so its rims come back red. Every car is
        // restored on start, and Config.discMesh follows the current car 4.
        PlayerPrefs.SetInt("discOpen2", 1);
        PlayerPrefs.SetInt("playerCarDiscs4", 2);
        PlayerPrefs.SetInt("playerCarDiscs3", 2);
        PlayerPrefs.SetFloat("discColor4r", 1);
        Config.car = 4;
        Activate(d);
        Engine.RunFrame();
        Assert.True(d.openDiscs[2]);
        Assert.Same(d.diskMeshs[2], Rim(d.allCars[4], 3).GetComponent<MeshFilter>().mesh);
        Assert.Equal(new Color(1, 0, 0), Rim(d.allCars[4], 0).GetComponent<MeshRenderer>().material.color);
        Assert.Same(d.diskMeshs[2], Config.discMesh);
        d.openWheels();
        d.saveDisc();
        Assert.Equal(2, PlayerPrefs.GetInt("playerCarDiscs4"));

        // nextDisc wraps from 2 to 0, then stops on locked rim 1, showing its price of 100.
        // Exactly 100 coins open it and save discOpen1.
        d.openWheels();
        d.nextDisc();
        Assert.Equal(0, d.currentDisc);
        d.nextDisc();
        Assert.True(d.price.activeSelf && d.unlockButton.activeSelf);
        Assert.Equal("100", d.priceText.text);
        PlayerPrefs.SetInt("coins", 100);
        d.UnlockDisc();
        Assert.True(d.openDiscs[1] && PlayerPrefs.HasKey("discOpen1"));
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
        // The picked colour reaches all four of car 4's rims after a frame. Saving stores rim 1
        // and the blue channel for car 4 only: car 3 still saves rim 2.
        Color blue = new Color(0, 0, 1);
        d.colorCube.material.color = blue;
        d.inputColorPick();
        Engine.RunFrame();
        Assert.All(Enumerable.Range(0, 4), w => Assert.Equal(blue, Rim(d.allCars[4], w).GetComponent<MeshRenderer>().material.color));
        d.saveDisc();
        Assert.Equal(1, PlayerPrefs.GetInt("playerCarDiscs4"));
        Assert.Equal(1, PlayerPrefs.GetFloat("discColor4b"));
        Assert.Same(d.diskMeshs[1], Config.discMesh);
        Config.car = 3;
        d.openWheels();
        d.saveDisc();
        Assert.Equal(2, PlayerPrefs.GetInt("playerCarDiscs3"));
    }

    [Fact]
    public void SavingOnALockedRimPutsBackTheLastOpenedRimAndStoredColour()
    {
        SelectDisc d = Disc();
        Activate(d);
        Engine.RunFrame();
        d.openWheels();
        // prevDisc wraps from 0 to locked rim 2. Saving there puts back the last opened rim 0 and
        // the stored white, not the picked black, and saves both.
        d.prevDisc();
        Assert.Equal(2, d.currentDisc);
        Assert.Equal("200", d.priceText.text);
        d.colorCube.material.color = new Color(0, 0, 0);
        d.inputColorPick();
        Engine.RunFrame();
        d.saveDisc();
        Assert.Same(d.diskMeshs[0], Rim(d.allCars[0], 0).GetComponent<MeshFilter>().mesh);
        Assert.Equal(Color.white, Rim(d.allCars[0], 0).GetComponent<MeshRenderer>().material.color);
        Assert.Equal(0, PlayerPrefs.GetInt("playerCarDiscs0", -1));
        Assert.Equal(1, PlayerPrefs.GetFloat("discColor0r"));
    }

    [Fact]
    public void SpoilersRestoreEveryCarThenWrapUnlockAndSave()
    {
        SelectSpoiler s = Make<SelectSpoiler>();
        s.allCars = Cars(5);
        s.spoilerMeshes = new[] { new Mesh(), new Mesh(), new Mesh() };
        (s.openSpoilers, s.spoilerPrices, s.playerCarSpoilers) = (new[] { true, false, false }, new[] { 0, 100, 200 }, new int[5]);
        Obj("Panel").transform.parent = s.spoilersUI.transform;
        PlayerPrefs.SetInt("playerCarSpoilers4", 2);
        PlayerPrefs.SetInt("playerCarSpoilers3", 2);
        PlayerPrefs.SetInt("spoilerOpen2", 1);
        Config.car = 4;
        Activate(s);
        Engine.RunFrame();
        Assert.Same(s.spoilerMeshes[2], s.allCars[4].Find("SPOILER").GetComponent<MeshFilter>().mesh);
        Assert.Same(s.spoilerMeshes[2], Config.currentSpoiler);
        s.openSpoiler();
        s.saveDisc();
        Assert.Equal(2, PlayerPrefs.GetInt("playerCarSpoilers4"));

        s.openSpoiler();
        s.nextDisc();
        Assert.Equal(0, s.currentSpoiler);
        s.prevDisc();
        Assert.Equal(2, s.currentSpoiler);
        s.prevDisc();
        Assert.Equal("100", s.priceText.text);
        Assert.True(s.price.activeSelf && s.unlockButton.activeSelf);
        PlayerPrefs.SetInt("coins", 100);
        s.UnlockDisc();
        Assert.True(s.openSpoilers[1] && PlayerPrefs.HasKey("spoilerOpen1"));
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
        s.saveDisc();
        Assert.Equal(1, PlayerPrefs.GetInt("playerCarSpoilers4"));
        Assert.Same(s.spoilerMeshes[1], Config.currentSpoiler);
        Config.car = 3;
        s.openSpoiler();
        s.saveDisc();
        Assert.Equal(2, PlayerPrefs.GetInt("playerCarSpoilers3"));
    }

    [Fact]
    public void MapsWrapRoundUnlockRestoreAndPlay()
    {
        SelectMap s = Make<SelectMap>();
        (s.maps, s.unlockBtn, s.playBtn) = (Objs(6), Objs(6), Objs(6));
        (s.unlockMaps, s.prices) = (new bool[6], new[] { 0, 100, 300, 0, 0, 0 });
        s.menu = Menu(1);
        s.menu.LevelN[30] = 4;
        PlayerPrefs.SetInt("mapn3", 1);
        Activate(s);
        Assert.True(s.unlockMaps[3] && s.playBtn[3].activeSelf);
        s.openSelect();
        Assert.True(s.select.activeSelf && s.cam2.activeSelf && !s.Menu.activeSelf && !s.cam1.activeSelf);
        // Prev wraps from 0 to 5; Next wraps back to 0 and hides map 5.
        s.Prev();
        Assert.Equal(5, s.currentMap);
        s.Next();
        Assert.Equal(0, s.currentMap);
        Assert.False(s.maps[5].activeSelf);

        s.unlockBtn[2].SetActive(true);
        // Exactly 300 coins unlock map 2, save mapn2, and swap its unlock button for its play
        // button.
        PlayerPrefs.SetInt("coins", 300);
        s.unlock(2);
        Assert.True(s.unlockMaps[2] && PlayerPrefs.HasKey("mapn2"));
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
        Assert.True(s.playBtn[2].activeSelf && !s.unlockBtn[2].activeSelf);
        s.closeSelect();
        Assert.True(s.Menu.activeSelf && !s.select.activeSelf);

        // Playing map 2 starts a single-player free ride and raises the static goLoad flag.
        // mapMode comes from LevelN[30], which is 4.
        s.play(2);
        Assert.Equal(2, Config.mapNumber);
        Assert.True(Config.freeRide && MainMenu.goLoad);
        Assert.False(Config.multiplayer);
        Assert.Equal(4, Config.mapMode);
    }

    [Fact]
    public void CoinPacksStayUnpaidUntilCompletedAndStorePricesAreKept()
    {
        MainMenu m = Activate(Menu(1));
        Engine.RunFrame();
        // A second pack bought while the first is pending is ignored, so packN stays 1.
        // OnApplicationFocus(true) clears cantbuy.
        m.buyPack1();
        m.buyPack2();
        Assert.Equal(1, m.packN);
        m.gameObject.SendMessage("OnApplicationFocus", true);
        Assert.False(m.cantbuy);
        m.buyPack1();
        // The next frame marks the purchase failed and clears cantbuy, and no coins or ad removal
        // are granted.
        Engine.RunFrame();
        Assert.True(m.failedPurchase);
        Assert.False(m.cantbuy);
        Engine.RunFrame();
        Assert.False(PlayerPrefs.HasKey("coins") || Config.disabledAds);

        // Pack 3 completing while the shop is open grants 100000 coins, disables ads, and closes
        // the shop on the next frame.
        m.buyPack3();
        m.openBuy();
        GoogleIABAgent.PurchaseCompleted(new GoogleIABReceipt());
        Engine.RunFrame();
        Assert.Equal(100000, PlayerPrefs.GetInt("coins"));
        Assert.True(Config.disabledAds);
        Assert.False(m.buyCoins.activeSelf);

        // Store prices are matched by product id, so large_pack fills priceText[2].
        GoogleIABAgent.ItemDataReady(
            new GoogleIABItem { productId = "small_pack", FormattedPrices = "$1" },
            new GoogleIABItem { productId = "medium_pack", FormattedPrices = "$4" },
            new GoogleIABItem { productId = "large_pack", FormattedPrices = "$9" });
        Assert.Equal("$9", m.priceText[2].text);
        Config.disabledAds = false;
        // A menu started after clearing Config.disabledAds sets it again and shows the prices
        // already received. A completion arriving while the old menu is inactive does not mark it
        // successful.
        MainMenu next = Activate(Menu(1));
        Engine.RunFrame();
        Assert.True(Config.disabledAds);
        Assert.Equal(new[] { "$1", "$4", "$9" }, next.priceText.Select(t => t.text));
        m.gameObject.SetActive(false);
        GoogleIABAgent.PurchaseCompleted(null);
        Assert.False(m.succesBuy);
    }

    [Fact]
    public void ShopClosesBackToTheScreenItWasOpenedFrom()
    {
        MainMenu m = Make<MainMenu>();
        m.playerObject.SetActive(true);
        // The shop hides whichever screen was open and closeBuy shows that same screen again.
        // spoilerUI is active only in the spoiler pass.
        m.openBuy();
        Assert.True(m.buyCoins.activeSelf && !m.playerObject.activeSelf);
        m.closeBuy();
        Assert.True(m.playerObject.activeSelf && !m.buyCoins.activeSelf);
        foreach (GameObject screen in new[] { m.selectCar, m.wheelUI, m.SelectMap, m.selectSpoilerGUI })
        {
            screen.SetActive(true);
            m.spoilerUI.SetActive(screen == m.selectSpoilerGUI);
            m.openBuy();
            Assert.False(screen.activeSelf);
            m.closeBuy();
            Assert.True(screen.activeSelf);
            screen.SetActive(false);
        }
    }

    [Fact]
    public void PlayButtonsChooseTheSceneAndLoadItOnceTheWaitRunsOut()
    {
        MainMenu m = Activate(Menu(1));
        // Play1 chooses scene 3, swaps the menu for the loading screen and shows one interstitial.
        // The two 0.6-second frames load nothing; the frame after them loads scene 3 and clears
        // goLoad.
        m.waitLoad = 1;
        m.Play1();
        Assert.Equal(3, Config.SelectedMap);
        Assert.True(m.LoadingUI.activeSelf && !m.menuUI.activeSelf);
        Assert.Equal(1, AdMob_Manager.Instance.interstitialsShown);
        Frames(2, 0.6f);
        Assert.Equal(0, Application.levelLoads);
        Engine.RunFrame();
        Assert.Equal(3, Application.loadedLevel);
        Assert.False(MainMenu.goLoad);

        // With ads disabled, Play2 and Play3 choose scenes 5 and 6 and show no further
        // interstitial.
        Config.disabledAds = true;
        m.Play2();
        Assert.Equal(5, Config.SelectedMap);
        m.Play3();
        Assert.Equal(6, Config.SelectedMap);
        Assert.Equal(1, AdMob_Manager.Instance.interstitialsShown);

        // PlayN chooses scene 2 for a multiplayer free ride, takes mapMode 3 from LevelN[7], and
        // loads scene 2 on the next frame.
        m.LevelN[7] = 3;
        m.PlayN(7);
        Assert.Equal(2, Config.SelectedMap);
        Assert.True(Config.multiplayer && Config.freeRide);
        Assert.Equal(3, Config.mapMode);
        Engine.RunFrame();
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void AiCarsAreFourDifferentCarsOtherThanThePlayers()
    {
        MainMenu m = Make<MainMenu>();
        pauseMenu p = Make<pauseMenu>();
        // Ids start as four copies of the player's car, so any slot left unpicked fails the test.
        // For each player car 0 to 15, both pickers must give four distinct ids in 0 to 15 other
        // than the player's car.
        for (int car = 0; car < 16; car++)
            foreach (Action pick in new Action[] { m.RandomAiIds, p.RandomAiIds })
            {
                Config.car = car;
                Config.aiCarsIds = new[] { car, car, car, car };
                pick();
                Assert.Equal(4, Config.aiCarsIds.Distinct().Count());
                Assert.DoesNotContain(car, Config.aiCarsIds);
                Assert.All(Config.aiCarsIds, id => Assert.InRange(id, 0, 15));
            }
    }

    [Fact]
    public void MenuScreensShowTheirScreenAndHideTheOneTheyCameFrom()
    {
        // raceWindow and selectMap need two entries because index 1 is opened.
        MainMenu m = Make<MainMenu>();
        (m.raceWindow, m.selectMap) = (Objs(2), Objs(2));
        // Each row names the opener, the closer, the screen that must appear and the one it must
        // hide. A null closer marks a one-way step.
        var screens = new (Action open, Action close, GameObject shown, GameObject from)[]
        {
            (m.openCastomization, m.closeCastomization, m.castomization, m.menuUi),
            (m.openCastomization, m.closeCastomization, m.castomizationCam, m.cam1),
            (m.openSelectSpoiler, m.closeSelectSpoiler, m.spoilerUI, m.castomization),
            (m.openSelectSpoiler, m.closeSelectSpoiler, m.spoilerCam, m.castomizationCam),
            (m.openStuntDrive, m.closeStuntDrive, m.stuntDrive, m.chooseMenu),
            (() => m.clickRaceWindow(1), m.clickRaceWindowCancel, m.raceWindow[1], m.menuCanvas),
            (m.openType, m.closeType, m.typeMap, m.playerObject),
            (m.openType, m.closeType, m.cam2, m.cam1),
            (m.openTypeSingle, m.backTypeSingle, m.TypeSingle, m.typeMap),
            (() => m.openChoose(1), m.closeChoose, m.selectMap[1], m.typeMap),
            (m.Credits, m.backCredits, m.creditsCanvas, m.menuCanvas),
            (m.Continue, null, m.menuUi, m.PreGameUI),
            (m.clickStory, null, m.story, m.menuCanvas),
        };
        foreach (var (open, close, shown, from) in screens)
        {
            from.SetActive(true);
            shown.SetActive(false);
            open();
            Assert.True(shown.activeSelf && !from.activeSelf);
            if (close == null) continue;
            close();
            Assert.True(from.activeSelf && !shown.activeSelf);
        }
    }

    [Fact]
    public void CharacterChoiceOpensTheStoryAndDifficultyIsSet()
    {
        MainMenu m = Make<MainMenu>();
        m.menuUi.SetActive(true);
        // Choosing the man sets isMan, opens the story and shows the banner. With ads disabled,
        // choosing the woman shows none.
        m.selectPers();
        Assert.True(m.selectPersUi.activeSelf && !m.menuUi.activeSelf);
        m.selectedMan();
        Assert.True(Config.isMan && m.story.activeSelf && AdMob_Manager.Instance.bannerShown);
        AdMob_Manager.Instance.HideBanner(false);
        Config.disabledAds = true;
        m.selectedWoman();
        Assert.False(Config.isMan || AdMob_Manager.Instance.bannerShown);
        // Difficulties 0 to 3 in order, each closing the story screen.
        Action[] levels = { m.playEasy, m.playNormal, m.playHard, m.playImpossible };
        for (int i = 0; i < 4; i++)
        {
            m.story.SetActive(true);
            levels[i]();
            Assert.Equal(i, Config.difficult);
            Assert.False(m.story.activeSelf);
        }
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        // Each link button opens exactly the address in its field.
        MainMenu m = Make<MainMenu>();
        (m.moreURL, m.rateURL) = ("more games", "rate this game");
        m.moregames();
        Assert.Equal("more games", Application.openedURL);
        m.rateGame();
        Assert.Equal("rate this game", Application.openedURL);
    }

    [Fact]
    public void NamePromptOpensOnlyOnTheFirstStart()
    {
        // The first SetNameFirst opens the name prompt. A second one, started after the prompt is
        // closed, leaves it closed.
        MultiplayerMenu names = Make<MultiplayerMenu>();
        SetNameFirst first = Make<SetNameFirst>();
        first.menu = names;
        Activate(first);
        Assert.True(names.nameUI.activeSelf);
        names.nameUI.SetActive(false);
        SetNameFirst second = Make<SetNameFirst>();
        second.menu = names;
        Activate(second);
        Assert.False(names.nameUI.activeSelf);
    }
}
