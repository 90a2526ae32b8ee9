/*
 * Drives each machine's parts through input axes over simulated seconds and checks that their
 * local angles and positions stop at the ends of their ranges. Each test starts a level scene,
 * sets axis values and waits through Run, then reads parts with At. Angles come back wrapped into
 * 0..360, so a part turned 30 degrees the negative way reads 330.
 */
using Xunit;
using static Play;

public class ControlTests
{
    [Fact]
    public void DiggerBoomAndBucketTurnWithinTheirArcs()
    {
        Start("Level7");
        // Inputs of 0.2 and -0.2 held for a second must leave both parts at 0.
        Run("axis Vertical 0.2", "axis Vertical1 -0.2", "wait 1");
        Assert.Equal(0, At("Boom").localEulerAngles.x);
        Assert.Equal(0, At("Bucket").localEulerAngles.x);
        Run("axis Vertical 1", "axis Vertical1 1", "wait 1");
        // The reading is compared after rounding to one decimal place: the boom has turned 30
        // degrees the negative way, and -30 wraps to 330.
        Assert.Equal(330, At("Boom").localEulerAngles.x, 1);
        Run("wait 4");
        // At 30 degrees a second, five seconds in all would reach 210. A reading near 270, about
        // -90, shows the boom held at its arc's end.
        Assert.InRange(At("Boom").localEulerAngles.x, 270, 272);
        Assert.InRange(At("Bucket").localEulerAngles.x, 348, 350);
        Run("axis Vertical 0", "axis Vertical1 -1", "wait 6");
        Assert.InRange(At("Bucket").localEulerAngles.x, 80, 82);
    }

    [Fact]
    public void CraneTurnsEachPartWithinItsArcs()
    {
        Start("Level4");
        Run("axis Horizontal_crane1 1", "axis Vertical_crane1 1", "axis Horizontal_crane -1", "axis Vertical_crane 1", "wait 5");
        Assert.Equal(150, At("Cab").localEulerAngles.y, 1);
        Assert.InRange(At("Boom").localEulerAngles.x, 345, 346);
        Assert.InRange(At("Dipper").localEulerAngles.x, 271, 272);
        Assert.InRange(At("Bucket").localEulerAngles.x, 65, 66);
        Run("axis Horizontal_crane1 0.2", "axis Vertical_crane -1", "wait 3");
        Assert.Equal(150, At("Cab").localEulerAngles.y, 1);
        // The boom goes from about 345 to about 10 by crossing 360, where the wrapped angle
        // restarts at 0, which is roughly 25 degrees of turn.
        Assert.InRange(At("Boom").localEulerAngles.x, 10, 11);
    }

    [Fact]
    public void ContainerLifterExtendsItsArmsInTurnAndMovesItsJack()
    {
        Start("Level6");
        Run("axis Horizontal_1 1", "axis Vertical_1 1", "wait 1");
        Assert.Equal(20, At("Boom").localEulerAngles.y, 1);
        Run("wait 2");
        Assert.InRange(At("Bucket").localEulerAngles.z, 35, 36);
        Run("axis Horizontal_1 0", "axis Vertical_1 0", "axis Vertical_2 1", "wait 2");
        Assert.Equal(16, At("Arm1").localPosition.x, 1);
        // Arm2 must not move while Arm1 is still short of 20.
        Assert.Equal(5, At("Arm2").localPosition.x);
        Run("wait 2");
        Assert.Equal(20, At("Arm1").localPosition.x, 0);
        Assert.True(At("Arm2").localPosition.x > 5);
        Assert.Equal(0, At("Arm3").localPosition.x);
        Run("wait 4");
        Assert.True(At("Arm3").localPosition.x > 0);
        Run("axis Vertical_2 -1", "wait 8");
        Assert.InRange(At("Arm1").localPosition.x, 11.8f, 12);
        Assert.InRange(At("Arm2").localPosition.x, 6.8f, 7);
        Assert.InRange(At("Arm3").localPosition.x, 1.8f, 2);

        Run("click ContainerLifterController.JackMovement", "wait 2");
        Assert.Equal(1.24f, At("Jack").localPosition.y, 1);
        Run("wait 2");
        Assert.Equal(0.78f, At("Jack").localPosition.y, 2);
        Run("click ContainerLifterController.HookMovement", "wait 4");
        Assert.Equal(1.7f, At("Jack").localPosition.y, 2);
    }

    [Fact]
    public void ForkliftLifterRisesAndLowersWithinItsBounds()
    {
        Start("Level3");
        Run("axis Vertical_1 1", "wait 1");
        Assert.Equal(1, At("Lifter").localPosition.y, 1);
        Run("wait 2");
        Assert.InRange(At("Lifter").localPosition.y, 2, 2.04f);
        Run("axis Vertical_1 -1", "wait 6");
        Assert.InRange(At("Lifter").localPosition.y, -2.34f, -2.3f);
        Run("axis Vertical_1 0.2", "wait 1");
        // A 0.2 input held for a second must leave the lifter where it stopped.
        Assert.InRange(At("Lifter").localPosition.y, -2.34f, -2.3f);
    }
}
