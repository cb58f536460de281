/*
 * Drives several standalone scene scripts through the GameTest harness and checks what they leave
 * in scene objects, global variables, the active scene and the captured log. Tests build or enter
 * a scene, feed input through Play where needed, then assert on the resulting state. The
 * after-credits test depends on global variable 66 being set before the scene is entered or
 * loaded. The sample-root test depends on the order of its key presses and on waiting out the
 * animation clip.
 */
using FlyingWormConsole3;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OtherScriptsTests : GameTest
{
    [Fact]
    public void AfterCreditsShowsTheEndingsReachedAndItsButtonsWork()
    {
        // Variable 66 is set before entering the scene, so afterCredits reads 1 and shows the DONE
        // image instead of the plain ending image.
        AC.GlobalVariables.SetIntegerValue(66, 1, true);
        Enter("afterCredits");
        Assert.False(Find<Image>("Ending1").enabled);
        Assert.True(Find<Image>("Ending1_DONE").enabled);
        RectTransform mainMenu = Find<RectTransform>("MainMenuButton");
        // VectorComparer is used instead of exact equality; a pivot of (0, 0.5) anchors the button
        // on its left edge at vertical centre.
        Assert.Equal(new Vector2(96, -324), mainMenu.anchoredPosition, new VectorComparer());
        Assert.Equal(new Vector2(672, 108), mainMenu.sizeDelta, new VectorComparer());
        Assert.Equal(new Vector2(0, 0.5f), mainMenu.pivot, new VectorComparer());

        Play("button Link");
        Assert.Contains("OpenURL: http://www.bralanix.com/contest/", Log);
        // Replay lands in introWorld with global variable 51 set to 7, while the main menu button
        // below also lands in introWorld but with 51 at 0.
        Play("button ReplayButton");
        Assert.Equal("introWorld", ActiveScene);
        Assert.Equal(7, AC.GlobalVariables.GetVariable(51).val);

        // Load re-opens the scene with variable 66 cleared, so the plain ending image shows and
        // the DONE object is neither shown nor clickable.
        AC.GlobalVariables.SetIntegerValue(66, 0, true);
        Load("afterCredits");
        Assert.True(Find<Image>("Ending1").enabled);
        Assert.False(Find<Image>("Ending1_DONE").enabled || Find<Button>("Ending1_DONE").enabled);
        Play("button MainMenuButton");
        Assert.Equal("introWorld", ActiveScene);
        Assert.Equal(0, AC.GlobalVariables.GetVariable(51).val);
    }

    [Fact]
    public void SettingsScreenControlsArePlacedFromTheCanvasSize()
    {
        Boot();
        ((RectTransform)new GameObject("Top Level Canvas").transform).sizeDelta = new Vector2(1920, 1080);
        foreach (string name in new[] { "Settings Text", "Volume Panel", "Rating Panel", "Particle Panel", "Back Button", "R Button", "PG-13 Button", "NC-17 Button", "Particle Button", "Volume Settings Button", "Master Volume Slider", "SFX Volume Slider", "Music Volume Slider", "Arm Button", "Leg Button", "Jaw Button", "Settings", "Visitor Info", "Visitor Display", "Visitor Display Repeat", "LevelUp Trigger" })
            new GameObject(name);
        new GameObject("Resizer").AddComponent<EditorGenGOResizer>();
        // A tenth of a second of scene time lets the resizer run before positions are read.
        Scenes.Run(0.1f);
        Assert.Equal(new Vector3(960, 945, 1), Object("Settings Text").transform.position);
        Assert.Equal(new Vector3(5, 5.5f, 1), Object("Volume Panel").transform.localScale);
        Assert.Equal(new Vector3(1200, 540, 1), Object("Jaw Button").transform.position);
        Assert.Equal(new Vector3(105.6f, 162, 1), Object("LevelUp Trigger").transform.position);
    }

    [Fact]
    public void PersistentObjectsSurviveASceneLoad()
    {
        Boot();
        // The object named Persistent must still exist after the donations button loads a scene,
        // while the main menu's PlayButton is gone.
        new GameObject("Persistent").AddComponent<initializePersistentObjects>();
        Play("click DonationsButton");
        Assert.NotNull(Object("Persistent"));
        Assert.Null(Object("PlayButton"));
    }

    [Fact]
    public void SampleRootListsItsPartsAndHearsTheAnimationStartAndFinish()
    {
        Boot();
        GameObject animation = new GameObject("Animation");
        // A hand-built controller with one 0.5 second Play clip carries sampleSMB, whose state
        // enter and exit messages appear in the log.
        animation.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController
        {
            animationClips = new[] { new AnimationClip { name = "Play", length = 0.5f } },
            behaviours = { new sampleSMB() }
        };
        sampleInitRoot root = new GameObject("SampleRoot").AddComponent<sampleInitRoot>();
        root.sceneParts = new System.Collections.Generic.List<GameObject> { animation, new GameObject("Background") };
        // Z logs each sceneParts name on its own line in list order; carriage returns are stripped
        // so the check holds for either line ending.
        Play("key Z");
        Assert.Contains("Animation\nBackground\n", Log.Replace("\r", ""));

        // X enters the animation state, then logs Start and the parts again; waiting the clip's
        // 0.5 seconds brings the exit message followed by Done.
        Play("key X");
        Assert.Contains("Entered Animation\nStart\nAnimation\nBackground\n", Log.Replace("\r", ""));
        Assert.Contains("Frame Float: ", Log);
        Play("wait 0.5");
        Assert.Contains("Exited Animation\nDone\n", Log.Replace("\r", ""));

        // With the root inactive, triggering Play still logs the state entry but nothing from the
        // root, so the log ends there.
        root.gameObject.SetActive(false);
        animation.GetComponent<Animator>().SetTrigger("Play");
        Assert.EndsWith("Entered Animation\n", Log.Replace("\r", ""));

        root.gameObject.SetActive(true);
        // V loads Scene1-B once the root is active again.
        Play("key V");
        Assert.Equal("Scene1-B", ActiveScene);
    }

    [Fact]
    public void ConsoleProRemoteServerLogsItsReleaseNotice()
    {
        // Adding the component is enough for the release-mode notice to be logged.
        new GameObject("ConsolePro").AddComponent<ConsoleProRemoteServer>();
        Assert.Contains("Console Pro Remote Server is disabled in release mode", Log);
    }
}
