/*
 * Plays through the main menu from boot: Play starts a new game in Scene1-B with its player,
 * camera, input and menus set up; Continue after Restart returns to the last saved scene; the
 * other buttons load their scenes or open a store page.
 */
using AC;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void PlayStartsANewGameInTheFirstSceneWithItsScriptsRunning()
    {
        Boot();
        // hatHook is set before Play so that its reset to false shows a new game was started.
        Saved.hatHook = true;
        Play("click PlayButton", "wait 1");

        Assert.Equal("Scene1-B", ActiveScene);
        Assert.False(Saved.hatHook);
        // The scene's player must be the second entry in the player list.
        Assert.Same(KickStarter.settingsManager.players[1].playerOb, KickStarter.player);
        Assert.Equal(CameraPerspective.TwoD, KickStarter.settingsManager.cameraPerspective);
        Assert.Equal(InputMethod.TouchScreen, KickStarter.settingsManager.inputMethod);
        Assert.True(PlayerMenus.GetMenuWithName("TheVisitor_InGame(1Hints)").IsOn());
        Assert.Equal(new[] { "_Alpha", "_Alpha" }, Find<filmPanelStateMachine>("FilmPanelStateMachine").filmPanelParameterNameStates);
        Assert.Equal("Scene1-B", initializeHints.currentScene.name);
    }

    [Fact]
    public void ContinueAfterARestartReturnsToTheSavedScene()
    {
        Boot();
        // Going to Scene1-C raises the ad-removal menu, which must be closed before that scene
        // loads.
        Play("click PlayButton", "wait 1", "click toSceneC", "wait 1", "menu TheVisitor_AdRemovalMenu1 X", "wait 1");
        Assert.Equal("Scene1-C", ActiveScene);

        // Continue must reach Scene1-C through destinationSceneIndex 2, kept from the trip before
        // Restart.
        Restart();
        Play("click ContinueButton", "wait 1");
        Assert.Equal("Scene1-C", ActiveScene);
        Assert.Equal(2, Saved.destinationSceneIndex);
    }

    [Fact]
    public void MainMenuButtonsReachTheirScenesAndTheStore()
    {
        Boot();
        Play("click DirectorsCutButton");
        Assert.Equal("directorsCut", ActiveScene);
        Play("click MainMenuButton");
        Assert.Equal("mainMenu", ActiveScene);
        Play("click DonationsButton");
        Assert.Equal("donations", ActiveScene);
        // Returning to the main menu first is needed because PlayMoreButton is there, and it opens
        // a store page instead of a scene.
        Play("click MainMenuButton", "click PlayMoreButton");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Bralanix%20Games%20Inc.", Log);
    }
}
