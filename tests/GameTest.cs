// Each test starts the example's host on its own empty data folder and drives it with the
// example's input commands.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly string Data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
    protected readonly StringWriter Output = new StringWriter();
    readonly Shell shell;

    protected GameTest()
    {
        Host.Log = line => { };
        Scenes.Start(Data);
        Host.Seed(7);
        shell = new Shell(Output);
    }

    /// <summary>Runs the example's input commands.</summary>
    protected void Run(params string[] commands)
    {
        foreach (string c in commands) shell.Run(c);
    }

    protected void Load(string scene)
    {
        Host.LoadScene(scene);
        Host.Step(1);
    }

    protected static GameObject Find(string name) { return Shell.Find(name); }
    protected static T Get<T>(string name) where T : class { return Find(name).GetComponent<T>(); }
    protected static string Text(string label) { return Get<UILabel>(label).text; }

    public void Dispose()
    {
        Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
        Host.Reset(Data);
        Directory.Delete(Data, true);
    }
}
