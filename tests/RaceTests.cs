/*
 * xUnit tests that drive the race pause menu (pauseMenu) one simulated engine frame at a time.
 * Each test builds a small scene with the UnityTest helpers, presses keys or calls menu methods,
 * and then asserts on the static Time, Config, Application and ad-counter state. Race builds the
 * minimal menu that every test shares, and WaterScene adds a car, water points and a seated
 * player. Each test starts clean because the base constructor resets the engine and the statics.
 */
using System;
using UnityEngine;
using Xunit;

public class RaceTests : UnityTest
{
    /// <summary>
    /// Returns the menu still inactive, with the rewind manager and stoptime already active, so
    /// callers can wire more fields before Activate runs its start-up.
    /// </summary>
    static pauseMenu Race()
    {
        pauseMenu p = Make<pauseMenu>();
        p.timewindManager = Activate(Make<TimewindManager>());
        Activate(Make<stoptime>());
        return p;
    }

    /// <summary>The car in the race, the water and its points at x 0, 50 and 100, the player seated.</summary>
    static pauseMenu WaterScene()
    {
        pauseMenu p = Race();
        GameObject car = Obj("Car", true, typeof(Rigidbody), typeof(Collider));
        p.car = (RCC_CarControllerV3)car.AddComponent(typeof(RCC_CarControllerV3));
        // Copies the car's own rigid reference, so menu and car share one Rigidbody and the
        // velocity checks see the same body.
        p.carRigid = p.car.rigid;
        p.waterPoints = Make<WaterPoints>();
        // Places the points on the x axis only; the water tests expect the point nearest to x to
        // be chosen, so x 60 goes to 50 and x 95 goes to 100.
        foreach (float x in new[] { 0f, 50f, 100f })
        {
            Transform point = Obj("Point").transform;
            point.parent = p.waterPoints.transform;
            point.position = new Vector3(x, 0, 0);
        }
        p.moveon = Make<SelectCar>();
        (p.moveon.inCar, p.moveon.car, p.moveon.player) = (true, car.transform, Obj("Player", false, typeof(Collider)));
        p.drowWwater = Make<DrowInWater>();
        (p.drowWwater.menu, p.drowWwater.playersingle) = (p, p.moveon.player);
        Activate(p.drowWwater);
        // A one-second wait means recovery does not finish while the car first sinks; the water
        // test later checks that waterWait is back at 1.
        p.waterWait = p.maxWaterWait = 1;
        // Starts in FPS so the tests can tell the two cases apart: car recovery ends in TPS, while
        // on-foot recovery keeps FPS.
        p.camera.cameraMode = RCC_Camera.CameraMode.FPS;
        // Activated last, after all wiring, so the menu sees a complete scene when it starts.
        return Activate(p);
    }

    [Fact]
    public void EscapePausesMutedAndResumesWithTheVolumesBack()
    {
        // Uses non-default values so that restoring the saved values can be told apart from
        // resetting to defaults.
        pauseMenu p = Activate(Race());
        (Time.timeScale, Config.volume, Config.musicVolume) = (1.25f, 0.8f, 0.5f);
        Engine.RunFrame(0.02f, KeyCode.Escape);
        Assert.True(pauseMenu.isPause && p.pauseUI.activeSelf && !p.controlsUI.activeSelf);
        Assert.Equal((0f, 0f, 0f), (Time.timeScale, Config.volume, Config.musicVolume));
        Assert.False(Config.stopTime.enabled || p.timewindManager.enabled || stoptime.globalWork);
        Engine.RunFrame(0.02f, KeyCode.Escape);
        Assert.False(pauseMenu.isPause || p.pauseUI.activeSelf);
        Assert.Equal((1.25f, 0.8f, 0.5f), (Time.timeScale, Config.volume, Config.musicVolume));
        Assert.True(Config.stopTime.enabled && p.timewindManager.enabled && stoptime.globalWork && p.controlsUI.activeSelf);

        // In multiplayer, pauseCar shows the pause UI but leaves the time scale and volume
        // running.
        Config.multiplayer = true;
        p.pauseCar();
        Assert.True(pauseMenu.isPause && p.pauseUI.activeSelf);
        Assert.Equal((1.25f, 0.8f), (Time.timeScale, Config.volume));
    }

