/*
 * Tests the splash and main menu scenes by tapping, dragging and stepping frames or seconds, then
 * checking the scene name and the transforms and active states of the Menu's objects. Tests that
 * tap menu items first wait 2.5 to 3 seconds so the entry animation has placed them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests {

    [Fact]
    public void SplashLoadsTheMenuOnAPress() {
        Game.Open("Splash");
        Play.Tap(new Vector3(3, -2));
        Assert.Equal("menu", Game.Scene);
    }

    [Fact]
    public void MenuAsksForItsAdShowsItemsOneByOneAndFlashesThreeTimes() {
        Game.Open("menu");
        Menu menu = Game.Find<Menu>("Menu");
        var shown = new List<int>();
        int flashes = 0;
        // Over 240 frames, this records how many items are active after each frame and counts the
        // shadow's off-to-on switches. It also requires shadow and sunLight to stay in step on
        // every frame.
        for (int frame = 0; frame < 240; frame++) {
            bool lit = menu.shadow.activeSelf;
            Play.Frames(1);
            shown.Add(menu.menuobj.Count(item => item.activeSelf));
            if (menu.shadow.activeSelf && !lit) flashes++;
            Assert.Equal(menu.shadow.activeSelf, menu.sunLight.activeSelf);
        }
        Assert.Contains("rotation ads requested for menu", Game.log.ToString());
        // appear[i] is the first frame with i+1 items active. Pairing each entry with the one
        // before it (-1 for the first) bounds every gap to 18–19 frames. For example, 17 and 36
        // give 17-(-1)=18 and 36-17=19.
        int[] appear = Enumerable.Range(1, 6).Select(count => shown.IndexOf(count)).ToArray();
        Assert.All(appear.Zip(appear.Prepend(-1)), pair => Assert.InRange(pair.First - pair.Second, 18, 19));
        // These are where the items rest once the entry animation ends.
        Assert.Equal(4, menu.menuobj[1].transform.position.y, 3);
        Assert.Equal(0, menu.menuobj[2].transform.position.x, 3);
        Assert.Equal(Vector3.one, menu.menuobj[3].transform.localScale);
        Assert.Equal(-4.5, menu.moregames.transform.position.y, 3);
        Assert.Equal(3, flashes);
    }

    [Fact]
    public void PressingPlayScalesItAndLoadsLevelSelectionHalfASecondLater() {
        Game.Open("menu");
        Play.Seconds(2.5f);
        Transform play = Game.Find<Transform>("play");
        // The tap shrinks the button at once, and the scene changes between 0.4 and 0.6 seconds
        // later.
        Play.Tap(play.position);
        Assert.True(play.localScale.x < 1);
        Play.Seconds(0.4f);
        Assert.Equal("menu", Game.Scene);
        Play.Seconds(0.2f);
        Assert.Equal("LevelSelection", Game.Scene);
    }

    [Theory]
    [InlineData("settings", "Settings")]
    [InlineData("store", "Store")]
    public void PressingSettingsOrStoreLoadsItsSceneAtOnce(string collider, string scene) {
        Game.Open("menu");
        Play.Seconds(2.5f);
        Play.Tap(Game.At(collider));
        Assert.Equal(scene, Game.Scene);
    }

    [Fact]
    public void SwipeMovesTheMoreGamesPanelOnlyPastEightyPixels() {
        Game.Open("menu");
        Play.Seconds(3);
        Transform panel = Game.Find<Menu>("Menu").moregames.transform;
        // A one-unit drag leaves the panel at -4.5. A two-unit drag moves it up to 30, and
        // dragging back down moves it to -30.
        Play.Drag(Vector3.zero, new Vector3(0, 1));
        Play.Seconds(1);
        Assert.Equal(-4.5, panel.position.y, 3);
        Play.Drag(Vector3.zero, new Vector3(0, 2));
        Play.Seconds(1);
        Assert.Equal(30, panel.position.y, 3);
        Play.Drag(new Vector3(0, 2), Vector3.zero);
        Play.Seconds(1);
        Assert.Equal(-30, panel.position.y, 3);
    }

    [Fact]
    public void PulsingItemGrowsAndShrinksUntilPressed() {
        Game.Open("menu");
        Transform pulse = Game.Find<Transform>("Pulse");
        // The scale is 1.3 at 4 s and 1.15 at 6 s. Toggling the object off and on makes it 1 two
        // seconds later, and after a tap it stays at exactly one.
        Play.Seconds(4);
        Assert.Equal(1.3, pulse.localScale.x, 2);
        Play.Seconds(2);
        Assert.Equal(1.15, pulse.localScale.x, 2);
        pulse.gameObject.SetActive(false);
        pulse.gameObject.SetActive(true);
        Play.Seconds(2);
        Assert.Equal(1, pulse.localScale.x, 2);
        Play.Tap(pulse.position);
        Play.Seconds(1);
        Assert.Equal(Vector3.one, pulse.localScale);
    }

    [Fact]
    public void EyeShowsEachFrameInTurnThenWaitsASecondAndStartsOver() {
        Game.Open("menu");
        eyeanim eye = Game.Find<eyeanim>("Eye");
        // Each pair is a wait and the frame expected after it. Frames advance every 0.25 s, the
        // last frame holds until about a second has passed, and then the animation restarts at
        // frame 0.
        foreach ((float wait, int frame) in new[] { (0.1f, 0), (0.25f, 1), (0.25f, 2), (0.9f, 2), (0.3f, 0), (0.25f, 1) }) {
            Play.Seconds(wait);
            Assert.Same(eye.frames[frame], eye.GetComponent<SpriteRenderer>().sprite);
        }
    }
}
