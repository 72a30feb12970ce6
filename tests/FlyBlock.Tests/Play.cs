using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the scene that the start builds, with its own save folder, and drives it as a player would.
public static class Play
{
    // fresh save folder (with these saved keys), seeded Random, scene "GameScene" loaded and its first frame run
    public static void start(params (string key, int value)[] prefs)
    {
        // A new folder per start, so saved keys from earlier tests never carry over.
        string dir = Path.Combine(Path.GetTempPath(), "flyblock-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("FLYBLOCK_DATA", dir);
        StringBuilder sb = new StringBuilder();
        foreach (var p in prefs)
        {
            // One "key=value" line per pair, e.g. ("level", 3) gives "level=3".
            sb.AppendLine(p.key + "=" + p.value);
        }
        File.WriteAllText(Path.Combine(dir, "PlayerPrefs.txt"), sb.ToString());
        // A fixed seed makes the board layout repeat between runs.
        UnityEngine.Random.InitState(1);
        GameScene.register();
        SceneManager.LoadScene("GameScene");
        ConsolePlayer.Step(0.02f);
    }

    public static string dataDir
    {
        get { return Environment.GetEnvironmentVariable("FLYBLOCK_DATA"); }
    }

    // console commands, one a line; returns what they printed
    public static string run(string commands)
    {
        StringBuilder sb = new StringBuilder();
        // Splits on '\n' only, so with "\r\n" each command keeps a trailing '\r'.
        foreach (string line in commands.Split('\n'))
        {
            sb.Append(ConsolePlayer.Execute(line));
        }
        return sb.ToString();
    }

    public static string show(string obj)
    {
        return ConsolePlayer.Execute("show " + obj);
    }

    public static bool shown(string obj)
    {
        string s = show(obj);
        // Shown only when something printed, the object exists and its first line lacks " hidden".
        return s.Length > 0 && !s.StartsWith("no object") && !s.Split('\n')[0].Contains(" hidden");
    }

    // the first grid (bottom row first) whose block has a same-colour neighbour, or null
    public static GameGrid matchableGrid()
    {
        foreach (GameGrid g in GameMap.Instance.getAllGrids())
        {
            ColorBlock cb = g.getOnSurfaceBlock() as ColorBlock;
            // Only static blocks count, so moving blocks are never offered for a tap.
            if (cb == null || cb.getBlockState() != GameDeclare.EBlockState.e_static)
            {
                continue;
            }
            foreach (GameGrid n in g.getRoundGridList())
            {
                ColorBlock other = n.getOnSurfaceBlock() as ColorBlock;
                if (other != null && other.getBlockState() == GameDeclare.EBlockState.e_static && other.getBlockColor() == cb.getBlockColor())
                {
                    return g;
                }
            }
        }
        return null;
    }

    // taps a matchable group (if any) and lets the board settle
    public static bool tapGroup(float settle = 0.4f)
    {
        GameGrid g = matchableGrid();
        if (g != null)
        {
            run("tap " + g.name);
        }
        // Time advances by settle even when nothing was tapped.
        ConsolePlayer.Step(settle);
        return g != null;
    }

    public static List<Disc> discs()
    {
        return new List<Disc>(UnityEngine.Object.FindObjectsOfType<Disc>());
    }
}
