/*
 * Checks the persistence layer: which static values SaveLoad.Save writes and Load brings back
 * across a simulated fresh process, what Load does when no file exists, what StartNewGame resets,
 * and how the transition scene gates on the ad trigger and paid ad removal. The statics on Saved,
 * initializeHints and initializeTransition are shared state that these calls read and write
 * directly.
 */
using AC;
using Xunit;

public class SaveLoadTests : GameTest
{
    [Fact]
    public void SaveThenLoadBringsBackSlot0AndThePersistedValues()
    {
        Saved.destinationSceneIndex = 5;
        Saved.hatHook = true;
        Saved.lastState = "kelly2";
        // Only index 1 of the thumb states and index 0 of the film panels are set; the other slots
        // must come back at their defaults, 0 and _Alpha.
        Saved.kelly.thumbStates[1] = 2;
        Saved.selectedFilmPanels[0] = "Inventory0014";
        initializeHints.hintTotal = 3;
        initializeHints.hintUnlock = true;
        initializeTransition.adRemovalPaid = true;
        SaveLoad.Save();

        // The asserts after FreshProcess show what Load restored, not what was assigned above.
        FreshProcess();
        SaveLoad.Load();

        Assert.Equal(5, Saved.destinationSceneIndex);
        Assert.True(Saved.hatHook);
        Assert.Equal("kelly2", Saved.lastState);
        Assert.Equal(new[] { 0, 2 }, Saved.kelly.thumbStates);
        Assert.Equal(new[] { "Inventory0014", "_Alpha" }, Saved.selectedFilmPanels);
        Assert.Equal(3, initializeHints.hintTotal);
        Assert.True(initializeHints.hintUnlock);
        Assert.True(initializeTransition.adRemovalPaid);
    }

    [Fact]
    public void LoadWithoutASavedFileKeepsTheGameInPlay()
    {
        // With no save present, Load must leave this value as it was set.
        Saved.seesaw = true;
        SaveLoad.Load();
        Assert.True(Saved.seesaw);
    }

    [Fact]
    public void NewGameStartsWithTheDefaultsTheScenesAndHintsExpect()
    {
        Saved.hatHook = true;
        Saved.laundryLights = false;
        // The flags set above are the opposite of the new-game defaults, so the asserts show
        // StartNewGame overwrote them.
        SaveLoad.StartNewGame();

        Assert.False(Saved.hatHook);
        Assert.True(Saved.laundryLights && Saved.hallLights && Saved.bedroomLights && Saved.kitchenLights && Saved.livingLights);
        Assert.Equal(new[] { "_Alpha", "_Alpha" }, Saved.selectedFilmPanels);
        Assert.Equal("none", Saved.secondState);
        Assert.Equal("", Saved.lastState);
        // From the new-game values, hint progress computes to -1.
        initializeHints.updateHintProgress();
        Assert.Equal(-1, initializeHints.currentHintProgress);
    }

    [Fact]
    public void TransitionWaitsForTheAdRemovalMenuWhenTheTriggerIsSetAndUnpaid()
    {
        Boot();
        initializeTransition.adTrigger = true;
        // With the trigger set and nothing paid, the transition scene halts on the ad-removal menu
        // instead of moving on within two seconds.
        Play("click PlayButton", "wait 2");
        Assert.Equal("transition", ActiveScene);
        Assert.True(PlayerMenus.GetMenuWithName("TheVisitor_AdRemovalMenu1").IsOn());

        Assert.DoesNotContain("Interstitial ad shown", Log);
        // Closing the menu clears the trigger and shows the interstitial once before Scene1-B
        // loads; the InRange bound puts the ad message before the scene-load message, and
        // LastIndexOf matching IndexOf rules out a second one.
        Play("menu TheVisitor_AdRemovalMenu1 X", "wait 0.5");
        Assert.Equal("Scene1-B", ActiveScene);
        Assert.False(initializeTransition.adTrigger);
        int ad = Log.IndexOf("Interstitial ad shown");
        Assert.InRange(ad, 0, Log.IndexOf("Scene loaded: Scene1-B") - 1);
        Assert.Equal(ad, Log.LastIndexOf("Interstitial ad shown"));
    }

    [Fact]
    public void TransitionGoesStraightOnWhenAdRemovalIsPaid()
    {
        Boot();
        initializeTransition.adTrigger = true;
        initializeTransition.adRemovalPaid = true;
        // Paid removal skips the menu, so half a second is enough to reach Scene1-B.
        Play("click PlayButton", "wait 0.5");
        Assert.Equal("Scene1-B", ActiveScene);
        Assert.False(PlayerMenus.GetMenuWithName("TheVisitor_AdRemovalMenu1").IsOn());
    }
}
