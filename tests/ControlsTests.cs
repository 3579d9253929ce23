/*
 * Runs the game's control, camera, HUD, sound and restart scripts through the engine's life cycle.
 * Each test builds objects, sets the fields a script reads, and wakes the script with On, Activate
 * or a SetActive toggle. It then advances time with Engine.RunFrame or Frames at a chosen time
 * step and asserts on fields, transforms and engine state. Config, PlayerPrefs, Input and
 * Application are static and shared, so each test sets the values it relies on before the script
 * wakes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ControlsTests : UnityTest
{
    /// <summary>
    /// Meant for an object that is still inactive. AddComponent wakes nothing on an inactive
    /// object, and SetActive(true) then runs Awake and OnEnable through Engine.Activate. On an
    /// object that is already active, AddComponent wakes the script at once and SetActive(true)
    /// does nothing more.
    /// </summary>
    static T On<T>(GameObject go) where T : Component
    {
        T script = (T)go.AddComponent(typeof(T));
        go.SetActive(true);
        return script;
    }

    [Fact]
    public void ControlLayoutsCycleWithOnePanelActiveAndNitroPlaced()
    {
        changeControls c = Make<changeControls>();
        (c.controls.controlsType, Config.freeRide) = (2, true);
        (c.pos1.localPosition, c.pos2.localPosition) = (new Vector3(1, 0, 0), new Vector3(2, 0, 0));
        Activate(c);
        GameObject[] panels = { c.butControls, c.tiltControls, c.wheelControls };
        // Traces type through 2, 0, 1, 2. Pass 0 checks the starting layout without a call, and
        // each ChangeControls advances the layout by one, wrapping from 2 back to 0. Only the
        // panel at that index may be active. The nitro sits at pos2's x (2) for layout 2 and at
        // pos1's x (1) otherwise.
        for (int n = 0; n < 4; n++)
        {
            int type = n == 0 ? 2 : n - 1;
            if (n > 0) c.ChangeControls();
            Assert.Equal((type, type), (c.controlsType, c.controls.controlsType));
            Assert.Equal(new[] { type }, Enumerable.Range(0, 3).Where(i => panels[i].activeSelf));
            Assert.Equal(type == 2 ? 2 : 1, c.nitro.localPosition.x);
        }

        SelectVehicle v = Make<SelectVehicle>();
        (v.carControl, v.planeControl) = (Objs(1), Objs(1));
        // The car panel is switched on before activation, yet the script shows the plane panel.
        // Turning the object off and on runs OnEnable again, so the choice is redone with isCar
        // now true.
        v.carControl[0].SetActive(true);
        Activate(v);
        Assert.True(v.planeControl[0].activeSelf && !v.carControl[0].activeSelf);
        v.isCar = true;
        v.gameObject.SetActive(false);
        v.gameObject.SetActive(true);
        Assert.True(v.carControl[0].activeSelf && !v.planeControl[0].activeSelf);
    }

    [Fact]
    public void HoverButtonsDriveAndJumpTheHoverCarAndTheCameraChasesIt()
    {
        GameObject car = Obj("Hover", false, typeof(Rigidbody));
        HoverController h = On<HoverController>(car);
        HoverControllButtons forward = Make<HoverControllButtons>();
        (forward.hovercar, forward.id, forward.value) = (h, 0, 1);
        forward.on();
        Engine.RunFrame();
        Assert.Equal(new Vector3(0, 0, h.speed), h.rigid.velocity);
        forward.off();
        forward.Jump();
        Engine.RunFrame();
        Assert.Equal(new Vector3(0, h.jumpSpeed, 0), h.rigid.velocity);

        HoverCamera cam = Make<HoverCamera>();
        (cam.CarTransform, cam.distance, cam.up, cam.speed, cam.rotspeed) = (car.transform, 5, 2, 1000, 1000);
        car.transform.rotation = Quaternion.Euler(0, 90, 0);
        Activate(cam);
        Engine.RunFrame();
        Assert.Equal(new Vector3(-5, 2, 0), cam.rigid.transform.position);
        Assert.Equal(90, cam.rigid.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void CamerasFollowCopyTheZoomPlaceThemselvesAndLimitLayers()
    {
        CameraBehaviour follow = Make<CameraBehaviour>();
        follow.Target.position = new Vector3(10, 0, 0);
        // The follow camera's expected spot (10, 0, 9.2) comes from the target at x 10 and a Mouse
        // X axis of 90. The background camera copies the field of view of camTarget.
        Input.SetAxis("Mouse X", 90);
        backgroundCamera background = Make<backgroundCamera>();
        background.camTarget.fieldOfView = 40;
        Activate(follow);
        Activate(background);
        Engine.RunFrame();
        Assert.Equal(new Vector3(10, 0, 9.2f), follow.transform.position);
        Assert.Equal(40, background.cam.fieldOfView);

        WheelCamGarage garage = Make<WheelCamGarage>();
        (garage.camPos, Config.car) = (new[] { Vector3.zero, new Vector3(3, 1, 0) }, 1);
        Activate(garage);
        Assert.Equal(new Vector3(3, 1, 0), garage.transform.position);

        LimitRenderDistance limit = (LimitRenderDistance)Obj("Camera", false, typeof(Camera)).AddComponent(typeof(LimitRenderDistance));
        limit.RenderLimitData.Add(new LayerRenderLimitData { LayerName = "Water" });
        limit.RenderLimitData.Add(new LayerRenderLimitData { LayerName = "UI" });
        limit.renderDist = new[] { 50f, 80f };
        Activate(limit);
        Engine.RunFrame();
        // Skip(3).Take(3) reads cull distances 3 to 5. Layer 3 stays 0, Water (layer 4) gets 50
        // and UI (layer 5) gets 80, in the order the data entries were added.
        Assert.Equal(new[] { 0f, 50f, 80f }, limit.SelfCamera.layerCullDistances.Skip(3).Take(3));
    }

    [Fact]
    public void UpsideDownCarIsRightedOnlyWhenSlowForTheWholeWait()
    {
        GameObject car = Obj("Car", false, typeof(Rigidbody));
        car.transform.rotation = Quaternion.Euler(0, 0, 180);
        Rigidbody body = car.GetComponent<Rigidbody>();
        // Upside down and moving at 5, the car is not righted through five one-second frames. Once
        // stopped, three slow frames still leave it upside down. The fourth rights it, leaving it
        // at (0, 1, 0) with up pointing up.
        body.velocity = new Vector3(5, 0, 0);
        On<ResetRotation>(car);
        Frames(5, 1);
        body.velocity = Vector3.zero;
        Frames(3, 1);
        Assert.True(car.transform.up.y < 0);
        Engine.RunFrame(1);
        Assert.Equal(Vector3.up, car.transform.position);
        Assert.Equal(Vector3.up, car.transform.up);
    }

    [Fact]
    public void HudShowsCoinsTogglesTextFloatsTheScoreAndSwapsColours()
    {
        coinsCollected coins = Make<coinsCollected>();
        coins.pos = Objs(4, typeof(Text)).Select(o => o.GetComponent<Text>()).ToArray();
        // Four digit slots sit at x 0 to 3. The count's text moves to the slot for its length
        // minus one: "7" goes to x 0 and "1234" to x 3.
        for (int i = 0; i < 4; i++) coins.pos[i].transform.position = new Vector3(i, 0, 0);
        checkTextEmpty check = Make<checkTextEmpty>();
        Activate(coins);
        Activate(check);
        Config.stars = 7;
        Engine.RunFrame();
        Assert.Equal(("7", 0f), (coins.texto.text, coins.texto.transform.position.x));
        // The checkTextEmpty text is disabled while target is empty and enabled once target holds
        // "x".
        Assert.False(check.thistext.enabled);
        Config.stars = 1234;
        check.target.text = "x";
        Engine.RunFrame();
        Assert.Equal(("1234", 3f), (coins.texto.text, coins.texto.transform.position.x));
        Assert.True(check.thistext.enabled);

        addScore score = Make<addScore>();
        (score.colors, score.speedMove, score.speedAlpha) = (new[] { new Color(1, 0, 0) }, 10, 1);
        Activate(score);
        Assert.Equal(new Color(1, 0, 0), score.tet.color);
        score.AddScore(25);
        Assert.Equal("+25", score.tet.text);
        Engine.RunFrame(0.5f);
        Assert.Equal((5f, 0.5f), (score.transform.position.y, score.cvs.alpha));
        Frames(2, 0.5f);
        Assert.False(score.gameObject);
        Assert.Null(GameObject.Find("addScore"));

        ChangeColorOnEnter button = On<ChangeColorOnEnter>(Obj("Button", false, typeof(Image)));
        button.col = new Color(0, 0, 1);
        // Each call toggles the Image between col and white.
        button.changecolor();
        Assert.Equal(button.col, button.GetComponent<Image>().color);
        button.changecolor();
        Assert.Equal(Color.white, button.GetComponent<Image>().color);
    }

    [Fact]
    public void SeaSoundsForThePlayerZombiePlaysItsStateAndSfxPlaysOnceAtTheVolume()
    {
        SfxSea sea = Activate(Make<SfxSea>());
        // Only a collider tagged Player starts the sea sound, so the untagged car leaves it
        // silent. SendMessage reaches OnTriggerEnter and OnTriggerExit whether or not they are
        // public.
        Collider player = Obj("Player", true, typeof(Collider)).GetComponent<Collider>();
        player.tag = "Player";
        sea.gameObject.SendMessage("OnTriggerEnter", Obj("Car", true, typeof(Collider)).GetComponent<Collider>());
        Assert.False(sea.audi.isPlaying);
        sea.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.True(sea.audi.isPlaying);
        sea.gameObject.SendMessage("OnTriggerExit", player);
        Assert.False(sea.audi.isPlaying);

        ZombieAnimator zombie = On<ZombieAnimator>(Obj("Zombie", false, typeof(Animator)));
        zombie.nameAnim = "walk";
        // No state plays while play is false. Once play is set, the next frame plays nameAnim.
        Engine.RunFrame();
        Assert.Null(zombie.anim.stateName);
        zombie.play = true;
        Engine.RunFrame();
        Assert.Equal("walk", zombie.anim.stateName);

        sfxPlay sfx = On<sfxPlay>(Obj("Sfx", false, typeof(AudioSource)));
        AudioClip clip = new AudioClip();
        Config.volume = 0.3f;
        // The clip plays once, at the volume set in Config.volume.
        sfx.play(clip);
        Assert.Equal((clip, 0.3f), (sfx.audi.lastOneShot, sfx.audi.lastOneShotVolume));
    }

    [Fact]
    public void RestartLevelReloadsTheCurrentScene()
    {
        Application.loadedLevel = 3;
        // The loaded level 3 is reloaded, and levelLoads counts one load.
        Make<restart>().RestartLevel();
        Assert.Equal((3, 1), (Application.loadedLevel, Application.levelLoads));
    }
}
