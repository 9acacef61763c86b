/*
 * Tests the treatment-selection screen through a harness where Game.Open loads a scene, Play
 * advances time or clicks, and assertions read LevelSelection.Instance, the static SelectedLevel,
 * LevelsManager.currentLevel and the "LevelStats" int array saved through PlayerPrefsX. Most tests
 * call Open first, so the timed reveal of the items has finished before any button is pressed.
 * Every button press goes through Press, which reaches the screen's LevelActions handler.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectionTests {

    /// <summary>
    /// Expected description text for each treatment, indexed by level number.
    /// </summary>
    static readonly string[] patients = { "Max", "Ed", "Molly", "Veronica", "Sadie" };

    /// <summary>
    /// Waits 1.5 seconds so the staggered item reveal has finished.
    /// </summary>
    static LevelSelection Open() {
        Game.Open("LevelSelection");
        Play.Seconds(1.5f);
        return LevelSelection.Instance;
    }

    /// <summary>
    /// Play.Click is given the button name and a callback into LevelActions with that same name, so
    /// each test drives the screen's own button handler.
    /// </summary>
    static void Press(string button) => Play.Click(button, () => LevelSelection.Instance.LevelActions(button));

    [Fact]
    public void OpensWithTreatmentZeroUnlockedSavedAndShown() {
        Game.Open("LevelSelection");
        LevelSelection s = LevelSelection.Instance;
        // A fresh screen saves treatment 0 as unlocked (1) and treatment 1 as locked (0).
        Assert.Equal(new[] { 1, 0 }, PlayerPrefsX.GetIntArray("LevelStats").Take(2));
        Assert.Contains("for upgradeOrLevelSelection", Game.log.ToString());
        Assert.Contains("for BlankPage", Game.log.ToString());
        Play.Seconds(0.25f);
        // Items appear one at a time: one is active after 0.25 s and two after 0.45 s.
        Assert.Equal(1, s.levelsmain.Count(item => item.activeSelf));
        Play.Seconds(0.2f);
        Assert.Equal(2, s.levelsmain.Count(item => item.activeSelf));
        Assert.Same(s.levelNames[0], s.LevelsCount.sprite);
        Assert.Equal("Max", s.desc.text);
        Assert.False(s.lockimg.gameObject.activeSelf);
    }

    [Fact]
    public void NextWrapsAndPreviousStopsAtZeroWithSpriteNameAndLock() {
        LevelSelection s = Open();
        // From 0, five presses go 1, 2, 3, 4 and then wrap back to 0. The lock image shows for
        // every treatment except 0, the only one unlocked.
        foreach (int expected in new[] { 1, 2, 3, 4, 0 }) {
            Press("next");
            Assert.Equal(expected, LevelSelection.SelectedLevel);
            Assert.Equal(expected, LevelsManager.currentLevel);
            Assert.Same(s.levelNames[expected], s.LevelsCount.sprite);
            Assert.Equal(patients[expected], s.desc.text);
            Assert.Equal(expected != 0, s.lockimg.gameObject.activeSelf);
        }
        // Previous at 0 stays at 0 rather than wrapping to 4.
        Press("previous");
        Assert.Equal(0, LevelSelection.SelectedLevel);
        Press("next");
        Press("next");
        Press("previous");
        Assert.Equal(1, LevelSelection.SelectedLevel);
        Assert.Equal("Ed", s.desc.text);
    }

    [Fact]
    public void PlayLoadsAnUnlockedTreatmentHalfASecondLaterAndNothingWhenLocked() {
        Open();
        // Treatment 1 is locked, so play leaves the scene unchanged even a full second later.
        Press("next");
        Press("play");
        Play.Seconds(1);
        Assert.Equal("LevelSelection", Game.Scene);
        LevelSelection.UnlockAllLevels();
        Press("play");
        Play.Seconds(0.4f);
        Assert.Equal("LevelSelection", Game.Scene);
        Play.Seconds(0.2f);
        Assert.Equal("Bodyspa", Game.Scene);
    }

    [Fact]
    public void SettingsPageHidesTheItemsAndClosingBringsThemBackButNotUnderTheExitDialog() {
        LevelSelection s = Open();
        Press("settings");
        // Items are hidden in turn: at 0.07 s index 5 is already off while index 0 is still on.
        Play.Seconds(0.07f);
        Assert.False(s.levelsmain[5].activeSelf);
        Assert.True(s.levelsmain[0].activeSelf);
        Play.Seconds(0.45f);
        Assert.True(SettingsPage.obj.gameObject.activeSelf);
        Assert.DoesNotContain(s.levelsmain, item => item.activeSelf);
        Play.Click("SettingsPage", () => SettingsPage.obj.Close());
        Play.Seconds(1.5f);
        Assert.False(SettingsPage.obj.gameObject.activeSelf);
        Assert.All(s.levelsmain, item => Assert.True(item.activeSelf));

        // While an exit dialog reports that it is showing, the store button does not open the
        // store page.
        new GameObject("ExitDialog").AddComponent<BribeviaMoreGames>().IsExitShowing = true;
        Press("store");
        Play.Seconds(1);
        Assert.False(StorePage.obj.gameObject.activeSelf);
    }

    [Fact]
    public void SceneButtonsLoadMenuSettingsAndStore() {
        // Pairs each scene method with the scene it must load within one frame. The scene is
        // reopened on each pass.
        foreach ((Action<LevelSelection> button, string scene) in new (Action<LevelSelection>, string)[] {
            (s => s.changemenu(), "menu"), (s => s.gotosettings(), "Settings"), (s => s.gotostore(), "Store") }) {
            Game.Open("LevelSelection");
            button(LevelSelection.Instance);
            Play.Frames(1);
            Assert.Equal(scene, Game.Scene);
        }
    }

    [Fact]
    public void GotoLevelStepsTheSlideWithWrapAround() {
        LevelSelection s = Open();
        s.GotoLevel(3);
        s.NextPage();
        // Game.log accumulates, so each Contains only checks that the entry appeared at some point
        // so far.
        Assert.Contains("_levels 3", Game.log.ToString());
        s.GotoLevel(2);
        s.NextPage();
        Assert.Contains("_levels 0", Game.log.ToString());
    }

    [Fact]
    public void UnlockNextUnlocksTheOneAfterTheSelectedAndUnlockAllEveryOne() {
        Open();
        Press("next");
        Press("next");
        // With treatment 2 selected, unlocking sets flag 3 to 1 and moves the selection to 3.
        LevelSelection.UnlockNextLevel();
        Assert.Equal(new[] { 1, 0, 0, 1, 0 }, PlayerPrefsX.GetIntArray("LevelStats").Take(5));
        Assert.Equal(3, LevelSelection.SelectedLevel);
        LevelSelection.SelectedLevel = 4;
        // At 4, the first six flags stay as they were, and the array holds at least six entries.
        LevelSelection.UnlockNextLevel();
        Assert.Equal(new[] { 1, 0, 0, 1, 0, 0 }, PlayerPrefsX.GetIntArray("LevelStats").Take(6));
        // After a reload, the screen reopens on treatment 4 and shows its sprite.
        Application.LoadLevel("LevelSelection");
        Play.Seconds(1.5f);
        LevelSelection s = LevelSelection.Instance;
        Assert.Equal(4, LevelsManager.currentLevel);
        Assert.Same(s.levelNames[4], s.LevelsCount.sprite);
        LevelSelection.UnlockAllLevels();
        // Every stored flag becomes 1, whatever the length of the array.
        Assert.All(PlayerPrefsX.GetIntArray("LevelStats"), flag => Assert.Equal(1, flag));
    }
}
