// The engine's part for the game: the build list, the Adventure Creator menus, each scene's objects
// as its scripts look them up or have them assigned in the editor (blank art), and the player's
// input commands. The game's own scripts do the rest.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AC;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Length of one simulated frame in seconds, one thirtieth. Run, Drag and Do advance time only
    /// in steps of this size.
    /// </summary>
    public const float FrameTime = 1f / 30f;

    /// <summary>
    /// Position in this list is the build index. LoadScene(0) opens mainMenu, and
    /// destinationSceneIndex 1 and 2 in the switch actions below mean Scene1-B and Scene1-C.
    /// </summary>
    public static readonly string[] BuildList =
    {
        "mainMenu", "Scene1-B", "Scene1-C", "transition", "Scene2", "Scene3A-Hallway", "introWorld",
        "Scene3B-LivingRoom", "Scene3C-Kitchen", "computer", "Scene3D-BedRoom", "SceneEnd", "afterCredits",
        "directorsCut", "donations", "DCScene2", "DCSceneBed", "DCSceneKit"
    };

    /// <summary>
    /// Names of the objects each scene's scripts expect, keyed by scene name. GameScene makes one
    /// object per name and places them left to right in this order. It decides from the name alone
    /// which objects become hotspots, music sources or interactions.
    /// </summary>
    private static readonly Dictionary<string, string[]> sceneParts = new Dictionary<string, string[]>
    {
        { "Scene1-B", new[] { "bucketSpot", "bucket", "sidingSpot", "bentsiding", "toSceneC", "BackgroundSound1", "Squirrel", "ventSpot" } },
        { "Scene1-C", new[] { "seesaw", "stumpSpot", "bucketSpot", "seesawSpot", "rockSpot", "rock", "squirrelSpot", "bushSpot", "birdhouse0001", "birdhouse0002", "toSceneB" } },
        { "Scene2", new[] { "brother", "gutSpot", "BackgroundSound", "lightsOff", "fusebreaker", "fusebreaker (2)", "dryerSpot: AfterUse", "dryerSpot", "door" } },
        { "Scene3A-Hallway", new[] { "CLOSET0001", "BackgroundSound2", "hallway", "Kelly", "Stacey", "paintcan", "closetSpot", "hatSpot", "hat", "arrow" } },
        { "Scene3B-LivingRoom", new[] { "chipSpot", "chips", "LIVINGROOM", "hatSpot", "hat", "computerSpot", "door" } },
        { "Scene3C-Kitchen", new[] { "plateSpot", "openpantry", "tableSpot", "nachoSpot", "Nachos", "Stacey", "Kelly", "door" } },
        { "computer", new[] { "homeSpot: Use", "kellySpot: Use", "staceySpot: Use", "kellySpot", "staceySpot", "THUMBS0001 (0) ON", "THUMBS0002 (0) ON", "THUMBS0001 (1) ON", "THUMBS0002 (1) ON", "backSpot" } },
        { "Scene3D-BedRoom", new[] { "thoughtbubblesKelly", "thoughtbubblesStacey" } },
        { "introWorld", new[] { "Sister" } },
        { "SceneEnd", new[] { "endSpot" } },
        { "DCScene2", new[] { "sinkSpot", "sockSpot", "ironSpot", "socketSpot", "iron", "brother", "broSpot", "overFlow" } },
        { "DCSceneBed", new[] { "mirrorSpot", "necklaceSpot", "teddySpot", "teddySpot (1)", "drawerSpot", "stoolSpot", "teddbear", "mirror", "necklace" } },
        { "DCSceneKit", new[] { "plateSpot", "windexSpot", "windex", "bleach", "ovenSpot" } },
    };

    /// <summary>
    /// Extra animator parameters on each film panel, and also the names that HotspotActions selects
    /// onto the film strip.
    /// </summary>
    private static readonly string[] inventory =
    {
        "Scene1B-Inventory0003", "Scene1B-Inventory0004", "Scene1C-inventory0001", "Scene1C-inventory0004",
        "Scene1C-inventory0005", "Scene1C-inventory0006", "Inventory0013", "Inventory0014", "Inventory0016"
    };

    /// <summary>
    /// Used as both the clip names and the parameter names of the cutscene overlay's animator.
    /// </summary>
    private static readonly string[] cutscenes =
    {
        "BucketonStump", "SidingonBucket", "RockonSeesaw", "BadTracking", "Rewind", "Play", "BadTrack"
    };

    /// <summary>
    /// Clip names for each gameplay scene's sound-effect controller; each clip is made one second
    /// long.
    /// </summary>
    private static readonly string[] sounds =
    {
        "Pop", "Tape Stop", "bucketDrop", "sidingBent", "metalHit", "DoorOpen", "pillowBrush", "elecZap"
    };

    /// <summary>Starts the engine: the build list, the game's menus, and the main menu loaded.</summary>
    public static void Boot(string persistentDataPath)
    {
        // Set before anything else, because SaveLoad builds its save path from persistentDataPath.
        Application.persistentDataPath = persistentDataPath;
        // Reset first so a second Boot starts from an empty host. The build list and Build, the
        // method that fills each loaded scene, are then handed over before any scene loads.
        Host.Reset();
        Host.scenes = BuildList;
        Host.buildScene = Build;
        // Cleared so that booting twice does not register each menu twice.
        PlayerMenus.menus.Clear();
        AddMenu("TheVisitor_InGame(Pause)", "Pause");
        // Four settings menus, TheVisitor_SettingsMenu1 to 4, each with the same four buttons.
        for (int i = 1; i <= 4; i++) AddMenu("TheVisitor_SettingsMenu" + i, "Music", "SFX", "ReturnToMainMenu", "CloseSettings");
        // One in-game menu per hint count (0, 1, 2, 3 and Unlimited), each with a single
        // HintsButton.
        foreach (string count in new[] { "0", "1", "2", "3", "Unlimited" }) AddMenu("TheVisitor_InGame(" + count + "Hints)", "HintsButton");
        AddMenu("TheVisitor_HintsMenu1", "3Hints", "UnlimitedHints", "X");
        AddMenu("TheVisitor_AdRemovalMenu1", "AdRemoval", "X");
        // Build index 0 is mainMenu. The one frame after it runs before Main adds its half second.
        SceneManager.LoadScene(0);
        Run(FrameTime);
    }

    public static void Run(float seconds)
    {
        // The small margin keeps rounding in the running float sum from adding a frame. Run(0.5)
        // steps t through 0, 1/30 and so on up to 14/30, then stops at 15/30, giving 15 frames. A
        // zero or negative time runs no frames.
        for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Host.Frame(FrameTime);
    }

    /// <summary>Carries out one input command; false on quit.</summary>
    public static bool Do(string command)
    {
        // The split is at the first space only, so rest keeps every later word. For example,
        // "slide Music 0.5" gives the command slide and the rest "Music 0.5". An empty command
        // gives words[0] as an empty string and falls through to Unknown command.
        string[] words = command.Trim().Split(new[] { ' ' }, 2);
        string rest = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            // The only case that returns false, which ends Main's read loop.
            case "quit":
                return false;
            // Returns straight after its own frames, without the five settle frames below. A
            // non-numeric argument makes float.Parse throw.
            case "wait":
                Run(float.Parse(rest, CultureInfo.InvariantCulture));
                return true;
            case "key":
                // Key names are matched ignoring case. The key is only queued here; the settle
                // frames below are when scripts can see it.
                Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
                break;
            case "click":
                GameObject target = GameObject.Find(rest);
                // A failed lookup prints a message and returns before any frame runs, so no time
                // passes. The button and slide cases below work the same way.
                if (target == null) { Console.WriteLine("No object named " + rest); return true; }
                // A click is a one-step drag: a press and release on the target's screen position,
                // which the main camera works out from the target's world position.
                Drag(Camera.main.WorldToScreenPoint(target.transform.position), Camera.main.WorldToScreenPoint(target.transform.position), 1);
                break;
            case "drag":
                // The two numbers are x positions in screen pixels. The drag runs at half the
                // screen height over 10 steps, as traced in Drag. Fewer than two numbers throws.
                float[] x = rest.Split(' ').Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
                Drag(new Vector3(x[0], Screen.height / 2f, 0), new Vector3(x[1], Screen.height / 2f, 0), 10);
                break;
            case "button":
                GameObject go = GameObject.Find(rest);
                if (go == null || go.GetComponent<Button>() == null) { Console.WriteLine("No button named " + rest); return true; }
                // The button is selected before its click, so handlers that read the event
                // system's selection see this button.
                EventSystem.current.SetSelectedGameObject(go);
                go.GetComponent<Button>().onClick.Invoke();
                break;
            case "slide":
                string[] slide = rest.Split(' ');
                GameObject sliding = GameObject.Find(slide[0]);
                if (sliding == null || sliding.GetComponent<Slider>() == null) { Console.WriteLine("No slider named " + slide[0]); return true; }
                // Sets the slider's value straight from the second word, with no range check here.
                sliding.GetComponent<Slider>().value = float.Parse(slide[1], CultureInfo.InvariantCulture);
                break;
            case "menu":
                string[] names = rest.Split(' ');
                // Menu and element are the first two words. Menu titles here have no spaces, so a
                // title such as TheVisitor_InGame(Pause) fits in one word. A false result from
                // ClickElement is only printed.
                if (!PlayerMenus.ClickElement(names[0], names[1])) Console.WriteLine("No menu element " + rest + " is on");
                break;
            default:
                Console.WriteLine("Unknown command: " + command);
                return true;
        }
        // Five frames, about a sixth of a second, follow each accepted input so the game can react
        // before the next command.
        Run(FrameTime * 5);
        return true;
    }

    /// <summary>
    /// Presses at from, moves in steps-1 equal parts so the last move lands exactly on to, then
    /// releases, with one frame per step. With steps 1 the loop never runs, so the division by
    /// steps-1 is never reached and a click takes two frames. With steps 10 the mouse moves through
    /// fractions 1/9 to 9/9, 11 frames in all.
    /// </summary>
    private static void Drag(Vector3 from, Vector3 to, int steps)
    {
        Input.mousePosition = from;
        Input.mouseDown = Input.mouseHeld = true;
        Host.Frame(FrameTime);
        for (int i = 1; i < steps; i++)
        {
            Input.mousePosition = from + (to - from) * ((float)i / (steps - 1));
            Host.Frame(FrameTime);
        }
        // Held is cleared before up is raised, so the release frame sees the button as up and not
        // held.
        Input.mouseHeld = false;
        Input.mouseUp = true;
        Host.Frame(FrameTime);
    }

    private static void AddMenu(string title, params string[] buttons)
    {
        // Each menu holds plain MenuButtons titled by the given names, in the given order.
        PlayerMenus.menus.Add(new Menu { title = title, elements = buttons.Select(b => (MenuElement)new MenuButton { title = b }).ToList() });
    }

    /// <summary>
    /// Runs for each loaded scene. Every scene gets a camera at z -10, an event system and a
    /// screen-sized canvas, then objects chosen by scene name. Any name not matched below, which
    /// includes every gameplay scene, goes to GameScene.
    /// </summary>
    private static void Build(Scene scene)
    {
        Console.WriteLine("Scene loaded: " + scene.name + " (" + scene.buildIndex + ")");
        GameObject camera = Make("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        Make("EventSystem").AddComponent<EventSystem>();
        GameObject canvas = Make("Canvas");
        canvas.AddComponent<Canvas>();
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
        if (scene.name == "mainMenu") MainMenu(canvas.transform);
        else if (scene.name == "transition") Transition();
        else if (scene.name == "directorsCut") DirectorsCut(canvas);
        else if (scene.name == "donations") Donations(canvas.transform);
        else if (scene.name == "afterCredits") AfterCredits(canvas.transform);
        else GameScene(scene.name, canvas.transform, camera);
    }

    private static void MainMenu(Transform canvas)
    {
        // The two button images share one script. togglePlayButton false marks the Continue image;
        // the Play image keeps the default.
        UiImage("VCR", canvas).AddComponent<initializeMainMenu>();
        UiImage("PlayButtonImage", canvas).AddComponent<initializeMainMenuButtons>();
        UiImage("ContinueButtonImage", canvas).AddComponent<initializeMainMenuButtons>().togglePlayButton = false;
        ButtonAt("PlayButton", -6, 3);
        ButtonAt("ContinueButton", -6, 1);
        ButtonAt("DirectorsCutButton", -6, -1);
        ButtonAt("DonationsButton", -6, -3);
        ButtonAt("PlayMoreButton", 6, -3);
        GameObject menu = Make("MainMenu");
        controllerMainMenu main = menu.AddComponent<controllerMainMenu>();
        main.playInteraction = menu.AddComponent<Interaction>();
        // Pressing play switches to build index 1, which is Scene1-B.
        main.playInteraction.actions.Add(new ActionCustomSwitchSceneOnPress { destinationSceneIndex = 1 });
        // The restore and restored buttons share the spot at (6, 3). The restored one starts
        // hidden and carries a generalFadeIn clip.
        main.restoreButton = ButtonAt("RestoreButton", 6, 3);
        main.restoredButton = ButtonAt("RestoredButton", 6, 3);
        Animated(main.restoredButton, new[] { "generalFadeIn" });
        main.restoredButton.SetActive(false);
        Make("InAppPurchases").AddComponent<initializeInAppPurchases>();
        Make("MenuController").AddComponent<controllerMenu>();
    }

    private static void Transition()
    {
        Make("Transition").AddComponent<initializeTransition>();
        Make("MenuController").AddComponent<controllerMenu>();
    }

    private static void DirectorsCut(GameObject canvas)
    {
        // The controller sits on the canvas and is handed that canvas. It also gets the lock
        // sprite, the purchase button and three preview sprites, in the order of the three
        // director's-cut scenes.
        controllerDirectorsCut directorsCut = canvas.AddComponent<controllerDirectorsCut>();
        directorsCut.Canvas = canvas;
        directorsCut.lockDCSprite = Blank("lockDC", 100);
        directorsCut.purchaseDCGO = ButtonAt("PurchaseDCButton", 0, -4);
        foreach (string dcScene in new[] { "DCScene2", "DCSceneBed", "DCSceneKit" }) directorsCut.directorsCutPreviews.Add(Blank(dcScene, 100));
        ButtonAt("MainMenuButton", -7, 4);
        // A bare main-menu controller, with no play interaction or restore buttons set.
        Make("MainMenu").AddComponent<controllerMainMenu>();
    }

    private static void Donations(Transform canvas)
    {
        // The UI slider and the donation button both carry initializeMainMenu. The button also
        // carries the Button and the donation controller, which is given the slider, the text,
        // three slider images and four dot sprites 10 pixels wide.
        GameObject slider = UiImage("DonationSlider", canvas);
        slider.AddComponent<initializeMainMenu>();
        GameObject button = UiImage("DonationButton", canvas);
        button.AddComponent<initializeMainMenu>();
        button.AddComponent<Button>();
        controllerDonation donation = button.AddComponent<controllerDonation>();
        donation.slider = slider.AddComponent<Slider>();
        donation.text = Make("DonationText", canvas).AddComponent<Text>();
        donation.sliderEmpty = UiImage("SliderEmpty", canvas);
        donation.sliderFill = UiImage("SliderFill", canvas);
        donation.sliderDot = UiImage("SliderDot", canvas);
        donation.sliderDots.AddRange(Enumerable.Range(0, 4).Select(i => Blank("dot" + i, 10)));

        // A second, sprite-based slider with its own controller.
        controllerDonationSlider spriteSlider = Make("SpriteSlider").AddComponent<controllerDonationSlider>();
        spriteSlider.sliderFilled = Make("DonationSliderFilled");
        spriteSlider.sliderFilled.AddComponent<SpriteRenderer>().sprite = Blank("sliderFilled", 600);
        // Empty and filled point at the same object, a single sprite 600 pixels wide, which is 6
        // units at 100 pixels per unit.
        spriteSlider.sliderEmpty = spriteSlider.sliderFilled;
        spriteSlider.sliderButton = ButtonAt("DonationSliderButton", -3, 0);
        spriteSlider.sliderButton.AddComponent<SpriteRenderer>().sprite = Blank("sliderButton", 100);
        spriteSlider.sliderDonateText = Make("SliderDonateText", canvas).AddComponent<Text>();
        spriteSlider.sliderButtons.AddRange(Enumerable.Range(0, 4).Select(i => Blank("button" + i, 100)));

        ButtonAt("DonateButton", 6, -3);
        ButtonAt("MainMenuButton", -7, 4);
        // The main-menu controller gets the same Text object as the donation controller, so both
        // work on one label.
        Make("MainMenu").AddComponent<controllerMainMenu>().donationTextValue = donation.text;
    }

    private static void AfterCredits(Transform canvas)
    {
        // Each part is a UI image with a button and the two after-credits scripts. Exactly one
        // toggle flag set true marks which part it is.
        AfterCreditsPart("Ending1", canvas).toggle1Ending1 = true;
        AfterCreditsPart("Ending1_DONE", canvas).toggle1Ending1_DONE = true;
        AfterCreditsPart("Title", canvas).toggle1Title = true;
        AfterCreditsPart("MainMenuButton", canvas).toggle1MainMenuButton = true;
        AfterCreditsPart("ReplayButton", canvas).toggle1ReplayLastSceneButton = true;
        AfterCreditsPart("Link", canvas).toggle1Credits = true;
    }

    private static initializeAfterCredits AfterCreditsPart(string name, Transform canvas)
    {
        GameObject part = UiImage(name, canvas);
        part.AddComponent<Button>();
        part.AddComponent<controllerAfterCredits>();
        return part.AddComponent<initializeAfterCredits>();
    }

    /// <summary>
    /// Fills a gameplay scene with the Adventure Creator camera, players and pause menu that the
    /// game's scripts reach through KickStarter. It then adds the cutscene, sound and film-panel
    /// machines, the root settings and the scene's own parts, and wires them to one another through
    /// fields.
    /// </summary>
    private static void GameScene(string name, Transform canvas, GameObject camera)
    {
        _Camera gameCamera = camera.AddComponent<_Camera>();
        // The wrapper camera points at the real Camera, and both the main camera and the default
        // player start point at the wrapper.
        gameCamera._camera = camera.GetComponent<Camera>();
        KickStarter.mainCamera = camera.AddComponent<MainCamera>();
        KickStarter.mainCamera.attachedCamera = gameCamera;
        KickStarter.sceneSettings.defaultPlayerStart = Make("PlayerStart").AddComponent<PlayerStart>();
        KickStarter.sceneSettings.defaultPlayerStart.cameraOnStart = gameCamera;
        // Cleared first so players from an earlier scene are not kept. Three players get IDs 0 to
        // 2, and only player 1 is active and becomes KickStarter.player.
        KickStarter.settingsManager.players.Clear();
        for (int i = 0; i < 3; i++)
        {
            Player player = Make("Player" + i).AddComponent<Player>();
            player.spriteChild = Make("Sprite", player.transform).transform;
            player.gameObject.SetActive(i == 1);
            KickStarter.settingsManager.players.Add(new PlayerPrefab { playerOb = player, ID = i });
        }
        KickStarter.player = KickStarter.settingsManager.players[1].playerOb;
        // The pause menu is turned on in every gameplay scene.
        PlayerMenus.GetMenuWithName("TheVisitor_InGame(Pause)").TurnOn(true);
        Make("MenuController").AddComponent<controllerMenu>();

        GameObject cutscenes = Make("CutsceneStateMachine");
        GameObject overlay = UiImage("CutsceneOverlay", canvas);
        // Clips and parameters share the cutscene names, and each clip is two seconds long.
        Animated(overlay, Scenes.cutscenes, Scenes.cutscenes, 2f);
        overlay.AddComponent<initializeCutscene>();
        cutscenes.AddComponent<cutsceneStateMachine>().cutsceneOverlay = overlay;

        GameObject sfx = Make("SFXSound");
        sfx.AddComponent<AudioSource>();
        // One-second clip stubs, named from sounds.
        sfx.AddComponent<controllerAudio>().audioSourceFiles = sounds.Select(s => new AudioClip { name = s, length = 1f }).ToList();

        GameObject fpsmObject = Make("FilmPanelStateMachine");
        filmPanelStateMachine fpsm = fpsmObject.AddComponent<filmPanelStateMachine>();
        fpsm.SFXSound = sfx;
        fpsm.cutsceneStateMachine = cutscenes;
        // Two film panels, each paired with an alpha panel of the same index. Both lists on the
        // film-panel machine fill in index order.
        for (int i = 0; i < 2; i++)
        {
            GameObject panel = UiImage("FilmPanel" + i, canvas);
            // The film panels get no clips, only parameters: 00_Alpha, 00_Black and each inventory
            // name.
            Animated(panel, new string[0], new[] { "00_Alpha", "00_Black" }.Concat(inventory).ToArray());
            panel.AddComponent<initializeFilmPanel>().filmPanelIndex = i;
            fpsm.filmPanels.Add(panel);
            GameObject alpha = UiImage("AlphaPanel" + i, canvas);
            alpha.AddComponent<initializeAlphaPanel>().alphaPanelIndex = i;
            fpsm.alphaPanels.Add(alpha);
        }
        GameObject plus = UiImage("PlusPanel0", canvas);
        plus.AddComponent<initializePlusPanel>();
        fpsm.plusPanels.Add(plus);

        initializeRootSettings root = Make("RootSettings").AddComponent<initializeRootSettings>();
        root.FPSM = fpsmObject;
        root.cutsceneStateMachine = cutscenes;
        root.SFXSound = sfx;
        // Two player starts, at x -5 and x 5, both at y -2.
        root.newPlayerStarts = new Marker[] { Make("Marker0").AddComponent<PlayerStart>(), Make("Marker1").AddComponent<PlayerStart>() };
        root.newPlayerStarts[0].transform.position = new Vector3(-5, -2, 0);
        root.newPlayerStarts[1].transform.position = new Vector3(5, -2, 0);
        root.sceneParts = new List<GameObject>();
        initializeHints hints = Make("Hints").AddComponent<initializeHints>();
        // Every build-list scene that reaches GameScene has an entry here; the empty array covers
        // any other name.
        string[] parts = sceneParts.ContainsKey(name) ? sceneParts[name] : new string[0];
        for (int i = 0; i < parts.Length; i++)
        {
            GameObject part = Make(parts[i]);
            // Parts line up 1.5 units apart, starting from x -8. For example, the eleventh part of
            // Scene1-C lands at -8 + 10 × 1.5 = 7.
            part.transform.position = new Vector3(-8f + i * 1.5f, 0, 0);
            Animated(part, new string[0]);
            part.AddComponent<SpriteRenderer>();
            // Parts whose names start with BackgroundSound become music sources with two clips.
            if (parts[i].StartsWith("BackgroundSound"))
            {
                part.AddComponent<AudioSource>();
                controllerAudio music = part.AddComponent<controllerAudio>();
                music.toggleBackgroundMusic = true;
                music.audioSourceFiles = new List<AudioClip> { new AudioClip { name = "Scene 1" }, new AudioClip { name = "Scene 5" } };
            }
            // A name containing ": ", or the name lightsOff, gets a plain Interaction. dryerSpot:
            // AfterUse also matches the hotspot rule below, so it ends up with two Interactions;
            // the second one is its use interaction.
            if (parts[i].Contains(": ") || parts[i] == "lightsOff") part.AddComponent<Interaction>();
            // Whether a part is a hotspot depends on its name: it contains Spot, starts with to,
            // or is exactly door or arrow. Each hotspot gets a collider, a use interaction filled
            // by HotspotActions, and a place in the hint list.
            if (parts[i].Contains("Spot") || parts[i].StartsWith("to") || parts[i] == "door" || parts[i] == "arrow")
            {
                part.AddComponent<BoxCollider>();
                Hotspot hotspot = part.AddComponent<Hotspot>();
                hotspot.useInteraction = part.AddComponent<Interaction>();
                hotspot.useInteraction.actions.AddRange(HotspotActions(name, parts[i], fpsmObject));
                hints.hintHotspots.Add(part);
            }
            root.sceneParts.Add(part);
        }
        // Four hint stars, each with an empty animator.
        for (int i = 0; i < 4; i++)
        {
            GameObject star = Make("HintStar" + i);
            Animated(star, new string[0]);
            hints.hintAnimations.Add(star);
        }
    }

    /// <summary>What clicking a hotspot does in the scenes built here: pick its item onto the film
    /// strip, or walk to the next scene.</summary>
    private static IEnumerable<AC.Action> HotspotActions(string scene, string hotspot, GameObject fpsm)
    {
        // Actions are keyed by scene and hotspot together, so the same hotspot name in another
        // scene, such as bucketSpot in Scene1-C, gets no actions. Any unmatched key yields
        // nothing, which leaves the use interaction empty.
        string key = scene + "/" + hotspot;
        if (key == "Scene1-B/toSceneC")
        {
            // The ad-trigger action comes first in the list, ahead of the switch to build index 2,
            // which is Scene1-C.
            yield return new ActionCustomSetAdTrigger { adTrigger = visitor2AdTriggers.scene };
            yield return new ActionCustomSwitchSceneOnPress { destinationSceneIndex = 2 };
        }
        else if (key == "Scene1-C/toSceneB")
            yield return new ActionCustomSwitchSceneOnPress { destinationSceneIndex = 1 };
        else if (key == "Scene1-B/bucketSpot")
            yield return new ActionCustomFilmPanelSelect { filmPanelStateMachine = fpsm, selectedFilmPanelName = "Scene1B-Inventory0003" };
        else if (key == "Scene1-B/sidingSpot")
            yield return new ActionCustomFilmPanelSelect { filmPanelStateMachine = fpsm, selectedFilmPanelName = "Scene1B-Inventory0004" };
        else if (key == "Scene1-C/stumpSpot")
            yield return new ActionCustomFilmPanelSelect { filmPanelStateMachine = fpsm, selectedFilmPanelName = "Scene1C-inventory0006" };
        else if (key == "Scene1-C/seesawSpot")
            yield return new ActionCustomFilmPanelSelect { filmPanelStateMachine = fpsm, selectedFilmPanelName = "Scene1C-inventory0004" };
    }

    /// <summary>
    /// Without a parent, the object stays at the scene root.
    /// </summary>
    private static GameObject Make(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        return go;
    }

    /// <summary>
    /// The UI image goes under the given parent, which is the canvas at every call here, with an
    /// Image and an AspectRatioFitter.
    /// </summary>
    private static GameObject UiImage(string name, Transform parent)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<Image>();
        go.AddComponent<AspectRatioFitter>();
        return go;
    }

    /// <summary>
    /// Buttons made here are scene-root objects with a world position and a BoxCollider, not canvas
    /// children, so click can find them by name and aim at their position.
    /// </summary>
    private static GameObject ButtonAt(string name, float x, float y)
    {
        GameObject go = Make(name);
        go.transform.position = new Vector3(x, y, 0);
        go.AddComponent<BoxCollider>();
        return go;
    }

    /// <summary>
    /// Every clip gets the same length, and there are no parameters unless some are given.
    /// </summary>
    private static void Animated(GameObject go, string[] clips, string[] parameters = null, float length = 1f)
    {
        go.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController
        {
            animationClips = clips.Select(c => new AnimationClip { name = c, length = length }).ToArray(),
            parameters = (parameters ?? new string[0]).Select(p => new AnimatorControllerParameter { name = p }).ToArray()
        };
    }

    /// <summary>
    /// A blank sprite widthInPixels wide and 100 pixels tall, with a centred pivot at 100 pixels
    /// per unit. Blank(name, 100) is therefore one unit square.
    /// </summary>
    private static Sprite Blank(string name, int widthInPixels)
    {
        Sprite sprite = Sprite.Create(new Texture2D(widthInPixels, 100, TextureFormat.ARGB32, false), new Rect(0, 0, widthInPixels, 100), new Vector2(0.5f, 0.5f), 100f);
        sprite.name = name;
        return sprite;
    }
}
