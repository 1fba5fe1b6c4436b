// The build's scenes and prefabs, wired as the Unity editor would wire them; art is a blank placeholder (named clips and materials).
using System.Linq;
using UnityEngine;

public static partial class Player
{
    /// <summary>
    /// Prefabs built with no resource name: these fields are the only handle on them, so they stay
    /// null until Prefabs runs, and the scene builders must not read them before that.
    /// </summary>
    static GameObject shopPanel, confirmationPanel, pickPopUp, signalPopUp, dollar;

    /// <summary>
    /// The object is parented first and its active flag is set while it still has no components, so
    /// an object made inactive here keeps every component added later asleep until something
    /// activates it.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Makes a child object named name carrying one component of type T and returns that component
    /// rather than the object.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component => Obj(name, parent, active: active).AddComponent<T>();

    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// With playOnAwake off, a scene load never starts these sources on its own; with no clip name
    /// the source's clip is null.
    /// </summary>
    static AudioSource Source(GameObject go, string clip = null, bool loop = false)
    {
        var source = go.AddComponent<AudioSource>();
        source.playOnAwake = false;
        source.clip = clip == null ? null : Clip(clip);
        source.loop = loop;
        return source;
    }

    /// <summary>
    /// Root object of a menu scene: it carries a looping menuMusic source, and each builder adds
    /// its controller script to it.
    /// </summary>
    static GameObject Music(string name)
    {
        var go = Obj(name);
        Source(go, "menuMusic", true);
        return go;
    }

    /// <summary>
    /// Each call returns four new materials in the order red, blue, green, yellow, so index 0 is
    /// red and 3 is yellow, and the vehicle selection and gameplay lists never share a material.
    /// </summary>
    static Material[] Colours() => new[] { ("red", new Color(1, 0, 0)), ("blue", new Color(0, 0, 1)), ("green", new Color(0, 1, 0)), ("yellow", new Color(1, 1, 0)) }
        .Select(c => new Material { name = c.Item1, color = c.Item2 }).ToArray();

    /// <summary>
    /// The child must be named body, because GamePlayScene finds each bus's renderer by that name;
    /// its two materials are in the order glass, paint.
    /// </summary>
    static GameObject Body(GameObject vehicle)
    {
        Add<MeshRenderer>("body", vehicle).materials = new[] { new Material { name = "glass" }, new Material { name = "paint" } };
        return vehicle;
    }

    /// <summary>
    /// An unregistered prefab carrying PopUps, reachable only through the returned object.
    /// </summary>
    static GameObject PopUp(string name) => Engine.Prefab(null, () => Obj(name).AddComponent<PopUps>().gameObject);

