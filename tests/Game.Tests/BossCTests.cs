/*
 * Plays five boss fights through to their ends under Host.Run. The hero is moved with held keys,
 * and hits and animation events arrive through SendMessage. Animator states, spawned clones and
 * camera flags are checked as each fight goes on. The static helpers build the pieces every test
 * wires by hand: a camera whose boss markers share one transform, a gate whose final clip is
 * checked, and a barrage holding two rock prefabs. Time is counted in steps: Secs converts seconds
 * at 0.02 s a step, and Until steps one at a time up to 1000. Later asserts depend on the state
 * that earlier messages left, so each test runs in order.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

// J23 monster boss, J24 organ boss, J25 battery generator, J26 scorpion boss, J27 final boss:
// each fight from the hero walking up (or the boss reaching its point) to its end.
public class BossCTests : World
{
    /// <summary>
    /// Makes the object through Level.Make with the given parent and components, then places it at
    /// (x, y) in the z = 0 plane; x and y default to the origin.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, Transform parent = null, params Type[] types)
    {
        var g = Level.Make(name, parent, types);
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }
    /// <summary>
    /// Both overloads read the current state name of the object's Animator, which is the value
    /// every clip assertion compares.
    /// </summary>
    static string Anim(Component c) => c.GetComponent<Animator>().state;
    static string Anim(GameObject g) => g.GetComponent<Animator>().state;
    /// <summary>
    /// Converts seconds to whole steps at 0.02 s each, rounded to the nearest: Secs(2.2f) runs 110
    /// steps, Secs(3.6f) runs 180 and Secs(6) runs 300.
    /// </summary>
    static void Secs(float s) => Host.Run((int)System.Math.Round(s / 0.02f));
    /// <summary>
    /// Checks the condition before each single step and stops as soon as it holds, so it may run
    /// zero steps. After 1000 steps without it, the final Assert.True fails the test instead of
    /// stepping forever.
    /// </summary>
    static void Until(Func<bool> done) { for (int i = 0; i < 1000 && !done(); i++) Host.Run(1); Assert.True(done()); }
    /// <summary>
    /// Holds d only while stepping towards the condition and releases it afterwards, so the steps
    /// that follow run with no key held.
    /// </summary>
    static void Walk(Func<bool> there) { Host.Press("d"); Until(there); Host.Release("d"); }
    /// <summary>
    /// Delivers the trigger-enter message the engine would send, carrying a collider made by
    /// Touching with the tag passed for both arguments; the tag defaults to bullet.
    /// </summary>
    static void Hit(Component c, string tag = "bullet") => c.gameObject.SendMessage("OnTriggerEnter2D", Touching(tag, tag));
    static camera Cam()
    {
        var c = Obj("camera").AddComponent<camera>();
        // boss_point and boss_pos2 are one transform at (30, 5), so whichever marker the camera
        // reads, both point at the same spot.
        c.boss_point = c.boss_pos2 = Obj("boss_point", 30, 5).transform;
        return c;
    }
    static vorota Gate()
    {
        var v = Obj("Vorota", 0, 0, null, typeof(Animator), typeof(AudioSource)).AddComponent<vorota>();
        // The gate's target sits at x = 60; the fights that end at the gate check its Animator
        // reaching vorota1.
        v.target = Obj("gate_point", 60).transform;
        return v;
    }
    static GameObject Grad(string name, bool last)
    {
        // Builds the barrage on a fresh prefab: rock fills first_obj, rock2 fills second_obj, both
        // cooldowns are 2, and last is true in the battery fight and false in the scorpion's.
        var g = Host.Prefab(name).AddComponent<boss_last_grad>();
        g.first_obj = new[] { Host.Prefab("rock") };
        g.second_obj = new[] { Host.Prefab("rock2") };
        g.maxCD = g.maxCD2 = 2;
        g.last = last;
        return g.gameObject;
    }

    [Fact]
    public void BossCMonsterWakesFiresTurretsGunsAndLaserMovesAndOpensTheGate()
    {
        var pl = Level.Hero();
        var cam = Cam();
        var spawner = Obj("healSpawner").AddComponent<dronSpawner>();
        var gate = Gate();
        // The boss at x = 15 has hp 2, so a hit while closed must leave 2 and exactly two counted
        // hits end the fight.
        var boss = Obj("boss_monster", 15, 0, null, typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource)).AddComponent<boss_monster>();
        boss.hp = 2;
        boss.krov = Host.Prefab("krov");
        boss.laser = Host.Prefab("laser");
        // laser_pos is the boss's own transform, which is why the laser clone is later looked for
        // among its children.
        boss.laser_pos = boss.transform;
        boss_monster_gun Gun(string name)
        {
            var g = Obj(name, 15, 0, boss.transform, typeof(Animator), typeof(SpriteRenderer), typeof(AudioSource)).AddComponent<boss_monster_gun>();
            g.hp = 1; g.position = g.transform; g.missle = Host.Prefab("missle"); g.missle1 = Host.Prefab("missle1");
            return g;
        }
        // Six turret guns fill yaz and two fill gun; the later asserts walk all six turrets.
        for (int i = 0; i < 6; i++) boss.yaz[i] = Gun("1 (" + i + ")").gameObject;
        for (int i = 0; i < 2; i++) boss.gun[i] = Gun("gun" + i);

        // Two steps with no key held show that the boss does not start before the hero reaches it.
        Host.Run(2);
        Assert.False(boss.go);
        Walk(() => boss.go);
        // Waking the boss sets the camera's boss flag and the heal spawner's apply flag together.
        Assert.True(cam.boss && spawner.apply);
        // 2.2 s is 110 steps, after which the boss should be fighting with its health bar up and
        // go_fight playing.
        Secs(2.2f);
        Assert.True(boss.fight && boss.slider);
        Assert.Equal("go_fight", Anim(boss));

        boss.gameObject.SendMessage("lets_fight");                  // end of the go_fight clip
        // Right after the clip ends only one turret attacks; the rest have joined 180 steps later.
        Assert.Single(boss.yaz, y => Anim(y) == "attack");
        Secs(3.6f);                                                  // the six turrets, then gun 0
        Assert.All(boss.yaz, y => Assert.Equal("attack", Anim(y)));
        Assert.Equal("fire_m", Anim(boss.gun[0]));
        // The shot event makes the gun fire, and a missle clone in the scene shows that a
        // projectile left it.
        boss.gun[0].gameObject.SendMessage("shot");
        Assert.NotNull(GameObject.Find("missle(Clone)"));
        Secs(6);                                                     // the eye has closed: hits don't count
        Assert.True(boss.close);
        // While close is set, a bullet hit leaves hp at 2.
        Hit(boss);
        Assert.Equal(2, boss.hp);
        Secs(4);                                                     // gun 1, then the laser opens the eye
        Assert.Equal("fire_m", Anim(boss.gun[1]));
        Assert.NotNull(boss.transform.Find("laser(Clone)"));
        Assert.Equal("open_glaz", Anim(boss));
        // With open_glaz playing, the same hit counts: hp falls from 2 to 1 and a krov clone
        // appears.
        Hit(boss);
        Assert.Equal(1, boss.hp);
        Assert.NotNull(GameObject.Find("krov(Clone)"));

        // Each turret has hp 1, so one hit each ends all six; 100 steps later they play dead and
        // the boss has turned to moving.
        foreach (var y in boss.yaz) Hit(y.transform);
        Secs(2);
        Assert.All(boss.yaz, y => Assert.Equal("dead", Anim(y)));
        Assert.True(boss.moving);
        Assert.Equal("moving", Anim(boss));
        // The last point of hp goes during the moving phase, and one step later the boss plays
        // dead.
        Hit(boss);
        Host.Run(1);
        Assert.Equal("dead", Anim(boss));
        // next_lvl is sent as the end of the death clip would send it; one step later the gate's
        // Animator is on vorota1.
        boss.gameObject.SendMessage("next_lvl");
        Host.Run(1);
        Assert.Equal("vorota1", Anim(gate));
    }

    organ Organ(player pl, camera cam, float x)
    {
        // Builds an organ at x with hp 3, a 50-step spawn timer, a hidden wall and a hidden
        // slider. The slider's child bar carries organHud, whose x scale the test reads as the hp
        // fraction.
        var o = Obj("organ", x, 0, null, typeof(Animator), typeof(SpriteRenderer)).AddComponent<organ>();
        o.hp = 3; o.maxTimer = 50; o.player = pl.gameObject; o.cam = cam;
        o.boom = Host.Prefab("boom"); o.krov = Host.Prefab("krov"); o.enemy = Host.Prefab("enemy");
        o.posBoom = Obj("posBoom").transform;
        o.cockSucker = Obj("organ_body", x, 0, null, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        o.wall = Obj("wall");
        o.wall.SetActive(false);
        o.slider = Obj("organ_slider", x, 5, o.transform);
        Obj("bar", x, 5, o.slider.transform).AddComponent<organHud>();
        o.slider.SetActive(false);
        return o;
    }

    [Fact]
    public void BossCOrganLocksTheArenaSpawnsFadesOutAndStaysBeaten()
    {
        var pl = Level.Hero();
        var cam = Cam();
        var o = Organ(pl, cam, 25);
        var bar = o.slider.transform.GetChild(0);

        Host.Run(2);
        Assert.False(o.fight);
        Walk(() => o.fight);
        Assert.True(o.slider.activeSelf && o.wall.activeSelf && cam.boss);
        // maxTimer is 50, so the first enemy clone is due 50 steps into the fight.
        Host.Run(50);
        Assert.NotNull(GameObject.Find("enemy(Clone)"));
        Hit(o);
        Host.Run(1);
        // After one hit, hp 2 of 3 puts the bar's x scale at 2/3, compared to three decimals.
        Assert.Equal(2 / 3f, bar.localScale.x, 3);
        Hit(o); Hit(o);
        Host.Run(1);
        // Two more hits bring hp to 0. The organ plays daed, stores 1 under organ in PlayerPrefs
        // and hides its slider.
        Assert.Equal("daed", Anim(o));
        Assert.Equal(1, PlayerPrefs.GetInt("organ"));
        Assert.False(o.slider.activeSelf);
        // Within 110 steps the organ destroys itself, so its Unity null check is false. The camera
        // flag and wall are cleared, and a boom clone is left.
        Host.Run(110);
        Assert.False(o);
        Assert.False(cam.boss || o.wall.activeSelf);
        Assert.NotNull(GameObject.Find("boom(Clone)"));

        var again = Organ(pl, cam, 80);                              // the level again: the saved win removes it
        // One step is enough for the new organ to read the stored value and remove itself.
        Host.Run(1);
        Assert.False(again);
    }

    [Fact]
    public void BossCBatteriesBothDeadEndTheGeneratorAndTheBarrageFalls()
    {
        var pl = Level.Hero();
        var cam = Cam();
        Obj("grad_destroy", 0, 8);
        // The generator is a batary marked main; it holds both walls and the squad prefabs, and
        // the two batteries are made its children.
        var main = Obj("generator", 20, 0, null, typeof(Animator), typeof(SpriteRenderer), typeof(AudioSource)).AddComponent<batary>();
        main.main = true;
        main.wall1 = Obj("wall1"); main.wall2 = Obj("wall2");
        main.wall1.SetActive(false); main.wall2.SetActive(false);
        main.squad_left = Host.Prefab("squad_left"); main.squad_right = Host.Prefab("squad_right");
        main.left_pos = main.right_pos = main.transform;
        var grad = Grad("grad", true);
        batary Battery(string name)
        {
            // Each battery has a hidden hp display and the shared barrage object, with the
            // generator's transform as grad_pos.
            var b = Obj(name, 20, 0, main.transform, typeof(Animator), typeof(SpriteRenderer), typeof(AudioSource)).AddComponent<batary>();
            b.hp_hud = Obj(name + "_hp", 20, 3, main.transform);
            b.hp_hud.SetActive(false);
            b.grad = grad; b.grad_pos = main.transform;
            return b;
        }
        var b1 = Battery("battery1");
        var b2 = Battery("battery2");
        // Each battery refers to the other, which is how the first death is checked against the
        // survivor before the generator falls.
        b1.batarySecond = b2; b2.batarySecond = b1;
        // Only battery1 gets the bat_dead clip, so the later sound count measures that battery
        // alone.
        b1.GetComponent<AudioSource>().clip = new AudioClip("bat_dead");

        Host.Run(2);
        // After two steps battery1 reports 25 hp, yet 41 hits are used below to finish each
        // battery.
        Assert.Equal(25, b1.hp);
        Walk(() => cam.boss3);
        Assert.True(cam.boss4 && main.wall1.activeSelf && main.wall2.activeSelf);
        // 501 steps into the fight, battery1's hp display is shown and a squad_left clone has
        // arrived.
        Host.Run(501);
        Assert.True(b1.hp_hud.activeSelf);
        Assert.NotNull(GameObject.Find("squad_left(Clone)"));

        for (int i = 0; i < 41; i++) Hit(b1);
        Host.Run(1);
        // The generator's hp is what is checked. The assert expects one point lost per battery
        // hit, 50 − 41 = 9, while battery1 has reached batterey_dead.
        Assert.Equal(50 - 41, main.hp);
        Assert.Equal("batterey_dead", Anim(b1));
        b1.GetComponent<Animator>().state = "";                      // the clip moves on: its death clip and sound start once
        Host.Run(5);
        Assert.Equal("", Anim(b1));
        // Five steps after the state was cleared, exactly one bat_dead sound has played, so the
        // death did not repeat each step.
        Assert.Single(Host.sounds, c => c == "bat_dead");
        b1.gameObject.SendMessage("gener");                          // end of its death clip: the other still stands
        Assert.True(main.wall1.activeSelf);
        // Killing battery2 and sending its gener event takes both walls down, clears both camera
        // flags and starts the generator's gener_dead clip.
        for (int i = 0; i < 41; i++) Hit(b2);
        Host.Run(1);
        b2.gameObject.SendMessage("gener");
        Assert.False(main.wall1.activeSelf || main.wall2.activeSelf || cam.boss3 || cam.boss4);
        Assert.Equal("gener_dead", Anim(main));
        Assert.Equal("ver", Anim(GameObject.Find("Main Camera")));
        // The barrage clone is made a child of the camera, and within 20 steps a rock clone has
        // dropped.
        Assert.NotNull(cam.transform.Find("grad(Clone)"));
        Host.Run(20);
        Assert.NotNull(GameObject.Find("rock(Clone)"));

        pl.transform.position = new Vector3(pl.transform.position.x, 20, 0);   // climbing out: the camera rises to the marker
        // Until keeps stepping until the barrage clone is destroyed; by then the main camera's
        // Animator is back on stay.
        Until(() => !GameObject.Find("grad(Clone)"));
        Assert.Equal("stay", Anim(GameObject.Find("Main Camera")));
    }

    [Fact]
    public void BossCScorpionStompsBarragesShootsBurnsAndItsDeathOpensTheGate()
    {
        var pl = Level.Hero();
        var cam = Cam();
        var gate = Gate();
        var box = Obj("box", 5, 0, null, typeof(Rigidbody2D), typeof(AudioSource), typeof(Animator), typeof(SpriteRenderer)).AddComponent<boxPlita>();
        box.pos = Obj("box_pos").transform;
        box.dead_go = Host.Prefab("box_dead");
        var root = Obj("boss_last_root");
        // The scorpion is a child of root, so moving root carries it; its death detaches it, which
        // the null parent assert checks.
        var s = Obj("boss_last", 20, 0, root.transform, typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource)).AddComponent<boss_scorp>();
        s.hp = 2;
        s.telo = Obj("telo", 20, 0, s.transform, typeof(SpriteRenderer));
        s.pos_fight = Obj("pos_fight", 30).transform;
        s.grad_go = Grad("suqa_grad", false);
        s.cam_grad = Obj("cam_grad", 30, 10);
        s.sled = Host.Prefab("sled"); s.missle = Host.Prefab("missle"); s.fire = Host.Prefab("boss_fire_trap");
        s.pos_fire = s.missle_pos = s.transform;
        s.udar = Obj("udar", 20, 0, s.transform);
        s.dead_go = Host.Prefab("scorp_dead");
        // The tail collider is what a pushed box must touch to be crushed.
        s.dead_collider = Obj("tail", 20, 0, s.transform).AddComponent<BoxCollider2D>();
        s.vor = gate;
        s.AS2 = s.GetComponent<AudioSource>();

        Host.Run(5);
        // Five steps with root still at the origin leave the camera's last flag unset.
        Assert.False(cam.last);
        root.transform.position = new Vector3(10, 0, 0);            // its walk brings it to its point
        // 1.3 s is 65 steps. By then the scorpion is in its start clip, the camera flag is set and
        // the slider is shown.
        Secs(1.3f);
        Assert.Equal("start", Anim(s));
        Assert.True(cam.last && s.slider);
        box.transform.position = new Vector3(8, 0, 0);              // pushed under the tail
        // Touching the tail puts the box back at its starting x of 5 and leaves a box_dead clone.
        box.gameObject.SendMessage("OnTriggerEnter2D", s.dead_collider);
        Assert.Equal(5, box.transform.position.x);
        Assert.NotNull(GameObject.Find("box_dead(Clone)"));

        // After 150 steps the stomp clip stuk1 is playing.
        Host.Run(150);
        Assert.Equal("stuk1", Anim(s));
        // The events arrive in the stomp clip's order: the hit zone is armed with the damage_zone
        // tag, the barrage starts, then the stomp ends. The barrage clone sits under cam_grad, and
        // the main camera plays big_shake.
        s.gameObject.SendMessage("udar_nach");
        Assert.Equal("damage_zone", s.udar.tag);
        s.gameObject.SendMessage("grad");
        s.gameObject.SendMessage("udar_konec");
        Assert.NotNull(s.cam_grad.transform.Find("suqa_grad(Clone)"));
        Assert.Equal("big_shake", Anim(GameObject.Find("Main Camera")));
        Until(() => !GameObject.Find("suqa_grad(Clone)"));           // the barrage ends and the boss resumes
        Assert.NotNull(GameObject.Find("rock2(Clone)"));
        Until(() => Anim(s) == "shot");
        // Five shot and shot_end pairs take the attack counter to 2 and the scorpion back to
        // walk1.
        for (int i = 0; i < 5; i++) { s.gameObject.SendMessage("shot"); s.gameObject.SendMessage("shot_end"); }
        Assert.Equal(2, s.number_attack);
        Assert.Equal("walk1", Anim(s));
        Until(() => Anim(s) == "ogon");
        // The ogon event drops a boss_fire_trap clone and resets the counter to 0.
        s.gameObject.SendMessage("ogon");
        Assert.NotNull(GameObject.Find("boss_fire_trap(Clone)"));
        Assert.Equal(0, s.number_attack);

        var bullet = Touching("bullet", "bullet");
        s.gameObject.SendMessage("OnTriggerEnter2D", bullet);
        s.gameObject.SendMessage("OnTriggerEnter2D", bullet);       // retagged: one bullet, one hit
        Assert.Equal(1, s.hp);
        // With hp 1 left, one hit kills. The dead clip plays, the last flag clears, the scorpion
        // leaves root and a scorp_dead clone is made.
        Hit(s);
        Host.Run(1);
        Assert.Equal("dead", Anim(s));
        Assert.False(cam.last);
        Assert.Null(s.transform.parent);
        Assert.NotNull(GameObject.Find("scorp_dead(Clone)"));
        // Dead, as the death clip's end would send it, puts the gate on vorota1 one step later.
        s.gameObject.SendMessage("Dead");
        Host.Run(1);
        Assert.Equal("vorota1", Anim(gate));
    }

    [Fact]
    public void BossCFinalBossReleasedByTheDarkFightsThroughStagesAndGivesTheAchievement()
    {
        var pl = Level.Hero();
        var cam = Cam();
        var gate = Gate();
        var steam = Obj("SteamWork").AddComponent<steamAchiv>();
        var ui = Obj("Canvas", 0, 0, null, typeof(Canvas));
        var dlg = Host.Prefab("dialog");
        dlg.AddComponent<AudioSource>();
        var dl = dlg.AddComponent<dialog>();
        dl.tht = dlg.AddComponent<Text>();
        var root = Obj("boss_final_root");
        // The boss starts under root at x = 100; the loop below checks root being moved between
        // arenas.
        var b = Obj("boss_final", 100, 0, root.transform, typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource)).AddComponent<boss_final>();
        var mainCam = GameObject.Find("Main Camera");
        b.mainCam = mainCam; b.cameraAnim = mainCam.GetComponent<Animator>();
        // The dark object gets the boss and an arena at x = 95, which is where boss_ok later puts
        // the hero.
        var dark = Obj("dark", 0, 0, null, typeof(Animator)).AddComponent<dark_anim_last>();
        dark.boss = b; dark.arena = Obj("arena", 95).transform;
        b.dark = dark.GetComponent<Animator>();
        b.krov = Host.Prefab("krov"); b.bomb1 = Host.Prefab("bomb"); b.missle = Host.Prefab("missle"); b.laser = Host.Prefab("laser");
        b.wave = Host.Prefab("wave"); b.wave1 = Host.Prefab("wave1");
        b.wave_pos = b.wave_pos1 = b.attack1_pos = b.attack1_pos1 = b.transform;
        b.cam_pos = Obj("cam_pos", 200).transform;
        // Each glava pair places an arena at 300, 400 or 500 with the hero's spot ten units before
        // it. The loop checks these as arena and arena − 10.
        b.glava1POS = Obj("glava1", 300).transform; b.glava1POS1 = Obj("glava1_hero", 290).transform;
        b.glava2POS = Obj("glava2", 400).transform; b.glava2POS1 = Obj("glava2_hero", 390).transform;
        b.glava3POS = Obj("glava3", 500).transform; b.glava3POS1 = Obj("glava3_hero", 490).transform;
        b.slafe = Obj("slafe", 100, 0, b.transform);
        b.slafe.SetActive(false);
        b.taranPos1 = Obj("taran1", 90).transform; b.taranPos2 = Obj("taran2", 110).transform;
        b.start_pos = Obj("start_pos").transform; b.start_pos1 = Obj("start_pos1", 110).transform;
        // attack2_pos has y = 6, the height each teleport event moves the boss to.
        b.attack2_pos = Obj("attack2_pos", 100, 6).transform;
        b.UI = ui.GetComponent<Canvas>(); b.dialog_pos = ui.transform; b.dialog_ob = dlg;
        b.hp = 2;
        // This platform collider is sent as the boss's landing touch in every round.
        var platform = Touching("platform", "floor");

        Host.Run(3);                                                 // the dark intro plays
        Assert.False(cam.boss2);
        dark.gameObject.SendMessage("boss_ok");                     // its end brings the hero into the arena
        Host.Run(1);
        // boss_ok puts the hero at the arena's 95, starts the boss's start clip and opens the
        // dialog with the camera's boss2 flag set.
        Assert.Equal(95, pl.transform.position.x);
        Assert.Equal("start", Anim(b));
        Assert.True(pl.dialog && cam.boss2);
        Assert.Equal("EN boss_dialog 6", GameObject.Find("dialog(Clone)").GetComponent<dialog>().text);
        // One step with space held ends the dialog and starts the fight; the dialog clone is gone
        // one step after that.
        Host.Press("space");
        Host.Run(1);
        Host.Release("space");
        Assert.True(b.fight && !pl.dialog);
        Host.Run(1);
        Assert.Null(GameObject.Find("dialog(Clone)"));

        // Sends each animation event in clip order for one attack cycle. Five shots take
        // number_attack to 1, then a teleport to y = 6 fires lasers. Landing on the platform makes
        // a wave and raises the count to 3. A second teleport and landing follow, then a charge
        // that brings the count back to 0 on run3.
        void Round()
        {
            Until(() => Anim(b) == "shoot1");
            for (int i = 0; i < 5; i++) { b.gameObject.SendMessage("attack1_shoot"); b.gameObject.SendMessage("shot_end"); }
            Assert.Equal(1, b.number_attack);
            Until(() => Anim(b) == "teleport");
            b.gameObject.SendMessage("teleport"); b.gameObject.SendMessage("lasers");
            Assert.Equal(6, b.transform.position.y);
            Assert.NotNull(GameObject.Find("laser(Clone)"));
            Until(() => Anim(b) == "down");
            b.gameObject.SendMessage("OnTriggerEnter2D", platform);
            Assert.Equal("prizem", Anim(b));
            Assert.NotNull(GameObject.Find("wave(Clone)"));
            b.gameObject.SendMessage("prizem");
            Assert.Equal(3, b.number_attack);
            Until(() => Anim(b) == "teleport");
            b.gameObject.SendMessage("teleport"); b.gameObject.SendMessage("lasers");
            // After the second teleport the lasers event leads straight to down.
            Assert.Equal("down", Anim(b));
            b.gameObject.SendMessage("OnTriggerEnter2D", platform);
            Until(() => Anim(b) == "run1");                          // the charge
            // Waiting on the counter lets the charge run its own course, within Until's 1000-step
            // cap.
            Until(() => b.number_attack == 0);
            Assert.Equal("run3", Anim(b));
        }
        // Each pass is two rounds: the first leaves scicles at 1, the second ends in darkGO. 61
        // steps later root and hero stand at that arena's glava spots. The fourth pass wraps back
        // to 300 and leaves numberGlava at 1.
        foreach (var arena in new[] { 300, 400, 500, 300 })         // the arenas change: 1, 2, 3, then 1 again
        {
            Round();
            Assert.Equal(1, b.scicles);
            Round();
            Assert.Equal("darkGO", Anim(b.dark));
            Host.Run(61);
            Assert.Equal(arena - 10, pl.transform.position.x);
            Assert.Equal(arena, root.transform.position.x);
        }
        Assert.Equal(1, b.numberGlava);

        // Two hits take hp from 2 to 0. Two steps later the boss plays dead1, the hero is in
        // dialog, the camera trades boss2 for boss, and last_ACH is in the achievement list.
        Hit(b); Hit(b);
        Host.Run(2);
        Assert.Equal("dead1", Anim(b));
        Assert.True(pl.dialog && cam.boss && !cam.boss2);
        Assert.Equal("EN boss_dialog 7", GameObject.Find("dialog(Clone)").GetComponent<dialog>().text);
        Assert.Contains("last_ACH", Steamworks.SteamUserStats.achievements);
        // Space closes the dialog into the dead clip, with the main camera on mini_shake.
        Host.Press("space");
        Host.Run(1);
        Assert.Equal("dead", Anim(b));
        Assert.Equal("mini_shake", Anim(mainCam));
        // next_lvl destroys the boss, and one step later the gate's Animator is on vorota1.
        b.gameObject.SendMessage("next_lvl");
        Host.Run(1);
        Assert.False(b);
        Assert.Equal("vorota1", Anim(gate));
    }
}
