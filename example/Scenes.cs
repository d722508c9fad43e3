/*
 * Registers builders for scenes 1 to 3. Application.LoadLevel runs a builder after emptying the
 * engine's object, component and routine lists. Each builder creates named objects through the
 * Make helpers, which set the parent and the active state, and then assigns the created objects to
 * the scripts' public fields. Tests and commands reach objects by name through GameObject.Find,
 * which skips inactive objects, so anything created inactive stays unreachable until a script
 * activates it. Creation order decides which object Find and FindObjectOfType return when names or
 * types repeat.
 */
using System.Collections.Generic;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scenes 1 to 3, built in code as their scene files would lay them out: the named objects, their
/// scripts and the scripts' public fields. No art.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The numbers are the indices that Application.LoadLevel receives. Registering an index
        // again replaces its builder.
        Engine.Register(1, MainMenuScene);
        Engine.Register(2, LevelSelectionScene);
        Engine.Register(3, LevelScene);
    }

    /// <summary>
    /// With no parent, the object becomes a root and is printed at the top level by Show. Creating
    /// it inactive also hides its children, because activeInHierarchy checks every parent.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        // The component is returned rather than the object; its gameObject field leads back to the
        // object.
        return Make(name, parent, active).AddComponent<T>();
    }

    /// <summary>An object that takes contacts: a Collider and the given script.</summary>
    static T Contact<T>(string name, GameObject parent = null) where T : Component, new()
    {
        // The Collider is there so the contact commands pass a non-null Collider to the other
        // side. Scripts that read its tag see the object's tag.
        GameObject o = Make(name, parent);
        o.AddComponent<Collider>();
        return o.AddComponent<T>();
    }

    static List<GameObject> MakeRange(string name, int first, int last, GameObject parent, bool active)
    {
        // The count is last - first + 1: "Lock", 2 and 10 give Lock2 to Lock10, nine objects with
        // Lock2 at index 0. When last is first - 1, the list is empty.
        return Enumerable.Range(first, last - first + 1).Select(n => Make(name + n, parent, active)).ToList();
    }

    static void MainMenuScene()
    {
        Make<AudioSource>("ClickSfx");
        Make<LockInApps>("LockInApps");
        GameObject menuObject = Make("MainMenu");
        MainMenu menu = menuObject.AddComponent<MainMenu>();
        // Settings starts inactive, so BUTTON, TILT, STEER and Tick below it cannot be found until
        // a script shows it.
        menu.settingDialouge = Make("Settings", menuObject, false);
        foreach (string control in new[] { "BUTTON", "TILT", "STEER" })
            Make<Image>(control, menu.settingDialouge);
        menu.tick = Make<Image>("Tick", menu.settingDialouge);
        menu.RateUsDialouge = Make("RateUs", menuObject, false);
        menu.ExitDialouge = Make("Exit", menuObject, false);
        menu.HelpScreen = Make("Help", menuObject, false);
        menu.LockImg = Make("LockImg", menuObject);
        // The two colours are fields the menu script reads: a fully transparent colour and opaque
        // green.
        menu.trasparentBtn = Color.clear;
        menu.selectionColor = new Color(0, 1, 0, 1);
        // ShowRateUs receives the same RateUs object as the menu, so both scripts show and hide a
        // single dialog.
        menuObject.AddComponent<ShowRateUs>().RateUsDia = menu.RateUsDialouge;
        menuObject.AddComponent<SharingManager>().sharingDia = Make("Share", menuObject, false);
    }

    static void LevelSelectionScene()
    {
        Make<AudioSource>("ClickSfx");
        LevelSelection selection = Make<LevelSelection>("LevelSelection");
        // The locks start active, one for each of levels 2 to 10. Locks[0] belongs to level 2.
        selection.Locks = MakeRange("Lock", 2, 10, selection.gameObject, true);
        selection.loading = Make("Loading", selection.gameObject, false);
    }

    static void LevelScene()
    {
        // Each of these names must stay unique, because scripts and tests look the sounds up by
        // name.
        foreach (string sound in new[] { "ClickSfx", "Bg", "LvlComSfx", "LvlFailSfx", "TimerSfx" })
            Make<AudioSource>(sound);
        // Bg starts playing while the scene is built, before any script's Awake runs.
        GameObject.Find("Bg").GetComponent<AudioSource>().Play();

        GameController controller = Make<GameController>("GameController");
        // The menus and level objects are children of the controller's own object, so deactivating
        // it would hide all of them.
        GameObject menus = controller.gameObject;
        controller.PauseMenu = Make("Pause", menus, false);
        controller.WinMenu = Make("Win", menus, false);
        controller.WinMenu1 = Make("WinLast", menus, false);
        controller.FailedMenu = Make("Failed", menus, false);
        controller.infoBack = Make("InfoBack", menus, false);
        controller.explosionParticle = Make("Celebration", menus, false);
        // Level1 to Level10 and Info1 to Info10 start hidden. Index level - 1 holds each level's
        // object.
        controller.Levels = MakeRange("Level", 1, 10, menus, false);
        controller.infoList = MakeRange("Info", 1, 10, menus, false);
        controller.Timer = Make<Text>("Timer", menus);
        controller.LevelNo = Make<Text>("LevelNo", menus);

        StarCountManager stars = Make<StarCountManager>("StarCount");
        stars.stars = MakeRange("Star", 1, 3, stars.gameObject, false);
        RateUsController rateUs = Make<RateUsController>("RateUsController");
        // The controller and the RateUsController are given the same RateUs object.
        controller.RateUsDialouge = rateUs.RateUsDialouge = Make("RateUs", rateUs.gameObject, false);

        GearBoxController gearBox = Make<GearBoxController>("GearBox");
        gearBox.BtnAcc = Make("BtnAcc", gearBox.gameObject, false);
        gearBox.BtnRev = Make("BtnRev", gearBox.gameObject, false);
        Make<Image>("Gas");
        // At the start, Gas is shown and Brake is hidden.
        Make<Image>("Brake").enabled = false;

        GameObject car = Contact<RCCCarControllerV2>("Car").gameObject;
        // The "Car" tag is what ParkingCollider checks before completing the level.
        car.tag = "Car";
        car.AddComponent<PlayerCrashCollider>();
        car.AddComponent<ParkingDistanceCalculator>();
        // COM and All Audio Sources are children of the car, so scripts can find them under the
        // car.
        Make("COM", car);
        Make("All Audio Sources", car);
        FollowCamera camera = Make<FollowCamera>("FollowCam");
        camera.target = car.transform;
        // FollowCamera puts itself at target position plus views[view]. With the car at the
        // origin, the first view places the camera at (0, 3, -6).
        camera.views = new List<Vector3> { new Vector3(0, 3, -6), new Vector3(0, 12, 0), new Vector3(6, 3, 0) };
        controller.RCCCam = camera.gameObject;
        controller.RCCCar = car;

        Make("ParkingIndication").transform.position = new Vector3(0, 0, 20);
        // The spot sits at z 20, where the parking indicator is. Moving the car to 0 0 20 and
        // sending "enter" completes the level.
        Contact<ParkingCollider>("ParkingSpot").transform.position = new Vector3(0, 0, 20);
        Make<Image>("Image", Make("ParkingDistance"));
        // The children are named "Image" and "Text" so they can be reached with FindChild under
        // ParkingDistance and CrashCount.
        Make<Text>("Text", Make("CrashCount"));
        Make<Image>("Damage").enabled = false;
        Make<Image>("ReverseParkingSign").enabled = false;
        RParkingBlinker reverseZone = Contact<RParkingBlinker>("ReverseZone");
        // The dialog is a child of the zone and starts hidden.
        reverseZone.reverseDialogue = Make("ReverseDialogue", reverseZone.gameObject, false);
        ParkingFloorBlinker floors = Make<ParkingFloorBlinker>("FloorBlinker");
        // Each floor icon is an Image whose enabled state a blinking script can toggle.
        floors.BasementFloorDia = Make<Image>("Basement").gameObject;
        floors.SecFloorDia = Make<Image>("2ndFloor").gameObject;
        floors.thirdFloorDia = Make<Image>("3rdFloor").gameObject;
        floors.forthFloorDia = Make<Image>("4thFloor").gameObject;
        Contact<IndicatorCollider>("Waypoint");
        // The wall has only a Collider and this tag, spelt as the scripts compare it.
        Make<Collider>("Wall").gameObject.tag = "Enviornment";

        GameObject traffic = Make("TrafficCar");
        traffic.AddComponent<splineMove>().speed = 2;
        // The sensor is a child of the moving car. It has its own Collider, its script and an
        // Animator that a script can switch off.
        Contact<MovingCarsCollider>("TrafficSensor", traffic).gameObject.AddComponent<Animator>();
        GameObject walker = Contact<MovingHumanCollider>("Walker").gameObject;
        walker.tag = "Human";
        // Speed 2 is the value the walker and the traffic car return to when they move on.
        walker.AddComponent<splineMove>().speed = 2;
        walker.AddComponent<Animation>();
    }
}
