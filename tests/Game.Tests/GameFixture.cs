// Starts the game server stand-in in-process on a free loopback port and the game once, with the start's own
// code, for all tests: the game keeps its state in statics, as in Unity, so one game runs per test run.
using System;
using System.IO;
using Xunit;

public class GameFixture : IDisposable
{
    public readonly GameServer.Server Server;
    public readonly GameScene Scene = new GameScene();
    public readonly StringWriter Screen = new StringWriter();
    public readonly bool LoggedIn;

    public GameFixture() : this(null) { }

    // the game's data files are found from the tests' source folder, wherever the build puts the binaries
    GameFixture(string _, [System.Runtime.CompilerServices.CallerFilePath] string source = "")
    {
        if (File.Exists(source)) Directory.SetCurrentDirectory(Path.GetDirectoryName(source));
        Environment.SetEnvironmentVariable("EPM_RANDOM_SEED", Environment.GetEnvironmentVariable("EPM_RANDOM_SEED") ?? "7"); // repeatable UnityEngine.Random
        Server = GameServer.Server.Start(0);
        Environment.SetEnvironmentVariable("EPM_SERVER_URL", Server.Url);
        Environment.SetEnvironmentVariable("EPM_PREFS_DIR", Path.Combine(Path.GetTempPath(), "epm-tests-" + Guid.NewGuid().ToString("N")));
        Scene.Out = Screen;
        Scene.Build();
        LoggedIn = Scene.Login();
    }

    public GameServer.Player Player => Server.Players[StatesCurrent.PLAYER_GAMECODE];

    // runs a player's command and returns what it printed
    public string Do(string command)
    {
        Screen.GetStringBuilder().Clear();
        Scene.Command(command);
        return Screen.ToString();
    }

    public void Dispose() => Server.Stop();
}

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<GameFixture> { }