    [Fact]
    public void EscapeIsIgnoredWhileRefuellingRecoveringLoadingOrFinished()
    {
        // Each action puts the menu in a busy state in which Escape must not open the pause menu.
        foreach (Action<pauseMenu> busy in new Action<pauseMenu>[]
        {
            p => p.refuel.SetActive(true),
            p => (p.waterLoading, p.waterWait) = (true, 100),
            p => (p.goLoad, p.waitLoad) = (true, 100),
            p => p.finishedRace = true,
        })
        {
            pauseMenu p = Activate(Race());
            busy(p);
            Engine.RunFrame(0.02f, KeyCode.Escape);
            Assert.False(pauseMenu.isPause || p.pauseUI.activeSelf);
            // Deactivates the spent menu, which stays in the scene, so it does not react to the
            // next iteration's Escape.
            p.gameObject.SetActive(false);
        }
    }

    [Fact]
    public void RestartShowsTheAdEveryOtherTimeAndMenuAndGarageLoadTheMenuScene()
    {
        pauseMenu p = Activate(Race());
        Engine.RunFrame();
        GameObject failed = Obj("FailedUI");
        (Time.timeScale, Application.loadedLevel) = (0, 3);
        // Ad counts after each Restart: the first shows an ad, the second does not, the third
        // does, giving 1, 1, 2.
        int[] adsAfter = { 1, 1, 2 };
        foreach (int ads in adsAfter)
        {
            p.Restart();
            Assert.Equal(ads, AdMob_Manager.Instance.interstitialsShown);
        }
        // Each of the three restarts reloads the current scene 3, so the level is still 3 and
        // there have been 3 loads.
        Assert.Equal((3, 3), (Application.loadedLevel, Application.levelLoads));
        // Restart restores the time scale from 0 to the race's 1.25.
        Assert.Equal(1.25f, Time.timeScale);
        Assert.False(failed.activeSelf);
        p.Garage();
        Assert.True(Config.isGarage);
        p.Menu();
        Assert.False(Config.isGarage);
        // Garage and then Menu each load scene 4, which takes the load count from 3 to 5.
        Assert.Equal((4, 5), (Application.loadedLevel, Application.levelLoads));

        // In multiplayer, each way out only schedules the load, and it happens on the next frame.
        Config.multiplayer = true;
        foreach (Action leave in new Action[] { p.Garage, p.Menu, p.MenuINIT })
        {
            int loads = Application.levelLoads;
            leave();
            Assert.Equal(loads, Application.levelLoads);
            Engine.RunFrame();
            Assert.Equal(loads + 1, Application.levelLoads);
            Assert.Equal(4, Application.loadedLevel);
        }
    }

    [Fact]
    public void NextRaceCyclesTheMapModeWithItsHandlingAndScene()
    {
        pauseMenu p = Race();
        // Starts from scene 8 to show that the next scene comes from the map mode, not from the
        // current level.
        Application.loadedLevel = 8;
        var expected = new (int mode, RCC_Settings.BehaviorType handling, int scene)[]
        {
            (1, RCC_Settings.BehaviorType.Drift, 2), (2, RCC_Settings.BehaviorType.Racing, 3), (0, RCC_Settings.BehaviorType.Racing, 4),
        };
        foreach (var next in expected)
        {
            p.nextLevel();
            Assert.Equal(next, (Config.mapMode, RCC_Settings.Instance.behaviorType, Application.loadedLevel));
        }
        Assert.Equal(3, Config.mapNumber);
        Assert.True(p.loadingScreen.activeSelf);
    }

    [Fact]
    public void RefuelGoesBackToPlayOrToTheMenuAfterItsWait()
    {
        pauseMenu p = Activate(Race());
        (p.waitRefuelT, p.maxWait, p.waitRefuel) = (2, 7, true);
        // The refuel wait still elapses at time scale 0: after 2 s of frames the screen is still
        // loading, and the next frame ends it.
        Time.timeScale = 0;
        p.afterFuel();
        Assert.True(p.loadingScreen.activeSelf && !p.controlsUI.activeSelf);
        Frames(2, 1);
        Assert.True(p.loadingScreen.activeSelf);
        Engine.RunFrame();
        Assert.True(p.controlsUI.activeSelf && p.playersObj.activeSelf && !p.loadingScreen.activeSelf);
        Assert.Equal(7, p.waitLoad);
        Assert.False(p.waitRefuel);
        // The second call has waitRefuel cleared, so it takes the menu-loading path instead.
        p.afterFuel();
        Time.timeScale = 0;
        // This wait uses scaled time: 9 s at scale 0 load nothing, then 3 s at scale 1 load scene
        // 4 once.
        Frames(9, 1);
        Assert.Equal(0, Application.levelLoads);
        Time.timeScale = 1;
        Frames(3, 1);
        Assert.Equal((4, 1), (Application.loadedLevel, Application.levelLoads));
    }

