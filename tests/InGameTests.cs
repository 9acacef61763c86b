using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Level 0 holds the drill and cleaner, level 1 is the micro level, level 2 every other tool (see example/Scenes.cs).</summary>
public class InGameTests {

    static DeseaseType Disease(string kind) => Game.Find<DeseaseType>(kind);

    /// <summary>
    /// Waits two frames so the fresh scene has set itself up before the caller reads any state from
    /// it.
    /// </summary>
    static void Reload() {
        SceneManager.LoadScene("InGame");
        Play.Frames(2);
    }

    /// <summary>The one way the game unlocks a tool: a press asks the ad service for a video, and the test reports it watched.</summary>
    static void Unlock(string tool) {
        Play.Tap(Game.At(tool));
        CallBAcksVideoInapps.VideoWatched(GTARewardType.unlockTools);
    }

    /// <summary>Drags the tool onto the disease, holds it there for some frames and releases; gives the strength just before the release.</summary>
    static float Hold(string tool, DeseaseType target, int frames) {
        // The callback runs once per frame while the pointer is held. Returning true ends the
        // drag, so held keeps the strength from the last frame before release.
        float held = 0;
        int n = 0;
        Play.Drag(Game.At(tool), target.transform.position, () => {
            held = target.myStrength;
            // With frames = 20 the callback runs 21 times and returns true when n is 20.
            return n++ >= frames;
        });
        return held;
    }

    [Fact]
    public void ToolLocksComeFromTheDefaultsFirstThenFromWhatWasSaved() {
        Game.Open("InGame", 2);
        // There is one flag per tool, in allTools order. isLock is 1 for a usable tool and 0 for a
        // locked one, as the unlock test below shows.
        int[] defaults = { 1, 0, 1, 1, 0, 0, 1, 0, 1, 1, 0, 1, 1 };
        Assert.Equal(defaults, PlayerPrefsX.GetIntArray("ToolsStatus"));
        Assert.Equal(defaults, ToolsManager.instance.allTools.Select(t => t.GetComponent<DragObjectBase>().isLock));
        DragObjectBase syringe = Game.Find<DragObjectBase>("Injection");
        Assert.False(syringe.LockObj.activeSelf);
        // The lock icon shows only after about a second, not on the first frame.
        Play.Seconds(1.1f);
        Assert.True(syringe.LockObj.activeSelf);
        Assert.False(Game.Find<DragObjectBase>("Tissues").LockObj.activeSelf);
        Unlock("IceCube");
        // After a reload the saved flag must win over the default 0 for IceCube.
        Reload();
        Assert.Equal(1, Game.Find<DragObjectBase>("IceCube").isLock);
    }

    [Fact]
    public void OnlyTheLevelsToolsShowInItsOrderSpacedByLevel() {
        Game.Open("InGame", 2);
        ToolsManager tools = ToolsManager.instance;
        int[] wanted = LevelsManager.Instance.levelsDat[2].tools;
        void Spaced(float gap) {
            Assert.Equal(wanted.Select(i => tools.allTools[i]), tools.allTools.Where(t => t.activeSelf));
            for (int i = 0; i < wanted.Length; i++)
                Assert.Equal(tools.allTools[0].transform.localPosition.x + gap * i, tools.allTools[wanted[i]].transform.localPosition.x, 3);
        }
        Spaced(1.2f);
        LevelsManager.currentLevel = 5;
        // Repeating level 2's data gives index 5 something to read, so only the spacing changes
        // with the level.
        LevelsManager.Instance.levelsDat = Enumerable.Repeat(LevelsManager.Instance.levelsDat[2], 6).ToArray();
        tools.ShowTools();
        Spaced(1.0f);
        Game.Open("InGame", 1);
        // The micro level shows no tools at all.
        Assert.DoesNotContain(ToolsManager.instance.allTools, t => t.activeSelf);
    }

    [Fact]
    public void DraggedToolShowsItsDetailFollowsThePointerAndEasesHome() {
        Game.Open("InGame");
        int held = 0, released = 0;
        DragObjectBase.ToolHolded hold = () => held++;
        DragObjectBase.ToolRelease release = () => released++;
        DragObjectBase.toolHoldEvent += hold;
        DragObjectBase.toolReleaseEvent += release;
        ToolBase drill = Game.Find<ToolBase>("Drill");
        GameObject help = drill.anim, detail = DetailBox.instace.details[0];
        Vector3 home = drill.transform.position;
        // Pressing 0.3 right of the tool's centre keeps that offset while dragging. That is why x
        // ends at -0.30 when the pointer is at 0, with the tool 0.5 above it at z -9.2.
        Engine.Press(Play.Pixels(home + new Vector3(0.3f, 0)));
        Play.Frames(1);
        Assert.True(detail.activeSelf && help.activeSelf);
        Assert.Equal(1, held);
        Engine.Move(Play.Pixels(Vector3.zero));
        Play.Seconds(1);
        Assert.Equal("(-0.30, 0.50, -9.20)", drill.transform.position.ToString());
        Engine.Release();
        Play.Frames(1);
        Assert.False(detail.activeSelf);
        // A destroyed Unity object compares as false, so the help animation is destroyed on
        // release.
        Assert.False(help);
        Assert.Equal(1, released);
        Play.Seconds(2);
        Assert.Equal(home.ToString(), drill.transform.position.ToString());
        // The events are static; left subscribed, they would keep counting in later tests.
        DragObjectBase.toolHoldEvent -= hold;
        DragObjectBase.toolReleaseEvent -= release;
    }

