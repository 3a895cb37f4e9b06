/*
 * Checks the hero's health, death and respawn through the game's own components, with Host.Run
 * advancing steps and SendMessage delivering the trigger calls a physics engine would make.
 * HurtBox wires the hero's hurt box as the hero prefab holds it, and the movement tests reuse it.
 * The first test follows hp through a bullet, lava, acid and a shock trap, checking the slider,
 * tint and sound at each hit. The second kills the hero after a checkpoint, reloads the level and
 * rebuilds it with LevelWithCheckpoint. It relies on PlayerPrefs outliving the reload to decide
 * where the hero comes back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

// J05: damage, death and respawn through hit_box, lava, trap, check_point and player.
public class HeroDamageTests : World
{
    /// <summary>The hero's hurt box, a child as the hero prefab holds it.</summary>
    internal static hit_box HurtBox(player pl)
    {
        // The box is a child of the hero's transform so it moves with the hero; jBox comes from
        // the hero's jump collider, so Level.Hero must have built that collider before this runs.
        var box = Level.Make("hit_box", pl.transform, typeof(BoxCollider2D), typeof(AudioSource)).AddComponent<hit_box>();
        box.player_ = pl.gameObject;
        box.pl = pl;
        box.jBox = pl.jump_collider.GetComponent<BoxCollider2D>();
        box.krovMini = Host.Prefab("krovMini");
        box.cat_AS = new AudioClip("ouch");
        // The hero's AS2 is pointed at the box's own AudioSource, which is where the "ouch" clip
        // checked in the damage test is expected to be played.
        pl.AS2 = box.GetComponent<AudioSource>();
        return box;
    }

    [Fact]
    public void ShotsLavaAndTrapsLowerHpAndTheHud()
    {
        // Each hp assert below is the previous value minus the latest hit, so moving or dropping a
        // step shifts every later number.
        var pl = Level.Hero();
        var hurt = HurtBox(pl).gameObject;
        var lava = Level.Make("lava", null, typeof(BoxCollider2D)).AddComponent<lava>();
        // lava.pos marks the lava's top, placed at y 5.
        lava.pos = Level.Make("lava_top").transform;
        lava.pos.position = new Vector3(0, 5, 0);
        var acid = Level.Make("acid", null, typeof(Animator), typeof(BoxCollider2D)).AddComponent<trap>();
        acid.kislota = true;
        var shock = Level.Make("shock", null, typeof(Animator), typeof(BoxCollider2D)).AddComponent<trap>();
        shock.tokk = true;
        // Both shock timers are 40 steps; the tag checks at the end count against
        // timer_active_end.
        shock.timer_active_end = 40;
        shock.timer_unactive_end = 40;
        var shot = Touching("enemy_bull");
        shot.gameObject.AddComponent<bullet>().Damage = 2;
        // One step lets every component start before any contact is delivered.
        Host.Run(1);
        var body = pl.GetComponent<BoxCollider2D>();

        hurt.SendMessage("OnTriggerEnter2D", shot);
        Host.Run(1);
        Assert.Equal(8, pl.hp);
        // Slider0 shows hp lost rather than hp left: 2 here at hp 8, and 7 at the end at hp 3,
        // both counted from 10.
        Assert.Equal(2, GameObject.Find("Slider0").GetComponent<Slider>().value);
        Assert.Equal(new Color(1, 0, 0, 1), pl.GetComponent<SpriteRenderer>().color);
        Assert.Contains("ouch", Host.sounds);

        // Lava and acid react to the hero's body collider, not the hurt box; together they take hp
        // from 8 to 6.
        lava.gameObject.SendMessage("OnTriggerEnter2D", body);
        acid.gameObject.SendMessage("OnTriggerEnter2D", body);
        Assert.Equal(6, pl.hp);
        Host.Run(10);
        // Ten steps at 0.045 a step give the expected 0.45, compared to three decimals.
        Assert.Equal(10 * 0.045f, lava.transform.position.y, 3);           // the lava rises

        Assert.Equal("damage_zone", shock.tag);
        // The trap is still in its damage_zone phase; the first contact costs 3 (6 to 3) and sets
        // damaged, so the second contact adds nothing.
        hurt.SendMessage("OnTriggerEnter2D", shock.GetComponent<BoxCollider2D>());
        hurt.SendMessage("OnTriggerEnter2D", shock.GetComponent<BoxCollider2D>());
        Assert.Equal(3, pl.hp);                                            // once until damaged clears
        // Steps so far total 1 + 1 + 10 + 30 = 42, past timer_active_end of 40, so by now the trap
        // has changed phase and damaged has cleared.
        Host.Run(30);
        Assert.Equal("Untagged", shock.tag);                               // its safe phase
        Assert.False(pl.damaged);
        Assert.Equal(7, GameObject.Find("Slider0").GetComponent<Slider>().value);
    }

    /// <summary>A level with a checkpoint at (40, 2) and a later one at (60, 2), as the scene holds them.</summary>
    static (player, GameObject) LevelWithCheckpoint()
    {
        // Builds the hero, camera, checkImage, gate and both checkpoints; the death test calls it
        // again after each ReloadLvl, because the hero from before the reload is gone.
        var pl = Level.Hero();
        HurtBox(pl);
        // The checkpoint respawn is checked against this camera, whose z of -10 must survive the
        // move.
        Level.Make("camera").transform.position = new Vector3(0, 0, -10);     // the camera's depth
        // checkImage is looked up by this name when a checkpoint is reached; the test expects its
        // Animator to go to "goOpen".
        Level.Make("checkImage", null, typeof(Animator));
        // The gate's Animator is expected to reach "vorota_close" when the hero dies.
        var gate = Level.Make("Vorota", null, typeof(Animator), typeof(AudioSource)).AddComponent<vorota>();
        gate.target = Level.Make("gate_target").transform;
        var cp2 = Level.Make("check2", null, typeof(SpriteRenderer), typeof(AudioSource), typeof(BoxCollider2D)).AddComponent<check_point>();
        cp2.transform.position = new Vector3(60, 2, 0);                      // made first: check1 updates after it and would move the hero last
        cp2.number_of_point = 2;
        cp2.numper_point_str = "2";
        cp2.active1 = new Sprite("lit");
        cp2.second = Level.Make("second").transform;
        var cp = Level.Make("check1", null, typeof(SpriteRenderer), typeof(AudioSource), typeof(BoxCollider2D)).AddComponent<check_point>();
        cp.transform.position = new Vector3(40, 2, 0);
        cp.number_of_point = 1;
        cp.numper_point_str = "1";
        cp.active1 = new Sprite("lit");
        cp.second = Level.Make("second").transform;
        return (pl, cp.gameObject);
    }

    [Fact]
    public void DeathHalvesCoinsReloadsTheLevelAndRespawnsAtTheCheckpoint()
    {
        // Scene 3 is loaded first so that a reload can be checked to stay on index 3.
        SceneManager.LoadScene(3);
        Host.Run(1);
        // Seven coins before death; the death halves them to 3, the integer result of 7 / 2.
        PlayerPrefs.SetInt("coin", 7);
        var (pl, cp) = LevelWithCheckpoint();
        Host.Run(1);

        // Entering check1 stores 1 under "checkk", starts checkImage on "goOpen" and swaps the
        // checkpoint's sprite to "lit".
        cp.SendMessage("OnTriggerEnter2D", pl.GetComponent<BoxCollider2D>());
        Host.Run(1);
        Assert.Equal(1, PlayerPrefs.GetInt("checkk"));
        Assert.Equal("goOpen", GameObject.Find("checkImage").GetComponent<Animator>().state);
        Assert.Equal("lit", cp.GetComponent<SpriteRenderer>().sprite.name);

        // The "dead" zone acts through OnTriggerStay2D on the hurt box, not through Enter.
        GameObject.Find("hit_box").SendMessage("OnTriggerStay2D", Touching("dead"));
        Host.Run(1);
        Assert.False(pl.life);
        Assert.True(pl.dead);
        Assert.Equal(3, PlayerPrefs.GetInt("coin"));
        Assert.Equal("dead", pl.GetComponent<Animator>().state);
        Assert.Equal("vorota_close", GameObject.Find("Vorota").GetComponent<Animator>().state);
        // Five more steps with the hero dead leave coin at 3, so the halving happens once at death
        // and not on each step afterwards.
        Host.Run(5);
        Assert.Equal(3, PlayerPrefs.GetInt("coin"));                         // halved once

        // Sending ReloadLvl destroys the hero and reloads the same scene, index 3.
        pl.gameObject.SendMessage("ReloadLvl");                              // the death animation's event
        Host.Run(1);
        Assert.False(pl);
        Assert.Equal(3, Host.sceneIndex);

        var (again, _) = LevelWithCheckpoint();
        Host.Run(1);
        // The rebuilt hero starts at check1's x of 40, taken from the "checkk" value saved before
        // the reload.
        Assert.Equal(40, again.transform.position.x);
        // The camera is moved with the hero to x 40 and y 2.5, half a unit above the checkpoint's
        // y of 2, and keeps its z of -10.
        Assert.Equal(new Vector3(40, 2.5f, -10), GameObject.Find("camera").transform.position);

        // On to check2, then back through check1: "checkk" stays at the highest, so the next respawn is at check2.
        GameObject.Find("check2").SendMessage("OnTriggerEnter2D", again.GetComponent<BoxCollider2D>());
        GameObject.Find("check1").SendMessage("OnTriggerEnter2D", again.GetComponent<BoxCollider2D>());
        // check1's later entry did not lower the stored 2.
        Assert.Equal(2, PlayerPrefs.GetInt("checkk"));
        GameObject.Find("hit_box").SendMessage("OnTriggerStay2D", Touching("dead"));
        Host.Run(1);
        again.gameObject.SendMessage("ReloadLvl");
        Host.Run(1);
        var (third, _) = LevelWithCheckpoint();
        Host.Run(1);
        // The third build starts at check2's x of 60, and "checkk" still holds 2 after the second
        // death and reload.
        Assert.Equal(60, third.transform.position.x);
        Assert.Equal(2, PlayerPrefs.GetInt("checkk"));
    }
}
