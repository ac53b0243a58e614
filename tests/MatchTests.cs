using UnityEngine;
using Xunit;

public class MatchTests : EngineTest
{
    [Fact]
    public void ABallInTheRedGoalGivesTheBlueSideAPointThatIsSavedAtOnce()
    {
        var ball = Open<GoalSettings>(2);
        Save.Mods = 1;
        Save.Complexity = 1;

        Host.Contact(ball.gameObject, new GameObject("Red") { tag = "Red" });

        Assert.Equal(1, Saved().PlayMyPoints);
        Assert.Equal(1, Saved().EasyMyPoints);
    }
}
