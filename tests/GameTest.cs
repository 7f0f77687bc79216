using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the game's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test runs in a new working folder, with the engine, the save and the game's shared state reset.</summary>
public abstract class GameTest : IDisposable
{
    static readonly TextWriter console = Console.Out;
    readonly string home = Directory.GetCurrentDirectory();
    readonly string folder = Directory.CreateTempSubdirectory().FullName;
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Directory.SetCurrentDirectory(folder);
        Engine.Reset();
        ParameterMa.courseAr1 = new int[18];
        ParameterMa.courseAr2 = new int[18];
        ParameterMa.courseArEX = new int[18];
        ParameterMa.optionAr = new int[10];
        ParameterMa.cannonType = ParameterMa.shellType = ParameterMa.propellantAmount = ParameterMa.direction = ParameterMa.ammo = 0;
        PersistentAudioSettings.MusicVolume = PersistentAudioSettings.MixerVolume = 1;
        Console.SetOut(log);
    }

    /// <summary>Starts the game as the host does, then runs the host's commands.</summary>
    protected void Play(params string[] commands)
    {
        Host.Start();
        Run(commands);
    }

    protected void Run(params string[] commands)
    {
        foreach (var command in commands) Host.Execute(command);
    }

    protected static T Get<T>(string name) => Engine.Objects.First(o => o.name == name).GetComponent<T>();

    protected static GameObject Object(string name) => Engine.Objects.First(o => o.name == name);

    protected static GameObject Child(string parent, string name) => Object(parent).transform.Find(name).gameObject;

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.SetCurrentDirectory(home);
        Directory.Delete(folder, true);
    }
}
