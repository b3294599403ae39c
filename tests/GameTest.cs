using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the example with a prefs file of its own and reads what it prints.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly string prefs = Path.Combine(Path.GetTempPath(), "bus-game-test-" + Guid.NewGuid() + ".prefs");

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_PREFS_FILE", prefs);
        MobileAds.FailLoads = false;
        UnityPurchasing.TestPays = false;
        UnityPurchasing.TestPrices.Clear();
        Console.SetOut(output);
        Program.Start();
    }

    /// <summary>Runs the example's commands and returns what they printed.</summary>
    protected string Run(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands) Program.Execute(command);
        return output.ToString().Substring(from);
    }

    /// <summary>All that the game printed since the test began.</summary>
    protected string Printed => output.ToString();

    /// <summary>Quits and starts the game again on the same prefs file.</summary>
    protected void Restart()
    {
        PlayerPrefs.Save();
        Program.Start();
    }

    /// <summary>Gives consent on the first start and waits for the main menu.</summary>
    protected void ToMainMenu() => Run("LoadingGame.RelevantOrIrrelevantAds ShowIrrelevant", "wait 6");

    protected static GameObject Find(string name) => Engine.Find(name);

    protected static string Text(string name) => Find(name).GetComponent<UnityEngine.UI.Text>().text;

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }
}
