using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class InGameTests {

    [Fact]
    public void DrillTreatsAHoleFrameByFrameAndStopsShakingWhenDone() {
        Game.Open("InGame");
        DeseaseType hole = Game.Find<DeseaseType>("toothHoles");
        Transform head = Game.Find<Transform>("Head");
        var strengths = new List<float>();
        bool shook = false;
        Vector3 headWhenDone = default;
        Play.Drag(Game.At("Drill"), hole.transform.position, () => {
            strengths.Add(hole.myStrength);
            shook |= head.localScale.x != 1;
            if (hole.myStrength > 0 || strengths.Count(s => s == 0) < 3) return false;
            headWhenDone = head.localScale;
            return true;
        });
        Assert.True(shook);
        Assert.True(strengths.Distinct().Count() > 40);
        Assert.Equal(strengths.OrderByDescending(s => s), strengths);
        Assert.Equal(0, hole.myStrength);
        Assert.Equal(Vector3.one, headWhenDone);
    }
}
