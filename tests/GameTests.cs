/*
 * Drives the whole game through scripted commands and checks scenes, saved preferences, on-screen
 * objects and console output at each step. The constructor first resets the statics that every
 * test touches, so each test starts the same way: it calls Host.Reset, makes Unity Ads report a
 * finished video, marks the store as unpaid, registers Program, captures the console and loads
 * "unit". Play then feeds lines such as "wait", "click Class.Method", "key", "enter", "leave" and
 * "hit" to Program.Command. Tests run one at a time because they share this static state,
 * PlayerPrefs and Console.Out.
 */
using System;
using System.IO;
using Billing;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each part of the game, then the rules the parts rest on. Each starts from "unit",
/// as the game does, with the example's scenes.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// Holds the writer that was active before the test, so that Dispose can put it back.
    /// </summary>
    readonly TextWriter console = Console.Out;
    /// <summary>
    /// Collects everything the game prints during one test; the ad, store and URL assertions search
    /// this text.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// The order matters: the statics are reset and the console is redirected before "unit" loads,
    /// so messages printed while the first scene starts are captured, and Host.Frame runs that
    /// scene's first frame.
    /// </summary>
    public GameTests()
    {
        Host.Reset();
        // Rewarded and video ads report Finished unless a test switches this to Skipped.
        Advertisement.result = ShowResult.Finished;
        // Store purchases fail unless a test sets this to true.
        Store.paidForTest = false;
        Program.Register();
        Console.SetOut(output);
        Application.LoadLevel("unit");
        Host.Frame();
    }

    /// <summary>
    /// Restores the console so later tests and the runner don't write into this test's buffer.
    /// </summary>
    public void Dispose() => Console.SetOut(console);

    /// <summary>
    /// Returns the whole log since the constructor ran, so Contains also matches lines written by
    /// earlier steps of the same test.
    /// </summary>
    string Out => output.ToString();

    /// <summary>
    /// Each line of the string is one command and runs in order, which lets a single string click a
    /// button and then advance time.
    /// </summary>
    static void Play(string commands)
    {
        foreach (var line in commands.Split('\n'))
        {
            Program.Command(line);
        }
    }

    static bool Shown(string name) => GameObject.Find(name) != null;
    static int Pref(string key) => PlayerPrefs.GetInt(key);
    static string Scene => Application.loadedLevelName;
    /// <summary>
    /// GameObject.Find returns null for an object that isn't active, so this throws for hidden
    /// objects; tests call Shown first when an object may be hidden.
    /// </summary>
    static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;

    /// <summary>
    /// The short wait after loading lets the new scene run its start code before the test asserts
    /// anything.
    /// </summary>
    static void Open(string scene)
    {
        Application.LoadLevel(scene);
        Play("wait 0.04");
    }

    /// <summary>
    /// The preferences are written before Gameplay loads because that scene reads Level and Vehicle
    /// when it starts.
    /// </summary>
    static void Level(int level, int vehicle = 1)
    {
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("Vehicle", vehicle);
        Open("Gameplay");
    }

    /// <summary>
    /// 3.6 s reaches the main menu, which appears between 3.4 and 3.6 s. The Play click then needs
    /// about 6 s of loading, so 6.1 s reaches vehicle selection.
    /// </summary>
    static void Vehicles() => Play("wait 3.6\nclick MainMenu.Play\nwait 6.1");

    [Fact]
    public void SplashLoadsUnitAfterSixSeconds()
    {
        Open("Splash");
        // At 5.9 s the splash is still showing and at 6.1 s "unit" has loaded, so the switch falls
        // within 0.2 s of the six-second mark.
        Play("wait 5.9");
        Assert.Equal("Splash", Scene);
        Play("wait 0.2");
        Assert.Equal("unit", Scene);
    }

    [Fact]
    public void UnitKeepsTheScreenAwakeLoadsTheMenuAndKeepsTheAds()
    {
        Play("wait 3.4");
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal("unit", Scene);
        Play("wait 0.2");
        Assert.Equal("Mainmenu", Scene);
        // The ad components are checked on the Game Over scene's "Ads" object.
        Open("Game Over");
        var ads = GameObject.Find("Ads");
        Assert.NotNull(ads.GetComponent<CallingAdds>());
        Assert.NotNull(ads.GetComponent<AdmobScript>());
        Assert.NotNull(ads.GetComponent<nativeadds>());
    }

    [Fact]
    public void PlayHidesTheBannerAndOpensVehicleSelection()
    {
        Play("wait 3.6");
        Assert.Contains("AdMob: banner shown at TopLeft", Out);
        // 5.9 s after the click the loading screen still covers the menu, and 0.2 s later the
        // vehicle panel has replaced it.
        Play("click MainMenu.Play\nwait 5.9");
        Assert.Contains("AdMob: banner hidden", Out);
        Assert.Contains("AdMob: interstitial shown", Out);
        Assert.True(Shown("Loading"));
        Assert.False(Shown("VehicleSelectionPanel"));
        Play("wait 0.2");
        Assert.True(Shown("VehicleSelectionPanel"));
        Assert.False(Shown("MainMenuPanel"));
        Assert.False(Shown("Loading"));
        Assert.NotNull(Object.FindObjectOfType<vehicleselection1>());
        Assert.Null(Object.FindObjectOfType<MainMenu>());
    }

    [Fact]
    public void ExitDialogOpensClosesAndQuits()
    {
        // Escape opens the same dialog that the Exit button opens.
        Play("wait 3.6\nkey Escape");
        Assert.True(Shown("ExitDialog"));
        Play("click MainMenu.ExitDialogNoButton");
        Assert.False(Shown("ExitDialog"));
        Play("click MainMenu.Exit");
        Assert.True(Shown("ExitDialog"));
        Play("click MainMenu.ExitDialogYesButton");
        Assert.True(Host.quit);
    }

    [Fact]
    public void RateUsAndMoreAppsOpenTheirStorePages()
    {
        Play("wait 3.6\nclick MainMenu.RateUsButton\nclick MainMenu.MoreAppsButton");
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.examplestudio.ulimateparkinglegends", Out);
        Assert.Contains("Open URL: https://play.google.com/store/apps/developer?id=Example+Studio+Games", Out);
    }

    [Fact]
    public void SettingsSwitchSoundAndSaveControls()
    {
        // A stored controlls value of 2 makes the Buttons check mark show when Settings opens.
        PlayerPrefs.SetInt("controlls", 2);
        Play("wait 3.6\nclick Settingss.settings");
        Assert.True(Shown("SettingsDialog"));
        Assert.True(Shown("ButtonsCheck"));
        Play("click Settingss.soundofffun");
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Shown("SoundOn"));
        Assert.False(Shown("SoundOff"));
        Play("click Settingss.soundonfun");
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Shown("SoundOff"));
        // After the click, controlls is saved as 1 and the check mark moves to Steering.
        Play("click Settingss.Steeringcontrols\nwait 0.02");
        Assert.Equal(1, Pref("controlls"));
        Assert.True(Shown("SteeringCheck"));
        Assert.False(Shown("ButtonsCheck"));
        // The two steering-position buttons store 3 and 4 in the steering preference.
        Play("click Settingss.steeringposition");
        Assert.Equal(3, Pref("steering"));
        Play("click Settingss.steeringposition1");
        Assert.Equal(4, Pref("steering"));
    }

    [Fact]
    public void AdsPanelReachesEachNetwork()
    {
        // Pressing fbinit before fbload shows no interstitial; in the next batch fbinit follows
        // fbload and does show one.
        Play("wait 3.6\nclick Mainmenu.fbinit");
        Assert.DoesNotContain("Audience Network: interstitial shown", Out);
        Play("click Mainmenu.fbload\nclick Mainmenu.fbinit\nclick Mainmenu.loadnative\nclick Mainmenu.native");
        Play("click Mainmenu.chartbost\nclick Mainmenu.asunity\nclick Mainmenu.admobinit\nclick Mainmenu.admonbaner");
        Assert.Contains("Audience Network: interstitial shown", Out);
        Assert.Contains("Audience Network: native ad shown", Out);
        Assert.Contains("Chartboost: interstitial shown", Out);
        Assert.Contains("Unity Ads: video shown", Out);
        Assert.Contains("AdMob: interstitial shown", Out);
        // Splitting on the phrase gives three pieces, so the banner was shown twice: once when the
        // menu loaded and once by admonbaner.
        Assert.Equal(3, Out.Split("AdMob: banner shown").Length);
    }

    [Fact]
    public void BrowsingShowsPriceLockAndCoins()
    {
        // With 700 coins the label reads "700$". Vehicle1 is owned from the start, so no lock
        // shows for it.
        PlayerPrefs.SetInt("TotalEarning", 700);
        Vehicles();
        Play("wait 0.02");
        Assert.Equal("700$", TextOf("Coins"));
        Assert.Equal(1, Pref("Vehicle1"));
        Assert.False(Shown("Lock"));
        Play("click vehicleselection1.RightFun\nwait 0.02");
        Assert.Equal("500$", TextOf("Price"));
        Assert.True(Shown("Vehicle2"));
        Assert.False(Shown("Vehicle1"));
        Assert.True(Shown("Lock"));
        Assert.True(Shown("Buy"));
    }

    [Fact]
    public void VehicleListWrapsAroundAndHidesTheArrowAtEachEnd()
    {
        Vehicles();
        Play("wait 0.02");
        Assert.False(Shown("Left"));
        Assert.True(Shown("Right"));
        // Left from the first vehicle wraps around to Vehicle6 at 3000$, which hides Right. Two
        // Right clicks then go 6 → 1 → 2, and both arrows show.
        Play("click vehicleselection1.LeftFun\nwait 0.02");
        Assert.Equal("3000$", TextOf("Price"));
        Assert.True(Shown("Vehicle6"));
        Assert.True(Shown("Left"));
        Assert.False(Shown("Right"));
        Play("click vehicleselection1.RightFun\nclick vehicleselection1.RightFun\nwait 0.02");
        Assert.True(Shown("Vehicle2"));
        Assert.True(Shown("Left"));
        Assert.True(Shown("Right"));
    }

    [Fact]
    public void BuyingTakesThePriceOrShowsInsufficientCash()
    {
        PlayerPrefs.SetInt("TotalEarning", 1200);
        Vehicles();
        // Vehicle2 costs 500, so 1200 − 500 leaves 700 and Vehicle2 is saved as owned.
        Play("click vehicleselection1.RightFun\nwait 0.02\nclick vehicleselection1.NextBtnFun");
        Assert.Equal(700, Pref("TotalEarning"));
        Assert.Equal(1, Pref("Vehicle2"));
        // Vehicle2 is already owned, so UnlockYesFun takes no more cash.
        Play("wait 0.02\nclick vehicleselection1.UnlockYesFun");
        Assert.Equal(700, Pref("TotalEarning"));
        // Vehicle3 costs more than the 700 left, so the cash stays 700, Vehicle3 stays locked and
        // InsufficientCash shows.
        Play("click vehicleselection1.RightFun\nwait 0.02\nclick vehicleselection1.UnlockYesFun");
        Assert.True(Shown("InsufficientCash"));
        Assert.Equal(700, Pref("TotalEarning"));
        Assert.Equal(0, Pref("Vehicle3"));
        Play("click vehicleselection1.CashOKBtnFun");
        Assert.False(Shown("InsufficientCash"));
    }

    [Fact]
    public void RewardedAdPaysOnlyWhenWatchedToTheEnd()
    {
        Vehicles();
        // A finished video pays 300 to a player who starts with 0 coins.
        Play("click vehicleselection1.showAd");
        Assert.Equal(300, Pref("TotalEarning"));
        Assert.True(Shown("RewardSuccess"));
        // A skipped video adds nothing, and RewardFailed shows instead.
        Advertisement.result = ShowResult.Skipped;
        Play("click vehicleselection1.showAd");
        Assert.Equal(300, Pref("TotalEarning"));
        Assert.True(Shown("RewardFailed"));
    }

    [Fact]
    public void UnlockAllIsRefusedUnpaidAndUnlocksWhenPaid()
    {
        Vehicles();
        // Unpaid, the store prints that no store is present, shows PaymentFailed and leaves every
        // vehicle locked and Purchase at 0.
        Play("click Purchaser.BuyUnlockAll");
        Assert.Contains("Store: no store is here", Out);
        Assert.True(Shown("PaymentFailed"));
        Assert.Equal(0, Pref("Vehicle2"));
        Assert.Equal(0, Pref("Purchase"));

        Store.paidForTest = true;
        Play("click Purchaser.BuyUnlockAll");
        // Once paid, vehicles 2 to 6 are all saved as owned.
        for (int n = 2; n <= 6; n++)
        {
            Assert.Equal(1, Pref("Vehicle" + n));
        }
        Assert.Equal(1, Pref("Purchase"));
        Assert.True(Shown("PaymentSuccess"));
        // After a paid unlock, returning to vehicle selection no longer offers the UnlockAll
        // button.
        Open("Mainmenu");
        Play("click MainMenu.Play\nwait 6.1");
        Assert.True(Shown("VehicleSelectionPanel"));
        Assert.False(Shown("UnlockAll"));
    }

    [Fact]
    public void BackReturnsToTheMenuAndNextSavesTheOwnedVehicle()
    {
        PlayerPrefs.SetInt("TotalEarning", 700);
        // Vehicle2 is marked owned in advance, so Next only saves the choice and the 700 coins
        // stay untouched.
        PlayerPrefs.SetInt("Vehicle2", 1);
        Vehicles();
        Play("click vehicleselection1.BackButtonFun\nwait 6.1");
        Assert.True(Shown("MainMenuPanel"));
        Assert.False(Shown("VehicleSelectionPanel"));
        // Level selection appears between 5.9 and 6.1 s after Next. Choosing vehicle 2 saves
        // Vehicle as 2 and texture as 1.
        Play("click MainMenu.Play\nwait 6.1\nclick vehicleselection1.RightFun\nwait 0.02\nclick vehicleselection1.NextBtnFun\nwait 5.9");
        Assert.False(Shown("LevelSelectionPanel"));
        Play("wait 0.2");
        Assert.True(Shown("LevelSelectionPanel"));
        Assert.Equal(2, Pref("Vehicle"));
        Assert.Equal(1, Pref("texture"));
        Assert.Equal(700, Pref("TotalEarning"));
    }

    [Fact]
    public void OnlyUnlockedLevelsOpenGameplay()
    {
        Vehicles();
        Play("click vehicleselection1.NextBtnFun\nwait 6.1");
        // A new player has only level 1 unlocked, so only level 2 and up show a lock.
        Assert.Equal(1, Pref("UnlockedLevel"));
        Assert.False(Shown("LevelLock1"));
        Assert.True(Shown("LevelLock2"));
        // A click on locked level 2 leaves the game on Mainmenu with Level still 0, while level 1
        // opens Gameplay and saves Level as 1.
        Play("click LevelSelection.LevelButton 2\nwait 6.1");
        Assert.Equal("Mainmenu", Scene);
        Assert.Equal(0, Pref("Level"));
        Play("click LevelSelection.LevelButton 1\nwait 6.1");
        Assert.Equal("Gameplay", Scene);
        Assert.Equal(1, Pref("Level"));
    }

    [Fact]
    public void GameplayStartsTheChosenVehicleAtTheChosenLevel()
    {
        Level(12, 2);
        var hud = HudCameraScript.instance;
        var car = GameObject.Find("Car");
        // Spawn poses are zero-based children, so level 12 uses child 11. Vehicle 2 is Cars[1].
        var pose = hud.loaderspawnobj.transform.GetChild(11).GetChild(0);
        Assert.Same(hud.Cars[1], car);
        Assert.Equal(pose.position, car.transform.position);
        Assert.Equal(pose.rotation, car.transform.rotation);
        Assert.True(Shown("Bay12"));
        Assert.False(Shown("Bay1"));
        // Level 12 starts with a clock that reads "2:29", while level 1 below reads "39Sec".
        Assert.Equal("2:29", TextOf("Time"));
    }

    [Fact]
    public void FourCornersFillTheMeterAndCompleteTheLevel()
    {
        Level(1);
        var hud = HudCameraScript.instance;
        var spot = GameObject.Find("ParkingArea").GetComponent<MeshRenderer>().material;
        // With all four tyres in the bay for a second, the spot turns green.
        Play("enter BL Tyre\nenter BR Tyre\nenter FL Tyre\nenter FR Tyre\nwait 1");
        Assert.Equal(Color.green, spot.color);
        // When one tyre leaves, the meter empties to 0 and the spot turns yellow.
        Play("leave BL Tyre\nwait 0.02");
        Assert.Equal(0, hud.fillimage.fillAmount);
        Assert.Equal(Color.yellow, spot.color);
        // After the last tyre re-enters, the level completes between 3.9 and 4.1 s. It pays 200
        // and saves the remaining whole seconds as Time.
        Play("enter BL Tyre\nwait 3.9");
        Assert.Equal("Gameplay", Scene);
        Play("wait 0.2");
        Assert.Equal("Game Over", Scene);
        Assert.Equal(200, Pref("Earning"));
        Assert.Equal((int)hud.mytime, Pref("Time"));
        Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
    }

    [Fact]
    public void StayingInTheBayCompletesTheLevelAndLeavingCancels()
    {
        Level(1);
        // The player must stay in the bay about 3 s before Circle1 shows, since it is hidden at
        // 2.9 s and shown at 3.1 s.
        Play("enter ParkingArea Player\nwait 2.9");
        Assert.False(Shown("Circle1"));
        Play("wait 0.2");
        Assert.True(Shown("Circle1"));
        // Leaving the bay hides the circle. Eight seconds outside don't end the level, and 7.1 s
        // back inside ends it with 150 earned, less than the four-tyre finish pays.
        Play("leave ParkingArea Player");
        Assert.False(Shown("Circle1"));
        Play("wait 8");
        Assert.Equal("Gameplay", Scene);
        Play("enter ParkingArea Player\nwait 7.1");
        Assert.Equal("Game Over", Scene);
        Assert.Equal(150, Pref("Earning"));
    }

    [Fact]
    public void TimeRunningOutEndsTheLevel()
    {
        Level(1);
        Assert.Equal("39Sec", TextOf("Time"));
        // The 39 s clock runs out between 39.9 and 40.1 s. TimeUp then saves 0 earning and 0 time.
        Play("wait 39.9");
        Assert.Equal("Gameplay", Scene);
        Play("wait 0.2");
        Assert.Equal("Game Over", Scene);
        Assert.Equal("TimeUp", PlayerPrefs.GetString("GameOver"));
        Assert.Equal(0, Pref("Earning"));
        Assert.Equal(0, Pref("Time"));
    }

    [Fact]
    public void HittingAHurdleFreezesPlayAndShowsTheFailDialog()
    {
        Level(1);
        // The hit turns the hurdle red, and about 2 s later the fail dialog shows with the time
        // scale at 0.
        Play("hit Car Hurdle");
        Assert.Equal(Color.red, GameObject.Find("Hurdle").GetComponent<MeshRenderer>().material.color);
        Play("wait 1.9");
        Assert.False(Shown("FailDialog"));
        Play("wait 0.2");
        Assert.Equal(0, Time.timeScale);
        // With time frozen, another second doesn't change mytime, and FailTime shows that frozen
        // value.
        var left = HudCameraScript.instance.mytime;
        Play("wait 1");
        Assert.Equal(left, HudCameraScript.instance.mytime);
        Assert.Equal(left.ToString(), TextOf("FailTime"));
    }

    [Fact]
    public void PauseResumeRestartAndMenu()
    {
        Level(1);
        // Pausing sets the time scale to 0 and also shows an Audience Network interstitial.
        Play("click HudCameraScript.PauseButton");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("PauseMenu"));
        Assert.Contains("Audience Network: interstitial shown", Out);
        Play("click HudCameraScript.resumeFunction");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("PauseMenu"));

        var first = HudCameraScript.instance;
        // The restart reloads Gameplay about 6 s later. At 5.9 s the old HUD instance is still
        // current, and at 6.1 s a new one has replaced it.
        Play("wait 35\nclick HudCameraScript.PauseButton\nclick HudCameraScript.restart\nwait 5.9");
        Assert.Equal("Gameplay", Scene);
        Assert.Same(first, HudCameraScript.instance);
        Play("wait 0.2");
        Assert.NotSame(first, HudCameraScript.instance);
        Assert.Equal("Gameplay", Scene);
        Assert.Contains("Unity Ads: video shown", Out);
        Play("wait 35\nclick HudCameraScript.Menu\nwait 6.1");
        Assert.Equal("Mainmenu", Scene);
    }

    [Fact]
    public void SkipLevelFreezesAndSkipsOnYes()
    {
        // A skipped level earns nothing: the preset 200 is reset to 0 and the time left is saved.
        PlayerPrefs.SetInt("Earning", 200);
        Level(1);
        // The skip prompt freezes time, and No sets the time scale back to 1.
        Play("click HudCameraScript.skipLevelButtonClick");
        Assert.Equal(0, Time.timeScale);
        Play("click HudCameraScript.skipLevelNoButton");
        Assert.Equal(1, Time.timeScale);
        Play("click HudCameraScript.skipLevelButtonClick\nclick HudCameraScript.skipLevelyesButton\nwait 0.02");
        Assert.Equal("Game Over", Scene);
        Assert.Equal("LevelSkipped", PlayerPrefs.GetString("GameOver"));
        Assert.Equal(0, Pref("Earning"));
        Assert.Equal((int)HudCameraScript.instance.mytime, Pref("Time"));
    }

    [Fact]
    public void ControlsToggleSavesControl()
    {
        Level(1);
        // The toggle state is set directly before the click. Off saves Control as 1 and on saves
        // 0.
        HudCameraScript.instance.settingtoggle.isOn = false;
        Play("click HudCameraScript.settingtogglefunction");
        Assert.Equal(1, Pref("Control"));
        HudCameraScript.instance.settingtoggle.isOn = true;
        Play("click HudCameraScript.settingtogglefunction");
        Assert.Equal(0, Pref("Control"));
    }

    [Fact]
    public void CameraZoneWidensTheViewAndTheTargetIsPushed()
    {
        Level(1);
        var camera = Camera.main;
        var body = GameObject.Find("Car").GetComponent<Rigidbody>();
        // Inside the zone the camera's field of view reaches 80 within a second, and leaving sets
        // it back to 60.
        Play("enter Zone Player\nwait 1");
        Assert.Equal(80, camera.fieldOfView, 3);
        // Over one 0.02 s step the car's x velocity grows by 100 × 0.02 = 2, which is a push of
        // 100 per second squared along x.
        var speed = body.velocity.x;
        Play("wait 0.02");
        Assert.Equal(speed + 100 * 0.02f, body.velocity.x, 3);
        Play("leave Zone Player");
        Assert.Equal(60, camera.fieldOfView);
        Assert.True(Object.FindObjectOfType<TriggerExit>().check);
    }

    [Fact]
    public void ResultsAddTheEarningAndShowTheRunsPanel()
    {
        // Loading the results adds Earning to the total, 1000 + 200 = 1200, and formats the time
        // and earning labels.
        PlayerPrefs.SetInt("TotalEarning", 1000);
        PlayerPrefs.SetInt("Earning", 200);
        PlayerPrefs.SetInt("Time", 35);
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetInt("UnlockedLevel", 1);
        PlayerPrefs.SetString("GameOver", "LevelComplete");
        Open("Game Over");
        Assert.Equal(1200, Pref("TotalEarning"));
        Assert.Equal(" 35 Sec", TextOf("TimeLeft"));
        Assert.Equal(" $ 200", TextOf("Earning"));
        Assert.True(Shown("LevelComplete"));
        Assert.Contains("AdMob: interstitial shown", Out);
        // Completing level 1 while it is the highest unlocked level raises UnlockedLevel to 2.
        Assert.Equal(2, Pref("UnlockedLevel"));

        // Each GameOver value shows its own panel, and TimeUp plays a Unity Ads video.
        PlayerPrefs.SetString("GameOver", "TimeUp");
        Open("Game Over");
        Assert.True(Shown("TimeUp"));
        Assert.False(Shown("LevelComplete"));
        Assert.Contains("Unity Ads: video shown", Out);
        PlayerPrefs.SetString("GameOver", "Crash");
        Open("Game Over");
        Assert.True(Shown("Crash"));
    }

    [Fact]
    public void ResultsUnlockOnlyFromTheHighestLevelAndAskForARatingOnce()
    {
        // Level 2 is below the unlocked level 3, so completing it neither unlocks a level nor asks
        // for a rating.
        PlayerPrefs.SetString("GameOver", "LevelComplete");
        PlayerPrefs.SetInt("UnlockedLevel", 3);
        PlayerPrefs.SetInt("Level", 2);
        Open("Game Over");
        Assert.Equal(3, Pref("UnlockedLevel"));
        Assert.False(Shown("RateUsDialog"));

        // Completing level 3, the highest unlocked, raises UnlockedLevel to 4 and shows the rating
        // dialog.
        PlayerPrefs.SetInt("Level", 3);
        Open("Game Over");
        Assert.Equal(4, Pref("UnlockedLevel"));
        Assert.True(Shown("RateUsDialog"));
        Play("click FinalGameOver.rateuslater");
        Assert.False(Shown("RateUsDialog"));
        // After "later", a further completion doesn't show the dialog, even at a new level.
        PlayerPrefs.SetInt("Level", 6);
        Open("Game Over");
        Assert.False(Shown("RateUsDialog"));

        // With RateUs back at 0 the dialog returns. "Rate now" opens the store page and saves
        // RateUs as 1.
        PlayerPrefs.SetInt("RateUs", 0);
        Open("Game Over");
        Play("click FinalGameOver.rateusnow");
        Assert.False(Shown("RateUsDialog"));
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.examplestudio.ulimateparkinglegends", Out);
        Assert.Equal(1, Pref("RateUs"));
    }

    [Fact]
    public void ResultsButtonsLoadTheirScenes()
    {
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetInt("Vehicle", 1);
        Open("Game Over");
        // Next raises Level from 1 to 2 and loads Gameplay after about 6 s, so the level 2 bay
        // shows.
        Play("click FinalGameOver.Next\nwait 5.9");
        Assert.True(Shown("Loading"));
        Play("wait 0.2");
        Assert.Equal("Gameplay", Scene);
        Assert.Equal(2, Pref("Level"));
        Assert.True(Shown("Bay2"));

        Open("Game Over");
        Play("click FinalGameOver.Restart\nwait 6.1");
        Assert.Equal("Gameplay", Scene);
        Open("Game Over");
        Play("click FinalGameOver.mainMenu\nwait 6.1");
        Assert.Equal("Mainmenu", Scene);
        Assert.Contains("Unity Ads: video shown", Out);

        // Next on level 12 stays on Game Over and leaves Level at 12.
        PlayerPrefs.SetInt("Level", 12);
        Open("Game Over");
        Play("click FinalGameOver.Next\nwait 6.1");
        Assert.Equal("Game Over", Scene);
        Assert.Equal(12, Pref("Level"));
    }
}
