using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The saved games, of which slot 0 is the one being played, and what outlives a new game. The
/// games are written to savedGames.gd in the persistent data folder; the persisted values go to
/// PlayerPrefs and are read back when this class is first used.
/// </summary>
public static class SaveLoad
{
    public static List<Game> savedGames = new List<Game> { new Game() };
    public static persist savedPersist = new persist();

    static SaveLoad()
    {
        savedPersist.Load();
    }

    private static string SavePath
    {
        get { return Path.Combine(Application.persistentDataPath, "savedGames.gd"); }
    }

    public static void Save()
    {
        savedPersist.Save();
        using (FileStream file = File.Create(SavePath))
        {
            new XmlSerializer(typeof(List<Game>)).Serialize(file, savedGames);
        }
    }

    public static void Load()
    {
        savedPersist.Load();
        if (File.Exists(SavePath))
        {
            using (FileStream file = File.OpenRead(SavePath))
            {
                savedGames = (List<Game>)new XmlSerializer(typeof(List<Game>)).Deserialize(file);
            }
        }
    }

    public static void StartNewGame()
    {
        savedGames[0] = new Game();
    }
}
