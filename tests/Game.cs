// Drives the game as a user would, through the player's own scene building, in a fresh working
// folder (fresh PlayerPrefs and LevelUnlock.dat) each time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    /// <summary>Starts the game in a new empty working folder.</summary>
    public static void Fresh()
    {
        var dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Directory.SetCurrentDirectory(dir);
        Restart();
    }

    /// <summary>Starts the game again in the same working folder, as a second launch.</summary>
    public static void Restart()
    {
        GameManagerScript.currentLevel = 1;
        GameManagerScript.categoryNum = 1;
        Program.Boot();
    }

    /// <summary>Opens a shop at a level as the level map leaves it: its goals all off but those set, orders seeded.</summary>
    public static void Level(string scene, int level, Action goals, int seed = 1, bool tutorial = false)
    {
        Fresh();
        PlayerPrefs.SetInt("TutorialDone", tutorial ? 0 : 1);
        GameManagerScript.Total_Customers = GameManagerScript.Total_Coins = GameManagerScript.Total_Time = -1;
        GameManagerScript.Total_ServeDishes = GameManagerScript.Total_Likes = -1;
        GameManagerScript.DontBurn = GameManagerScript.DontLose = GameManagerScript.DontThrow = -1;
        GameManagerScript.coinsInLevels = 0;
        GameManagerScript.StarsArray = new int[60];
        SelectionScript.burnProoferBool = false;
        GameManagerScript.currentLevel = level;
        GameManagerScript.categoryNum = scene == "NewPastaGP" ? 2 : 1;
        goals?.Invoke();
        UnityEngine.Random.InitState(seed);
        Engine.LoadNow(scene);
    }

    /// <summary>Opens the active shop again at another level, keeping what is saved, and runs its first frames.</summary>
    public static void Reopen(int level)
    {
        GameManagerScript.currentLevel = level;
        Engine.LoadNow(Scene);
        Run("wait 0.1");
    }

    /// <summary>Runs player commands and returns what they printed.</summary>
    public static string Run(params string[] commands)
    {
        var old = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { foreach (var c in commands) Program.Run(c); }
        finally { Console.SetOut(old); }
        return output.ToString();
    }

    public static T Get<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    public static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
}
