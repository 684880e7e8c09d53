using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the host does, with its own PlayerPrefs file, and reads what it shows.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly string prefs = Path.GetTempFileName();
    protected readonly StringWriter output = new StringWriter(), log = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        Console.SetError(log);
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        MainMenuManager.CountOfWatchVideo = 0;
        Host.Start(prefs);
    }

    public void Dispose() => File.Delete(prefs);

    protected static void Tap(string line) => Host.Command(line);
    protected static T Find<T>() where T : Component => Object.FindObjectsOfType<T>().Last();
    protected static MainMenuManager Menu => Find<MainMenuManager>();
    protected static GameManager Game => Find<GameManager>();
    protected static string Money => Find<MoneySystem>().MainMoneyT1.text;

    /// <summary>Owns and selects only the given truck.</summary>
    protected static void Select(int truck)
    {
        PlayerPrefs.SetInt("Truck" + truck + "Purc", 1);
        for (int i = 1; i <= 5; i++) PlayerPrefs.SetInt("Truck" + i + "isSelected", i == truck ? 1 : 0);
    }

    /// <summary>Unlocks the level, selects the truck and taps the level's button in the missions panel.</summary>
    protected static void Enter(int level, int truck)
    {
        PlayerPrefs.SetInt("Level" + level, 1);
        Select(truck);
        Tap("ClickLevel " + level);
        Assert.Equal(level, Application.loadedLevel);
    }
}
