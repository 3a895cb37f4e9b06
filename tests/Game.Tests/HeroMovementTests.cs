/*
 * Drives the hero with simulated keys through Host.Press, Host.Release and Host.Run steps, then
 * checks position, velocity, ground and jump flags, rotation, collider size and the follow camera.
 * Tap, defined at the end, holds a key for some steps and lets it go for one; the weapon tests use
 * it too. Each test builds only the parts its moves need: feet for landing, a shadow that trails
 * the hero, the hurt box for wall contact, a rope and a camera rig.
 */
using UnityEngine;
using UnityStandIn;
using Xunit;

// J01: hero movement through player, foot_player, kanat_box, player_components, camera and going
// as the engine runs them.
public class HeroMovementTests : World
{
    [Fact]
    public void BoundKeysRunStopAndJump()
    {
        // The hero answers to d, a and w here with no key setup, so Level.Hero brings these
        // bindings.
        var pl = Level.Hero();
        Host.Run(1);
        float x0 = pl.transform.position.x, y0 = pl.transform.position.y;

        Host.Press("d");
        Host.Run(10);
        // Ten steps running must carry the hero more than 2 units right, and the velocity while
        // running equals speed exactly.
        Assert.True(pl.transform.position.x > x0 + 2);
        Assert.Equal(pl.speed, pl.rb.velocity.x);

        Host.Release("d");
        // Two steps after release the hero has stopped: five more steps leave x unchanged, so
        // there is no glide.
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
        // on_ert is the ground flag; a jump clears it.
        Assert.False(pl.on_ert);
        Assert.True(pl.transform.position.y > y0);
    }

    [Fact]
    public void DoubleAndWallJumpLandOnAPlatformThenHangOnARope()
    {
        var pl = Level.Hero();
        var hurt = HeroDamageTests.HurtBox(pl).gameObject;
        // The feet are a separate object here; the landing below is delivered to them by message.
        var feet = Level.Make("foot_player", null, typeof(BoxCollider2D), typeof(foot_player));
        // The going component with pl set keeps the shadow on the hero's x and y, as checked after
        // the jumps.
        var shadow = Level.Make("shadow", null, typeof(going)).GetComponent<going>();
        shadow.pl = pl.transform;
        Host.Run(1);

        // Tap("w", 2) takes three steps: two held and one released.
        Tap("w", 2);
        Assert.False(pl.on_ert);
        Assert.True(pl.second_jump);
        Assert.NotEqual(0, pl.transform.eulerAngles.z);   // the airborne spin
        Tap("w", 1);                                        // double jump: fall speed reset, 30 less force
        Assert.False(pl.second_jump);
        // The double jump gives a y velocity of (jump_power - 30) * 0.02 and clears second_jump,
        // so the next tap finds no jump left and the velocity stays the same.
        Assert.Equal((pl.jump_power - 30) * 0.02f, pl.rb.velocity.y, 3);
        Tap("w", 1);                                        // no third jump
        Assert.Equal((pl.jump_power - 30) * 0.02f, pl.rb.velocity.y, 3);
        // Compared as Vector2, so only x and y have to match and the shadow's z may differ.
        Assert.Equal((Vector2)pl.transform.position, (Vector2)shadow.transform.position);

        // An "upor_point" contact on the hurt box stands for a wall on the hero's right.
        hurt.SendMessage("OnTriggerEnter2D", Touching("upor_point"));      // a wall on the right
        Host.Press("d");
        Tap("w", 3);                                        // wall jump: pushed left and up
        Assert.True(pl.moving_upor);
        Assert.False(pl.upor);
        // The wall jump sets x velocity to -7, away from the wall, and y to (jump_power + 100) *
        // 0.02; moving_upor is set and upor cleared.
        Assert.Equal(-7, pl.rb.velocity.x);
        Assert.Equal((pl.jump_power + 100) * 0.02f, pl.rb.velocity.y, 3);
        Host.Release("d");

        pl.rb.velocity = new Vector2(0, -3);                // falling, as gravity would have it
        feet.SendMessage("OnTriggerStay2D", Touching("platform"));
        // Two steps on the platform set on_ert, clear second_jump and moving_upor, zero the y
        // velocity and bring both the hero and its jump collider back to a z angle of 0.
        Host.Run(2);
        Assert.True(pl.on_ert);
        Assert.False(pl.second_jump || pl.moving_upor);
        Assert.Equal(0, pl.rb.velocity.y);
        Assert.Equal(0, pl.transform.eulerAngles.z);
        Assert.Equal(0, pl.jump_collider.transform.eulerAngles.z);

        Tap("w", 2);                                        // jump up into a rope
        var rope = Touching("kanat");
        pl.SendMessage("OnTriggerEnter2D", rope);
        // The rope contact goes to the hero and to "kanat_box", found by name, which must come
        // from the hero's own setup since this test does not make it.
        GameObject.Find("kanat_box").SendMessage("OnTriggerEnter2D", rope);
        Host.Run(1);
        Assert.True(pl.kanat);
        // On the rope only y is frozen, so walking right changes x while y stays exact.
        Assert.Equal(RigidbodyConstraints2D.FreezePositionY, pl.rb.constraints);
        float x = pl.transform.position.x, y = pl.transform.position.y;
        Host.Press("d");
        Host.Run(5);
        Assert.True(pl.transform.position.x > x);
        Assert.Equal(y, pl.transform.position.y);
        Host.Release("d");

        Tap("w", 1);                                        // jump off the rope
        Assert.False(pl.kanat);
        Assert.True(pl.second_jump);
        // Jumping off the rope restores FreezeRotation, clears kanat and leaves one air jump in
        // second_jump.
        Assert.Equal(RigidbodyConstraints2D.FreezeRotation, pl.rb.constraints);
        Assert.True(pl.transform.position.y > y);
        GameObject.Find("kanat_box").SendMessage("OnTriggerExit2D", rope);
        // The Exit arrives after the hero has already let go, and kanat stays false.
        Assert.False(pl.kanat);
    }