    [Fact]
    public void LockedToolAsksForAVideoAndUnlocksOnlyWhenOneIsWatched() {
        Game.Open("InGame", 2);
        Play.Seconds(1);
        DragObjectBase syringe = Game.Find<DragObjectBase>("Injection");
        Vector3 home = syringe.transform.position;
        Play.Drag(home, Vector3.zero);
        Assert.Contains("video requested", Game.log.ToString());
        // A locked tool does not move; it only requests a video.
        Assert.Equal(home, syringe.transform.position);
        Assert.Equal(0, syringe.isLock);
        Assert.True(syringe.LockObj.activeSelf);
        CallBAcksVideoInapps.VideoWatched(GTARewardType.unlockTools);
        // Slot 1 of ToolsStatus is the syringe, whose default is 0.
        Assert.Equal(1, PlayerPrefsX.GetIntArray("ToolsStatus")[1]);
        Assert.Equal(1, syringe.isLock);
        Assert.False(syringe.LockObj.activeSelf);
    }

    [Fact]
    public void CloningToolSpawnsAHeldCopyThatSlidesAwayOnRelease() {
        Game.Open("InGame", 2);
        Vector3 home = Game.At("Spray");
        Engine.Press(Play.Pixels(home));
        Play.Frames(1);
        Transform copy = GameObject.Find("Spray(Clone)").transform;
        // The copy is brought forward to z -9 on the press, while the original stays home.
        Assert.Equal(-9, copy.position.z);
        Play.Frames(1);
        Engine.Move(Play.Pixels(Vector3.zero));
        Play.Seconds(1);
        Assert.Equal(home, Game.At("Spray"));
        Assert.Equal("(0.00, 0.50, -9.20)", copy.position.ToString());
        Engine.Release();
        Play.Seconds(0.68f);
        // After release the copy slides right and is between x 4 and 6 after 0.68 s. It is
        // destroyed by about 1.03 s.
        Assert.InRange(copy.position.x, 4, 6);
        Play.Seconds(0.35f);
        Assert.False(copy);
    }

    [Theory]
    [InlineData(0, "Cleaner", "fungus2")]
    [InlineData(2, "Remover2", "fungus3")]
    [InlineData(2, "Tissues", "mouthWater")]
    public void ToolTreatsItsDiseaseOnlyWhileOverlapping(int level, string tool, string disease) {
        Game.Open("InGame", level);
        DeseaseType target = Disease(disease);
        // A value strictly between 0 and 100 means treatment is gradual, not all at once.
        Assert.InRange(Hold(tool, target, 20), 1, 99);
        Play.Seconds(1);
        float away = target.myStrength;
        Play.Seconds(1);
        // Once the tool has left, the strength no longer changes.
        Assert.Equal(away, target.myStrength);
    }

    [Fact]
    public void DrillTreatsAHoleFrameByFrameAndStopsShakingWhenDone() {
        Game.Open("InGame");
        DeseaseType hole = Disease("toothHoles");
        Transform head = Game.Find<Transform>("Head");
        var strengths = new List<float>();
        bool shook = false;
        Vector3 headWhenDone = default;
        Play.Drag(Game.At("Drill"), hole.transform.position, () => {
            strengths.Add(hole.myStrength);
            shook |= head.localScale.x != 1;
            // Keeps dragging until three frames at zero are recorded, so the frames after
            // completion are seen too.
            if (hole.myStrength > 0 || strengths.Count(s => s == 0) < 3) return false;
            headWhenDone = head.localScale;
            return true;
        });
        Assert.True(shook);
        // More than 40 distinct values means the strength drops in small steps every frame.
        Assert.True(strengths.Distinct().Count() > 40);
        Assert.Equal(strengths.OrderByDescending(s => s), strengths);
        Assert.Equal(0, hole.myStrength);
        Assert.Equal(Vector3.one, headWhenDone);
    }