    /// <summary>
    /// The five prefabs given a name are registered for Resources.Load; the rest are kept only in
    /// the static fields above.
    /// </summary>
    static void Prefabs()
    {
        Engine.Prefab("QuitUI", () => Obj("QuitUI", tag: "QuitUI").AddComponent<QuitUIController>().gameObject);
        Engine.Prefab("Settings", () =>
        {
            var go = Obj("Settings", tag: "Settings");
            Source(go);
            var options = go.AddComponent<OptionsUIController>();
            options.clickClip = Clip("click");
            options.Music = Add<UISprite>("Music", go);
            options.Sound = Add<UISprite>("Sound", go);
            options.slider = Add<UISlider>("Slider", go);
            options.carControl_lbl = Add<UILabel>("Control", go);
            return go;
        });
        Engine.Prefab("PauseUI", () => Obj("PauseUI").AddComponent<BaseUI>().gameObject);
        Engine.Prefab("GameOver", () => Obj("GameOver").AddComponent<GameOverUIController>().gameObject);
        Engine.Prefab("LevelComplete", () =>
        {
            var complete = Obj("LevelComplete").AddComponent<LevelCompleteUi>();
            // The four bonus labels are children of the panel, so Instantiate copies them and
            // remaps these fields to the copies.
            complete.bonus = Add<UILabel>("Bonus", complete.gameObject);
            complete.timeBonus = Add<UILabel>("TimeBonus", complete.gameObject);
            complete.coinBonus = Add<UILabel>("CoinBonus", complete.gameObject);
            complete.totalBonus = Add<UILabel>("TotalBonus", complete.gameObject);
            return complete.gameObject;
        });
        shopPanel = Engine.Prefab(null, () =>
        {
            var go = Obj("ShopPanel");
            Source(go);
            go.AddComponent<ShopPanelUI>();
            return go;
        });
        confirmationPanel = Engine.Prefab(null, () =>
        {
            var go = Obj("ConfirmationPanel");
            Source(go);
            var panel = go.AddComponent<ConfirmationPanel>();
            panel.buyBtn = Obj("Buy", go);
            panel.shopBtn = Obj("Shop", go);
            // The not-enough-coins label starts inactive with its text already set; the Buy and
            // Shop objects carry nothing but their transform.
            var label = Add<UILabel>("NotEnoughCoins", go, false);
            label.text = "Not enough coins";
            panel.NotEnoughCoinsLbl = label.gameObject;
            return go;
        });
        pickPopUp = PopUp("PickPopUp");
        signalPopUp = PopUp("SignalPopUp");
        dollar = Engine.Prefab(null, () =>
        {
            var go = Obj("Dollar");
            go.AddComponent<UILabel>();
            go.AddComponent<DestroyDollar>();
            return go;
        });
    }

    static void MainMenu()
    {
        // The AdManager is built anew on each load of the menu, while the objects below are built
        // only once.
        var ads = Obj("AdManager", tag: "Admob");
        ads.AddComponent<GoogleMobileAdsImplement>();
        // The analytics and billing objects survive later loads through DontDestroyOnLoad, so this
        // tag check keeps a return to the menu from adding a second IAB object.
        if (GameObject.FindWithTag("IAB") == null)
        {
            Object.DontDestroyOnLoad(Add<GoogleAnalyticsV3>("GoogleAnalytics"));
            Object.DontDestroyOnLoad(Obj("IAB", tag: "IAB").AddComponent<OpenIABTest>());
        }
        var menu = Music("MainMenu").AddComponent<MainMenuUiController>();
        menu.adssObj = ads;
        menu.clickClip = Clip("click");
        // The watch-video button gets a collider and a Background sprite child; the awarded panel
        // below starts inactive.
        menu.watchvideoBtn = Obj("WatchVideo", menu.gameObject);
        menu.watchvideoBtn.AddComponent<BoxCollider>();
        Add<UISprite>("Background", menu.watchvideoBtn);
        menu.AwradedPanel = Add<AwardedVideo>("AwardedPanel", menu.gameObject, false).gameObject;
    }

    static void MissionSelection()
    {
        Music("MissionSelection").AddComponent<MissionSelectionUIController>().clickClip = Clip("click");
    }

    static void VehicleSelection()
    {
        var root = Music("VehicleSelection");
        var selection = root.AddComponent<global::VehicleSelection>();
        selection.clickClip = Clip("click");
        // Parent holds the 2D interface (coins, colour panel, lock panel) and Parent_3d the three
        // vehicle models.
        selection.Parent = Obj("Parent", root);
        selection.totalCoinsLbl = Add<UILabel>("Coins", selection.Parent);
        selection.Color_Panel = Obj("Color_Panel", selection.Parent);
        selection.LockPanel = Obj("LockPanel", selection.Parent);
        // The price label sits at LockPanel/Price/VehiclePrice and is wired to no field.
        Add<UILabel>("VehiclePrice", Obj("Price", selection.LockPanel));
        selection.Parent_3d = Obj("Parent_3d", root);
        selection.vehiclesList = Enumerable.Range(0, 3).Select(i => Body(Add<VehicleRotation>("Vehicle" + i, selection.Parent_3d).gameObject)).ToArray();
        selection.vehicleColorList = Colours();
        selection.ShopPrefab = shopPanel;
        selection.ConfirmationPrefab = confirmationPanel;
    }