    [Fact]
    public void CameraFollowsTheHeroCam4WhileSlidingAndHoldsWhileCrouching()
    {
        var pl = Level.Hero();
        var rig = Level.Make("camera", null, typeof(camera)).GetComponent<camera>();
        // min_y is set low so the lower limit does not stop the camera during the test.
        rig.min_y = -10;
        Host.Run(1);

        Host.Press("d");
        Host.Run(30);
        // While running the camera trails the hero by 0 to 2 units in x and matches its y to one
        // decimal.
        Assert.InRange(pl.transform.position.x - rig.transform.position.x, 0, 2);   // follows "cam"
        Assert.Equal(pl.transform.position.y, rig.transform.position.y, 1);

        // s with d held is a slide, not a crouch.
        Host.Press("s");                                    // slide: a push along, a lower collider
        Host.Run(1);
        Assert.True(pl.podkat);
        // The slide pushes x velocity past speed + 30 and lowers the collider to 2.947514.
        Assert.True(pl.rb.velocity.x > pl.speed + 30);
        Assert.Equal(2.947514f, pl.collider_.size.y, 3);
        float push = pl.rb.velocity.x;
        Host.Run(30);
        // Thirty steps at 0.5 a step take 15 off the push.
        Assert.Equal(push - 30 * 0.5f, pl.rb.velocity.x, 3);            // slows 0.5 a step
        // While sliding the camera keeps 2 units below the hero's y.
        Assert.Equal(pl.transform.position.y - 2, rig.transform.position.y, 1);   // follows cam4
        Host.Release("s");
        Host.Release("d");
        Host.Run(30);
        Assert.False(pl.podkat);
        // After both keys are released the collider height returns to 5.589554 and x velocity
        // returns to 0.
        Assert.Equal(5.589554f, pl.collider_.size.y, 3);
        Assert.Equal(0, pl.rb.velocity.x);

        // s alone is a crouch: sit_ is set, cats is shown and the camera stays where it was one
        // step in.
        Host.Press("s");                                    // crouch: no direction held
        Host.Run(1);
        Vector3 held = rig.transform.position;
        Host.Run(10);
        Assert.True(pl.sit_);
        Assert.True(pl.cats.activeSelf);
        Assert.Equal(held, rig.transform.position);
        Host.Release("s");
        Host.Run(10);
        Assert.False(pl.sit_);
        Assert.False(pl.cats.activeSelf);
        // Once the crouch ends, the camera moves again.
        Assert.NotEqual(held, rig.transform.position);
    }

    /// <summary>Holds a key for some frames, then lets it go for one.</summary>
    internal static void Tap(string key, int frames = 1)
    {
        // A tap lasts frames + 1 steps in all; the last step runs with the key already released.
        Host.Press(key);
        Host.Run(frames);
        Host.Release(key);
        Host.Run(1);
    }
}
