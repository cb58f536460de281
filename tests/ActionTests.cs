/*
 * Exercises the game's custom AC actions through the GameTest helpers: most tests Boot or Enter a
 * scene, queue actions with RunList, advance time with Scenes.Run, and then check objects, the
 * Saved values, or what SaveLoad.Load restores after FreshProcess. Conditions are also checked by
 * calling CheckCondition directly, and Run is called directly where its returned number matters.
 * Several asserts follow RunList with no time advanced, so they rely on actions without a wait
 * taking effect at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AC;
using UnityEngine;
using Xunit;

public class ActionTests : GameTest
{
    [Fact]
    public void SetSaveLoadWritesTheNamedValueAndSaves()
    {
        Boot();
        // The select flag picks the value's type and selectedSaveLoadString names the Saved
        // property. The fourth action names a property that doesn't exist; the assert below
        // expects that to be logged, while the first three values still reach the save.
        RunList(
            new ActionCustomSetSaveLoad { selectInteger = true, selectedSaveLoadString = "destinationSceneIndex", newSaveLoadInteger = 7 },
            new ActionCustomSetSaveLoad { selectBoolean = true, selectedSaveLoadString = "hatHook", newSaveLoadBoolean = true },
            new ActionCustomSetSaveLoad { selectString = true, selectedSaveLoadString = "lastState", newSaveLoadString = "kelly3" },
            new ActionCustomSetSaveLoad { selectBoolean = true, selectedSaveLoadString = "noSuchFlag", newSaveLoadBoolean = true });
        Scenes.Run(0.1f);
        Assert.Contains("Property Does Not Exist", Log);

        // The asserts come after FreshProcess and SaveLoad.Load, so they check the values as Load
        // restores them.
        FreshProcess();
        SaveLoad.Load();
        Assert.Equal(7, Saved.destinationSceneIndex);
        Assert.True(Saved.hatHook);
        Assert.Equal("kelly3", Saved.lastState);
    }

    /// <summary>
    /// Builds one save-data check and returns its CheckCondition result: "string" reads lastState,
    /// "int" reads destinationSceneIndex and any other type reads hatHook. The condition numbers
    /// are cast to the comparison enums by position, and the entered values are fixed at "kelly1",
    /// true and the given integer.
    /// </summary>
    private static bool CheckSave(compareMethod method, string type, string compared, int intCondition = 0, int boolCondition = 0, int entered = 0)
    {
        return new ActionCustomCheckSaveLoad
        {
            selectMethod = method,
            selectString = type == "string",
            selectInteger = type == "int",
            selectBoolean = type == "bool",
            selectedSaveLoadString = type == "string" ? "lastState" : type == "int" ? "destinationSceneIndex" : "hatHook",
            comparedSaveLoadString = compared,
            compareIntegerMethod = (compareIntCondition)intCondition,
            compareBoolMethod = (compareBoolCondition)boolCondition,
            enteredInteger = entered,
            enteredString = "kelly1",
            enteredBoolean = true
        }.CheckCondition();
    }

    [Fact]
    public void CheckSaveLoadComparesEveryWay()
    {
        Saved.lastState = "kelly1";
        Saved.secondState = "kelly1";
        Saved.destinationSceneIndex = 4;
        Saved.destinationPlayerIndex = 2;
        Saved.hatHook = true;
        Saved.paintings = false;
        var twoCounters = compareMethod.TwoCounterValues;
        var entered = compareMethod.EnteredValue;

        Assert.True(CheckSave(twoCounters, "string", "secondState"));
        // For strings and bools alike, compareBoolCondition 0 acts as equal and 1 as not equal:
        // the two matching "kelly1" strings pass under 0 and fail under 1.
        Assert.False(CheckSave(twoCounters, "string", "secondState", boolCondition: 1));
        // A compared string property that doesn't exist counts as different, whereas the integer
        // case at the end throws.
        Assert.True(CheckSave(twoCounters, "string", "noSuchValue", boolCondition: 1));
        Assert.True(CheckSave(entered, "string", null));
        Assert.False(CheckSave(entered, "string", null, boolCondition: 1));
        // destinationSceneIndex 4 against destinationPlayerIndex 2, then against an entered 4:
        // equal, not equal, less, less or equal, more, more or equal.
        Assert.Equal(new[] { false, true, false, false, true, true }, Array.ConvertAll(new[] { 0, 1, 2, 3, 4, 5 }, c => CheckSave(twoCounters, "int", "destinationPlayerIndex", c)));
        Assert.Equal(new[] { true, false, false, true, false, true }, Array.ConvertAll(new[] { 0, 1, 2, 3, 4, 5 }, c => CheckSave(entered, "int", null, c, entered: 4)));
        Assert.False(CheckSave(twoCounters, "bool", "paintings"));
        Assert.True(CheckSave(twoCounters, "bool", "paintings", boolCondition: 1));
        Assert.True(CheckSave(entered, "bool", null));
        Assert.False(CheckSave(entered, "bool", null, boolCondition: 1));
        // An integer check that names a missing property throws NullReferenceException instead of
        // returning false.
        Assert.Throws<NullReferenceException>(() => CheckSave(twoCounters, "int", "noSuchValue"));
    }

    [Fact]
    public void AFailedCheckStopsItsActionList()
    {
        Boot();
        GameObject target = new GameObject("target");
        RunList(new ActionCustomCheckSaveLoad { selectMethod = compareMethod.EnteredValue, selectBoolean = true, selectedSaveLoadString = "hatHook", enteredBoolean = true },
            new ActionCustomSetGameObject { modifiedGameObject = target, setActive = false });
        // The test relies on hatHook being false after Boot. The failed check stops the list
        // before the deactivation, so target stays active; once hatHook is true, the same list
        // gets through.
        Scenes.Run(0.1f);
        Assert.True(target.activeSelf);
        Saved.hatHook = true;
        RunList(new ActionCustomCheckSaveLoad { selectMethod = compareMethod.EnteredValue, selectBoolean = true, selectedSaveLoadString = "hatHook", enteredBoolean = true },
            new ActionCustomSetGameObject { modifiedGameObject = target, setActive = false });
        Scenes.Run(0.1f);
        Assert.False(target.activeSelf);
    }

    [Fact]
    public void SetProfileWritesAThumbStateAndSaves()
    {
        Boot();
        RunList(new ActionCustomSetProfile { selectInteger = true, selectedSaveLoadString = "stacey", index = 1, newSaveLoadInteger = 2 });
        Scenes.Run(0.1f);
        FreshProcess();
        SaveLoad.Load();
        // Only slot 1 becomes 2 and slot 0 stays 0, so the action writes one entry of thumbStates,
        // not the whole array.
        Assert.Equal(new[] { 0, 2 }, Saved.stacey.thumbStates);
    }

    [Fact]
    public void CheckProfileComparesEveryWay()
    {
        Saved.kelly.thumbStates = new[] { 1, 2 };
        Saved.stacey.thumbStates = new[] { 2, 2 };
        // index 0 picks each profile's first thumb state, so kelly's second value, which equals
        // stacey's, plays no part.
        Func<compareMethod, int, bool> check = (method, condition) => new ActionCustomCheckProfile
        {
            selectMethod = method,
            selectInteger = true,
            index = 0,
            selectedSaveLoadString = "kelly",
            comparedSaveLoadString = "stacey",
            compareIntegerMethod = (compareIntCondition)condition,
            enteredInteger = 1
        }.CheckCondition();
        // kelly's 1 against stacey's 2, then against an entered 1.
        Assert.Equal(new[] { false, true, true, true, false, false }, Array.ConvertAll(new[] { 0, 1, 2, 3, 4, 5 }, c => check(compareMethod.TwoCounterValues, c)));
        Assert.Equal(new[] { true, false, false, true, false, true }, Array.ConvertAll(new[] { 0, 1, 2, 3, 4, 5 }, c => check(compareMethod.EnteredValue, c)));

        // A bool property that boolName names: kelly's true against stacey's false, then against an entered true.
        Saved.kelly = new LikedProfile { liked = true };
        Saved.stacey = new LikedProfile();
        Func<compareMethod, int, bool> checkBool = (method, condition) => new ActionCustomCheckProfile
        {
            selectMethod = method,
            selectBoolean = true,
            boolName = "liked",
            selectedSaveLoadString = "kelly",
            comparedSaveLoadString = "stacey",
            compareBoolMethod = (compareBoolCondition)condition,
            enteredBoolean = true
        }.CheckCondition();
        // kelly's true against stacey's false fails under 0 and holds under 1; against the entered
        // true, it holds under 0 and fails under 1.
        Assert.Equal(new[] { false, true, true, false }, new[] { checkBool(compareMethod.TwoCounterValues, 0), checkBool(compareMethod.TwoCounterValues, 1), checkBool(compareMethod.EnteredValue, 0), checkBool(compareMethod.EnteredValue, 1) });
    }

    /// <summary>
    /// Derives from profile so it fits Saved's kelly and stacey slots, adding a bool property for
    /// boolName to name.
    /// </summary>
    private class LikedProfile : profile
    {
        public bool liked { get; set; }
    }

    [Fact]
    public void SwitchSceneStoresTheDestinationSavesAndArrivesThere()
    {
        Enter("Scene1-B");
        RunList(new ActionCustomSwitchSceneOnPress { destinationSceneIndex = 4, destinationMarkerIndex = 1 });
        // 0.3 seconds of frames give the action and the deferred scene load time to finish;
        // destination index 4 must land in Scene2.
        Scenes.Run(0.3f);
        Assert.Equal("Scene2", ActiveScene);
        // Assert.Equal goes through the stub's Vector3.Equals, which uses the tolerant ==, so a
        // position within 1e-5 of (5, -2, 0) still passes.
        Assert.Equal(new Vector3(5, -2, 0), KickStarter.player.transform.position);
        Assert.True(File.Exists(Path.Combine(DataPath, "savedGames.gd")));
        FreshProcess();
        SaveLoad.Load();
        Assert.Equal(4, Saved.destinationSceneIndex);
        // The marker index, 1, comes back under destinationPlayerIndex.
        Assert.Equal(1, Saved.destinationPlayerIndex);
    }

    [Fact]
    public void FilmPanelActionsOpenTheSlotsAndPickAnItem()
    {
        Enter("Scene1-B");
        GameObject fpsm = Object("FilmPanelStateMachine");
        RunList(new ActionCustomFilmPanelSet { filmPanelStateMachine = fpsm, numberOfFilmPanels = 2 });
        // This is asserted straight after RunList without Scenes.Run, so the action takes effect
        // within RunList and fills both slots with "_Black".
        Assert.Equal(new[] { "_Black", "_Black" }, Saved.selectedFilmPanels);
        Assert.True(Find<Animator>("FilmPanel1").GetBool("00_Black"));

        ActionCustomFilmPanelSelect select = new ActionCustomFilmPanelSelect { filmPanelStateMachine = fpsm, selectedFilmPanelName = "Scene1B-Inventory0004" };
        // Run is called twice: the first call returns 1 and the second returns 0. After both
        // calls, the first slot holds the chosen item while the second keeps "_Black".
        Assert.Equal(1f, select.Run());
        Assert.Equal(0f, select.Run());
        Assert.Equal(new[] { "Scene1B-Inventory0004", "_Black" }, Saved.selectedFilmPanels);
    }

    [Fact]
    public void CutsceneAndDelayActionsHoldTheirListForTheWait()
    {
        Enter("Scene1-B");
        GameObject first = new GameObject("first"), second = new GameObject("second");
        RunList(new ActionCustomCutscenePlay { cutsceneStateMachine = Object("CutsceneStateMachine"), selectedCutsceneName = "SidingonBucket" },
            new ActionCustomSetGameObject { modifiedGameObject = first, setActive = false },
            new ActionCustomDelay { returningWaitTime = 0.5f },
            new ActionCustomSetGameObject { modifiedGameObject = second, setActive = false });
        // At 1.9 s the cutscene still holds the list and first is active. By 2.1 s first is off
        // while the 0.5 s delay keeps second on, and by 2.6 s second is off too. So the cutscene
        // holds the list for between 1.9 and 2.1 seconds.
        Scenes.Run(1.9f);
        Assert.True(first.activeSelf);
        Assert.True(Find<Animator>("CutsceneOverlay").GetBool("select_SidingonBucket"));
        Scenes.Run(0.2f);
        Assert.False(first.activeSelf);
        Assert.True(second.activeSelf);
        Scenes.Run(0.5f);
        Assert.False(second.activeSelf);

        ActionCustomCutscenePlay byIndex = new ActionCustomCutscenePlay { cutsceneStateMachine = Object("CutsceneStateMachine"), useParameterName = false, selectedCutsceneIndex = 2 };
        // With useParameterName false, selectedCutsceneIndex 2 chooses RockonSeesaw and Run
        // returns 2.
        Assert.Equal(2f, byIndex.Run());
        Assert.True(Find<Animator>("CutsceneOverlay").GetBool("RockonSeesaw"));
    }

    [Fact]
    public void SoundActionsDriveTheSfxPlayerAndTheBackgroundMusic()
    {
        Enter("Scene1-B");
        GameObject sfx = Object("SFXSound");
        RunList(new ActionCustomSFXPlay { SFXPlayer = sfx, selectedSFXSourceName = "elecZap", intentionalDelay = 0.2f },
            new ActionCustomSFXLoop { SFXPlayer = sfx, selectedSFXLoopSetting = true },
            new ActionCustomMuteBG { mute = true },
            new ActionCustomPlayEpicMusic());
        Scenes.Run(0.3f);
        Assert.True(sfx.GetComponent<AudioSource>().isPlaying && sfx.GetComponent<AudioSource>().loop);
        Assert.Equal("elecZap", sfx.GetComponent<AudioSource>().clip.name);
        Assert.True(Find<AudioSource>("BackgroundSoundPersist").mute);
        Assert.Equal("Scene 5", Find<AudioSource>("BackgroundSoundPersist").clip.name);

        RunList(new ActionCustomSFXStop { SFXPlayer = sfx }, new ActionCustomDestroy());
        Assert.False(sfx.GetComponent<AudioSource>().isPlaying);
        // Assert.Null needs a real null reference, not the stub's overloaded == that treats
        // destroyed objects as null, so Object must find nothing under that name once
        // ActionCustomDestroy has run.
        Assert.Null(Object("BackgroundSoundPersist"));

        Enter("Scene2");
        RunList(new ActionCustomMuteBG { mute = true });
        Assert.True(Find<AudioSource>("BackgroundSound").mute);
    }

    [Fact]
    public void SetActiveAndComparePositionsActOnTheirObjects()
    {
        Boot();
        GameObject go = new GameObject("thing");
        new ActionCustomSetGameObject { modifiedGameObject = go, setActive = false }.Run();
        Assert.False(go.activeSelf);
        new ActionCustomSetGameObject { modifiedGameObject = go, setActive = true }.Run();
        Assert.True(go.activeSelf);

        Marker marker = new GameObject("marker").AddComponent<Marker>();
        marker.transform.position = new Vector3(1, 2, 0);
        go.transform.position = new Vector3(1, 2.000001f, 0);
        ActionCustomComparePositions compare = new ActionCustomComparePositions { inputGameObject = go, inputMarker = marker };
        // A y offset of 0.000001 must count as the same position and 0.1 must not. The 0.000001
        // offset is also within the stub's Vector3 == tolerance, since its square, 1e-12, is under
        // 1e-10.
        Assert.True(compare.CheckCondition());
        go.transform.position = new Vector3(1, 2.1f, 0);
        Assert.False(compare.CheckCondition());
    }

    [Fact]
    public void VarPresetKeepsOneValueForEachVariable()
    {
        List<GVar> vars = new List<GVar> { new GVar { id = 1, val = 5 }, new GVar { id = 2 } };
        VarPreset preset = new VarPreset(vars, new[] { 0, 1, 2 });
        // The new preset takes an ID outside the list it is given: 3 for {0, 1, 2} and 2 for {1,
        // 0}.
        Assert.Equal(3, preset.ID);
        Assert.Equal("New preset", preset.label);
        Assert.Equal(5, preset.GetPresetValue(1).val);
        Assert.Equal(2, new VarPreset(vars, new[] { 1, 0 }).ID);

        preset.UpdateCollection(new List<GVar> { new GVar { id = 2 }, new GVar { id = 3 } });
        // The list form keeps one entry per variable in the new list: id 1 is dropped, 2 is kept
        // and 3 is added.
        Assert.Equal(new[] { 2, 3 }, preset.presetValues.ConvertAll(p => p.id));
        preset.UpdateCollection(new GVar { id = 2 });
        preset.UpdateCollection(new GVar { id = 4 });
        // The single-variable form appends only a missing ID: 2 is already there, so only 4 goes
        // on the end.
        Assert.Equal(new[] { 2, 3, 4 }, preset.presetValues.ConvertAll(p => p.id));
        GVar unknown = new GVar { id = 9 };
        // Both calls for the unknown id 9 must give the same reference, while the unknown ID 99
        // gives null.
        Assert.Same(preset.GetPresetValue(unknown), preset.GetPresetValue(unknown));
        Assert.Null(preset.GetPresetValue(99));
    }
}