    static void LevelSelection()
    {
        var root = Music("LevelSelection");
        var levels = root.AddComponent<LevelUIController>();
        levels.clickClip = Clip("click");
        levels.loadingPanel = Obj("Loading", root, active: false);
        levels.descContr = Add<DescriptionUiController>("Description", root, false);
        levels.descContr.heading = Add<UILabel>("Heading", levels.descContr.gameObject);
        levels.descContr.details = Add<UILabel>("Details", levels.descContr.gameObject);
        // Ten stages, Level1 to Level10, each with levelNo equal to the number in its name, a Lock
        // sprite named lock and a collider that starts disabled, so a contact with a stage fails
        // until something enables it.
        levels.stagesArray = Enumerable.Range(1, 10).Select(n =>
        {
            var stage = Add<LevelClick>("Level" + n, root);
            stage.levelNo = n;
            stage.lockImage = Add<UISprite>("Lock", stage.gameObject);
            stage.lockImage.spriteName = "lock";
            stage.gameObject.AddComponent<BoxCollider>().enabled = false;
            return stage.gameObject;
        }).ToArray();
    }

    static void GamePlayScene()
    {
        var game = Obj("GameManager");
        Source(game);
        game.AddComponent<GameManager>().clickClip = Clip("click");

        var places = Obj("Places").AddComponent<PositionManager>();
        // Customer i sits at x = 10i on z = 0, so Customer3 is at (30, 0, 0); start places lie on
        // z = -50 and drop places on z = 50, each spaced 10 apart on x from 0.
        places.Customer_PositionList = Enumerable.Range(0, 10).Select(i => Place("Customer" + i, places.gameObject, i * 10, 0)).ToArray();
        places.Car_PositionList = Enumerable.Range(0, 3).Select(i => Place("Start" + i, places.gameObject, i * 10, -50)).ToArray();
        places.CustomerDestination_PositionList = Enumerable.Range(0, 5).Select(i => Place("Drop" + i, places.gameObject, i * 10, 50)).ToArray();

        // All four cameras carry the MainCamera tag, but only MainCamera itself starts enabled,
        // and each has its own audio source.
        var cameras = new[] { "MainCamera", "Camera1", "Camera2", "Camera3" }.Select(name => Add<Camera>(name, null)).ToArray();
        foreach (var camera in cameras)
        {
            camera.gameObject.tag = "MainCamera";
            Source(camera.gameObject);
            camera.enabled = camera == cameras[0];
        }
        cameras[0].gameObject.AddComponent<CamTest>().val = 1.5f;

        var ui = Obj("UI");
        Source(ui);
        var manager = ui.AddComponent<UIManager>();
        // 120 seconds of scaled time; at Engine's fixed 1/60 s per frame that is about 7200
        // frames, so "wait 120" at normal speed runs the level out.
        manager.timer = 120;
        manager.doorCloseClip = Clip("doorClose");
        // The minimap camera is a root object outside the cameras array, so it carries no
        // MainCamera tag.
        manager.miniMapCam = Add<Camera>("MiniMapCamera");
        manager.ShopPrefab = shopPanel;
        manager.PickPopUpPrefab = pickPopUp;
        manager.SignalPopUpPrefab = signalPopUp;
        manager.DollarPrefab = dollar;
        manager.SignalsMsg_Panel = Obj("SignalsMsg_Panel", ui);
        Add<CarControlSettings>("CarControlSettings", ui);
        var timerBar = Obj("TimerBar", ui);
        var controls = ui.AddComponent<UIController>();
        controls.CamPanel = cameras.Select(c => c.gameObject).ToArray();
        controls.busHornClip = Clip("horn");
        controls.indecatorClip = Clip("indicator");

        // The helicopter starts inactive with a collider, a rigidbody, two rotor children and
        // inactive debris and fire children, and every bus's HeliController points at it.
        var heli = Obj("Heli", active: false);
        heli.AddComponent<BoxCollider>();
        heli.AddComponent<Rigidbody>();
        Source(heli);
        var crash = heli.AddComponent<RandomForce>();
        crash.rotor = Obj("Rotor", heli);
        crash.rotor2 = Obj("Rotor2", heli);
        crash.destroyerParticle = Obj("Debris", heli, active: false);
        crash.fireParticle = Obj("HeliFire", heli, active: false);
        crash.blast = Clip("blast");

        var vehicles = Obj("Vehicles").AddComponent<VehicleController>();
        controls.vehicleParent = vehicles.gameObject;
        // Three buses, Bus0 to Bus2, tagged Vehicle, all inactive and with their CarControllerV2
        // disabled; each has two doors, inactive indicator lights and a body, and all share the
        // one timer bar.
        vehicles.vehicleList = Enumerable.Range(0, 3).Select(i =>
        {
            var bus = Obj("Bus" + i, vehicles.gameObject, "Vehicle", false);
            bus.AddComponent<BoxCollider>();
            Source(bus);
            Body(bus);
            bus.AddComponent<CarControllerV2>().enabled = false;
            bus.AddComponent<HeliController>().HeliObj = heli;
            var car = bus.AddComponent<CarCollisionController>();
            car.coinClip = Clip("coin");
            car.TimerBar = timerBar;
            car.RightDoor = Add<TweenRotation>("RightDoor", bus);
            car.LeftDoor = Add<TweenRotation>("LeftDoor", bus);
            car.rightLight = Obj("RightLight", bus, active: false);
            car.leftLight = Obj("LeftLight", bus, active: false);
            return bus;
        }).ToArray();
        // The bodies are looked up in vehicleList order, so entry i is Bus i's body.
        vehicles.vehicleBodyColorList = vehicles.vehicleList.Select(bus => bus.transform.FindChild("body").gameObject).ToArray();
        vehicles.vehicleColorList = Colours();

        // One object per gameplay tag, each with a collider for contacts; the Heli tag's object is
        // named HeliZone so the name Heli still finds only the helicopter.
        Add<BoxCollider>("Destination").gameObject.AddComponent<DestinationController>();
        foreach (var tag in new[] { "TrafficCar", "Building", "Coin", "Heli", "Ground" })
            Obj(tag == "Heli" ? "HeliZone" : tag, tag: tag).AddComponent<BoxCollider>();
        GameObject.FindWithTag("TrafficCar").AddComponent<hoMove>().speed = 5;

        var signals = Obj("Signals").AddComponent<SignalsController>();
        // Each of the three signals starts with its Red child active and its Green child inactive.
        signals.SignalList = Enumerable.Range(0, 3).Select(i =>
        {
            var signal = Obj("Signal" + i, signals.gameObject);
            signal.AddComponent<BoxCollider>();
            signal.AddComponent<SignalOnOff>();
            Obj("Red", signal);
            Obj("Green", signal, active: false);
            return signal;
        }).ToArray();

        var light = Add<Light>("StreetLight");
        light.intensity = 0.19f;
        light.gameObject.AddComponent<PingPong>();
        var hose = Obj("Hose").AddComponent<HoseController>();
        hose.emiiters = new[] { Add<ParticleEmitter>("Spray0", hose.gameObject), Add<ParticleEmitter>("Spray1", hose.gameObject) };
        var fire = Obj("Fire").AddComponent<LevelMetaGamePlay>();
        // Three fire systems, with only Fire0 active at the start.
        fire.particles = Enumerable.Range(0, 3).Select(i => Add<ParticleSystem>("Fire" + i, fire.gameObject, i == 0)).ToArray();
        fire.firstcamTransform = cameras[0].transform;
        fire.target = vehicles.transform;
        Source(Obj("Ambient"), "ambient", true).gameObject.AddComponent<AudioOnOff>();
        Source(Obj("GameMusic"), "gameMusic", true).gameObject.AddComponent<Sound>();
    }

    static Transform Place(string name, GameObject parent, float x, float z)
    {
        var place = Obj(name, parent).transform;
        place.localPosition = new Vector3(x, 0, z);
        return place;
    }
}
