/*
 * Plays four boss fights from the walk-up to the open gate and checks each step. Every test first
 * calls Scene() to build the shared level, then wires its boss's fields and points the bar at that
 * boss. `Host.Run(n)` advances n frames, while animation events, key presses and trigger contacts
 * are sent by hand through SendMessage. After each step the test asserts animator states, clone
 * counts, played sounds, hp and bar values. The frame counts passed to Host.Run line up with the
 * bosses' own timers, so changing a boss's timing means recounting them here.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

// J19 boss 5, J20 boss 6, J21 boss 7, J22 boss 8: each fight from the walk-up to the open gate.
public class BossBTests : World
{
    /// <summary>
    /// These fields are filled by Scene() and read by the boss tests and helpers; xUnit makes a new
    /// instance for each fact, so no test sees another test's objects.
    /// </summary>
    player hero;
    camera cam;
    Canvas ui;
    Rigidbody2D dialogPrefab;
    /// <summary>
    /// Each test ends by sending next_lvl and expecting this gate's need flag set.
    /// </summary>
    vorota gate;
    boss_slider bar;
    /// <summary>
    /// The slider's own object; its Animator state shows the bar's entry ("go") and, in boss 8's
    /// death, its exit ("go_top").
    /// </summary>
    GameObject barGo;

    // the level around a boss: hero, boss camera, drone spawner, canvas, dialog prefab, gate and boss bar
    void Scene()
    {
        hero = Level.Hero();
        cam = Level.Make("camera", null, typeof(camera)).GetComponent<camera>();
        // The boss camera gets a child transform to use as its boss point before any fight starts.
        cam.boss_point = Level.Make("boss_point").transform;
        Level.Make("healSpawner", null, typeof(dronSpawner));
        ui = Level.Make("UI", null, typeof(Canvas)).GetComponent<Canvas>();
        // Dialog() later finds the clone of this template as "dialog(Clone)" and reads dialog.text
        // from it; tht is linked to the Text here so every clone carries it.
        var d = Prefab("dialog", typeof(Rigidbody2D), typeof(AudioSource), typeof(Text), typeof(dialog));
        d.GetComponent<dialog>().tht = d.GetComponent<Text>();
        // Bosses take the dialog template through a Rigidbody2D field, so the template is kept by
        // that component.
        dialogPrefab = d.GetComponent<Rigidbody2D>();
        gate = Level.Make("Vorota", null, typeof(Animator), typeof(AudioSource), typeof(vorota)).GetComponent<vorota>();
        gate.target = Level.Make("gate_target").transform;
        barGo = Level.Make("Slider (2)", null, typeof(Slider), typeof(Animator));
        bar = Level.Make("boss_bar", null, typeof(boss_slider)).GetComponent<boss_slider>();
        // sl_go and sl both refer to the one slider object made above, so tests can read either
        // bar.sl or barGo.
        bar.sl_go = barGo; bar.sl = barGo.GetComponent<Slider>();
    }

    /// <summary>
    /// Builds a template through Host.Prefab and adds the given components; its copies are named
    /// name + "(Clone)", which Count and GameObject.Find depend on.
    /// </summary>
    static GameObject Prefab(string name, params Type[] types)
    {
        var g = Host.Prefab(name);
        foreach (var t in types) g.AddComponent(t);
        return g;
    }

    /// <summary>
    /// The position is set after parenting and is world space, so a parented point sits at (x, y)
    /// whatever its parent's position.
    /// </summary>
    static Transform Point(string name, float x, float y, Transform parent = null)
    {
        var t = Level.Make(name, parent).transform;
        t.position = new Vector3(x, y, 0);
        return t;
    }

    /// <summary>
    /// The renderer, animator, audio, rigidbody and collider are attached first, so they already
    /// exist when the boss component T is added last.
    /// </summary>
    static T Boss<T>(string name, float x, float y, Transform parent = null) where T : Component
    {
        var g = Level.Make(name, parent, typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource), typeof(Rigidbody2D), typeof(BoxCollider2D));
        g.transform.position = new Vector3(x, y, 0);
        return g.AddComponent<T>();
    }

    static string State(Component c) => c.GetComponent<Animator>().state;
    static string State(string name) => GameObject.Find(name).GetComponent<Animator>().state;
    /// <summary>
    /// Counts only the live objects whose name matches exactly, so "krov" and "krov(Clone)" are
    /// counted apart.
    /// </summary>
    static int Count(string name) => Host.Objects.Count(g => g.name == name);
    /// <summary>
    /// Delivers messages the engine would otherwise send itself, such as trigger contacts and
    /// animation events, with one optional argument.
    /// </summary>
    static void Send(Component c, string message, object arg = null) => c.gameObject.SendMessage(message, arg);
    /// <summary>
    /// Holds Space for exactly one frame, then releases it.
    /// </summary>
    static void Space() { Host.Press("space"); Host.Run(1); Host.Release("space"); }
    /// <summary>
    /// Each hit takes the collider Touching returns for "bullet", makes it a trigger and sends it
    /// to the boss as a trigger contact, once per n.
    /// </summary>
    static void Hit(Component boss, int n = 1) { for (int i = 0; i < n; i++) { var b = Touching("bullet"); b.isTrigger = true; Send(boss, "OnTriggerEnter2D", b); } }
    /// <summary>
    /// Throws when no dialog clone exists, because GameObject.Find returns null; only call it while
    /// a dialog is on screen.
    /// </summary>
    string Dialog() => GameObject.Find("dialog(Clone)").GetComponent<dialog>().text;

    [Fact]
    public void BossB5_RisesSpeaksPatrolsDivesFiresWakesCocoonsAndOpensTheGate()
    {
        Scene();
        // The bar follows a boss only when both its flag and its reference for that boss are set.
        bar.boss5 = true;
        var b = Boss<boss5>("boss5", 2, -3);
        bar.bos5 = b;
        // With hp 4 the bar's maxValue is expected to be 4 once the fight starts.
        b.hp = 4; b.speed = 5; b.cam = cam; b.dialog = dialogPrefab; b.UI = ui;
        b.position = Point("dialog_pos", 0, 3); b.fight_point = Point("fight_point", 2, -2.5f);
        b.pos = Point("pos", 6, -2.5f); b.pos2 = Point("pos2", -2, -2.5f);
        b.pos_attack1 = Point("pos_attack1", 0, -6); b.boom_pos = Point("boom_pos", 0, 0); b.posGryaz = Point("posGryaz", 0, -6);
        // The eye begins hidden; the closed phase is detected by it being active again.
        b.eye = Level.Make("eye"); b.eye.SetActive(false); b.vor = gate.gameObject;
        b.krov = Prefab("krov"); b.boom = Prefab("boom"); b.gryaz = Prefab("gryaz");
        b.udar = new AudioClip("udar"); b.dead_as = new AudioClip("dead5");
        var fire = Prefab("boss5_fire", typeof(AudioSource), typeof(boss5_fire));
        fire.GetComponent<boss5_fire>().fire = Prefab("fireball");
        b.fire = fire;
        // Two cocoons with 3 hp each, and "pauk" as the template they hatch.
        var kokons = new[] { "kokon1", "kokon2" }.Select(n => Level.Make(n, null, typeof(Animator), typeof(SpriteRenderer), typeof(kokon)).GetComponent<kokon>()).ToArray();
        foreach (var k in kokons) { k.create = Prefab("pauk"); k.hp = 3; }
        b.km1 = kokons[0]; b.km2 = kokons[1];

        // walking up: the boss rises to its fight point and speaks
        Host.Run(20);
        Assert.True(hero.dialog && cam.boss);
        Assert.Equal("start", State(b));
        Assert.Equal("EN boss_dialog 3", Dialog());
        Assert.True(GameObject.Find("healSpawner").GetComponent<dronSpawner>().apply);

        // Space: the fight, the bar and the cocoons start
        Space();
        Host.Run(1);
        Assert.False(hero.dialog);
        Assert.Null(GameObject.Find("dialog(Clone)"));
        Assert.True(b.fight && b.km1.agree && b.km2.agree);
        Assert.Equal(4, bar.sl.maxValue);
        Assert.Equal("go", barGo.GetComponent<Animator>().state);

        Hit(b);
        Assert.Equal(3, b.hp);
        Host.Run(1);
        // The bar lags the boss by one frame: hp drops to 3 on the hit, and the slider shows 3
        // only after Host.Run(1).
        Assert.Equal(3, bar.sl.value);
        Assert.Equal(1, Count("krov(Clone)"));

        // from the 100th patrol step the boss is closed: bullets do nothing
        Host.Run(100);
        Assert.True(b.close && b.eye.activeSelf);
        // While closed, a hit leaves hp at 3.
        Hit(b);
        Assert.Equal(3, b.hp);

        // the dive at the hero's x, ending on the ground
        Host.Run(150);
        Assert.Equal("attack1_razmah", State(b));
        Assert.False(b.close);
        Host.Run(5);
        // The dive carries the boss below its starting y of -3 before the ground contact is sent.
        Assert.True(b.transform.position.y < -3);
        var ground = Touching("platform");
        Send(b, "OnTriggerEnter2D", ground);
        Assert.Equal("attack1_end", State(b));
        Assert.Equal("shake", State("Main Camera"));
        Assert.Contains("udar", Host.sounds);
        Assert.Equal(1, Count("gryaz(Clone)"));

        // next: the fire spinner, stopped by the animation's stop event
        Host.Run(251);
        Assert.Equal("Attack-shooot", State(b));
        Host.Run(20);
        Assert.True(Count("fireball(Clone)") >= 2);
        // The stop event stands in for the animation's end: it returns the boss to Fly1 and sets
        // agree on the spinner, and the spinner is gone 270 frames later.
        Send(b, "stop");
        Assert.Equal("Fly1", State(b));
        Assert.True(GameObject.Find("boss5_fire(Clone)").GetComponent<boss5_fire>().agree);
        Host.Run(270);
        Assert.Equal(0, Count("boss5_fire(Clone)"));

        // the cocoons, woken 300 steps ago, hatch on their animation's boom event
        Send(b.km1, "boom");
        Assert.Equal("vzriv", State(b.km1));
        Assert.Single(b.km1.transform.Cast<Transform>(), t => t.name == "pauk(Clone)");

        // down to 1 hp the boss dies; its animation opens the gate
        Host.Run(1);
        // From 3 hp, two hits bring it to 1, where the boss is expected to be dead.
        Hit(b, 2);
        Host.Run(1);
        Assert.False(b.life);
        Assert.Equal("dead", State(b));
        Assert.Contains("dead5", Host.sounds);
        Send(b, "boom_anim");
        Send(b, "next_lvl");
        Host.Run(1);
        Assert.True(gate.need);
        // A destroyed Unity object compares to false, so this checks that next_lvl removed the
        // boss.
        Assert.False(b);
        Assert.Equal("vorota1", State(gate));
    }

    [Fact]
    public void BossB6_TriggerWakesItThenPatrolThreeAttacksDeathAndGate()
    {
        Scene();
        bar.boss6 = true;
        var b = Boss<boss6>("boss6", 10, 0);
        bar.bos6 = b;
        // hp 3 makes the bar's maxValue 3 and lets three hits empty it.
        b.hp = 3;
        b.exp_pos = Point("exp_pos", 0, 0); b.bombPos = Point("bombPos", 10, 0);
        b.missle_pos = Point("missle_pos", 10, 2); b.yaz_pos = Point("yaz_pos", 8, 0);
        b.krov = Prefab("krov"); b.exp = Prefab("exp"); b.missle = Prefab("missle6");
        b.yaz = Prefab("yazik", typeof(boss6_yazik)); b.splat = Prefab("splat"); b.suicayd = Prefab("suicayd");
        b.rik = new AudioClip("rik"); b.shot = new AudioClip("shot6"); b.dead_AS = new AudioClip("dead6");
        var trigger = Level.Make("boss6_create", null, typeof(boss6_create)).GetComponent<boss6_create>();
        // The trigger holds the boss's GameObject and is what brings the boss out when the hero
        // enters.
        trigger.bos6 = b.gameObject;
        Host.Run(1);

        // the hero enters the trigger: the boss climbs out, and its animation starts the fight
        Send(trigger, "OnTriggerEnter2D", hero.GetComponent<BoxCollider2D>());
        Assert.Equal("vilaziet", State(b));
        // Sent by hand in place of the climb animation's event; the fight flag and the boss camera
        // follow within two frames.
        Send(b, "start_fight");
        Host.Run(2);
        Assert.True(b.fight && cam.boss);
        Assert.Contains("rik", Host.sounds);
        Assert.Equal(3, bar.sl.maxValue);
        Assert.Equal("go", barGo.GetComponent<Animator>().state);

        // patrol ends twice, then attack 0: missiles every 25 steps
        Send(b, "end_patrul");
        // A single end_patrul leaves the state unchanged; only the second one starts an attack.
        Assert.Equal("vilaziet", State(b));
        Send(b, "end_patrul");
        Assert.Equal("attack1", State(b));
        Host.Run(30);
        // Thirty frames give two missiles, one for each 25-frame period that starts.
        Assert.Equal(2, Count("missle6(Clone)"));
        Send(b, "attack_end");
        Assert.Equal("patrul", State(b));

        // attack 1: the tongue (boss6_yazik) at yaz_pos
        Send(b, "end_patrul"); Send(b, "end_patrul");
        Assert.Equal("attack2", State(b));
        Send(b, "apply_attack2f");
        Send(b, "yaz_create");
        // The tongue is created as a child of yaz_pos and carries its boss6_yazik component.
        Assert.NotNull(b.yaz_pos.Find("yazik(Clone)").GetComponent<boss6_yazik>());
        Send(b, "attack_end");

        // attack 2: a splat and a suicide bot
        Send(b, "end_patrul"); Send(b, "end_patrul");
        Assert.Equal("attack3", State(b));
        Send(b, "create");
        Assert.Equal(1, Count("splat(Clone)"));
        Assert.Equal(1, Count("suicayd(Clone)"));

        // hits lower hp and the bar; death comes when the attack ends, and the gate opens
        Hit(b, 3);
        Host.Run(1);
        Assert.Equal(0, bar.sl.value);
        // At hp 0 and an empty bar the boss is still alive; it dies only when attack_end is sent.
        Assert.True(b.life);
        Send(b, "attack_end");
        Assert.False(b.life);
        Assert.Equal("dead", State(b));
        Send(b, "boom");
        Assert.Equal(1, Count("exp(Clone)"));
        Send(b, "next_lvl");
        Host.Run(1);
        Assert.True(gate.need);
        Assert.False(b);
    }

    [Fact]
    public void BossB7_IntroDialogSpaceMissilesShotJumpsWalkDeathAndGate()
    {
        Scene();
        bar.boss7 = true;
        var b = Boss<boss7>("boss7", 10, 0);
        bar.bos7 = b;
        // hp 2 means two hits empty the bar.
        b.hp = 2; b.cam = cam; b.dialog = dialogPrefab; b.UI = ui;
        b.main_cam = GameObject.Find("Main Camera");
        b.position = Point("dialog_pos", 5, 3); b.pos1 = Point("pos1", 0, 0); b.pos2 = Point("pos2", 0, 0);
        b.boom_pos = Point("boom_pos", 0, 0); b.grad_pos = Point("grad_pos", 10, 5);
        b.start_pos1 = Level.Make("start_pos1");
        // start_pos1 starts at y -4; when the fight starts it is expected to move to y 0.
        b.start_pos1.transform.position = new Vector3(0, -4, 0);
        b.destroy = Level.Make("wall1"); b.destroy1 = Level.Make("wall2");
        // Two child audio sources hold the death and landing clips, which show up in Host.sounds
        // when played.
        b.AS2 = Level.Make("as2", b.transform, typeof(AudioSource)).GetComponent<AudioSource>();
        b.AS3 = Level.Make("as3", b.transform, typeof(AudioSource)).GetComponent<AudioSource>();
        b.AS2.clip = new AudioClip("boom7"); b.AS3.clip = new AudioClip("land7");
        b.krov = Prefab("krov"); b.grad = Prefab("grad"); b.boom = Prefab("boom"); b.shot2 = Prefab("shot2");
        b.missle = Prefab("missle7", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(boss7_snaryad));
        b.missle.GetComponent<boss7_snaryad>().boom = Prefab("boom_small");
        b.hodba = new AudioClip("hodba"); b.vor = gate;

        // walking up: the intro plays, and Space does nothing until its dialog is up
        Host.Run(1);
        Assert.Equal("start", State(b));
        Assert.True(hero.dialog && cam.boss);
        Space();
        // Space before the dialog appears does not start the fight or show the bar.
        Assert.False(b.slider);
        Host.Run(460);
        Assert.Equal("EN boss_dialog 4", Dialog());
        // By the time the dialog shows, the first wall object has been destroyed.
        Assert.Null(GameObject.Find("wall1"));

        // Space starts the fight at the boss's spot
        Space();
        Host.Run(1);
        Assert.Null(GameObject.Find("dialog(Clone)"));
        Assert.False(hero.dialog);
        // When the fight starts pos1 is moved to the boss's x of 10, so the later walk returns to
        // that spot.
        Assert.Equal(10, b.pos1.position.x);
        Assert.Equal(0, b.start_pos1.transform.position.y);
        Assert.Equal(2, bar.sl.maxValue);

        // attack 0: three missiles from the animation's events; one hits the hero
        Assert.Equal("Shoot1", State(b));
        for (int i = 0; i < 3; i++) Send(b, "Shoot1");
        Assert.Equal(3, Count("missle7(Clone)"));
        Send(GameObject.Find("missle7(Clone)").transform, "OnTriggerEnter2D", hero.GetComponent<BoxCollider2D>());
        // A single missile contact takes the hero to 9 hp, and the missile is removed on the next
        // frame.
        Assert.Equal(9, hero.hp);
        Host.Run(1);
        Assert.Equal(2, Count("missle7(Clone)"));

        // attack 1 after the pause: the shot
        Host.Run(140);
        Assert.Equal("Shoot2", State(b));
        Send(b, "shot22");
        Assert.Equal(1, Count("shot2(Clone)"));
        Send(b, "shot2_end");

        // attack 2: three jumps right, landing on the platform, then three back
        Host.Run(141);
        Assert.Equal("jump1", State(b));
        var platform = Touching("platform");
        Send(b, "OnTriggerEnter2D", platform); // the drop from the one-unit lift
        Assert.Contains("land7", Host.sounds);
        // Each jump sends the jump event, runs the given number of frames in the air, then lands
        // on the platform and checks the boss is back at y 0; jump_end closes the series of three.
        void Jumps(int frames)
        {
            for (int i = 0; i < 3; i++)
            {
                Send(b, "jump");
                Host.Run(frames);
                Send(b, "OnTriggerEnter2D", platform);
                Assert.Equal(0, b.transform.position.y);
            }
            Send(b, "jump_end");
        }
        // The first series makes one grad per landing, shakes the camera and leaves the boss
        // facing flipped.
        Jumps(5);
        Assert.Equal(3, Count("grad(Clone)"));
        Assert.Equal("shake", State("Main Camera"));
        Assert.True(b.GetComponent<SpriteRenderer>().flipX);
        Assert.Equal(0, b.transform.position.y);
        // The return series runs twice as long in the air and ends unflipped, left of x 9.
        Jumps(10);
        Assert.False(b.GetComponent<SpriteRenderer>().flipX);
        Assert.True(b.transform.position.x < 9);

        // attack 3: the walk back to pos1, then the cycle starts over
        Host.Run(141);
        Assert.Equal("walk1", State(b));
        Assert.Contains("hodba", Host.sounds);
        Host.Run(30);
        // Thirty frames of walking bring the boss back to at least x 10, the spot held in pos1.
        Assert.True(b.transform.position.x >= 10);
        Assert.True(b.GetComponent<SpriteRenderer>().flipX);
        Host.Run(141);
        Assert.Equal("Shoot1", State(b));

        // hits lower hp and the bar; death, then the gate
        Hit(b, 2);
        Host.Run(1);
        Assert.Equal(0, bar.sl.value);
        Assert.Equal("dead", State(b));
        Assert.Contains("boom7", Host.sounds);
        // On death the boss loses its tag.
        Assert.Equal("Untagged", b.tag);
        Send(b, "next_lvl");
        Host.Run(1);
        Assert.True(gate.need);
        Assert.False(b);
    }

    [Fact]
    public void BossB8_ClimbSpaceTeleportsLaserCloneMissilesTongueSweepDeathAndGate()
    {
        Scene();
        bar.boss8 = true;
        var lift = Level.Make("LifT").transform;
        var holder = Level.Make("boss8_holder").transform;
        // The boss is a child of the holder, which is moved under the lift once the hero climbs to
        // it.
        var b = Boss<boss8>("boss8", 0, 10, holder);
        bar.bos8 = b;
        b.hp = 2; b.cam = cam; b.dialog = dialogPrefab; b.UI = ui; b.sl = barGo;
        b.position = Point("dialog_pos", 0, 12); b.fight_point = Point("fight_point", 0, 10);
        b.attack2_pos = Point("attack2_pos", -4, 10); b.attack2_pos1 = Point("attack2_pos1", 4, 10);
        // One point, a child of the boss at (0, 9), is shared as the laser, tongue and missile
        // origin.
        b.laserPos = b.yaz_pos = b.missle_pos = Point("mouth", 0, 9, b.transform);
        b.boom_pos = Point("boom_pos", 0, 0); b.pos_boom = Point("pos_boom", 0, 0);
        b.AS2 = Level.Make("as2", b.transform, typeof(AudioSource)).GetComponent<AudioSource>();
        b.AS2.clip = new AudioClip("boom8");
        b.krov = Prefab("krov"); b.laser = Prefab("laser"); b.boomm = Prefab("boom"); b.yazik = Prefab("yazik8");
        b.missle = Prefab("bomb2", typeof(BoxCollider2D), typeof(boss8_bomb));
        b.clon = Prefab("boss8_clone", typeof(Animator), typeof(SpriteRenderer), typeof(AudioSource), typeof(boss8_clone));
        var cl = b.clon.GetComponent<boss8_clone>();
        // The clone fires the boss's own bomb template from a point one unit below its origin.
        cl.missle = b.missle; cl.fire_pos = Point("fire_pos", 0, -1, b.clon.transform);
        b.vor = gate.gameObject;

        // below the boss nothing happens; climbing to it brings the dialog and the lift ride
        Host.Run(1);
        Assert.Null(GameObject.Find("dialog(Clone)"));
        // Lifting the hero to y 6, within reach of the boss at y 10, is what brings the dialog.
        hero.transform.position = new Vector3(0, 6, 0);
        Host.Run(1);
        Assert.Equal("EN boss_dialog 5", Dialog());
        Assert.Equal(lift, holder.parent);
        Assert.True(cam.boss);

        Space();
        Host.Run(1);
        Assert.Null(GameObject.Find("dialog(Clone)"));
        Assert.Equal(2, bar.sl.maxValue);

        // attack 0 after the pause: three teleports above the hero, with the tongue
        Host.Run(100);
        Assert.Equal("teleport1", State(b));
        for (int i = 0; i < 3; i++)
        {
            Send(b, "attack1");
            // Each teleport puts the boss at (0, 9), three units above the hero standing at (0,
            // 6).
            Assert.Equal(new Vector3(0, 9, 0), b.transform.position);
            Send(b, "attack1_yaz");
            Send(b, "attack1_end");
        }
        // Tongues stay as children of the boss: one per teleport, three in all.
        Assert.Equal(3, b.transform.Cast<Transform>().Count(t => t.name == "yazik8(Clone)"));

        // attack 1: back to the fight point, the laser for 180 frames
        Host.Run(110);
        Assert.Equal(b.fight_point.position, b.transform.position);
        Assert.NotNull(b.transform.Find("laser(Clone)"));
        Host.Run(180);

        // attack 2: a clone at +12, then aimed missiles from both, seven each
        Host.Run(110);
        Assert.Equal("teleport1", State(b));
        Send(b, "attack1");
        // The boss jumps to x -6 and its clone appears at x 6 under the lift.
        Assert.Equal(-6, b.transform.position.x);
        var c = lift.Find("boss8_clone(Clone)").GetComponent<boss8_clone>();
        Assert.Equal(6, c.transform.position.x);
        Send(c, "go");
        Send(b, "attack3_tp2");
        Host.Run(1);
        Assert.Equal("attack", State(b));
        // Of the two bombs, only one is a child of the lift; the other is not.
        Assert.Single(lift.Cast<Transform>(), t => t.name == "bomb2(Clone)");
        var bombs = Host.Objects.Where(g => g.name == "bomb2(Clone)").ToArray();
        Assert.Equal(2, bombs.Length);
        // A bomb touching another bomb leaves both in place; only the hero contact removes
        // bombs[0], taking the hero to 9 hp.
        Send(bombs[0].transform, "OnTriggerEnter2D", bombs[1].GetComponent<BoxCollider2D>());
        Send(bombs[0].transform, "OnTriggerEnter2D", hero.GetComponent<BoxCollider2D>());
        Assert.Equal(9, hero.hp);
        Host.Run(1);
        Assert.False(bombs[0]);
        Assert.True(bombs[1]);
        var cAnim = c.GetComponent<Animator>();
        Host.Run(700);
        Assert.Equal("idle1", State(b));
        // After the missiles the boss returns to idle1, while the clone plays its teleport-out
        // animation and is destroyed.
        Assert.Equal("tp1_clone", cAnim.state);
        Assert.False(c);

        // attack 3: the sweep to attack2_pos1 with tongues, back to the fight point, and round again
        Host.Run(250);
        // The sweep leaves at least six tongue children, counting the three from the teleports.
        Assert.True(b.transform.Cast<Transform>().Count(t => t.name == "yazik8(Clone)") >= 6);
        Host.Run(100);
        Assert.Equal("teleport1", State(b));

        // round two: on to attack 2 again, which does not aim or fire before its teleport's event
        for (int i = 0; i < 3; i++) { Send(b, "attack1"); Send(b, "attack1_end"); }
        int fired = Count("bomb2(Clone)");
        Host.Run(550);                                               // the pause and return, the laser, the pause, 150 frames into attack 2
        Assert.Equal("teleport1", State(b));
        // Up to the teleport's attack1 event, attack 2 fires no bombs; the count moves by one only
        // afterwards.
        Assert.Equal(fired, Count("bomb2(Clone)"));
        Send(b, "attack1");
        Send(b, "attack3_tp2");
        Host.Run(110);
        Assert.Equal("attack", State(b));
        Assert.Equal(fired + 1, Count("bomb2(Clone)"));

        // hits lower hp and the bar; death, then the gate
        Hit(b, 2);
        Host.Run(1);
        Assert.Equal(0, bar.sl.value);
        Assert.Equal("dead", State(b));
        // Death moves the bar up and out and switches the camera to its end shake.
        Assert.Equal("go_top", barGo.GetComponent<Animator>().state);
        Assert.Equal("end_shake", State("Main Camera"));
        Assert.Contains("boom8", Host.sounds);
        Send(b, "next_lvl");
        Host.Run(1);
        Assert.True(gate.need);
        Assert.False(b);
    }
}
