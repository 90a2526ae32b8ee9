// The scenes that the scripts load by name, each built in code as Unity would load it: just the
// objects and fields that the scripts look up, named plainly, no art.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Engine.Load runs each builder with Engine.building set, and AwakeTree returns at once while it
/// is set, so nothing built here is awoken until the whole scene exists and Load wakes the active
/// roots.
/// </summary>
static class Scenes
{
    public static void Register()
    {
        // An empty builder: loading "Main Menu" leaves the scene with no objects.
        Engine.AddScene("Main Menu", () => { });
        Engine.AddScene("Mission Selection", MissionSelection);
        Engine.AddScene("GameOver", GameOverScene);
        Action[] missions = { Level1, Level2, Level3, Level4, Level5, Level6, Level7, Level8, Level9 };
        // Twenty level scenes share nine builders in turn: Level1 to Level9 get their own, Level10
        // gets Level1's, and Level20 (i 19, 19 % 9 = 1) gets Level2's.
        for (int i = 0; i < 20; i++)
        {
            Engine.AddScene("Level" + (i + 1), missions[i % missions.Length]);
        }
        // The "New" overlay is built outside any scene load, and AddResource takes it out of
        // Engine.objects, so a later Load neither marks it destroyed nor clears it.
        GameObject overlay = Obj("New", null, typeof(GUITexture));
        overlay.Get<GUITexture>().enabled = false;
        Engine.AddResource("New", overlay);
    }

