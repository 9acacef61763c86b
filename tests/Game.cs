using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Tests share the stand-in's static state: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a test from an empty scene and empty PlayerPrefs, boots the host and loads a scene.</summary>
static class Game {

    public static StringWriter log;

    public static void Open(string scene, int level = 0) {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        LevelSelection.SelectedLevel = LevelSelection.level = 0;
        LevelsManager.currentLevel = level;
        Console.SetOut(log = new StringWriter());
        Scenes.Boot();
        SceneManager.LoadScene(scene);
        Play.Frames(2);
    }

    public static string Scene => SceneManager.GetActiveScene().name;

    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static Vector3 At(string name) => GameObject.Find(name).transform.position;
}