    [Fact]
    public void IceCubeTreatsOnlyFromItsSecondDrag() {
        Game.Open("InGame", 2);
        Unlock("IceCube");
        Reload();
        DeseaseType infection = Disease("sideInfection");
        // The first drag leaves the infection untouched; only the second one treats it.
        Assert.Equal(100, Hold("IceCube", infection, 20));
        Play.Seconds(2);
        Assert.True(Hold("IceCube", infection, 20) < 90);
    }

    [Fact]
    public void SyringeStaysOverTheBubbleAPressPullsItOutAndItGoesHomeWhenMovedAway() {
        Game.Open("InGame", 2);
        Unlock("Injection");
        DeseaseType bubble = Disease("infectionBubble");
        Injection needle = Game.Find<Transform>("Injection").GetChild(0).GetComponent<Injection>();
        Vector3 home = Game.At("Injection");
        Hold("Injection", bubble, 5);
        Play.Seconds(1);
        // Once released over the bubble, the syringe stays there instead of going home.
        Assert.Equal(bubble.transform.position.x, Game.At("Injection").x, 1);
        Assert.True(needle.helpAnim.activeSelf);
        Assert.Equal(100, bubble.myStrength);
        // A press anywhere plays the pull; strength drops to 0 only through the animation.
        Engine.Press(Play.Pixels(Vector3.zero));
        Play.Frames(1);
        Assert.True(needle.myAnimator.enabled);
        Play.Seconds(1);
        Assert.Equal(0, bubble.myStrength);
        Assert.False(needle.myAnimator.enabled);
        Engine.Release();
        Play.Frames(1);
        Play.Drag(Game.At("Injection"), new Vector3(0, -2));
        Assert.False(needle.helpAnim.activeSelf);
        Play.Seconds(2);
        Assert.Equal(home.ToString(), Game.At("Injection").ToString());
    }

    [Fact]
    public void LaserTreatsMicroObjectsAndBlastsWhereItEnters() {
        Game.Open("InGame", 1);
        // The drag ends on the frame the microscope replaces InnerView.
        Play.Drag(Game.At("MicroTool"), Game.At("InnerView"), () => !GameObject.Find("InnerView"));
        Unlock("Laser");
        DeseaseType germ = Disease("microObjects");
        Assert.True(Hold("Laser", germ, 20) < 90);
        Assert.Equal(germ.transform.position, Game.At("microObjBlast(Clone)"));
    }

    [Fact]
    public void PasteTreatsAnInjuryOncePerTouchAndLeavesOneFadingMarkAtATime() {
        Game.Open("InGame", 2);
        DeseaseType injury = Disease("mouthInjury");
        // One touch takes off exactly 50, however long it is held.
        Assert.Equal(50, Hold("PasteTube", injury, 30));
        SpriteRenderer mark = Game.Find<SpriteRenderer>("Paste(Clone)");
        Play.Seconds(0.5f);
        Assert.InRange(mark.color.a, 0.2, 0.8);
        // While the first mark is still fading, a new touch does nothing.
        Assert.Equal(50, Hold("PasteTube", injury, 5));
        Play.Seconds(2);
        Assert.False(mark);
        // Once the mark is gone, a touch treats again, from 50 to 0.
        Assert.Equal(0, Hold("PasteTube", injury, 5));
    }

    [Fact]
    public void TweezersHoldARemovableWhenDoneAndDropItOnRelease() {
        Game.Open("InGame", 2);
        Unlock("Remover");
        DeseaseType stone = Disease("removable");
        Remover tips = Game.Find<Transform>("Remover").GetChild(0).GetComponent<Remover>();
        int after = 0;
        float closed = 1;
        Play.Drag(Game.At("Remover"), stone.transform.position, () => {
            closed = tips.hands[0].transform.eulerAngles.z;
            // Holds 41 more frames after the stone is done so the tips can close fully.
            return stone.myStrength <= 0 && after++ > 40;
        });
        Assert.Equal(0, closed, 2);
        Assert.Same(tips.transform, stone.transform.parent);
        // The removable is parented to the tips and given a 3D Rigidbody; it is gone 0.25 s after
        // release.
        Assert.NotNull(stone.GetComponent<Rigidbody>());
        Play.Seconds(0.25f);
        Assert.False(stone);
        Play.Seconds(1);
        Assert.Equal(20, tips.hands[0].transform.eulerAngles.z, 2);
    }

    [Fact]
    public void SprayTreatsBlindAndBlowsBubblesWhereItEnters() {
        Game.Open("InGame", 2);
        DeseaseType blind = Disease("blind");
        Assert.True(Hold("Spray", blind, 20) < 90);
        Assert.Equal(blind.transform.position, Game.At("bubbles"));
    }

