// The scenes that the game's scripts sit in, built as the inspector set them, and the physics
// event that the scripts hear. The example and the tests both open their levels here.
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using SWS;

public static class Scenes
{
    // build order, as Application.LoadLevel counts
    public static readonly string[] levels = { "Main Menu", "Level Select", "Bus Selection", "Level" };

    // starts from nothing saved and opens the level, running its first frame
    public static void Open(string level)
    {
        // PlayerPrefs is static, so deleting everything gives each run or test no saved cash,
        // flags or chosen bus.
        PlayerPrefs.DeleteAll();
        // These four statics survive level loads, so a pause, a cleared ad or a spent timer from
        // before would leak in. They are reset before the level is built.
        Time.timeScale = 1;
        AudioListener.pause = false;
        Advertisement.ready = true;
        BusStopManager.timer = 0;
        // Application.LoadLevel(int) maps an index through levels, and LoadLevel(string) calls
        // build to create the objects.
        Engine.levels = levels;
        Engine.build = Build;
        Application.LoadLevel(level);
        // On a behaviour's first frame, Engine.Frame calls OnEnable, Start and then Update.
        Engine.Frame();
    }

    public static void Frames(int count)
    {
        // A count of zero or less runs no frames.
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    // a collider tagged tag enters the traffic vehicle's trigger
    public static void Hit(string tag)
    {
        // The new tagged object with its BoxCollider stays in the scene after the call.
        var other = new GameObject(tag) { tag = tag }.AddComponent<BoxCollider>();
        // This needs an active VehicleControl. SendMessage calls OnTriggerEnter, private or
        // public, on every component of the vehicle's object.
        Object.FindObjectOfType<VehicleControl>().gameObject.SendMessage("OnTriggerEnter", other);
    }

    static void Build(string level)
    {
        // Application.LoadLevel calls this with the level's name. Scenes without a builder here
        // only log that name.
        if (level == "Bus Selection") BusSelection();
        else if (level == "Level") Level();
        else Debug.Log(level); // its scripts are not in this code
    }

    static void BusSelection()
    {
        var selection = new GameObject("Bus Selection").AddComponent<SelectionOfBus>();
        // There is one entry per bus, and an index means the same bus in all three arrays. Index 1
        // holds "Bus1", "Specification1" and "Price1", so tests can tell which bus is shown.
        selection.busArray = new GameObject[4];
        selection.SpecificationImg = new Texture[4];
        selection.busPriceImages = new Texture[4];
        for (int i = 0; i < 4; i++)
        {
            // The bus objects act as prefabs, so Instantiate names a clone after them, for example
            // "Bus0(Clone)".
            selection.busArray[i] = new GameObject("Bus" + i);
            selection.SpecificationImg[i] = new Texture { name = "Specification" + i };
            selection.busPriceImages[i] = new Texture { name = "Price" + i };
        }
        selection.SpecificationObj = UI<RawImage>("Specification").gameObject;
        selection.costOfBus = UI<RawImage>("Cost Of Bus");
        selection.BusSpawnPoint = new GameObject("Bus Spawn Point");
        selection.busAmountSprite = UI<RawImage>("Bus Amount");
        selection.loadingScene = UI<RawImage>("Loading");
        selection.lockScreen = UI<Image>("Lock Screen");
        selection.playingButton = UI<Button>("Play");
        selection.playingButton.gameObject.AddComponent<RawImage>();
        selection.buttonForPurches = UI<Button>("Purchase");
        selection.buttonForPurches.gameObject.AddComponent<RawImage>();
        selection.presentCash = UI<Text>("Cash");
        selection.busPrice = UI<Text>("Bus Price");
        // With admob set, opening this scene logs an interstitial ad shown and then one requested,
        // as ShowAdTests expects.
        new GameObject("Ad").AddComponent<ShowAd>().admob = true;
    }

    static void Level()
    {
        var timer = new GameObject("Timer").AddComponent<TimerCalculation>();
        timer.collectCash = UI<Text>("Cash");
        timer.noFuel = UI<Text>("No Fuel");
        timer.OutOfTime = UI<Text>("Out Of Time");
        timer.notEnoughMoney = UI<RawImage>("Not Enough Money");
        timer.allowPassenger = UI<Button>("Allow Passenger");
        // Off builds these objects inactive. FindObjectOfType skips components on inactive
        // objects.
        timer.GameOverPopUp = Off("Game Over PopUp");
        var screens = new GameObject("Screens").AddComponent<replayGame>();
        screens.gameUi = new GameObject("Game UI");
        screens.PausePanel = Off("Pause Panel");
        screens.GameOverpanel = Off("Game Over Panel");
        screens.gameComplete = Off("Game Complete");
        screens.map = new GameObject("Minimap");
        new GameObject("Bus Stops").AddComponent<BusStopManager>();
        // The camera starts disabled, so Frame skips it. Enabling it before it has started leaves
        // the OnEnable and Start calls to the next Frame.
        new GameObject("Camera").AddComponent<CameraShake>().enabled = false;
        var car = new GameObject("Traffic Vehicle");
        var vehicle = car.AddComponent<VehicleControl>();
        car.AddComponent<Rigidbody>();
        // The agent sits on the same object as navMove because Stop finds it with GetComponent.
        car.AddComponent<NavMeshAgent>();
        vehicle.VehicleMove = car.AddComponent<navMove>();
        // DestroyItem removes this component at the close of a frame, and a test checks that it is
        // gone after an explosion.
        car.AddComponent<bl_MiniMapItem>();
        vehicle.fL = new GameObject("Front Left Wheel").transform;
        vehicle.fR = new GameObject("Front Right Wheel").transform;
        vehicle.bL = new GameObject("Back Left Wheel").transform;
        vehicle.bR = new GameObject("Back Right Wheel").transform;
        vehicle.explosions = Off("Explosions");
        vehicle.Car = new GameObject("Car");
        vehicle.DestroyedVehicle = Off("Destroyed Vehicle");
        vehicle.explosionAudio = car.AddComponent<AudioSource>();
        vehicle.explosionAudio.enabled = false;
        // With the unity flag set, this scene logs "Unity ad shown" when Advertisement.ready is
        // true.
        new GameObject("Ad").AddComponent<ShowAd>().unity = true;
    }

    /// <summary>
    /// This makes a new active object with the given name and a single component of type T.
    /// </summary>
    static T UI<T>(string name) where T : Component, new() { return new GameObject(name).AddComponent<T>(); }

    static GameObject Off(string name)
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }
}
