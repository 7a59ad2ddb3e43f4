// Host example: does Unity's part for the game's scripts. It registers the scenes in build order,
// builds each in code as its scene would, and plays the typed commands that the README lists.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Canvas of the scene being built. Each scene's build makes a new one first, and UI and Label
    /// hang their objects under it unless they are given a parent.
    /// </summary>
    static Transform canvas;

    /// <summary>
    /// Registers the scenes, asks for Splash and runs one frame so that the load happens. It then
    /// plays one command per input line until Application.Quit sets Host.quit or input ends.
    /// </summary>
    public static void Main()
    {
        Register();
        Application.LoadLevel("Splash");
        // LoadLevel only marks the scene as pending; Host.Frame loads it at the end of this frame,
        // so the first command already sees Splash built.
        Host.Frame();
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Command(string line)
    {
        // Splitting drops empty entries, so repeated spaces are fine. An empty line leaves no
        // word[0], and the IndexOutOfRangeException lands in the catch below.
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (word[0])
            {
                case "wait":
                    // A frame lasts 0.02 s by default, so seconds times 50 gives the frame count:
                    // "wait 6" runs 300 frames, "wait 0.03" rounds 1.5 to 2, and "wait 0.01"
                    // rounds 0.5 to even 0 and runs none. The loop also stops as soon as a frame
                    // sets quit.
                    for (int frames = (int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) * 50); frames > 0 && !Host.quit; frames--)
                    {
                        Host.Frame();
                    }
                    break;
                case "click":
                    // Expects Type.Method, as in "click LevelSelection.LevelButton 3". The type is
                    // looked up in the game scripts' assembly, and the script is the first active
                    // one of that type.
                    var name = word[1].Split('.');
                    var script = Need(UnityEngine.Object.FindObjectOfType(Need(typeof(HudCameraScript).Assembly.GetType(name[0]))));
                    var method = Need(script.GetType().GetMethod(name[1]));
                    try
                    {
                        // Any words after the name become int arguments. A wrong count or an
                        // unparsable number fails here and is reported as Can't follow. An
                        // exception thrown inside the script's method is only logged, as Unity
                        // would, and the command counts as done.
                        method.Invoke(script, word.Skip(2).Select(n => (object)int.Parse(n)).ToArray());
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.Log(e.InnerException);
                    }
                    break;
                case "key":
                    // Only names in KeyCode parse; Host.Key holds the key for one frame and runs
                    // that frame.
                    Host.Key(Enum.Parse<KeyCode>(word[1]));
                    break;
                case "enter":
                    // word[1] is the trigger object's name and word[2] the tag of the object
                    // touching it. The pair stays in contact, getting OnTriggerStay each frame,
                    // until a matching leave.
                    Host.Enter(Need(GameObject.Find(word[1])), Need(GameObject.FindWithTag(word[2])));
                    break;
                case "leave":
                    Host.Leave(Need(GameObject.Find(word[1])), Need(GameObject.FindWithTag(word[2])));
                    break;
                case "hit":
                    // Both objects are looked up by name, and each gets OnCollisionEnter naming
                    // the other.
                    Host.Hit(Need(GameObject.Find(word[1])), Need(GameObject.Find(word[2])));
                    break;
                case "look":
                    // The scene name prints before the Canvas lookup, so if no active Canvas is
                    // found the name still appears, followed by Can't follow.
                    Console.WriteLine(Application.loadedLevelName);
                    Look(GameObject.Find("Canvas").transform, "  ");
                    break;
                case "prefs":
                    // Sorted by key so the listing comes out in the same order every time.
                    foreach (var pref in Host.Prefs.OrderBy(p => p.Key))
                    {
                        Console.WriteLine(pref.Key + " = " + pref.Value);
                    }
                    break;
                default:
                    throw new ArgumentException(word[0]);
            }
        }
        catch (Exception)
        {
            Console.WriteLine("Can't follow: " + line);
        }
    }

    /// <summary>
    /// Turns a failed lookup into an exception, so a missing object, type or method reaches the
    /// catch in Command instead of failing later inside a script.
    /// </summary>
    static T Need<T>(T found) => found ?? throw new ArgumentException();

    /// <summary>
    /// Prints the active part of the tree depth-first, two more spaces per level, with a Text's
    /// contents after its name. An inactive child is skipped together with everything under it.
    /// </summary>
    static void Look(Transform parent, string indent)
    {
        for (int a = 0; a < parent.childCount; a++)
        {
            var child = parent.GetChild(a).gameObject;
            if (child.activeSelf)
            {
                var text = child.GetComponent<Text>();
                Console.WriteLine(indent + child.name + (text == null ? "" : ": " + text.text));
                Look(child.transform, indent + "  ");
            }
        }
    }

    /// <summary>
    /// The order of adding is the build order: Splash 0, unit 1, Mainmenu 2, Gameplay 3, Game Over
    /// 4. LoadLevel by index relies on it.
    /// </summary>
    public static void Register()
    {
        // Each build first makes a fresh root Canvas and points canvas at it, so the UI calls in a
        // scene's builder land under that scene's own Canvas.
        void Add(string name, Action build) => Host.AddScene(name, () =>
        {
            canvas = Make("Canvas").transform;
            build();
        });
        Add("Splash", () => Script<Splash>("Splash"));
        // The ad scripts' shared holder. Their Awake marks it kept, so it outlives this scene.
        Add("unit", () =>
        {
            Script<SplashController>("SplashController");
            var ads = Make("Ads");
            ads.AddComponent<CallingAdds>();
            ads.AddComponent<AdmobScript>();
            ads.AddComponent<nativeadds>();
        });
        Add("Mainmenu", Mainmenu);
        Add("Gameplay", Gameplay);
        Add("Game Over", GameOver);
    }

    /// <summary>
    /// Builds a GameObject with its tag, an optional parent and an active state. During a scene
    /// build Host.building stops SetActive from waking or disabling scripts; the loader wakes
    /// whatever is active once the build ends.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.parent = parent;
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// The parent defaults to the current scene's canvas, so this works only inside a build started
    /// through Register's Add.
    /// </summary>
    static GameObject UI(string name, bool active = true, GameObject parent = null) => Make(name, (parent ?? canvas.gameObject).transform, active);

    static Text Label(string name, GameObject parent = null) => UI(name, true, parent).AddComponent<Text>();

    /// <summary>
    /// A clip is only a name, which AudioSource.PlayOneShot prints.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// Each script gets its own root holder with an AudioSource, since scripts play their clicks
    /// through GetComponent&lt;AudioSource&gt;(). The script on an inactive holder gets Awake and
    /// OnEnable only when that holder is later activated.
    /// </summary>
    static T Script<T>(string name, bool active = true) where T : MonoBehaviour, new()
    {
        var holder = Make(name, null, active);
        holder.AddComponent<AudioSource>();
        return holder.AddComponent<T>();
    }

    static void Mainmenu()
    {
        Make("Main Camera", tag: "MainCamera").AddComponent<Camera>();
        // Only the main menu panel starts visible; the loading, vehicle and level panels stay off
        // until a script switches them on.
        var menuPanel = UI("MainMenuPanel");
        var loading = UI("Loading", false);
        var vehiclePanel = UI("VehicleSelectionPanel", false);
        var levelPanel = UI("LevelSelectionPanel", false);
        // Mainmenu here is a type distinct from the MainMenu script below.
        UI("AdsPanel").AddComponent<Mainmenu>();

        var menu = Script<MainMenu>("MainMenu");
        var selection = Script<vehicleselection1>("VehicleSelection", false);
        selection.gameObject.AddComponent<Purchaser>();
        var levels = Script<LevelSelection>("LevelSelection", false);
        menu.exitDialog = UI("ExitDialog", false);
        menu.Loading = loading;
        menu.VehicleSelction = vehiclePanel;
        menu.MainMenupanel = menuPanel;
        menu.vehicleselectionscript = selection.gameObject;
        menu.mainmenuscript = menu.gameObject;
        menu.click = Clip("click");

        var settings = menu.gameObject.AddComponent<Settingss>();
        settings.settingdialoug = UI("SettingsDialog", false);
        settings.soundoff = UI("SoundOff", true, settings.settingdialoug);
        settings.soundon = UI("SoundOn", false, settings.settingdialoug);
        settings.Steeringchkbox = UI("SteeringCheck", false, settings.settingdialoug);
        settings.buttonschkbox = UI("ButtonsCheck", false, settings.settingdialoug);

        selection.click = menu.click;
        selection.SettingsClick = Clip("switch");
        selection.totalEarningTxt = Label("Coins", vehiclePanel);
        selection.vehiclepricetxt = Label("Price", vehiclePanel);
        selection.vehiclepricetxt.text = "0$";
        selection.lockedImage = UI("Lock", false, vehiclePanel);
        selection.leftButton = UI("Left", false, vehiclePanel);
        selection.rightButton = UI("Right", true, vehiclePanel);
        // Indexed like vehicleList: vehicle 1 costs 0 and vehicle 6 costs 3000. The five single
        // fields repeat entries 1 to 5.
        selection.vehicleprice = new[] { 0, 500, 1000, 1500, 2000, 3000 };
        (selection.Vehicle2Price, selection.Vehicle3Price, selection.Vehicle4Price, selection.Vehicle5Price, selection.Vehicle6Price) = (500, 1000, 1500, 2000, 3000);
        selection.vehicleList = new GameObject[6];
        selection.vehicles = new GameObject[6];
        selection.Car_Specs = new Transform[6];
        // Six vehicles, each with a panel entry, a specs entry and a root model. Only index 0
        // starts active, so vehicle 1 is the one shown.
        for (int a = 0; a < 6; a++)
        {
            selection.vehicleList[a] = UI("Vehicle" + (a + 1), a == 0, vehiclePanel);
            selection.Car_Specs[a] = UI("Specs" + (a + 1), a == 0, vehiclePanel).transform;
            selection.vehicles[a] = Make("Model" + (a + 1), active: a == 0);
        }
        selection.buyBtn = UI("Buy", false, vehiclePanel);
        selection.backbutton = UI("Back", true, vehiclePanel);
        selection.unlockkallbtn = UI("UnlockAll", true, vehiclePanel);
        selection.unlockDialog = UI("UnlockDialog", false, vehiclePanel);
        selection.insuficientCash = UI("InsufficientCash", false, vehiclePanel);
        selection.rewardsuccess = UI("RewardSuccess", false, vehiclePanel);
        selection.rewardfailed = UI("RewardFailed", false, vehiclePanel);
        selection.paymentsuccess = UI("PaymentSuccess", false, vehiclePanel);
        selection.paymentfailed = UI("PaymentFailed", false, vehiclePanel);
        selection.vehcicleselectionPanel = vehiclePanel;
        selection.mainMenuPanel = menuPanel;
        selection.LevelSelectionPanel = levelPanel;
        selection.loading = loading;
        selection.mainMenuScript = menu.gameObject;
        selection.LevelSelectionScript = levels.gameObject;
        selection.vehicleSelectionScript = selection.gameObject;

        // Twelve locks, all starting active. LevelSelection's OnEnable then leaves on only those
        // above UnlockedLevel; with UnlockedLevel 3, for example, locks 4 to 12 stay on.
        levels.locks = Enumerable.Range(1, 12).Select(n => UI("LevelLock" + n, true, levelPanel)).ToArray();
        levels.loading = loading;
        levels.click = menu.click;
    }

    static void Gameplay()
    {
        var camera = Make("Main Camera", tag: "MainCamera").AddComponent<Camera>();
        var hud = Script<HudCameraScript>("Hud");
        hud.pauseMenu = UI("PauseMenu", false);
        hud.fillimage = UI("Meter").AddComponent<Image>();
        hud.timeRemaning = Label("Time");
        hud.click = Clip("click");
        hud.Loading = UI("Loading", false);
        hud.settingtoggle = UI("ControlsToggle").AddComponent<Toggle>();
        hud.settingtoggle.isOn = true;
        hud.leftcanvas = UI("LeftControls");
        hud.rightcanvas = UI("RightControls");
        hud.circleimage = UI("Circle", false);
        hud.circleimage1 = UI("Circle1", false);
        var failDialog = UI("FailDialog", false);
        var failTime = Label("FailTime", failDialog);

        hud.loaderspawnobj = Make("SpawnPoints");
        hud.levels = new LevelInfo[12];
        // One spawn pose and one bay per level, for n from 1 to 12.
        for (int n = 1; n <= 12; n++)
        {
            var pose = Make("Pose", Make("Spawn" + n, hud.loaderspawnobj.transform).transform).transform;
            // Pose n sits at x = 10n. The rotation is a quarter turn about y: Transform.forward
            // gives x = 2·0.7071068·0.7071068 ≈ 1 and z = 1 − 2·0.5 ≈ 0, so a car placed here
            // faces +x.
            pose.position = new Vector3(10 * n, 0, 0);
            pose.rotation = new Quaternion(0, 0.7071068f, 0, 0.7071068f);

            // Bays start inactive. The ParkingArea inside each one becomes that level's EndPoint,
            // so its parent is the bay, as LevelInfo expects.
            var bay = Make("Bay" + n, active: false).transform;
            var area = Make("ParkingArea", bay, tag: "parkingarea");
            area.AddComponent<MeshRenderer>();
            var spot = area.AddComponent<parking>();
            (spot.parkingpoint, spot.circleimage, spot.circleimage1) = (area, hud.circleimage, hud.circleimage1);
            var logic = area.AddComponent<parkinglogic>();
            (logic.parkingpoint, logic.circleimage, logic.circleimage1) = (area, hud.circleimage, hud.circleimage1);
            Make("BL", bay).AddComponent<BL>();
            Make("BR", bay).AddComponent<BR>();
            Make("FL", bay).AddComponent<FL>();
            Make("FR", bay).AddComponent<FR>();
            // The time grows by 10 s per level: level 1 gets 40 s and level 12 gets 150 s.
            hud.levels[n - 1] = new LevelInfo { EndPoint = area, levelTime = 30 + 10 * n };
        }

        hud.Cars = new GameObject[6];
        for (int a = 0; a < 6; a++)
        {
            // Six inactive cars tagged Player, one per vehicle. Each has a Tyre-tagged child and
            // shares the one fail dialog and fail time label.
            var car = hud.Cars[a] = Make("Car", active: false, tag: "Player");
            Make("Tyre", car.transform, tag: "Tyre");
            car.AddComponent<Rigidbody>();
            var crash = car.AddComponent<hurdlrscript>();
            (crash.faildialoug, crash.time, crash.impact) = (failDialog, failTime, Clip("impact"));
            var view = car.AddComponent<playertriggercontroller>();
            (view.targert, view.maincamera) = (car.transform, camera);
        }
        // Root objects tagged hurdle and cube give the enter and hit commands something to find.
        Make("Hurdle", tag: "hurdle").AddComponent<MeshRenderer>();
        Make("Zone", tag: "cube").AddComponent<TriggerExit>();
    }

    static void GameOver()
    {
        var results = Script<FinalGameOver>("GameOver");
        results.crash = UI("Crash", false);
        results.timeUp = UI("TimeUp", false);
        results.levelComplete = UI("LevelComplete", false);
        results.loading = UI("Loading", false);
        // The labels' GameObjects are stored, since these fields hold GameObjects rather than
        // Text.
        results.timeTxt = Label("TimeLeft").gameObject;
        results.earningTxt = Label("Earning").gameObject;
        results.totalEarningTxt = Label("TotalEarning").gameObject;
        results.dialog = UI("RateUsDialog", false);
        results.levelCompleteClip = Clip("level complete");
        results.CrashClip = Clip("crash");
    }
}
