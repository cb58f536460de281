using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the game as the program does, in a data folder of its own, starting from the
/// static state a new run has; the game's log is captured.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    private readonly StringWriter log = new StringWriter();
    private readonly TextWriter stdout = Console.Out;

    protected GameTest()
    {
        Console.SetOut(log);
        Directory.CreateDirectory(DataPath);
        Application.persistentDataPath = DataPath;
        Application.platform = RuntimePlatform.LinuxPlayer;
        FreshProcess();
    }

    /// <summary>The game's static state as a new run of the program has it.</summary>
    protected static void FreshProcess()
    {
        SaveLoad.savedGames = new List<Game> { new Game() };
        initializeHints.hintTotal = 0;
        initializeHints.hintUnlock = false;
        initializeHints.hintInitialize = false;
        initializeHints.hintAnimate = false;
        initializeHints.previousHintProgress = -1;
        initializeHints.currentHintProgress = -1;
        initializeHints.currentScene = new Scene();
        initializeHints.hintSequences.Clear();
        initializeTransition.adTrigger = false;
        initializeTransition.adRemovalPaid = false;
        initializeInAppPurchases.purchasesRestored = false;
        controllerDirectorsCut.unlockedDC = false;
        controllerMenu.musicOn = true;
        controllerMenu.SFXOn = true;
    }

    /// <summary>Quits and starts the program again: what was saved is read back as at start-up.</summary>
    protected void Restart()
    {
        Host.Reset();
        FreshProcess();
        SaveLoad.savedPersist.Load();
        Boot();
    }

    protected void Boot()
    {
        Scenes.Boot(DataPath);
        Scenes.Run(0.2f);
    }

    protected void Play(params string[] commands)
    {
        foreach (string command in commands) Scenes.Do(command);
    }

    /// <summary>Starts the program and loads a scene the way the game's scripts do.</summary>
    protected void Enter(string scene)
    {
        Scenes.Boot(DataPath);
        Load(scene);
    }

    /// <summary>Loads a scene the way the game's scripts do, and lets it start.</summary>
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Scenes.Run(0.2f);
    }

    /// <summary>Runs the actions as one AC action list.</summary>
    protected static void RunList(params AC.Action[] actions)
    {
        AC.Interaction list = new GameObject("ActionList").AddComponent<AC.Interaction>();
        list.actions.AddRange(actions);
        list.Interact();
    }

    protected string Log { get { return log.ToString(); } }
    protected static string ActiveScene { get { return SceneManager.GetActiveScene().name; } }
    protected static GameObject Object(string name) { return GameObject.Find(name); }
    protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    /// <summary>A part of the game scene by name, found even when inactive.</summary>
    protected static GameObject Part(string name)
    {
        return Find<initializeRootSettings>("RootSettings").sceneParts.Find(p => p.name == name);
    }

    protected static Game Saved { get { return SaveLoad.savedGames[0]; } }

    public void Dispose()
    {
        Console.SetOut(stdout);
        Host.Reset();
        try { Directory.Delete(DataPath, true); } catch (IOException) { }
    }
}
