/*
 * Checks firing, the heat gauge, gun switching, rockets, the helper drone and grenades. Armed
 * gives the hero's arm a default bullet prefab made by Shot, a flash, a shot sound and a gauge of
 * 30, and puts the mouse to the hero's right. Enemy places an "enemy" tagged robot with a given
 * hp, and Count tallies live objects by name so spawned clones can be counted. Shots use "mouse 0"
 * and grenades "mouse 1", and each hit is delivered to both sides by SendMessage.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

// J02 (shooting, heat, weapon switching, rockets, the helper drone) and J03 (grenades) through
// gun, bullet, gun_select, rk_destroy, rocket_detect, helper, granage and granade_box.
public class HeroWeaponTests : World
{
    /// <summary>
    /// Clones appear under names such as "bullet(Clone)", so this counts every live copy of a
    /// prefab.
    /// </summary>
    static int Count(string name) => Host.Objects.Count(g => g.name == name);

    static player Armed()
    {
        var pl = Level.Hero();
        var arm = pl.arm;
        arm.missle_default = Shot("bullet");
        arm.sled[0] = Host.Prefab("flash");
        arm.shot[0] = new AudioClip("shot0");
        arm.max_ammo = 30;
        // With the mouse at x 1900 and y 540 the aim is to the hero's right, so shots fly toward
        // +x.
        Host.mousePosition = new Vector3(1900, 540, 0);   // aiming right
        return pl;
    }

    /// <summary>
    /// The prefab is tagged "bullet" with a trigger collider and speed 0.5; its Rigidbody2D is
    /// returned because the arm and the drone take their missile in that form.
    /// </summary>
    static Rigidbody2D Shot(string name)
    {
        var p = Host.Prefab(name);
        p.tag = "bullet";
        p.AddComponent<BoxCollider2D>().isTrigger = true;
        p.AddComponent<bullet>().speed = 0.5f;
        return p.AddComponent<Rigidbody2D>();
    }

    /// <summary>
    /// hp is set right after AddComponent, before any step runs.
    /// </summary>
    static enemy Enemy(float x, float y, int hp)
    {
        var g = Level.Make("robot", null, typeof(Rigidbody2D), typeof(AudioSource), typeof(Animator), typeof(SpriteRenderer), typeof(BoxCollider2D));
        g.tag = "enemy";
        g.transform.position = new Vector3(x, y, 0);
        var e = g.AddComponent<enemy>();
        e.hp = hp;
        return e;
    }

    [Fact]
    public void FireKeyShootsBulletsThatHitUntilTheGunOverheats()
    {
        var pl = Armed();
        // A gauge of 3 with a cooldown of 5 lets the held key fire three times and then stop.
        pl.arm.max_ammo = 3;
        pl.arm.end_cooldown = 5;
        var foe = Enemy(12, 0, 5);
        Host.Run(1);

        Host.Press("mouse 0");
        Host.Run(1);
        var shot = GameObject.Find("bullet(Clone)");
        // Each shot raises Slider1 by 1 and sets the Main Camera's Animator to "hor".
        Assert.Equal(1, GameObject.Find("Slider1").GetComponent<Slider>().value);
        Assert.Equal("hor", GameObject.Find("Main Camera").GetComponent<Animator>().state);
        float x = shot.transform.position.x;
        Host.Run(3);
        Assert.True(shot.transform.position.x > x + 1);

        // Both sides of the hit are sent, since the bullet and the robot each handle their own
        // trigger; the robot's hp drops from 5 to 4.
        shot.SendMessage("OnTriggerEnter2D", foe.GetComponent<BoxCollider2D>());
        foe.gameObject.SendMessage("OnTriggerEnter2D", shot.GetComponent<BoxCollider2D>());
        Assert.Equal(4, foe.hp);

        // Over these 30 steps firing continues until the gauge reaches 3, three shots in all; the
        // first has since been destroyed, which leaves two clones.
        Host.Run(30);                                       // a shot every 5 steps until the gauge is full
        Assert.False(shot);
        Assert.Equal(2, Count("bullet(Clone)"));
        Assert.Equal(3, pl.arm.ammo_slider.value);
    }

    [Fact]
    public void PickedRocketHomesAndHitsAndSwitchingChangesGunAndIcon()
    {
        var pl = Armed();
        var icons = GameObject.Find("gun_s").GetComponent<gun_select>();
        icons.spr6 = new Sprite("default");
        icons.spr5 = new Sprite("rocket");
        var rocket = Host.Prefab("rocket");
        var rb = rocket.AddComponent<Rigidbody2D>();
        var rk = rocket.AddComponent<bullet>();
        // player_rocket and boom are both set on the rocket's bullet component.
        rk.player_rocket = rk.boom = true;
        rk.speed = 0.3f;
        rk.missle = Host.Prefab("blast");
        rk.sled = Host.Prefab("smoke");
        rk.position = Level.Make("tail", rocket.transform).transform;
        // The sense and nose children are found by name on the fired clone below, so their names
        // must stay as made here.
        var sense = Level.Make("sense", rocket.transform, typeof(BoxCollider2D)).AddComponent<rocket_detect>();
        sense.rt = rk;
        Level.Make("nose", rocket.transform, typeof(BoxCollider2D)).AddComponent<rk_destroy>().rk1 = rocket;
        pl.arm.rocket = rb;
        var foe = Enemy(10, 6, 6);
        Host.Run(1);

        // After pick_gun(4) and four steps the arm holds gun 4 and the gun_s icon shows spr5,
        // "rocket".
        pl.pick_gun(4);
        Host.Run(4);
        Assert.Equal(4, pl.arm.index_gun);
        Assert.Equal("rocket", GameObject.Find("gun_s").GetComponent<Image>().sprite.name);

        Host.Press("mouse 0");
        Host.Run(1);
        Host.Release("mouse 0");
        var shot = GameObject.Find("rocket(Clone)");
        // One rocket raises the gauge to 4.
        Assert.Equal(4, pl.arm.ammo_slider.value);
        var foeBox = foe.GetComponent<BoxCollider2D>();
        shot.transform.Find("sense").gameObject.SendMessage("OnTriggerEnter2D", foeBox);
        Host.Run(1);
        var toFoe = foe.transform.position - shot.transform.position;
        // Once sense reports the robot, one step turns the rocket's z angle to the bearing of the
        // robot, checked to one decimal.
        Assert.Equal(Mathf.Atan2(toFoe.y, toFoe.x) * Mathf.Rad2Deg, shot.transform.eulerAngles.z, 1);   // homes
        shot.transform.Find("nose").gameObject.SendMessage("OnTriggerEnter2D", foeBox);
        Host.Run(1);
        // The nose hit takes the robot from 6 to 2, destroys the rocket and leaves one blast and
        // one smoke clone.
        Assert.Equal(2, foe.hp);
        Assert.False(shot);
        Assert.Equal(1, Count("blast(Clone)"));
        Assert.Equal(1, Count("smoke(Clone)"));

        // A Fire3 axis of -1 switches back to gun 0, and the icon returns to spr6, "default".
        Host.SetAxis("Fire3", -1);                          // back to the first gun
        Host.Run(4);
        Assert.Equal(0, pl.arm.index_gun);
        Assert.Equal("default", GameObject.Find("gun_s").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void HelperDroneFliesToItsPointAndFires()
    {
        Level.Hero();
        // The drone is expected to end within 0.5 of this point's (5, 3).
        Level.Make("helper_point").transform.position = new Vector3(5, 3, 0);
        var drone = Level.Make("drone").AddComponent<helper>();
        drone.missle = Shot("dart");
        drone.fire_point = Level.Make("muzzle", drone.transform).transform;
        drone.end_cooldown = 10;
        Host.Run(61);
        // Seven darts in 61 steps with end_cooldown 10 matches a dart on steps 1, 11, 21 and so on
        // up to 61.
        Assert.Equal(7, Count("dart(Clone)"));
        Assert.True((drone.transform.position - new Vector3(5, 3, 0)).magnitude < 0.5f);
    }

    [Fact]
    public void GrenadeKeyThrowsWhileAnyLeftAndACrateAddsThree()
    {
        var pl = Armed();
        var nade = Host.Prefab("grenade");
        nade.AddComponent<AudioSource>();
        nade.AddComponent<SpriteRenderer>();
        var g = nade.AddComponent<granage>();
        g.boom = Host.Prefab("boom").AddComponent<Rigidbody2D>();
        pl.arm.granad = nade.AddComponent<Rigidbody2D>();
        var crate = Level.Make("crate", null, typeof(AudioSource), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(granade_box));
        Host.Run(1);

        // The hero starts with no grenades, so this tap throws none.
        HeroMovementTests.Tap("mouse 1");
        Assert.Equal(0, Count("grenade(Clone)"));
        var body = pl.GetComponent<BoxCollider2D>();
        crate.SendMessage("OnTriggerEnter2D", body);
        crate.SendMessage("OnTriggerEnter2D", body);
        // The crate adds three once; its second entry adds nothing.
        Assert.Equal(3, pl.arm.granade);

        Host.Press("mouse 1");
        Host.Run(5);                                        // held: one grenade per press
        Host.Release("mouse 1");
        Host.Run(1);
        // Three minus the one thrown leaves 2.
        Assert.Equal(2, pl.arm.granade);
        var thrown = GameObject.Find("grenade(Clone)");
        // The grenade carries on more than a unit past the arm.
        Assert.True(thrown.transform.position.x > pl.arm.transform.position.x + 1);   // flies on
        TapBetweenSteps("mouse 1");
        Assert.Equal(1, pl.arm.granade);
        HeroMovementTests.Tap("mouse 1");
        HeroMovementTests.Tap("mouse 1");
        // After two more taps none are left and three grenade clones exist.
        Assert.Equal(0, pl.arm.granade);
        Assert.Equal(3, Count("grenade(Clone)"));

        // A platform contact explodes the grenade at once: one boom clone and a "shake" state on
        // the Main Camera.
        thrown.SendMessage("OnTriggerEnter2D", Touching("platform"));
        Assert.Equal(1, Count("boom(Clone)"));
        Assert.Equal("shake", GameObject.Find("Main Camera").GetComponent<Animator>().state);
        // After 101 steps both the grenade and the used crate are gone.
        Host.Run(101);
        Assert.False(thrown);
        Assert.False(crate);
    }
}
