using UnityEngine;
using UnityStandIn;
using Xunit;

// J01: hero movement through player as the engine runs it.
public class HeroMovementTests : World
{
    [Fact]
    public void BoundKeysRunStopAndJump()
    {
        var pl = Level.Hero();
        Host.Run(1);
        float x0 = pl.transform.position.x, y0 = pl.transform.position.y;

        Host.Press("d");
        Host.Run(10);
        Assert.True(pl.transform.position.x > x0 + 2);
        Assert.Equal(pl.speed, pl.rb.velocity.x);

        Host.Release("d");
        Host.Run(2);
        float stopped = pl.transform.position.x;
        Host.Run(5);
        Assert.Equal(stopped, pl.transform.position.x);

        Host.Press("a");
        Host.Run(5);
        Assert.True(pl.transform.position.x < stopped);
        Host.Release("a");

        Host.Press("w");
        Host.Run(5);
        Assert.False(pl.on_ert);
        Assert.True(pl.transform.position.y > y0);
    }
}