    [Fact]
    public void PliersPullAToothShowTheNewOneAndOpenAfterTheDrop() {
        Game.Open("InGame", 2);
        Unlock("ToothRemover");
        GameObject tooth = GameObject.Find("Teeth1");
        ToothRemover jaws = Game.Find<Transform>("ToothRemover").GetChild(0).GetComponent<ToothRemover>();
        float closed = 0;
        int n = 0;
        Play.Drag(Game.At("ToothRemover"), tooth.transform.position, () => {
            closed = jaws.hands[0].transform.eulerAngles.z;
            return n++ > 40;
        });
        Assert.Equal(-2, closed, 2);
        Assert.Same(jaws.transform, tooth.transform.parent);
        // Only the replacement matching the pulled Teeth1 is shown.
        Assert.True(GameObject.Find("NewTooth1") && !GameObject.Find("NewTooth0"));
        AudioSource sound = InGameSounds.instance.GetComponent<AudioSource>();
        Assert.True(sound.isPlaying);
        Assert.Same(InGameSounds.instance.clips[InGameSounds.toothRemove], sound.clip);
        Assert.NotNull(tooth.GetComponent<Rigidbody2D>());
        Play.Seconds(1.1f);
        Assert.False(tooth);
        Assert.Equal(20, jaws.hands[0].transform.eulerAngles.z, 2);
    }

    [Fact]
    public void WaterPumpSucksAndFillerFillsTheWaterWithProgressAndParticles() {
        Game.Open("InGame", 2);
        DeseaseType water = Disease("waterInside");
        Material fill = MyLevel.instace.waterObj.GetComponent<Renderer>().material;
        foreach (string tool in new[] { "WaterCollector", "WaterFiller" }) {
            ParticleSystem stream = Game.Find<Transform>(tool).GetChild(0).GetComponent<ParticleSystem>();
            int particles = 0, n = 0;
            Play.Drag(Game.At(tool), water.transform.position, () => {
                particles = stream.particleCount;
                // The filler is held 100 frames, the collector 20.
                return n++ >= (tool == "WaterFiller" ? 100 : 20);
            });
            Play.Seconds(1);
            Assert.True(particles > 0);
            Assert.Equal(0, stream.particleCount);
            // _Progress is strength / 100, so a strength of 45 gives 0.45.
            Assert.Equal(water.myStrength / 100, fill.GetFloat("_Progress"), 3);
            // Sucking lowers the water only partly; the filler then brings it back to 100.
            if (tool == "WaterCollector") Assert.InRange(water.myStrength, 1, 90);
        }
        Assert.Equal(100, water.myStrength);
    }

    [Fact]
    public void MicroToolOpensTheMicroscopeWhoseLensFollowsThePointerInsideItsBox() {
        Game.Open("InGame", 1);
        // The win conditions stay off until the microscope opens.
        Assert.False(WinConditions.instance.gameObject.activeSelf);
        Play.Drag(Game.At("MicroTool"), Game.At("InnerView"), () => !GameObject.Find("InnerView"));
        Play.Frames(1);
        Assert.True(MyLevel.instace.microScopeObj.activeSelf && WinConditions.instance.gameObject.activeSelf);
        Assert.True(GameObject.Find("Laser"));
        Assert.Null(GameObject.Find("MicroTool"));
        Transform lens = Game.Find<Transform>("Lens");
        Engine.Press(Play.Pixels(lens.position));
        Play.Frames(1);
        Engine.Move(Play.Pixels(new Vector3(1, 3)));
        Play.Frames(1);
        Assert.Equal("(1.00, 3.00, -10.20)", lens.position.ToString());
        Engine.Move(Play.Pixels(new Vector3(9, -9)));
        Play.Frames(1);
        // The lens follows the pointer at z -10.2 but is held inside its box. A pointer at (9, -9)
        // leaves it at (4, -1).
        Assert.Equal("(4.00, -1.00, -10.20)", lens.position.ToString());
    }

    [Fact]
    public void TreatingEveryDiseaseShowsLevelCompleteUnlocksTheNextTreatmentAndGoesBack() {
        Game.Open("InGame");
        Hold("Drill", Disease("toothHoles"), 60);
        Assert.False(LevelComplete.instance.gameObject.activeSelf);
        Hold("Cleaner", Disease("fungus2"), 60);
        Assert.True(LevelComplete.instance.gameObject.activeSelf);
        // Treating both level-0 diseases sets LevelStats[1] to 1, unlocking the next treatment.
        Assert.Equal(1, PlayerPrefsX.GetIntArray("LevelStats")[1]);
        Play.Click("Next", () => LevelComplete.instance.NextLevel());
        // The flag is set at once; the scene changes on the next frame.
        Assert.True(LevelComplete.instance.goingtoNextLvl);
        Play.Frames(1);
        Assert.Equal("LevelSelection", Game.Scene);
    }
}
