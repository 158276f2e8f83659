using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the player does, from a cleared engine and an empty save folder.
/// </summary>
public abstract class GameTest : IDisposable
{
    private readonly string saveFolder = Path.Combine(Path.GetTempPath(), "fm-tests-" + Guid.NewGuid());

    protected GameTest()
    {
        Start();
    }

    /// <summary>Starts the game again on the same save folder, as a new run of the program would.</summary>
    protected void Start()
    {
        Engine.Clear();
        Billing.paid = false;
        Engine.SetSaveFolder(saveFolder);
        GameHost.Start();
    }

    protected static Data data { get { return DataManager.instance.data; } }

    protected static League league { get { return data.allLeagues.getCurrentLeague(); } }

    protected static Team userTeam { get { return league.getUserTeam(); } }

    /// <summary>Runs player commands and returns what they printed.</summary>
    protected static string Run(params string[] commands)
    {
        StringWriter output = new StringWriter();
        foreach (string command in commands) GameHost.Execute(command, output);
        return output.ToString();
    }

    /// <summary>The text that `show` prints for an object, or null.</summary>
    protected static string Shown(string name)
    {
        string prefix = name + ": ";
        string line = Run("show").Split('\n').Select(l => l.TrimEnd('\r')).LastOrDefault(l => l.StartsWith(prefix));
        return line == null ? null : line.Substring(prefix.Length);
    }

    protected static string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

    public void Dispose()
    {
        Engine.Clear();
        if (Directory.Exists(saveFolder)) Directory.Delete(saveFolder, true);
    }
}
