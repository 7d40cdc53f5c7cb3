using UnityEngine;
using Xunit;

public class LevelTests : LevelTest
{
    [Fact]
    public void L3_Stretching_ArmAdvancesTurnsAndCountsStretch()
    {
        Level("Baby1");
        Go();
        Assert.True(Arm.movement.movementon);
        Vector3 start = Player.transform.position;
        Host.Seconds(1f);
        Assert.True(Player.transform.position.y > start.y + 1f);
        Assert.True(Arm.venypituusfloat > 0);
        float z = Player.transform.eulerAngles.z;
        Host.Hold(Left);
        Host.Seconds(0.5f);
        Assert.True(Player.transform.eulerAngles.z > z + 10);
        Assert.True(Arm.trailrender.centerPositions.Count > 50);
        Assert.Empty(Host.Errors);
    }
}
