/*
 * Drives a level frame by frame through the host and checks the scenery against the camera and the
 * hero. One test covers parallax layers, sections that are generated only once, removal of a
 * passed section and a background layer that replaces itself. The other covers ship spawning, road
 * and top strips that move every frame, and near scenery and a sign that show as the hero comes
 * close.
 */
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

// J11 scenery, parallax and generated sections, as the hero runs through a level.
public class LevelSceneryTests : LevelWorld
{
    [Fact]
    public void ParallaxFollowsTheCameraAndSectionsAreMadeOnceAndRemovedBehind()
    {
        var pl = Level.Hero();
        var cam = Rig();
        var back = Level.Make("back").AddComponent<scrolling>();
        // Both targets point at the camera, so this layer follows the camera alone.
        back.target = back.target2 = cam.gameObject;
        back.effect = 0.5f;
        back.plus_y = 1;
        back.create_pos = 40;
        var front = Level.Make("front").AddComponent<scrollingPered>();
        front.transform.position = new Vector3(5, 0, 0);
        front.effect = 2;
        front.predelX = 10;

        var section = Level.Make("section_1");
        var gen = Level.Make("generation", section.transform).AddComponent<generation>();
        gen.reg = Host.Prefab("section");
        gen.pos = Level.Make("next_pos", section.transform).transform;
        gen.pos.position = new Vector3(50, 0, 0);
        Host.Run(2);
        // Start positions are taken after two frames, so the moves measured below come only from
        // running right.
        float c0 = cam.transform.position.x, b0 = back.transform.position.x, f0 = front.transform.position.x;

        Host.Press("d");
        Host.Run(40);
        float moved = cam.transform.position.x - c0;
        Assert.True(moved > 3);
        // With effect 0.5 the layer moves half the camera's distance: if the camera moved 6, the
        // layer ends 3 past b0.
        Assert.Equal(b0 + moved / 2, back.transform.position.x, 2);
        // The layer's height is the camera's height plus plus_y.
        Assert.Equal(cam.transform.position.y + 1, back.transform.position.y, 3);
        // An effect of 2 takes the front layer left while the camera goes right.
        Assert.True(front.transform.position.x < f0);

        // The trigger is entered twice but only one section is made, placed at the pos x of 50; a
        // further frame still leaves just one.
        Touch(gen, "Enter");
        Touch(gen, "Enter");
        var next = GameObject.Find("section(Clone)");
        Assert.Equal(50, next.transform.position.x);
        Host.Run(1);
        Assert.Single(Host.Objects, o => o.name == "section(Clone)");

        var behind = Level.Make("destroy_generator", next.transform).AddComponent<destroy_generator>();
        // Touching the remover inside the new section destroys that section after a frame and
        // keeps the starting one; a destroyed object tests false.
        Touch(behind, "Enter");
        Host.Run(1);
        Assert.False(next);
        Assert.True(section);

        Host.Release("d");
        // Lowering create_pos to 1 and placing the hero far ahead at 60 makes the layer replace
        // itself: the original is gone, and a single clone keeps the camera as target and sits
        // within one unit of the camera's x.
        back.create_pos = 1;
        pl.transform.position = new Vector3(60, 0, 0);
        Host.Run(30);
        Assert.False(back);
        var copy = Assert.Single(Host.Objects, o => o.name.StartsWith("back(Clone)")).GetComponent<scrolling>();
        Assert.Equal(cam.gameObject, copy.target);
        Assert.InRange(copy.transform.position.x, cam.transform.position.x - 1, cam.transform.position.x + 1);
    }

    [Fact]
    public void ShipsRoadsAndNearSceneryMoveAndShowByTheCamera()
    {
        var pl = Level.Hero();
        var cam = Rig();
        var ship = Host.Prefab("ship");
        ship.AddComponent<ship>();
        var spawn = Level.Make("ship_spawn").AddComponent<ship_spawn>();
        spawn.ships = new[] { ship };
        spawn.pos = Level.Make("ship_pos").transform;
        spawn.timerMax = 10;
        spawn.yMax = 2;
        var road = Level.Make("doroga").AddComponent<doroga>();
        road.Speed = 5;
        var top = Level.Make("move_top").AddComponent<move_top>();
        var sign = Level.Make("gunHistory", null, typeof(SpriteRenderer)).AddComponent<gunHistory>();
        sign.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
        var near = Level.Make("hide").AddComponent<CameraHide>();
        near.part = Level.Make("part", near.transform);
        near.transform.position = new Vector3(40, 0, 0);
        Host.Run(11);

        var first = GameObject.Find("ship(Clone)");
        // With yMax 2, the first spawned ship's height is expected between -2 and 1.
        Assert.InRange(first.transform.position.y, -2, 1);
        Host.Run(10);
        Assert.True(first.transform.position.x > 10 * 3 * 0.025f);
        // After ten more frames exactly two ships exist.
        Assert.Equal(2, Host.Objects.Count(o => o.name == "ship(Clone)"));
        // 21 is the 11 plus 10 frames run so far: the road is at -5 × 0.02 × 21 = -2.1 and the top
        // strip at 0.005 × 21 = 0.105.
        Assert.Equal(-5 * 0.02f * 21, road.transform.position.x, 3);
        Assert.Equal(0.005f * 21, top.transform.position.y, 3);

        // The part starts hidden while the hero is far from x 40; moving the hero to 35 and
        // running 20 frames shows it, and the touched sign's alpha rises from 0 to at least 0.9.
        Assert.False(near.part.activeSelf);
        Touch(sign, "Enter");
        pl.transform.position = new Vector3(35, 0, 0);
        Host.Run(20);
        Assert.True(near.part.activeSelf);
        Assert.True(sign.GetComponent<SpriteRenderer>().color.a >= 0.9f);
    }
}