    [Fact]
    public void CarInTheWaterStandsStillOnTheNearestPointAndPlayResumes()
    {
        pauseMenu p = WaterScene();
        Transform car = p.car.transform;
        car.position = new Vector3(60, -2, 5);
        p.car.rigid.velocity = p.car.rigid.angularVelocity = new Vector3(9, 0, 0);
        // A collider that is not the car or the player does not start recovery.
        p.drowWwater.gameObject.SendMessage("OnTriggerEnter", Obj("Rock", true, typeof(Collider)).GetComponent<Collider>());
        Assert.False(p.waterLoading);
        p.drowWwater.gameObject.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
        Assert.True(p.waterLoading && p.UnWater.activeSelf && p.drowWwater.Drowned);
        Assert.False(p.allUI.activeSelf || p.allUI2.activeSelf);
        // After 1 s the recovery is still running; it has finished by 2.5 s.
        Frames(2, 0.5f);
        Assert.True(p.waterLoading);
        Frames(3, 0.5f);
        // x 60 is nearest to the point at 50, and y and z are taken from the point, so y -2 and z
        // 5 become 0.
        Assert.Equal(new Vector3(50, 0, 0), car.position);
        Assert.Equal((Vector3.zero, Vector3.zero), (p.car.rigid.velocity, p.car.rigid.angularVelocity));
        Assert.True(p.allUI.activeSelf && p.allUI2.activeSelf && stoptime.returnStop);
        Assert.False(p.waterLoading || p.UnWater.activeSelf || p.drowWwater.Drowned || pauseMenu.isPause);
        Assert.Equal((1f, 1.25f), (p.waterWait, Time.timeScale));
        Assert.Equal(RCC_Camera.CameraMode.TPS, p.camera.cameraMode);
        Assert.Equal(1, AdMob_Manager.Instance.interstitialsShown);
    }

    [Fact]
    public void PlayerOnFootInTheWaterStandsOnTheNearestPointWithTheCarBeside()
    {
        pauseMenu p = WaterScene();
        GameObject player = p.drowWwater.playersingle;
        player.SetActive(true);
        // x 95 is nearest to the point at 100, and the car is then put 3 units along x, at 103.
        player.transform.position = new Vector3(95, -1, 0);
        p.moveon.inCar = false;
        p.drowWwater.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Assert.True(p.drowWwater.playerInWater);
        Assert.False(p.drowWwater.camPlayer.enabled);
        Frames(3, 0.5f);
        Assert.Equal(new Vector3(100, 0, 0), player.transform.position);
        Assert.Equal(new Vector3(103, 0, 0), p.car.transform.position);
        Assert.True(p.drowWwater.camPlayer.enabled);
        Assert.Equal(RCC_Camera.CameraMode.FPS, p.camera.cameraMode);
    }

    [Fact]
    public void ResultScreenShowsOneAndAQuarterSecondsOfScaledTimeAfterTheFinish()
    {
        pauseMenu p = Activate(Race());
        // The result screen should count 1.25 s of scaled time: 0.5 s at scale 1.25 is 0.625.
        Time.timeScale = 1.25f;
        p.PlayerFinishedRace(null);
        Assert.True(p.finishedRace);
        Assert.False(p.controlsUI.activeSelf);
        Engine.RunFrame(0.5f);
        // Nine seconds at scale 0 add no scaled time.
        Time.timeScale = 0;
        Frames(9, 1);
        Time.timeScale = 1.25f;
        // This brings the total to exactly 1.25, which is still not enough; the next 0.02 s frame
        // goes past it and shows the screen.
        Engine.RunFrame(0.5f);
        Assert.False(p.completeRaceUI.activeSelf);
        Engine.RunFrame();
        Assert.True(p.completeRaceUI.activeSelf);
    }

    [Fact]
    public void MultiplayerPauseMenuPutsMenuInPlaceOfRespawn()
    {
        pauseMenu p = Race();
        Transform respawn = Obj("Respawn").transform, menu = Obj("Menu").transform;
        (respawn.parent, menu.parent) = (p.pauseUI.transform, p.pauseUI.transform);
        respawn.position = new Vector3(1, 2, 0);
        Config.multiplayer = true;
        // Multiplayer is set before activation, so the menu applies it at start-up and the first
        // frame moves Menu onto Respawn's place.
        Activate(p);
        Engine.RunFrame();
        Assert.Equal(new Vector3(1, 2, 0), menu.position);
        Assert.False(respawn.gameObject.activeSelf);
    }
}