    /// <summary>
    /// Every object starts at its parent's origin, or the world origin when parent is null; At
    /// moves it afterwards.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.SetParent(parent?.transform);
        go.transform.localPosition = default;
        return go;
    }

    /// <summary>
    /// Off, At, Tag and Box return the object, so calls chain in one expression.
    /// </summary>
    static GameObject Off(this GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static GameObject At(this GameObject go, float x, float y, float z)
    {
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static GameObject Tag(this GameObject go, string tag)
    {
        go.tag = tag;
        return go;
    }

    /// <summary>
    /// The box has the given size and is centred on the object's position plus any center set
    /// later; when boxes begin to overlap, trigger pairs get OnTriggerEnter and others
    /// OnCollisionEnter.
    /// </summary>
    static GameObject Box(this GameObject go, float x, float y, float z, bool trigger = false)
    {
        Collider box = go.AddComponent<Collider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        return go;
    }

    static T Get<T>(this GameObject go) => go.GetComponent<T>();

    static void MissionSelection()
    {
        Obj("Main Camera", null, typeof(Camera), typeof(AudioSource)).Tag("MainCamera");
        LevelSelection selection = Obj("Level Selection").AddComponent<LevelSelection>();
        // Twenty pages, one per level; each gets a "Level Button" as child 0, and levelButton[i]
        // belongs to pages[i].
        selection.pages = Enumerable.Range(1, 20).Select(i => Obj("Page " + i)).ToArray();
        selection.levelButton = selection.pages.Select(page => Obj("Level Button", page, typeof(Button)).Get<Button>()).ToArray();
        foreach (GameObject page in selection.pages)
        {
            // GetChild(0) is the Level Button made just above, so each Lock is a child of its
            // button; the buttons must exist before this loop.
            Obj("Lock", page.transform.GetChild(0).gameObject);
            Obj("Message", page, typeof(Text)).Get<Text>().text = "Locked";
            // Only the first page starts active; the left arrow starts inactive and the right
            // arrow active.
            page.SetActive(page == selection.pages[0]);
        }
        selection.messages = Enumerable.Range(1, 20).Select(i => "Mission " + i).ToArray();
        selection.leftbtn = Obj("Left Arrow").Off();
        selection.rightbtn = Obj("Right Arrow");
        selection.selectbtn = Obj("Select Button");
        // The exit dialog starts inactive and far to the left, at x -1000.
        selection.exitdlg = Obj("Exit Dialog").At(-1000, 0, 0).Off();
        selection.loading = Obj("Loading");
        Obj("IAS_Handler", null, typeof(GUITexture));
        selection.adsArray = new[] { Obj("Ad 1", null, typeof(GUITexture)).Get<GUITexture>(), Obj("Ad 2", null, typeof(GUITexture)).Get<GUITexture>() };
        // Both ad textures start disabled.
        Array.ForEach(selection.adsArray, ad => ad.enabled = false);
    }

    static void GameOverScene()
    {
        GameOver gameOver = Obj("Game Over").AddComponent<GameOver>();
        // Every button and result panel starts inactive; only the "Game Over" script object and
        // the tagged IAS object are active.
        gameOver.loading = Obj("Loading").Off();
        gameOver.menu = Obj("Menu Button").Off();
        gameOver.restart = Obj("Restart Button").Off();
        gameOver.next = Obj("Next Button").Off();
        gameOver.level_Completed = Obj("Level Completed").Off();
        gameOver.level_Failed = Obj("Level Failed").Off();
        Obj("IAS", null, typeof(GUITexture)).Tag("IAS");
    }

    /// <summary>What every level holds: the HUD, the main camera, the "IAS" overlay and the map.</summary>
    static SceneOneHoodShript Hud(string objective)
    {
        // Each level's camera carries Brightness and RCC_Camera besides Camera and AudioSource,
        // and is tagged MainCamera so Camera.main finds it.
        Obj("Main Camera", null, typeof(Camera), typeof(AudioSource), typeof(Brightness), typeof(RCC_Camera)).Tag("MainCamera");
        // Unlike the Game Over scene's, a level's IAS overlay starts disabled.
        Obj("IAS", null, typeof(GUITexture)).Tag("IAS").Get<GUITexture>().enabled = false;
        GameObject map = Obj("Map", null, typeof(MapCheckerScript)).Tag("Map");
        // The map's only child, "Map View", holds a CanvasGroup.
        Obj("Map View", map, typeof(CanvasGroup));
        GameObject hud = Obj("HUD");
        SceneOneHoodShript h = hud.AddComponent<SceneOneHoodShript>();
        h.pauseMenu = Obj("Pause Menu", hud).Off();
        h.loading = Obj("Loading", hud).Off();
        h.controls = Obj("Controls", hud, typeof(CanvasGroup));
        h.objectiveText = Obj("Objective", hud, typeof(Text), typeof(Typing)).Get<Text>();
        h.message = new[] { objective };
        h.brightnessSlider = Obj("Brightness Slider", hud, typeof(Slider)).Get<Slider>();
        // Three inactive rating panels, "Rate 1" to "Rate 3", each with children Yes (0), No (1)
        // and Question (2), the last holding a Text; they go in order to R1, R2 and R3.
        GameObject[] rating = Enumerable.Range(1, 3).Select(i => Obj("Rate " + i, hud).Off()).ToArray();
        foreach (GameObject panel in rating)
        {
            Obj("Yes", panel);
            Obj("No", panel);
            Obj("Question", panel, typeof(Text));
        }
        (h.R1, h.R2, h.R3) = (rating[0], rating[1], rating[2]);
        h.SkipPanel = Obj("Skip Panel", hud).Off();
        return h;
    }

    /// <summary>A driven vehicle: box, Rigidbody, controller, camera config; optional child 0, then its downward ray.</summary>
    static GameObject Vehicle(string name, Type ray, float x, float z, string firstChild = null, GameObject parent = null)
    {
        // Each vehicle stands at (x, 0, z) with a 3 by 2 by 5 box whose center is raised by 1, so
        // at ground level it spans y 0 to 2.
        GameObject vehicle = Obj(name, parent, typeof(Rigidbody), typeof(RCC_CarControllerV3), typeof(RCC_CameraConfig)).At(x, 0, z).Box(3, 2, 5);
        vehicle.Get<Collider>().center = new Vector3(0, 1, 0);
        if (firstChild != null)
        {
            // The optional first child takes index 0 and pushes Ray to index 1; without it Ray is
            // child 0.
            Obj(firstChild, vehicle);
        }
        // Ray sits at local (0, 1, 0), the middle of the vehicle's box, so Physics.Raycast from
        // there leaves the vehicle's own box out.
        Obj("Ray", vehicle, ray).At(0, 1, 0);
        return vehicle;
    }

    static Transform Marker(string name, GameObject parent, float x, float z, bool active = true)
    {
        // Each marker is tagged with its own name and is a flat 6 by 0.2 by 6 solid box at ground
        // level; a vehicle at x 28 (box 26.5 to 29.5) already overlaps a marker at x 30 (27 to
        // 33).
        GameObject marker = Obj(name, parent).Tag(name).At(x, 0, z).Box(6, 0.2f, 6);
        marker.SetActive(active);
        return marker.transform;
    }

    static void AddDigger(GameObject digger)
    {
        DiggerController controller = digger.AddComponent<DiggerController>();
        // The boom sits 2 up and 2 forward of the digger and the bucket 4 further forward as the
        // boom's child, so turning the boom carries the bucket.
        controller.boom = Obj("Boom", digger).At(0, 2, 2);
        controller.bucket = Obj("Bucket", controller.boom).At(0, 0, 4);
        controller.speed = 30;
    }

    static GameObject VehicleBar(params string[] buttons)
    {
        // The bar sits 140 up and gets one child per name, in argument order, each with Button and
        // Image.
        GameObject bar = Obj("Vehicle Bar", null, typeof(RectTransform)).At(0, 140, 0);
        Array.ForEach(buttons, b => Obj(b, bar, typeof(Button), typeof(Image)));
        return bar;
    }

    /// <summary>
    /// Buttons come back in child order, so index i matches the i-th name given to VehicleBar.
    /// </summary>
    static Button[] Buttons(GameObject bar) => Enumerable.Range(0, bar.transform.childCount).Select(i => bar.transform.GetChild(i).gameObject.Get<Button>()).ToArray();

    static void Level1()
    {
        SceneOneHoodShript hud = Hud("Park the excavator, then the digger");
        hud.controls.SetActive(false);
        SceneOneManager m = Obj("Scene Manager").AddComponent<SceneOneManager>();
        m.vehicleSelectionBar = VehicleBar("Excavator Button", "Digger Button");
        m.vehicleselectionButtons = Buttons(m.vehicleSelectionBar);
        // The second choice, the digger, starts unusable: its Button is disabled and its Image
        // drawn at half alpha.
        m.vehicleselectionButtons[1].enabled = false;
        m.vehicleselectionButtons[1].gameObject.Get<Image>().color = new Color(1, 1, 1, 0.5f);
        m.parkingCircle = Obj("Parking Circle");
        m.controls = hud.controls;
        m.goodJob = Obj("Good Job").Off();
        GameObject digger = Vehicle("Digger", typeof(SceneOneRayCastController), 10, 0);
        AddDigger(digger);
        (digger.Get<RCC_CameraConfig>().distance, digger.Get<RCC_CameraConfig>().height) = (7, 3);
        // vehicles follows the bar order: index 0 the excavator at the origin, index 1 the digger
        // at x 10.
        m.vehicles = new[] { Vehicle("Excavator", typeof(SceneOneRayCastController), 0, 0).transform, digger.transform };
        GameObject points = Obj("Parking Points").Tag("Parking Points");
        // Both markers start inactive, Parking at x 30 and ParkingFinal at x -30, under a parent
        // tagged "Parking Points".
        Marker("Parking", points, 30, 0, false);
        Marker("ParkingFinal", points, -30, 0, false);
    }

    static void Level2()
    {
        SceneOneHoodShript hud = Hud("Bring the machines, then park the digger and the excavator");
        hud.controls.SetActive(false);
        SceneTwoManager m = Obj("Scene Manager").AddComponent<SceneTwoManager>();
        m.vehicleSelectionBar = VehicleBar("Digger Button", "Excavator Button");
        m.vehicleselectionButtons = Buttons(m.vehicleSelectionBar);
        Image second = m.vehicleselectionButtons[1].gameObject.Get<Image>();
        (second.color, second.raycastTarget) = (new Color(1, 1, 1, 0.5f), false);
        m.parkingCircle = Obj("Parking Circle", null, typeof(Image)).Off();
        // The circle starts hidden and empty, with a "Countdown" Text as its child.
        m.parkingCircle.Get<Image>().fillAmount = 0;
        Obj("Countdown", m.parkingCircle, typeof(Text));
        m.controls = hud.controls;
        m.pathces = Obj("Patches");
        // The trailer's children are Cargo (0), Ray (1) and, added below, Original Vehicles (2).
        GameObject trailer = Vehicle("Trailer", typeof(SceneTwoRayCastController), 0, 0, "Cargo");
        trailer.Get<RCC_CarControllerV3>().canControl = true;
        GameObject cargo = trailer.transform.GetChild(0).gameObject;
        cargo.AddComponent<Rigidbody>();
        Obj("Cargo Model", cargo);
        // The digger and excavator live under this inactive child of the trailer, so they stay
        // hidden until it is switched on.
        m.origionalvehicles = Obj("Original Vehicles", trailer).Off();
        // The loop fills slots 1 and 2: the digger at local x 4, the excavator at local x 8.
        m.vehicles = new[] { trailer.transform, null, null };
        for (int i = 1; i < 3; i++)
        {
            GameObject vehicle = Vehicle(i == 1 ? "Digger" : "Excavator", typeof(SceneTwoRayCastController), 4 * i, 0, "Arrow", m.origionalvehicles);
            // Each carried machine is frozen with its controller disabled, and has an "Arrow" as
            // child 0 ahead of its Ray.
            vehicle.Get<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            vehicle.Get<RCC_CarControllerV3>().enabled = false;
            m.vehicles[i] = vehicle.transform;
        }
        GameObject points = Obj("Parking Points").Tag("Parking Points");
        // Only ParkingFinal, at x 30, starts active; Parking and Parking Excavator at x -30 start
        // hidden.
        Marker("ParkingFinal", points, 30, 0);
        Marker("Parking", points, -30, 0, false);
        Marker("Parking Excavator", points, -30, 20, false);
    }

    /// <summary>A forklift with its lifter and "Fork", a fork detector, a target, and three "Rod" loads.</summary>
    static GameObject Forklift(Type forkDetector, Type target)
    {
        GameObject forklift = Obj("Forklift");
        ForkLiftController controller = forklift.AddComponent<ForkLiftController>();
        // Lifter sits 2 forward of the forklift and Fork 1 further, so Fork starts at z 3 with a
        // flat 2 by 0.2 by 2 solid box.
        controller.lifter = Obj("Lifter", forklift).At(0, 0, 2);
        controller.speed = 1;
        Obj("Fork", controller.lifter).Tag("Fork").At(0, 0, 1).Box(2, 0.2f, 2);
        // The detector and the target are trigger boxes at z 20 and z 40; their script types come
        // from the caller.
        Obj("Fork Detector", null, forkDetector).At(0, 0, 20).Box(4, 4, 4, true);
        Obj("Target", null, target).At(0, 0, 40).Box(4, 4, 4, true);
        for (int i = 1; i <= 3; i++)
        {
            // Three rods tagged "Rod" lie at x 13, 16 and 19, each a 0.5 by 0.5 by 4 solid box.
            Obj("Rod" + i).Tag("Rod").At(10 + 3 * i, 0, 0).Box(0.5f, 0.5f, 4);
        }
        GameObject parkings = Obj("Parkings");
        // Parking 1 to 3 are stacked at heights 1, 2 and 3 over the target's spot at z 40, all
        // inactive; their parent is returned.
        Enumerable.Range(1, 3).ToList().ForEach(i => Obj("Parking " + i, parkings).At(0, i, 40).Off());
        return parkings;
    }

    static void Level3()
    {
        Hud("Stack three rods on the target with the forklift");
        SceneThreeManager m = Obj("Scene Manager").AddComponent<SceneThreeManager>();
        m.parkings_Parent = Forklift(typeof(MissionThreeForkDetector), typeof(TriggerDetector));
        // The Good Job image stays active but sits at x -1000.
        m.goodJobImage = Obj("Good Job").At(-1000, 0, 0);
    }

    static void Level4()
    {
        Hud("Drive the crane to the parking");
        GameObject crane = Obj("Crane");
        CraneControlsController c = crane.AddComponent<CraneControlsController>();
        c.cab = Obj("Cab", crane).At(0, 2, 0);
        c.boom = Obj("Boom", c.cab).At(0, 1, 1);
        c.dipper = Obj("Dipper", c.boom).At(0, 0, 6);
        // The parts nest cab, boom, dipper, bucket, so each one moves with those above it.
        c.bucket = Obj("Bucket", c.dipper).At(0, 0, 4);
        (c.speed, c.inputValue) = (30, 0.25f);
        // Level4 and Level6 both use SceneFourRayCastController, and neither machine has a box or
        // Rigidbody of its own.
        Obj("Ray", crane, typeof(SceneFourRayCastController)).At(0, 1, 0);
        Marker("ParkingFinal", null, 20, 0);
    }

    static void Level5()
    {
        Hud("Place three loads with the forklift, following the arrow");
        MissionFiveManager m = Obj("Scene Manager").AddComponent<MissionFiveManager>();
        m.parkings_Parent = Forklift(typeof(MissionFiveForkDetector), typeof(ParkingsTriggerDetector));
        m.goodJobImage = Obj("Good Job").At(-1000, 0, 0);
        m.arrow = Obj("Arrow", null, typeof(TargetFollow)).At(0, 3, 0).Off();
        // GetChild(2 - i) reverses the order, so the targets run Parking 3, Parking 2, Parking 1.
        m.arrow.Get<TargetFollow>().targets = Enumerable.Range(0, 3).Select(i => m.parkings_Parent.transform.GetChild(2 - i)).ToArray();
        // GameObject.Find must come after the Forklift call above, which creates the active
        // "Forklift" object it looks up.
        Obj("Pointer", null, typeof(PointTarget)).At(0, 5, -10).Get<PointTarget>().target = GameObject.Find("Forklift").transform;
    }

    static void Level6()
    {
        Hud("Drive the container lifter to the parking");
        GameObject lifter = Obj("Container Lifter");
        ContainerLifterController c = lifter.AddComponent<ContainerLifterController>();
        c.boom = Obj("Boom", lifter);
        c.bucket = Obj("Bucket", c.boom);
        // Arm1 sits 10 along x from the boom and Arm2 5 further; Arm3, Roop and Megnat chain under
        // them at their parents' origins.
        c.arm1 = Obj("Arm1", c.boom).At(10, 0, 0);
        c.arm2 = Obj("Arm2", c.arm1).At(5, 0, 0);
        c.arm3 = Obj("Arm3", c.arm2);
        // The jack hangs off the lifter itself at height 1.7, not off the boom.
        c.jack = Obj("Jack", lifter).At(0, 1.7f, 0);
        c.roop = Obj("Roop", c.arm3);
        c.megnat = Obj("Megnat", c.roop);
        (c.speed, c.speed1) = (3, 20);
        Obj("Ray", lifter, typeof(SceneFourRayCastController)).At(0, 1, 0);
        Marker("ParkingFinal", null, 20, 0);
    }

    static void Level7()
    {
        Hud("Load the truck twice with the digger");
        MissionSevenManager m = Obj("Scene Manager").AddComponent<MissionSevenManager>();
        GameObject digger = Obj("Digger");
        AddDigger(digger);
        // This digger has no vehicle body: its bucket gets a 2 by 2 by 2 solid box and
        // BucketDetector, and carries the hidden "Bucket Pile" as a child.
        GameObject bucket = digger.Get<DiggerController>().bucket.Box(2, 2, 2);
        bucket.AddComponent<BucketDetector>();
        m.bucketPile = Obj("Bucket Pile", bucket).Off();
        // The pile detector at x 10 starts active and the truck detector at x -10 inactive; both
        // are trigger boxes.
        m.pileDetector = Obj("Pile").Tag("BucketDetector").At(10, 0, 0).Box(4, 4, 4, true);
        m.truckDetector = Obj("Truck").Tag("TruckDetector").At(-10, 0, 0).Box(4, 4, 4, true).Off();
        m.truckPiles = new[] { Obj("Truck Pile 1").Off(), Obj("Truck Pile 2").Off() };
        m.goodJob = Obj("Good Job").Off();
        m.missionComplete = Obj("Mission Complete").Off();
    }

    /// <summary>A dump truck: child 0 its ray, child 1 the tipper whose child 0 is the gate.</summary>
    static void DumpTruck()
    {
        GameObject truck = Obj("Dump Truck", null, typeof(Rigidbody));
        // The ray script holds the mission-complete panel, a separate inactive root, and a speed
        // of 20.
        RayCastControllerM8 ray = Obj("Ray", truck).At(0, 1, 0).AddComponent<RayCastControllerM8>();
        (ray.missionComplete, ray.speed) = (Obj("Mission Complete").Off(), 20);
        // Tipper is child 1 of the truck, 2 up and 2 back, with Gate as its child 0.
        Obj("Gate", Obj("Tipper", truck).At(0, 2, -2));
        // Unlike the Parking markers in Level1 and Level2, this one starts active, at x 20.
        Marker("Parking", null, 20, 0);
    }

    static void Level8()
    {
        Hud("Park the dump truck to tip its load");
        DumpTruck();
    }

    static void Level9()
    {
        Hud("Tip five stones into the pit, none on the floors");
        MissionNineManager m = Obj("Scene Manager").AddComponent<MissionNineManager>();
        // Two trigger floors at x -20 and x -30, each 6 by 1 by 6.
        m.floors = new[] { -20, -30 }.Select(x => Obj("Floor", null, typeof(MissionNineTriggerDetector)).At(x, 0, 0).Box(6, 1, 6, true)).ToArray();
        Obj("Stone Detector", null, typeof(MissionNineStoneDetector)).At(40, 0, 0).Box(6, 4, 6, true);
        for (int i = 1; i <= 6; i++)
        {
            // Six stones tagged "Stone" hang at y 10 and z 3 to 18, each a unit solid box.
            Obj("Stone" + i).Tag("Stone").At(0, 10, 3 * i).Box(1, 1, 1);
        }
        DumpTruck();
    }
}
