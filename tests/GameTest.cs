using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does and gives its commands, then reads back objects.</summary>
public abstract class GameTest
{
    protected Host host;

    /// <summary>Opens a scene with settings already in the device's storage, and runs one frame.</summary>
    protected void Open(string scene, params (string key, string value)[] prefs)
    {
        host = new Host(scene);
        foreach (var (key, value) in prefs) PlayerPrefs.SetString(key, value);
        Do("frames 1");
    }

    /// <summary>A race at a tier, level and track, after tap to start.</summary>
    protected void Race(int tier = 1, int level = 1, int track = 1, params (string, string)[] prefs)
    {
        Open("scene_one", new[] { (Constantss.Selected_TypeOfGameComplexity, tier + ""), (Constantss.Selected_Level, level + ""),
            (Constantss.Selected_Scene_No, track + "") }.Concat(prefs).ToArray());
        Do("send UIManager TapToStart", "frames 1");
    }

    protected string Do(params string[] lines)
    {
        string answer = null;
        foreach (string line in lines)
        {
            answer = host.Do(line);
            Assert.False(answer.StartsWith("error"), line + ": " + answer);
        }
        return answer;
    }

    protected static GameObject Find(string path) { return Host.Resolve(path); }
    protected static T Get<T>(string path) { return Host.Resolve(path).GetComponent<T>(); }
    protected static string TextOf(string path) { return Get<Text>(path).text; }
    protected static string Pref(string key) { return PlayerPrefs.GetString(key); }
    protected static bool Shown(string path) { return GameObject.Find(path) != null; }
    protected static string Scene() { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }
    protected static UIManagerScript Manager() { return Get<UIManagerScript>("UIManager"); }
    protected static CarController Car() { return Get<CarController>("NewCarPlayer"); }

    /// <summary>What the game logs while the action runs.</summary>
    protected static string Log(Action action)
    {
        TextWriter old = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { action(); } finally { Console.SetOut(old); }
        return log.ToString();
    }

    /// <summary>The enemy cars on the road, the farthest first.</summary>
    protected static GameObject[] Enemies()
    {
        return GameObject.FindGameObjectsWithTag("EnmyCar").OrderByDescending(g => g.transform.position.y).ToArray();
    }

    /// <summary>Crashes into an enemy car, then lets the 2 s blink pass.</summary>
    protected void Crash(GameObject enemy)
    {
        Assert.StartsWith("OnCollisionEnter2D", Do("collide NewCarPlayer " + enemy.name));
        Do("frames 130");
    }

    /// <summary>A race in which three enemy cars have taken the car's lives; returns the cars on the
    /// road, the farthest first.</summary>
    protected GameObject[] RaceToSaveMe()
    {
        Race();
        Do("frames 300");
        GameObject[] enemies = Enemies();
        foreach (GameObject enemy in enemies.Take(3)) Crash(enemy);
        return enemies;
    }

    /// <summary>Collects coins until the level-complete canvas shows.</summary>
    protected void CompleteLevel()
    {
        for (int i = 0; i < 400 && !Shown("LevelCompletedCanvas/LevelCompletedPanal"); i++)
        {
            Manager().UpdateCoinScore();
            Do("frames 1");
        }
        Assert.True(Shown("LevelCompletedCanvas/LevelCompletedPanal"));
    }
}
