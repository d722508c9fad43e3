/*
 * Runs each level scene through the player's actions: parking, crashing, timing out, the menu
 * buttons and the contacts of traffic and walkers. Each test first uses PlayLevel to enter a level
 * from the menu. It then asserts on active objects, component fields, PlayerPrefs and the printed
 * output. Timings are counted in 0.02 s frames, and each command adds one frame of its own.
 */
using SWS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// These are looked up on every access, because loading a scene creates new objects and a
    /// stored reference would go stale.
    /// </summary>
    static GameController Controller => Object.FindObjectOfType<GameController>();
    static bool CanControl => Object.FindObjectOfType<RCCCarControllerV2>().canControl;

    void Park(float waitAfter = 4.5f)
    {
        // Moving the car onto the spot at z 20 and sending "enter" lets ParkingCollider complete
        // the level. The default wait of 4.5 s lets the win menu, stars and ads appear.
        Run("move Car 0 0 20", "enter Car ParkingSpot", "wait " + waitAfter);
    }

    [Fact]
    public void StartShowsTheLevelItsTimeAndTurnsTheCameraToTheCar()
    {
        PlayLevel(2);
        Assert.Equal("Level 2", Get<Text>("LevelNo").text);
        Assert.Equal(80, Controller.getStartingTime());
        Assert.NotNull(Find("Level2"));
        Assert.Null(Find("Level1"));

        // The test sets the car's rotation directly. The camera must copy it within 0.5 s.
        Find("Car").transform.rotation = new Quaternion(0, 90, 0);
        Run("wait 0.5");
        Assert.Equal(new Quaternion(0, 90, 0), Find("FollowCam").transform.rotation);
    }

    [Fact]
    public void TimeOutTurnsTheTimerRedTicksAndFailsWithoutAdWhenAdsAreRemoved()
    {
        PlayerPrefsX.SetBool("sms_unlock_remove_ads", true);
        PlayLevel(1);
        Run("wait 44");
        // 44 s into level 1 the timer is still white, and by 47 s it is red.
        Assert.Equal(Color.white, Get<Text>("Timer").color);
        Run("wait 3");
        Assert.Equal(Color.red, Get<Text>("Timer").color);
        AudioSource tick = Get<AudioSource>("TimerSfx");
        Assert.True(tick.isPlaying);
        // The tick sound is stopped by hand and is playing again a second later, so it is
        // restarted repeatedly rather than started once.
        tick.Stop();
        Run("wait 1");
        Assert.True(tick.isPlaying);

        Run("wait 12");
        Assert.True(Controller.gameFinished);
        Assert.False(CanControl);
        Run("wait 5.2");
        Assert.NotNull(Find("Failed"));
        // With sms_unlock_remove_ads set, the fail path prints no "ad 3".
        Assert.DoesNotContain("ad 3", Output);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void FailOrbitsTheCameraThenShowsTheFailMenuAndStopsTime()
    {
        PlayLevel(1, "Hard_Mode");
        // Hard mode allows no crashes, so the first wall contact fails at once. The camera is
        // reparented to COM and its follow script is switched off.
        Run("enter Car Wall");
        Assert.False(CanControl);
        Assert.Equal("COM", Find("FollowCam").transform.parent.gameObject.name);
        Assert.False(Get<FollowCamera>("FollowCam").enabled);
        Run("wait 1");
        // COM's rotation has changed by the time one second has passed.
        Assert.True(Find("COM").transform.rotation.y > 0);
        Assert.Null(Find("Failed"));

        Run("wait 4.1");
        Assert.NotNull(Find("Failed"));
        Assert.True(Get<AudioSource>("LvlFailSfx").isPlaying);
        Assert.False(Get<AudioSource>("Bg").isPlaying);
        Assert.Null(Find("All Audio Sources"));
        Assert.Contains("ad 3", Output);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ParkingCompletesTheLevelUnlocksTheNextAndShowsRateUsOnLevel3()
    {
        PlayLevel(3);
        Park(0.1f);
        // The gauge is full while the car stands on the spot.
        Assert.Equal(new Vector3(1, 1, 1), Find("ParkingDistance").transform.FindChild("Image").localScale);
        Assert.Null(Find("All Audio Sources"));
        Assert.Equal(new Vector3(0, 2, 18), Find("Celebration").transform.position);
        Assert.False(CanControl);
        Assert.Null(Find("Win"));

        Run("wait 2.5");
        Assert.NotNull(Find("Win"));
        Assert.NotNull(Find("RateUs"));
        Assert.Equal(4, PlayerPrefs.GetInt("Unlocks"));
        Assert.NotNull(Find("Star3"));
        Assert.Contains("ad 4", Output);
        // Time keeps running right after the win menu appears, and stops within 1.5 s after that.
        Assert.Equal(1, Time.timeScale);
        Run("wait 1.5");
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ReplayingAnEarlierLevelNeverLowersTheUnlock()
    {
        PlayerPrefs.SetInt("Unlocks", 6);
        PlayLevel(1);
        Park();
        // The stored unlock keeps the larger value: winning level 1 with 6 unlocked leaves 6.
        Assert.Equal(6, PlayerPrefs.GetInt("Unlocks"));
    }

    [Fact]
    public void Level10EndsOnTheLastWinMenuAndNextGoesToTheMenu()
    {
        PlayLevel(10);
        Park();
        Assert.NotNull(Find("WinLast"));
        Assert.Null(Find("Win"));
        // Winning the last level leaves the unlock at 10.
        Assert.Equal(10, PlayerPrefs.GetInt("Unlocks"));
        Run("click GameController BtnNext", "wait 0.2");
        Assert.Equal(1, Application.loadedLevel);
    }

    /// <summary>
    /// The waits are chosen so that the time left falls into each third of the starting time. Per
    /// StarCountManager, 3 × left ≥ 2 × start gives 3 stars, 3 × left ≥ start gives 2, and anything
    /// less gives 1.
    /// </summary>
    [Theory]
    [InlineData(0, 3)]
    [InlineData(25, 2)]
    [InlineData(45, 1)]
    public void StarsFollowTheThirdOfTimeLeft(int waitBefore, int stars)
    {
        PlayLevel(1);
        Run("wait " + waitBefore);
        Park();
        // Stars past the count must be inactive, so Find returns null for them.
        for (int star = 1; star <= 3; star++)
            Assert.Equal(star <= stars, Find("Star" + star) != null);
    }

    [Fact]
    public void PauseResumeNextReplayAndMain()
    {
        PlayLevel(1);
        Run("click GameController BtnPause", "wait 0.3");
        Assert.NotNull(Find("Pause"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.False(Get<AudioSource>("Bg").isPlaying);
        Assert.Contains("ad 2", Output);

        Run("click GameController BtnResume");
        Assert.Null(Find("Pause"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Get<AudioSource>("Bg").isPlaying);

        // From the pause menu, Next loads level 2. Replay later resets its timer to 80 and keeps
        // currentLevel at 2.
        Run("click GameController BtnNext", "wait 0.2");
        Assert.Equal("Level 2", Get<Text>("LevelNo").text);
        Run("wait 5", "click GameController BtnReplay", "wait 0.2");
        Assert.Equal("80", Get<Text>("Timer").text);
        Assert.Equal(2, Game_Manager.Instance.currentLevel);
        Run("click GameController BtnMain", "wait 0.2");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void InfoStopsTimeUntilOk()
    {
        PlayLevel(4);
        Run("click GameController showInfo");
        // Level 4 shows Info4, the entry at index level - 1 of the info list.
        Assert.NotNull(Find("Info4"));
        Assert.NotNull(Find("InfoBack"));
        Assert.Equal(0, Time.timeScale);
        Run("click GameController BtnInfoOK");
        Assert.Null(Find("Info4"));
        Assert.Null(Find("InfoBack"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Get<AudioSource>("Bg").isPlaying);
    }

    [Fact]
    public void RotateCamCyclesTheFollowCameraViews()
    {
        PlayLevel(1);
        // The car stays at the origin, so the camera's position equals the current view offset.
        // Three views mean three clicks bring it back to the first.
        Assert.Equal(new Vector3(0, 3, -6), Find("FollowCam").transform.position);
        Run("click GameController RotateCam");
        Assert.Equal(new Vector3(0, 12, 0), Find("FollowCam").transform.position);
        Run("click GameController RotateCam", "click GameController RotateCam");
        Assert.Equal(new Vector3(0, 3, -6), Find("FollowCam").transform.position);
    }

    [Fact]
    public void GearBoxSwitchesGasAndBrake()
    {
        PlayLevel(1);
        Assert.True(RCCUIController.accerlation);
        // BtnAccerlation and BtnReverse set the pedal state. Btn toggles it, switching the Gas and
        // Brake images and the two buttons along with it.
        Run("click GearBox BtnAccerlation");
        Assert.False(RCCUIController.accerlation);
        Assert.Null(Find("BtnAcc"));
        Assert.NotNull(Find("BtnRev"));
        Assert.False(Get<Image>("Gas").enabled);
        Assert.True(Get<Image>("Brake").enabled);
        Run("click GearBox BtnReverse");
        Assert.True(RCCUIController.accerlation);
        Assert.True(Get<Image>("Gas").enabled);
        Assert.False(Get<Image>("Brake").enabled);
        Run("click GearBox Btn");
        Assert.False(RCCUIController.accerlation);
        Run("click GearBox Btn");
        Assert.True(RCCUIController.accerlation);
        Assert.Null(Find("BtnRev"));
    }

    [Theory]
    [InlineData("Normal_Mode", 3)]
    [InlineData("Hard_Mode", 0)]
    public void EachWallContactCountsOnceAndTheModesAllowanceThenFails(string mode, int allowed)
    {
        PlayLevel(1, mode);
        for (int crash = 1; crash <= allowed; crash++)
        {
            // A second "enter" before the "exit" must not count again, so the counter drops by one
            // per crash. In Normal mode it shows 2, 1 and 0 remaining.
            Run("enter Car Wall", "enter Car Wall");
            Assert.True(Get<Image>("Damage").enabled);
            Assert.Equal((allowed - crash).ToString(), Find("CrashCount").transform.FindChild("Text").GetComponent<Text>().text);
            // The damage image stays on until the contact ends and 0.5 s have passed.
            Run("exit Car Wall", "wait 0.5");
            Assert.False(Get<Image>("Damage").enabled);
        }
        Assert.True(CanControl);
        // Once the allowance is used up, the next contact takes control away from the player.
        Run("enter Car Wall");
        Assert.False(CanControl);
    }

    [Fact]
    public void KidsModeHidesTheCounterAndNeverFails()
    {
        PlayLevel(1, "Kids_Mode");
        Assert.Null(Find("CrashCount"));
        for (int crash = 0; crash < 5; crash++)
            Run("enter Car Wall", "exit Car Wall");
        Assert.True(CanControl);
    }

    [Fact]
    public void GaugeFillsInBandsWithinTenUnitsAndKeepsItsLastScaleBeyond()
    {
        PlayLevel(1);
        Transform gauge = Find("ParkingDistance").transform.FindChild("Image");
        Assert.Equal(new Vector3(1, 1, 1), gauge.localScale);
        // Each pair is the car's z and the expected gauge y. The spot is at z 20. The pairs fit a
        // fill of the whole units closed in, in tenths. At z 15.8 the car is 4.2 away, 5.8 units
        // in, giving 0.5. At z 10.5 it is 0.5 units in, giving 0. At z 5 it is 15 away, and the
        // previous 1 remains.
        foreach ((float z, float scale) in new[] { (10.5f, 0f), (11f, 0.1f), (15.8f, 0.5f), (19.7f, 0.9f), (20f, 1f), (5f, 1f), (14.5f, 0.4f) })
        {
            Run("move Car 0 0 " + z.ToString(System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal(new Vector3(1, scale, 1), gauge.localScale);
        }
    }

    [Fact]
    public void FloorIconBlinksOnItsLevels()
    {
        PlayLevel(7);
        // On level 7 the 3rdFloor icon is off at 0.9 s and back on 0.75 s later. Basement does not
        // blink on this level.
        Run("wait 0.9");
        Assert.False(Get<Image>("3rdFloor").enabled);
        Run("wait 0.75");
        Assert.True(Get<Image>("3rdFloor").enabled);
        Assert.True(Get<Image>("Basement").enabled);
    }

    [Fact]
    public void ReverseZoneShowsTheDialogAndBlinksWhileTheCarIsIn()
    {
        PlayLevel(1);
        // While the car is inside the zone, the dialog shows and the sign toggles. After the exit
        // both stay hidden.
        Run("enter Car ReverseZone", "wait 0.1");
        Assert.NotNull(Find("ReverseDialogue"));
        Assert.True(Get<Image>("ReverseParkingSign").enabled);
        Run("wait 0.5");
        Assert.False(Get<Image>("ReverseParkingSign").enabled);
        Run("exit Car ReverseZone", "wait 1");
        Assert.Null(Find("ReverseDialogue"));
        Assert.False(Get<Image>("ReverseParkingSign").enabled);
    }

    [Fact]
    public void WaypointHidesWhenTheCarReachesIt()
    {
        PlayLevel(1);
        Run("enter Car Waypoint");
        Assert.Null(Find("Waypoint"));
    }

    [Fact]
    public void TrafficStopsForTheCarAndGoesOnAtSpeed2()
    {
        PlayLevel(1);
        splineMove traffic = Get<splineMove>("TrafficCar");
        // "stay" goes to both objects. The sensor, with the car as the other side, pauses its
        // parent's mover, sets speed 0 and switches off its Animator. "exit" undoes this at speed
        // 2.
        Run("stay TrafficSensor Car");
        Assert.True(traffic.paused);
        Assert.Equal(0, traffic.speed);
        Assert.False(Get<Animator>("TrafficSensor").enabled);
        Run("exit TrafficSensor Car");
        Assert.False(traffic.paused);
        Assert.Equal(2, traffic.speed);
        Assert.True(Get<Animator>("TrafficSensor").enabled);
    }

    [Fact]
    public void WalkerStopsIdleForAWallAndWalksOnAtSpeed2()
    {
        PlayLevel(1);
        splineMove walker = Get<splineMove>("Walker");
        // A wall in front of the walker stops it and plays "idle". The exit resumes it at speed 2
        // with "walk".
        Run("stay Walker Wall");
        Assert.True(walker.paused);
        Assert.Equal(0, walker.speed);
        Assert.Equal("idle", Get<Animation>("Walker").clip);
        Run("exit Walker Wall");
        Assert.False(walker.paused);
        Assert.Equal(2, walker.speed);
        Assert.Equal("walk", Get<Animation>("Walker").clip);
    }

    [Fact]
    public void LevelRateUsDialogYesNoAndLater()
    {
        PlayLevel(3);
        Park();
        Run("click RateUsController RateUsYes");
        Assert.Null(Find("RateUs"));
        // Yes stores a rating date and opens the store page. No opens a mail to the support
        // address kept on ConsoliAds.Instance. Later only hides the dialog.
        Assert.NotEqual("", PlayerPrefs.GetString("RatingDate"));
        Assert.Contains("open https://play.google.com/store/apps/details?id=", Output);
        Run("click RateUsController RateUsNo");
        Assert.Contains("open mailto:support@example.com?subject=Feedback%3a%20", Output);
        Run("click RateUsController RateUsLater");
        Assert.Null(Find("RateUs"));
    }
}
