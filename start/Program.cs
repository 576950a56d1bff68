// The start: builds the scene, logs the player in through the game server, runs the main game and reads the
// player's commands on standard input (see README.md).
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        var scene = new GameScene();
        scene.Build();
        if (!scene.Login())
        {
            Console.WriteLine("login failed (the screen below says why; is the game server running at " + Environment.GetEnvironmentVariable("EPM_SERVER_URL") + " ?)");
            Console.Write(scene.Show());
            return 1;
        }
        Console.WriteLine("logged in: player " + StatesCurrent.PLAYER_GAMECODE);
        Console.Write(scene.Show("Top_GameObject"));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!scene.Command(line)) break;
        }
        if (line == null || Application.isQuitRequested) scene.Command("quit"); // the end of input, or the game's own quit, leaves as `quit` does
        return 0;
    }
}
