using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game through its start on a fresh data folder and reads what it prints.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    protected readonly string Data = Directory.CreateTempSubdirectory("dressup").FullName;

    protected GameTest()
    {
        Console.SetOut(output);
    }

    protected string Output => output.ToString();
    protected string PlayerFile => Path.Combine(Data, "playerData.txt");
    protected string SettingsFile => Path.Combine(Data, "settings.txt");

    /// <summary>
    /// Starts as a new process would, with the game's statics at their first values.
    /// </summary>
    protected void Start(string screen = "1080x1920")
    {
        GameManager.Clicks = 5;
        BannerControl.CanShowBannerAd = true;
        LevelLoader.isLoadingScene = false;
        GameStart.Open(new[] { screen, Data });
    }

    protected void Save(params string[] lines) => File.WriteAllLines(PlayerFile, lines);

    protected static bool Do(params string[] commands)
    {
        bool running = true;
        foreach (string command in commands)
            running = Player.Do(command);
        return running;
    }

    /// <summary>
    /// What was printed from the given mark on.
    /// </summary>
    protected string Since(int mark) => Output.Substring(mark);

    protected static string Art(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().sprite?.name;

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected void OpenDressup(string girl = "Ivy")
    {
        Start();
        Do("tap PlayBtn", "wait 3", "tap " + girl, "wait 3");
    }

    protected static void AssertInOrder(string text, params string[] parts)
    {
        int at = 0;
        foreach (string part in parts)
        {
            at = text.IndexOf(part, at, StringComparison.Ordinal);
            Assert.True(at >= 0, "missing in order: " + part);
        }
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(Data, true);
        Assert.DoesNotContain("Exception", Output);
    }
}
