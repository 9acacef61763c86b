// The game's start on the stand-in engine: the host boots, loads the splash, and plays one pass
// with pointer input and frames, printing what happens.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>Pointer and button input as a player gives it, at world positions; each call runs the frames it takes.</summary>
public static class Play {

    public static void Frames(int count) {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    public static void Seconds(float seconds) => Frames((int)Math.Ceiling(seconds * 60));

    public static Vector3 Pixels(Vector3 world) {
        Vector3 pixels = Camera.main.WorldToScreenPoint(world);
        return new Vector3(pixels.x, pixels.y);
    }

    public static void Tap(Vector3 at) {
        Engine.Press(Pixels(at));
        Frames(1);
        Engine.Release();
        Frames(1);
    }

    /// <summary>Presses at from, moves to to over 20 frames, holds there until done() says so, then releases.</summary>
    public static void Drag(Vector3 from, Vector3 to, Func<bool> done = null) {
        Engine.Press(Pixels(from));
        Frames(1);
        for (int i = 1; i <= 20; i++) {
            Engine.Move(Pixels(Vector3.Lerp(from, to, i / 20f)));
            Frames(1);
        }
        for (int i = 0; i < 600 && done != null && !done(); i++) Frames(1);
        Engine.Release();
        Frames(1);
    }

    /// <summary>A UI button pressed the way Unity's would: it is selected, then the method its onClick names runs.</summary>
    public static void Click(string button, Action onClick) {
        EventSystem.current.currentSelectedGameObject = GameObject.Find(button);
        onClick();
    }
}

static class Program {

    static void Say(string line) => Console.WriteLine(">> " + line);

    static void Main() {
        Scenes.Boot();
        SceneManager.LoadScene("Splash");
        Play.Frames(2);
        Say("the splash is touched");
        Play.Tap(Vector3.zero);
        Play.Seconds(3);
        Say("the menu's play is pressed");
        Play.Tap(GameObject.Find("play").transform.position);
        Play.Seconds(2);
        foreach (string button in new[] { "next", "previous", "play" }) {
            Say("level selection: " + button);
            Play.Click(button, () => LevelSelection.Instance.LevelActions(button));
            Play.Seconds(1);
            if (LevelSelection.Instance) Say("treatment " + LevelSelection.SelectedLevel + ", patient " + LevelSelection.Instance.desc.text);
        }
        Play.Seconds(1.5f);
        Treat("Drill", "toothHoles");
        Treat("Cleaner", "fungus2");
        Play.Frames(2);
        Say("level complete shows: " + LevelComplete.instance.gameObject.activeSelf);
        Say("treatment 1 unlocked: " + (PlayerPrefsX.GetIntArray("LevelStats")[1] == 1));
        Play.Click("Next", () => LevelComplete.instance.NextLevel());
        Play.Seconds(1);
    }

    /// <summary>Drags the tool onto the disease and holds it there until the strength is 0.</summary>
    static void Treat(string tool, string disease) {
        DeseaseType target = GameObject.Find(disease).GetComponent<DeseaseType>();
        Say(tool + " dragged onto " + disease);
        int frame = 0;
        Play.Drag(GameObject.Find(tool).transform.position, target.transform.position, () => {
            if (frame++ % 10 == 0) Say(disease + " strength " + target.myStrength);
            return target.myStrength <= 0;
        });
        Say(disease + " strength " + target.myStrength);
    }
}
