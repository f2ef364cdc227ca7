// Jobs 19-25: the bike level's parts, the effects and the samples in the host's `parts` scene.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each fact loads the host's parts scene and reaches its objects by name; as in the menu tests,
/// the facts end by requiring Player.exceptions to be 0.
/// </summary>
public class PartsTests
{
    static T Part<T>(string name)
    {
        // GameObject.Find sees only active objects, so a missing or switched-off name gives null
        // here and the GetComponent call throws.
        return GameObject.Find(name).GetComponent<T>();
    }

    [Fact]
    public void BikeControlsDriveTheMotorsGearsAndRider()
    {
        Game.Load("parts");
        BikeBrain bike = Part<BikeBrain>("Player");
        myPlayerS playerS = Part<myPlayerS>("Player");
        // tMyTran is the chassis, and each wheel joint connects to the wheel body with its name.
        Assert.Equal("Chassis", bike.tMyTran.name);
        Assert.Equal("FrontWheel", bike.FrontWheel.connectedBody.name);
        Assert.Equal("BackWheel", bike.BackWheel.connectedBody.name);
        // Assert.Same checks reference identity, so the chassis and body must show the very first
        // sprite of each set.
        Assert.Same(playerS.BikeSpriteSet[0], GameObject.Find("Chassis").GetComponent<SpriteRenderer>().sprite);
        Assert.Same(playerS.BodySpriteSet[0], GameObject.Find("Body").GetComponent<SpriteRenderer>().sprite);
        Assert.Equal("OilPos", playerS.tOilPos.name);

        // aUpdate stays disabled: holding a key changes nothing.
        Game.Do("key UpArrow");
        Assert.Equal(0, bike.iGearSelected);
        Assert.Equal(0f, bike.m_fPowerF);

        // Physics is switched on by message rather than by Update, and the mass, gear and friction
        // asserted next are what these two messages set.
        Game.Do("send Player TurnOnPhysics 0", "send Player SetGearOnMagnitude");
        Assert.Equal(650f, bike.ChassisRigBody.mass);
        Assert.Equal(1, bike.iGearSelected);
        Assert.Equal(2f, bike.BackWheelCC.sharedMaterial.friction);

        // After two throttle presses only the back wheel motor takes the -160 speed; the front
        // motor stays off.
        Game.Do("send Player ThrottleButton", "send Player ThrottleButton");
        Assert.Equal(-160f, bike.m_fPowerF);
        Assert.Equal(-160f, bike.BackWheel.motor.motorSpeed);
        Assert.False(bike.FrontWheel.useMotor);
        // A brake without a reset sets the front speed but leaves the front motor off; after
        // ResetButtons a brake turns on both motors.
        Game.Do("send Player BreakButton");
        Assert.Equal(-155f, bike.FrontWheel.motor.motorSpeed);
        Assert.False(bike.FrontWheel.useMotor);
        Game.Do("send Player ResetButtons", "send Player BreakButton");
        Assert.True(bike.FrontWheel.useMotor && bike.BackWheel.useMotor);
        // Reverse sets m_fPowerB and leaves the back wheel motor off.
        Game.Do("send Player ResetButtons", "send Player ReverseButton");
        Assert.Equal(80f, bike.m_fPowerB);
        Assert.False(bike.BackWheel.useMotor);

        // A 0.5 tilt fed by message moves the rider's head joint anchor to 0.15, compared to 4
        // decimals.
        Game.Do("tilt 0.5 0 0", "send Player MoveFloatWithAccelerometer");
        Assert.Equal(0.15f, bike.fjDriverHead.anchor.x, 4);

        // KeepRot takes on the chassis rotation after one frame.
        GameObject.Find("Chassis").transform.rotation = Quaternion.Euler(0f, 0f, 20f);
        Game.Do("frames 1");
        Assert.Equal(20f, GameObject.Find("KeepRot").transform.eulerAngles.z, 3);

        // The crash releases the head and front wheel joints, keeps the back wheel and the top arm
        // hinge, frees the bottom leg hinge and sets the body's gravity scale to 0.3.
        Game.Do("send Player PlayerCrash");
        Assert.False(bike.fjDriverHead.enabled);
        Assert.False(bike.FrontWheel.enabled);
        Assert.True(bike.BackWheel.enabled);
        Assert.True(GameObject.Find("ArmTop").GetComponent<HingeJoint2D>().enabled);
        Assert.False(GameObject.Find("LegBottom").GetComponent<HingeJoint2D>().enabled);
        Assert.Equal(0.3f, GameObject.Find("Body").GetComponent<Rigidbody2D>().gravityScale);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void AccelerometerTiltPushesTheFrontWheelOnlyPastTheDeadZone()
    {
        Game.Load("parts");
        BikeBrain bike = Part<BikeBrain>("Player");
        Rigidbody2D front = bike.FrontWheel.connectedBody;
        // One frame lets physics start before any velocity is sampled.
        Game.Do("frames 1");

        Game.Do("tilt 0.05 0 0");
        Vector2 before = front.velocity;
        bike.MoveWithAccelerometer(0.1f, false);
        Game.Do("frames 1");
        // A 0.05 tilt is inside the dead zone, so this change is the baseline a frame adds with no
        // push.
        float still = (front.velocity - before).y;

        Game.Do("tilt 0.5 0 0");
        before = front.velocity;
        bike.MoveWithAccelerometer(0.1f, false);
        Game.Do("frames 1");
        // A tilt forward pushes the wheel down the chassis' up axis, well beyond a frame of gravity.
        Assert.True((front.velocity - before).y < still - 1f);

        // With the nose already down (chassis at 200 degrees) the forward push is skipped.
        bike.tMyTran.rotation = Quaternion.Euler(0f, 0f, 200f);
        before = front.velocity;
        bike.MoveWithAccelerometer(0.1f, false);
        Game.Do("frames 1");
        // At 200 degrees the change matches the baseline to within 0.05.
        Assert.Equal(still, (front.velocity - before).y, tolerance: 0.05);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void SuspensionLineSpansFromItsBodyToTheWheel()
    {
        Game.Load("parts");
        Game.Do("frames 2");
        Transform sus = GameObject.Find("FrSus").transform;
        Transform wheel = GameObject.Find("FrontWheel").transform;
        LineRenderer lr = sus.GetComponent<LineRenderer>();
        Assert.Equal("Player", lr.sortingLayerName);
        // The texture tiling along the line is twice the distance from suspension to wheel; for
        // example, a 0.75 gap gives a scale of 1.5.
        Assert.Equal(Vector3.Distance(sus.position, wheel.position) * 2f, lr.sharedMaterial.mainTextureScale.x, 3);
    }

    [Fact]
    public void RampsFallWhenTheBikeHitsThemAndSwitchOff()
    {
        Root root = Game.Load("parts");
        // The level's thud would last its clip's length; a looping source keeps the blank clip's play visible.
        root.PlaySoundSourceLink.m_aThud.loop = true;
        GameObject ramp = GameObject.Find("BitRamp");
        Rigidbody2D body = ramp.GetComponent<Rigidbody2D>();
        // Oil, rain and snow start falling as soon as they are enabled; the plain ramp waits for the bike.
        Assert.True(body.isKinematic);
        Assert.False(GameObject.Find("BitRampOil").GetComponent<Rigidbody2D>().isKinematic);
        // After 20 frames the plain ramp is still waiting.
        Game.Do("frames 20");
        Assert.True(body.isKinematic);
        // After 66 frames the oil ramp has fallen and been removed, and the bike has struck the
        // plain ramp, which now falls.
        Game.Do("frames 46");
        Assert.Null(GameObject.Find("BitRampOil"));
        Assert.False(body.isKinematic);
        // The snow ramp lands on the front wheel hard enough to thud.
        Assert.True(root.PlaySoundSourceLink.m_aThud.isPlaying);
        // After 240 more frames the ramp has switched itself off.
        Game.Do("frames 240");
        Assert.False(ramp.activeSelf);
        // Switched off, the ramp is reset for reuse: kinematic and unrotated.
        Assert.True(body.isKinematic);
        // The snow and rain ramps are gone too.
        Assert.Null(GameObject.Find("BitRampSnow"));
        Assert.Null(GameObject.Find("BitRampRain"));
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void CloudsAndBirdsDriftAndATriggerPaysOneCredit()
    {
        Root root = Game.Load("parts");
        // Looping keeps the add-point sound visibly playing, as with the thud in the ramp fact.
        root.PlaySoundSourceLink.m_aAddPoint.loop = true;
        Transform bird = GameObject.Find("Bird").transform;
        float birdX = bird.position.x;
        Game.Do("frames 30");
        // The bird drifts left 0.175 in 30 frames, about 0.0058 a frame.
        Assert.Equal(birdX - 0.175f, bird.position.x, tolerance: 1e-3);
        Assert.Equal(0, root.GameManagerLink.iPlayerCredits);
        // The falling back wheel passes through the cloud; the cloud pays once however long it overlaps.
        Game.Do("frames 60");
        Assert.Equal(1, root.GameManagerLink.iPlayerCredits);
        Assert.True(root.PlaySoundSourceLink.m_aAddPoint.isPlaying);
        Game.Do("frames 60");
        // Another 60 frames add no second credit.
        Assert.Equal(1, root.GameManagerLink.iPlayerCredits);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void CubeDesignerPreviewsUnderTheMouseAndAddsACubeOnRelease()
    {
        // The WindowsEditor platform lets the designer read the mouse and keys.
        Game.Load("parts", RuntimePlatform.WindowsEditor);
        Game.Do("frames 1");
        // This is the screen position of the world origin, where the scene's cube sits, used to
        // place the mouse over its face.
        Vector3 at = Camera.main.WorldToScreenPoint(Vector3.zero);
        string mouse = "mouse " + at.x + " " + at.y;
        // Away from the cube nothing shows.
        Game.Do("mouse 5 5", "frames 1");
        Assert.Null(GameObject.Find("TempCube(Clone)"));

        // Over the cube's face toward the camera the preview sits one cube nearer the camera.
        Game.Do(mouse, "frames 1");
        GameObject preview = GameObject.Find("TempCube(Clone)");
        Assert.NotNull(preview);
        Assert.Equal(new Vector3(0f, 0f, -1f), preview.transform.position);
        Game.Do(mouse + " down", mouse + " up", "frames 1");
        // There are two Orb-tagged cubes: the scene's own and the new one at z -1.
        GameObject[] cubes = GameObject.FindGameObjectsWithTag("Orb");
        Assert.Equal(2, cubes.Length);
        Assert.Contains(cubes, c => c.transform.position == new Vector3(0f, 0f, -1f));

        // L halves the next cube, O doubles it back but never past 1.
        Game.Do("key L", "frames 1");
        preview = GameObject.Find("TempCube(Clone)");
        Assert.Equal(0.5f, preview.transform.localScale.x);
        // The ray now meets the new cube at z -1, so the half-size preview sits against its face:
        // -1 - 0.5 - 0.25 = -1.75.
        Assert.Equal(-1.75f, preview.transform.position.z);
        Game.Do(mouse + " down", mouse + " up");
        Assert.Contains(GameObject.FindGameObjectsWithTag("Orb"), c => c.transform.localScale.x == 0.5f);
        // Two O presses from 0.5 give 1, and the second leaves it at 1.
        Game.Do("key O", "key O", "frames 1");
        Assert.Equal(1f, GameObject.Find("TempCube(Clone)").transform.localScale.x);

        // Moving the mouse off every cube removes the preview.
        Game.Do("mouse 5 5", "frames 1");
        Assert.Null(GameObject.Find("TempCube(Clone)"));
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void MedalFollowsTheWaveCountWhenShown()
    {
        Root root = Game.Load("parts");
        GameObject medalObj = GameObject.Find("Medal");
        Medal medal = medalObj.GetComponent<Medal>();
        Image image = medalObj.GetComponent<Image>();
        // Before any wave count is applied the medal shows m_sNon.
        Assert.Same(medal.m_sNon, image.sprite);
        // Thresholds are inclusive, checked from the top: 200 is gold, 199 silver, 1000 diamond.
        int[] waves = { 200, 199, 1000, 50 };
        Sprite[] medals = { medal.m_sGold, medal.m_sSilver, medal.m_sDiamond, medal.m_sBronze };
        for (int i = 0; i < waves.Length; i++)
        {
            root.SceneManagerLink.iWaveCount = waves[i];
            // Switching the medal off and on makes it pick its sprite again from the current wave
            // count.
            medalObj.SetActive(false);
            medalObj.SetActive(true);
            Assert.Same(medals[i], image.sprite);
        }
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void SmokeEmitterLaunchesPuffsThatGrowFadeAndReturnToThePool()
    {
        Game.Load("parts");
        MySpriteEmitter emitter = Part<MySpriteEmitter>("SpriteEmitter");
        Game.Do("frames 2");
        // The pool is filled with 10 puffs, all switched off until the emitter is turned on.
        Assert.Equal(10, emitter.m_lparticlesPool.Count);
        Assert.All(emitter.m_lparticlesPool, p => Assert.False(p.gameObject.activeSelf));

        // After 30 frames the first puff has risen above the emit point, grown past StartScale and
        // begun to fade.
        Game.Do("send SpriteEmitter TurnOn", "frames 30");
        myPartical first = emitter.m_lparticlesPool[0];
        Assert.True(first.gameObject.activeSelf);
        Assert.True(first.transform.position.y > emitter.EmittFromPos.transform.position.y);
        Assert.True(first.transform.localScale.x > emitter.StartScale.x);
        Assert.True(first.spriteR.color.a < 1f);
        // One puff a second.
        Assert.False(emitter.m_lparticlesPool[2].gameObject.activeSelf);

        // After its 5 s life the puff is dead, off and parked.
        Game.Do("frames 300");
        Assert.True(first.Dead);
        Assert.Equal(emitter.WaitWhenDeadPos, first.transform.position);
        // 120 frames after TurnOff, ToggleSmoke is cleared.
        Game.Do("send SpriteEmitter TurnOff", "frames 120");
        Assert.False(emitter.ToggleSmoke);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void GuiPartsFlyInScaleToTheScreenTurnWithTheGyroAndRecordTheMicrophone()
    {
        Game.Load("parts");
        Transform fly = GameObject.Find("GuiItemAction").transform;
        Game.Do("frames 1");
        // The fly-in starts from a random point near the origin, then comes home and shakes to rest.
        Assert.NotEqual(new Vector3(3f, 2f, 0f), fly.position);
        Game.Do("frames 120");
        // After 120 frames the part is exactly home, shake included.
        Assert.Equal(new Vector3(3f, 2f, 0f), fly.position);

        // Width follows height over the screen's aspect times the texture ratio: 0.2 * 720/1280 * 200/100.
        Assert.Equal(0.225f, GameObject.Find("AutoScaleGUI").transform.localScale.x, tolerance: 1e-4);
        Assert.Equal(0.1f * 720f / 1280f, GameObject.Find("GuiElementRatio").transform.localScale.x, tolerance: 1e-4);
        // One frame at 1024x768 rescales both parts; 1280x720 is restored before reading, so no
        // frame scales them back and the 768/1024 = 0.75 values are read.
        Screen.SetResolution(1024, 768, true);
        Game.Do("frames 1");
        Screen.SetResolution(1280, 720, true);
        Assert.Equal(0.2f * 0.75f * 2f, GameObject.Find("AutoScaleGUI").transform.localScale.x, tolerance: 1e-4);
        Assert.Equal(0.1f * 0.75f, GameObject.Find("GuiElementRatio").transform.localScale.x, tolerance: 1e-4);

        Assert.True(Input.gyro.enabled);
        // A gyro rate of -2 about y over 10 frames turns the camera to 20 degrees of yaw.
        Game.Do("gyro 0 -2 0", "frames 10");
        Assert.Equal(20f, Camera.main.transform.eulerAngles.y, 3);

        AudioSource mic = Part<AudioSource>("SoundFun");
        // The microphone clip is 10 s long, looping and playing.
        Assert.Equal("Microphone", mic.clip.name);
        Assert.Equal(10f, mic.clip.length, 3);
        Assert.True(mic.loop && mic.isPlaying);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void EffectTimersDestroyMoveAndToggleTheirObjects()
    {
        Game.Load("parts");
        GameObject target = GameObject.Find("RandomDieTarget");
        ParticleSystem ps = Part<ParticleSystem>("TurnOnOFFParticals");
        // playOnAwake is off yet the system is playing, so something in the scene started it.
        Assert.False(ps.main.playOnAwake);
        Assert.True(ps.isPlaying);
        Transform label = GameObject.Find("FadeMoveDie").transform;
        Game.Do("frames 5");
        // The popup rises a unit a frame and its parent goes once it is 10 above its start.
        Assert.Equal(5f, label.position.y, 3);
        Game.Do("frames 10");
        // By frame 15 the label has risen past 10 above its start, so FadeMoveDiePopup is gone.
        Assert.Null(GameObject.Find("FadeMoveDiePopup"));
        Game.Do("frames 50");
        // RandomDie switches both its target and itself off within a second.
        Assert.False(target.activeSelf);
        Assert.Null(GameObject.Find("RandomDie"));
        // Switching the object off stops its particle system.
        GameObject.Find("TurnOnOFFParticals").SetActive(false);
        Assert.False(ps.isPlaying);
        // DieWait still exists after 115 more frames and is gone 10 frames later; DecalDestroyer
        // lasts 120 frames beyond that.
        Game.Do("frames 115");
        Assert.NotNull(GameObject.Find("DieWait"));
        Game.Do("frames 10");
        Assert.Null(GameObject.Find("DieWait"));
        Assert.NotNull(GameObject.Find("DecalDestroyer"));
        Game.Do("frames 120");
        Assert.Null(GameObject.Find("DecalDestroyer"));
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void SamplesLogWhatTheirCodeSays()
    {
        // The log is captured across the scene load and one frame, when the samples run.
        string log = Game.Logged(() => { Game.Load("parts"); Game.Do("frames 1"); });
        // Splitting on newlines and trimming carriage returns makes lines compare alike under
        // either line ending.
        string[] lines = log.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
        Assert.Contains("myFunc.DoSomthing", lines);
        string[] expected =
        {
            "Object interfaced with iItem", "2 1", "2 1",
            "Hello,BASE", "Hello, I'm BaseClass!",
            "Hello,BASE", "Hello, I'm BaseClass!", "Hello, I'm Top Class!",
            "Hello,BASE", "Hello, I'm BaseClass!", "Hello, I'm Top Class!", "Hello, I'm Derived Class!",
            "changeA", "0"
        };
        // This finds the first expected line; the block after it must match in order, so the
        // samples' call order is checked, not just that the lines are there.
        int start = Array.IndexOf(lines, expected[0]);
        Assert.True(start >= 0);
        Assert.Equal(expected, lines.Skip(start).Take(expected.Length).ToArray());
        Assert.Equal(0, Player.exceptions);
    }
}
