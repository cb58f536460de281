/*
 * Drives single game scenes, entered with Enter or reached through Boot and Play, and checks them
 * through saved flags, scene parts, animator bools, hotspots, the film strip, hints, menus, audio
 * and layout. Flags on Saved, the first saved game, are set before Enter, because scene start
 * reads them to restore parts and panels. Part finds scene parts through RootSettings even when
 * they are inactive, while Object and Find use GameObject.Find, which sees only active objects;
 * that is why a removed overlay is checked with Assert.Null.
 */
using System.Linq;
using AC;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameSceneTests : GameTest
{
    /// <summary>
    /// Looked up on each read, so it always returns the overlay of the scene currently loaded.
    /// </summary>
    private static Animator Overlay { get { return Find<Animator>("CutsceneOverlay"); } }

    [Fact]
    public void SceneStartSwitchesPlayerAndMarkerRestoresPartsAndReselectsThePanel()
    {
        // A destination index of 1 is expected to make the third entry, players[2], the active
        // player at the marker position (5, -2, 0).
        Saved.destinationPlayerIndex = 1;
        Saved.squirrelDead = true;
        Saved.bucketOnStump = true;
        // With slot 0 already holding an item, scene start reselects it on FilmPanel0 and opens
        // slot 1 as black, so the saved list becomes the item followed by _Black.
        Saved.selectedFilmPanels[0] = "Scene1B-Inventory0003";
        Enter("Scene1-B");
        Scenes.Run(1f);

        Assert.Same(KickStarter.settingsManager.players[2].playerOb, KickStarter.player);
        Assert.Equal(new Vector3(5, -2, 0), KickStarter.player.transform.position);
        Assert.False(Part("bucket").activeSelf);
        Assert.False(Part("bucketSpot").GetComponent<Hotspot>().IsOn());
        Assert.True(Part("ventSpot").activeSelf && Part("ventSpot").GetComponent<Hotspot>().IsOn());
        Assert.True(Find<Animator>("FilmPanel0").GetBool("Scene1B-Inventory0003"));
        Assert.True(Find<Animator>("FilmPanel1").GetBool("select_00_Black"));
        Assert.Equal(new[] { "Scene1B-Inventory0003", "_Black" }, Saved.selectedFilmPanels);
    }

    [Fact]
    public void OtherScenesRestoreTheirPartsFromTheSavedFlags()
    {
        // Scene1-C reads both seesaw flags: the seesaw animator jumps to next3, and the rock and
        // both used hotspots are turned off.
        Saved.seesaw = true;
        Saved.rockSeesaw = true;
        Enter("Scene1-C");
        Assert.True(Part("seesaw").GetComponent<Animator>().GetBool("next3"));
        Assert.False(Part("rock").activeSelf || Part("bucketSpot").activeSelf || Part("seesawSpot").activeSelf);

        // Only plateOnTable is set, yet entering the kitchen also sets openPantry and
        // laundryCleared, since the later flag implies the earlier steps.
        Saved.plateOnTable = true;
        Enter("Scene3C-Kitchen");
        Assert.True(Saved.openPantry && Saved.laundryCleared);
        Assert.True(Part("openpantry").activeSelf);
        Assert.True(Part("Nachos").GetComponent<Animator>().GetBool("plate"));
        Assert.True(Part("nachoSpot").GetComponent<Hotspot>().IsOn());
    }

    [Fact]
    public void ARightCombinationMovesTheGameOnAndIsSaved()
    {
        Boot();
        // Ad removal is marked as paid so the transition after PlayButton goes straight to the
        // scene instead of showing the ad menu.
        initializeTransition.adRemovalPaid = true;
        Play("click PlayButton", "wait 1", "click bucketSpot", "wait 1", "click toSceneC", "wait 1", "click stumpSpot", "wait 1");

        Assert.True(Saved.bucketOnStump);
        Assert.True(Part("seesaw").GetComponent<Animator>().GetBool("next1"));
        Assert.True(Overlay.GetBool("select_BucketonStump"));
        Assert.True(Object("greyOut").activeSelf);
        Assert.True(Part("bucketSpot").GetComponent<Hotspot>().IsOn());
        // A right combination resets both film slots to _Alpha and sets hint progress to 0; the
        // greyOut overlay stays until its cutscene ends, about 2 s later.
        Assert.Equal(new[] { "_Alpha", "_Alpha" }, Saved.selectedFilmPanels);
        Assert.Equal(0, initializeHints.currentHintProgress);
        Play("wait 2");
        Assert.Null(Object("greyOut"));

        // FreshProcess replaces savedGames with a new Game, so bucketOnStump can only be true
        // after Load if it was written to disk.
        FreshProcess();
        SaveLoad.Load();
        Assert.True(Saved.bucketOnStump);
    }

    [Fact]
    public void AWrongCombinationGivesTheBadTrackingResponse()
    {
        Enter("Scene1-B");
        Play("key Q", "key W", "wait 1");
        Assert.True(Overlay.GetBool("select_BadTracking"));
        // The bad-tracking response plays the Tape Stop clip on SFXSound and leaves both slots
        // back at _Alpha.
        Assert.Equal("Tape Stop", Find<AudioSource>("SFXSound").clip.name);
        Assert.True(Find<AudioSource>("SFXSound").isPlaying);
        Assert.Equal(new[] { "_Alpha", "_Alpha" }, Saved.selectedFilmPanels);
    }

    [Fact]
    public void FilmStripOpensSlotsOnFirstPickAndClearsThemWhenAnItemIsPickedTwice()
    {
        Enter("Scene1-B");
        // The first pick of an item fills slot 0, turns slot 1 black, enables the plus panel and
        // makes slot 1 the next black panel; picking the same item again clears both slots to
        // _Alpha, and the search then returns -1.
        Play("key Q");
        Assert.Equal(new[] { "Scene1B-Inventory0003", "_Black" }, Saved.selectedFilmPanels);
        Assert.True(Find<Image>("PlusPanel0").enabled);
        Assert.Equal(1, Find<filmPanelStateMachine>("FilmPanelStateMachine").checkFilmPanelStatesNextBlackPanel());
        Play("key Q");
        Assert.Equal(new[] { "_Alpha", "_Alpha" }, Saved.selectedFilmPanels);
        Assert.False(Find<Image>("PlusPanel0").enabled);
        Assert.Equal(-1, Find<filmPanelStateMachine>("FilmPanelStateMachine").checkFilmPanelStatesNextBlackPanel());
    }

    [Fact]
    public void CutscenesPlayByIndexAndByNameForTheirClipLengthUnderTheGreyOverlay()
    {
        Enter("Scene1-B");
        cutsceneStateMachine cutscenes = Find<cutsceneStateMachine>("CutsceneStateMachine");
        // By index, playCutscene returns the clip length in seconds, here 2. A NoClip parameter
        // added to the controller has no clip, so its index returns 0.
        Assert.Equal(2f, cutscenes.playCutscene(1));
        Assert.True(Overlay.GetBool("SidingonBucket"));
        Overlay.runtimeAnimatorController.parameters = Overlay.parameters.Concat(new[] { new AnimatorControllerParameter { name = "NoClip" } }).ToArray();
        Assert.Equal(0f, cutscenes.playCutscene(Overlay.parameters.Length - 1));

        // By name, the overlay gets the select_ prefixed bool. While the clip plays, the overlay
        // drops its aspect fitting and fills 1920 by 1080, and greyOut is removed once the 2 s
        // clip has run.
        Assert.Equal(2f, cutscenes.playCutscene("Rewind"));
        Assert.True(Overlay.GetBool("select_Rewind"));
        Assert.True(Object("greyOut").activeSelf);
        Scenes.Run(0.1f);
        Assert.Equal(AspectRatioFitter.AspectMode.None, Find<AspectRatioFitter>("CutsceneOverlay").aspectMode);
        Assert.Equal(new Vector2(1920, 1080), Find<RectTransform>("CutsceneOverlay").sizeDelta, new VectorComparer());
        Scenes.Run(2f);
        Assert.Null(Object("greyOut"));

        // An unknown name returns 0, puts WidthControlsHeight back and never shows greyOut.
        Assert.Equal(0f, cutscenes.playCutscene("NoSuchClip"));
        Scenes.Run(0.1f);
        Assert.Equal(AspectRatioFitter.AspectMode.WidthControlsHeight, Find<AspectRatioFitter>("CutsceneOverlay").aspectMode);
        Assert.Null(Object("greyOut"));
    }

    [Fact]
    public void HintKeyStarsTheHintedHotspotsAndProgressClearsThem()
    {
        Saved.seesaw = true;
        Enter("Scene1-C");
        // The H key moves progress from -1 to 1 and places one star on each hinted hotspot:
        // seesawSpot on star 0 and rockSpot on star 1, while star 2 stays idle.
        Play("key H");
        Assert.Equal(1, initializeHints.currentHintProgress);
        Assert.True(Saved.hintActive);
        Assert.Equal(Part("seesawSpot").transform.position, Object("HintStar0").transform.position);
        Assert.Equal(Part("rockSpot").transform.position, Object("HintStar1").transform.position);
        Assert.True(Find<Animator>("HintStar1").GetBool("PlayStars") && !Find<Animator>("HintStar2").GetBool("PlayStars"));

        // Once the hinted step is done, updateHintProgress ends the active hint and its stars stop
        // within the next 0.1 s.
        Saved.rockSeesaw = true;
        initializeHints.updateHintProgress();
        Scenes.Run(0.1f);
        Assert.False(Saved.hintActive);
        Assert.False(Find<Animator>("HintStar0").GetBool("PlayStars"));

        // A temporary hint for one hotspot takes star 0 when the animations are rebuilt.
        initializeHints.insertTempHint("Scene1-C", "bushSpot");
        Find<initializeHints>("Hints").activateHintAnimations();
        Assert.Equal(Part("bushSpot").transform.position, Object("HintStar0").transform.position);
    }

    [Fact]
    public void AnActiveHintIsRebuiltWhenTheNextSceneStarts()
    {
        // An active hint carried into a new scene is rebuilt at start, here with stars on
        // bucketSpot and toSceneC.
        Saved.hintActive = true;
        Enter("Scene1-B");
        Assert.Equal(Part("bucketSpot").transform.position, Object("HintStar0").transform.position);
        Assert.Equal(Part("toSceneC").transform.position, Object("HintStar1").transform.position);
        Assert.True(Find<Animator>("HintStar1").GetBool("PlayStars"));
    }

    [Fact]
    public void HintHudFollowsTheCountTheKeysAndTheHintButton()
    {
        Boot();
        Assert.Equal(1, initializeHints.hintTotal);
        // The start-up flag is read with a default of 1, so 0 proves Boot stored it; after Restart
        // the total stays 1, so the first-opening grant is not given again.
        Assert.Equal(0, PlayerPrefs.GetInt("FIRSTTIMEOPENING", 1));
        Restart();
        Assert.Equal(1, initializeHints.hintTotal);

        // The w key raises the count to 2 and the HUD swaps menus. s lowers it back, and the hint
        // button then spends one hint, leaving 0, activating the hint and showing the 0Hints HUD.
        Play("click PlayButton", "wait 1", "key w");
        Assert.True(PlayerMenus.GetMenuWithName("TheVisitor_InGame(2Hints)").IsOn());
        Assert.False(PlayerMenus.GetMenuWithName("TheVisitor_InGame(1Hints)").IsOn());
        Play("key s", "menu TheVisitor_InGame(1Hints) HintsButton");
        Assert.Equal(0, initializeHints.hintTotal);
        Assert.True(Saved.hintActive);
        Assert.True(PlayerMenus.GetMenuWithName("TheVisitor_InGame(0Hints)").IsOn());
        Assert.True(Find<Animator>("HintStar0").GetBool("PlayStars"));

        // With no hint active and no hints left, the button opens the hints shop menu instead, and
        // its X closes it.
        Saved.hintActive = false;
        Play("menu TheVisitor_InGame(0Hints) HintsButton");
        Assert.True(PlayerMenus.GetMenuWithName("TheVisitor_HintsMenu1").IsOn());
        Play("menu TheVisitor_HintsMenu1 X");
        Assert.False(PlayerMenus.GetMenuWithName("TheVisitor_HintsMenu1").IsOn());
    }

    [Fact]
    public void UnlockedHintsAreNotCharged()
    {
        // When hints are unlocked, using one leaves the total at 5 and still activates the hint.
        initializeHints.hintUnlock = true;
        initializeHints.hintTotal = 5;
        Enter("Scene1-B");
        Play("menu TheVisitor_InGame(UnlimitedHints) HintsButton");
        Assert.Equal(5, initializeHints.hintTotal);
        Assert.True(Saved.hintActive);
    }

    [Fact]
    public void SettingsMenusSwapWithTheMusicAndSfxPairAndReturnToTheMainMenu()
    {
        Enter("Scene1-B");
        // Four settings menus stand for the four music and SFX pairs: 1 both on, 2 music only, 3
        // SFX only, 4 both off. Each toggle swaps to the matching menu, so 1, 3, 4, 2 returns to
        // 1.
        Play("menu TheVisitor_InGame(Pause) Pause");
        Assert.True(PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu1").IsOn());
        Play("menu TheVisitor_SettingsMenu1 Music");
        Assert.False(controllerMenu.musicOn);
        Play("menu TheVisitor_SettingsMenu3 SFX");
        Assert.False(controllerMenu.SFXOn);
        Play("menu TheVisitor_SettingsMenu4 Music", "menu TheVisitor_SettingsMenu2 SFX");
        Assert.True(controllerMenu.musicOn && controllerMenu.SFXOn);
        Assert.Equal(new[] { "TheVisitor_SettingsMenu1" }, PlayerMenus.menus.Where(m => m.IsOn() && m.title.Contains("Settings")).Select(m => m.title));
        Play("menu TheVisitor_SettingsMenu1 CloseSettings");
        Assert.False(PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu1").IsOn());

        // With SFX already off, pausing opens the menu for that pair, 2, instead of 1.
        controllerMenu.SFXOn = false;
        Play("menu TheVisitor_InGame(Pause) Pause");
        Assert.True(PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu2").IsOn());
        // Returning to the main menu loads introWorld and resets global variable 51 to 0.
        GlobalVariables.SetIntegerValue(51, 4, true);
        Play("menu TheVisitor_SettingsMenu2 ReturnToMainMenu");
        Assert.Equal("introWorld", ActiveScene);
        Assert.Equal(0, GlobalVariables.GetVariable(51).val);
        Assert.False(PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu2").IsOn());
    }

    [Fact]
    public void SettingsOnShowsTheSettingsScreenAndHidesTheHud()
    {
        Boot();
        // SettingsOn is expected to enable the canvas named Settings Screen and disable the one
        // named Top Level Canvas.
        Canvas settings = new GameObject("Settings Screen").AddComponent<Canvas>();
        settings.enabled = false;
        Canvas hud = new GameObject("Top Level Canvas").AddComponent<Canvas>();
        new SettingsOn().Run();
        Assert.True(settings.enabled);
        Assert.False(hud.enabled);
    }

    [Fact]
    public void AudioFollowsTheTogglesAndPlaysSfxAfterTheirDelay()
    {
        Enter("Scene1-B");
        AudioSource music = Find<AudioSource>("BackgroundSoundPersist");
        // Background music starts looping the Scene 1 clip; the musicOn toggle stops and restarts
        // it, and switchToEpicMusic changes the clip to Scene 5.
        Assert.True(music.isPlaying && music.loop);
        Assert.Equal("Scene 1", music.clip.name);
        controllerMenu.musicOn = false;
        Assert.False(music.isPlaying);
        controllerMenu.musicOn = true;
        Assert.True(music.isPlaying);
        Find<controllerAudio>("BackgroundSoundPersist").switchToEpicMusic();
        Assert.Equal("Scene 5", music.clip.name);

        controllerAudio sfx = Find<controllerAudio>("SFXSound");
        AudioSource sfxSource = Find<AudioSource>("SFXSound");
        sfx.stopSFXSource();
        // A 0.5 s delay is checked on both sides: silent at 0.3 s and playing DoorOpen at 0.6 s.
        // With SFX off, even a zero delay plays nothing.
        sfx.callConcurrentFunction(0.5f, "DoorOpen");
        Scenes.Run(0.3f);
        Assert.False(sfxSource.isPlaying);
        Scenes.Run(0.3f);
        Assert.True(sfxSource.isPlaying);
        Assert.Equal("DoorOpen", sfxSource.clip.name);
        sfx.stopSFXSource();
        controllerMenu.SFXOn = false;
        sfx.callConcurrentFunction(0f, "Pop");
        Scenes.Run(0.1f);
        Assert.False(sfxSource.isPlaying);

        // Scene1-B's sounds leave with it, so a later music toggle plays none of them.
        Load("Scene1-C");
        controllerMenu.musicOn = false;
        controllerMenu.musicOn = true;
        Assert.False(sfxSource.isPlaying);
    }

    [Fact]
    public void UpdateHandlesTheDebugKeysSwitchesDryerAndThumbs()
    {
        // openBreaker turns the first breaker's switchOff bool on; the second breaker follows
        // another flag and stays off, and setSwitches stays false.
        Saved.openBreaker = true;
        Saved.laundryLights = false;
        Enter("Scene2");
        Assert.True(Part("fusebreaker").GetComponent<Animator>().GetBool("switchOff"));
        Assert.False(Part("fusebreaker (2)").GetComponent<Animator>().GetBool("switchOff"));
        Assert.False(Saved.setSwitches);

        // The debug keys D, F and B set story flags directly; bedroomLights stays false.
        Play("key D", "key F", "key B");
        Assert.True(Saved.kellyDead && Saved.girlsTriggered && Saved.veggieOnChips && Saved.dirt);
        Assert.False(Saved.bedroomLights);

        // An extra action appended to the dryer's AfterUse interaction hides the brother. With
        // dryerPause set, it has not run after 2 s but has after 3 s.
        Part("dryerSpot: AfterUse").GetComponent<Interaction>().actions.Add(new ActionCustomSetGameObject { modifiedGameObject = Part("brother"), setActive = false });
        Saved.dryerPause = true;
        Play("wait 2");
        Assert.True(Part("brother").activeSelf);
        Play("wait 1");
        Assert.False(Part("brother").activeSelf);

        Saved.isKelly = true;
        // Each thumb state picks a THUMBS frame: a state of 1 in slot 0 shows THUMBS0001 (0), and
        // 2 in slot 1 shows THUMBS0002 (1). Entering the computer scene also stores comp as the
        // last scene.
        Saved.kelly.thumbStates = new[] { 1, 2 };
        Enter("computer");
        Assert.True(Part("THUMBS0001 (0) ON").activeSelf && Part("THUMBS0002 (1) ON").activeSelf);
        Assert.False(Part("THUMBS0002 (0) ON").activeSelf || Part("THUMBS0001 (1) ON").activeSelf);
        Assert.Equal("comp", Saved.lastScene);
    }

    [Fact]
    public void SetVisibilityLocksALimitVisibilityOrSwitchesRenderers()
    {
        Enter("Scene1-B");
        initializeRootSettings root = Find<initializeRootSettings>("RootSettings");
        GameObject limited = new GameObject("limited");
        LimitVisibility limit = limited.AddComponent<LimitVisibility>();
        SpriteRenderer child = new GameObject("child").AddComponent<SpriteRenderer>();
        child.transform.SetParent(limited.transform);
        // On an object with LimitVisibility, hiding only locks that component and leaves child
        // renderers on; passing true as the third argument also disables them. Without
        // LimitVisibility the object's own SpriteRenderer is turned off.
        root.setVisibility(limited, false);
        Assert.True(limit.isLockedOff);
        Assert.True(child.enabled);
        root.setVisibility(limited, false, true);
        Assert.False(child.enabled);
        root.setVisibility(Part("bucket"), false);
        Assert.False(Part("bucket").GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void FilmStripPanelsAreLaidOutFromTheCanvasSize()
    {
        Enter("Scene1-B");
        // On a 1920 by 1080 canvas these figures are fixed fractions: 0.12 for panel size and
        // plus-panel x, 0.18 for panel x, 0.06 of height down, 0.03 for plus-panel size. Resizing
        // to 1000 by 800 gives 0.18 × 1000 = 180, 0.06 × 800 = 48 and 0.12 × 1000 = 120.
        Assert.Equal(new Vector2(230.4f, 129.6f), Find<RectTransform>("FilmPanel1").sizeDelta, new VectorComparer());
        Assert.Equal(new Vector2(345.6f, -64.8f), Find<RectTransform>("FilmPanel1").anchoredPosition, new VectorComparer());
        Assert.Equal(new Vector2(345.6f, -64.8f), Find<RectTransform>("AlphaPanel1").anchoredPosition, new VectorComparer());
        Assert.Equal(new Vector2(57.6f, 32.4f), Find<RectTransform>("PlusPanel0").sizeDelta, new VectorComparer());
        Assert.Equal(new Vector2(230.4f, -64.8f), Find<RectTransform>("PlusPanel0").anchoredPosition, new VectorComparer());
        Assert.Equal(AspectRatioFitter.AspectMode.WidthControlsHeight, Find<AspectRatioFitter>("FilmPanel1").aspectMode);

        // The layout is recomputed on a later frame, so the scene is run for 0.1 s after the
        // canvas is resized.
        Find<RectTransform>("Canvas").sizeDelta = new Vector2(1000, 800);
        Scenes.Run(0.1f);
        Assert.Equal(new Vector2(180, -48), Find<RectTransform>("FilmPanel1").anchoredPosition, new VectorComparer());
        Assert.Equal(new Vector2(120, -48), Find<RectTransform>("PlusPanel0").anchoredPosition, new VectorComparer());
    }
}
