using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

// J15-J18: the bosses of chapters 1 to 4, each fight run from the hero walking up (Space after the
// dialog) through the attack cycle, bullets, the boss bar and the drone spawner to the boss's end.
public class BossATests : World
{
    player pl; camera cam; dronSpawner drones; Canvas ui; Rigidbody2D dialogPrefab; vorota gate;

    /// <summary>What a boss level holds: hero, camera rig, drone spawner, dialog canvas and exit gate.</summary>
    void Scene()
    {
        pl = Level.Hero();
        cam = Level.Make("camera").AddComponent<camera>();
        cam.boss_point = At(0, 0);
        drones = Level.Make("healSpawner").AddComponent<dronSpawner>();
        drones.dronLeft = Host.Prefab("dronL"); drones.dronRight = Host.Prefab("dronR");
        drones.left = At(-5, 0); drones.right = At(5, 0);
        ui = Level.Make("Canvas", null, typeof(Canvas)).GetComponent<Canvas>();
        var d = Host.Prefab("dialog");
        dialogPrefab = d.AddComponent<Rigidbody2D>();
        d.AddComponent<AudioSource>();
        var dl = d.AddComponent<dialog>();
        dl.tht = Level.Make("text", d.transform, typeof(Text)).GetComponent<Text>();
        dl.text = ""; // a serialized string field is "" in a prefab
        gate = Level.Make("Vorota", null, typeof(Animator), typeof(AudioSource)).AddComponent<vorota>();
        gate.target = At(40, 0);
    }

    static Transform At(float x, float y, Transform parent = null)
    {
        var t = Level.Make("point", parent).transform;
        t.position = new Vector3(x, y, 0);
        return t;
    }
    static T Prefab<T>(string name) where T : Component => Host.Prefab(name).AddComponent<T>();
    static GameObject Parts(GameObject g)
    {
        foreach (var t in new[] { typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource), typeof(Rigidbody2D), typeof(BoxCollider2D) }) g.AddComponent(t);
        return g;
    }
    static T Body<T>(string name, float x, float y) where T : Component
    {
        var g = Parts(Level.Make(name));
        g.transform.position = new Vector3(x, y, 0);
        return g.AddComponent<T>();
    }
    static AudioSource Src(string name, Transform parent = null) => Level.Make(name, parent, typeof(AudioSource)).GetComponent<AudioSource>();
    static laser Laser(out Rigidbody2D rb)
    {
        var l = Host.Prefab("laser");
        rb = l.AddComponent<Rigidbody2D>();
        return l.AddComponent<laser>();
    }
    /// <summary>A boss bar on the slider, or on the "Slider (2)" that some bosses find by name.</summary>
    static boss_slider Bar(GameObject slider = null)
    {
        if (slider == null) { Level.Make("Canvas1"); slider = Level.Make("Slider (2)", null, typeof(Animator), typeof(Slider)); }
        var bar = Level.Make("bar").AddComponent<boss_slider>();
        bar.sl_go = slider; bar.sl = slider.GetComponent<Slider>();
        return bar;
    }
    static int Count(string name) => Host.Objects.Count(o => o.name == name);
    static string State(Component c) => State(c.gameObject);
    static string State(GameObject g) => g.GetComponent<Animator>().state;
    static void Send(Component c, params string[] events) { foreach (var e in events) c.gameObject.SendMessage(e); }
    static void Shoot(Component target, int n)
    {
        for (int i = 0; i < n; i++) target.SendMessage("OnTriggerEnter2D", Touching("bullet", "bullet"));
    }
    static void RunUntil(System.Func<bool> done, int max = 2000)
    {
        for (int i = 0; i < max && !done(); i++) Host.Run(1);
        Assert.True(done());
    }
    void WalkRightUntil(System.Func<bool> done)
    {
        Host.Press("d");
        RunUntil(done, 300);
        Host.Release("d");
    }
    /// <summary>The boss's dialog types its localized line once its clip calls agree; Space (Submit) closes it.</summary>
    static void DialogThenSpace(string line)
    {
        var d = GameObject.Find("dialog(Clone)");
        d.SendMessage("agree");
        Host.Run(3 * line.Length + 3);
        Assert.Equal(line, d.GetComponent<dialog>().tht.text);
        Host.Press("space"); Host.SetAxis("Submit", 1);
        Host.Run(1);
        Host.Release("space"); Host.SetAxis("Submit", 0);
        Host.Run(1);
        Assert.False(d);
    }
    /// <summary>The boss's death clip ends in the event that opens the exit gate.</summary>
    void GateOpensOn(Component boss, string clipEnd)
    {
        Send(boss, clipEnd);
        Host.Run(2);
        Assert.True(gate.need && State(gate) == "vorota1");
    }
    void DroneComes()
    {
        pl.hp = 3;
        Host.Run(1);
        Assert.Equal(1, Count("dronL(Clone)") + Count("dronR(Clone)"));
        pl.hp = 10;
    }

    [Fact]
    public void Boss1WakesTalksCyclesAttacksDiesAndOpensTheGate() // J15
    {
        Scene();
        var bs = Body<boss>("boss", 20, 5);
        var g = bs.gameObject;
        bs.wall = Level.Make("wall"); bs.wall.SetActive(false);
        bs.AS2 = Src("as2", g.transform); bs.dvig = Src("dvig", g.transform);
        bs.vor = gate.gameObject; bs.cam = cam; bs.UI = ui; bs.dialog = dialogPrefab; bs.position = At(0, 3);
        bs.fight_point = At(20, 0); bs.first_point = At(25, 0); bs.second_point = At(15, 0);
        bs.sleep_point = At(18, 0); bs.sleep_point1 = At(22, 0);
        bs.gun = Level.Make("gun", g.transform);
        bs.missle = Prefab<Rigidbody2D>("missle"); bs.missle1 = Prefab<Rigidbody2D>("rocket");
        bs.missle_pos = At(20, 1, g.transform); bs.missle_pos1 = At(20, 2, g.transform); bs.pos_boom = At(0, 0);
        bs.sl = Level.Make("boss_slider", null, typeof(Animator), typeof(Slider));
        var hitBox = Level.Make("hit_box", g.transform).AddComponent<boss_hit_box>();
        hitBox.bs = bs; hitBox.kuski = Host.Prefab("kuski");
        var attakBox = Level.Make("attak_box", g.transform).AddComponent<boss_attak_box>(); attakBox.bs = bs;
        var main = Level.Make("bossMain", null, typeof(Animator)).AddComponent<bossMain>(); main.fighter = bs;
        var bar = Bar(bs.sl); bar.boss1 = true; bar.boss = bs;
        Level.Make("SteamWork").AddComponent<steamAchiv>();

        // walking up wakes it: the wall closes, the camera locks, it sinks to its fight point and talks
        WalkRightUntil(() => cam.boss);
        Host.Run(1);
        Assert.True(bs.wall.activeSelf && pl.dialog && State(main) == "tp1");
        RunUntil(() => bs.opened_dialog, 300);
        DialogThenSpace("EN boss_dialog 0");
        Assert.True(bs.fight && bs.attak1 && !pl.dialog && State(main) == "tp2");
        Assert.True(State(bar.sl_go) == "go" && bar.sl.maxValue == 50);
        float x = g.transform.position.x;
        Host.Run(10);
        Assert.True(g.transform.position.x < x);

        // three swings (the attack box touched, the clip's events), then the dash, then the volley of 8
        for (int i = 0; i < 3; i++)
        {
            attakBox.SendMessage("OnTriggerEnter2D", pl.GetComponent<BoxCollider2D>());
            Host.Run(1);
            Assert.Equal("KrugAttackk", State(bs));
            Send(bs, "hit");
            Assert.Equal("gun_box", bs.gun.tag);
            Send(bs, "stp_hit");
            Host.Run(101);
        }
        Assert.True(bs.attak2);
        RunUntil(() => State(bs) == "attack1-3", 600);
        Assert.Equal(15, g.transform.position.x, 3);
        Send(bs, "stop_attack1_3");
        RunUntil(() => bs.collwo_attak == 5, 600);
        Assert.Equal(8, Count("missle(Clone)"));

        // bullets lower hp and the bar follows; a drone for the weak hero; death, the achievement, the gate
        Shoot(hitBox, 10);
        Host.Run(1);
        Assert.True(bs.hp == 40 && bar.sl.value == 40 && Count("kuski(Clone)") == 10);
        DroneComes();
        Shoot(hitBox, 40);
        Host.Run(2);
        Assert.True(State(bs) == "dead" && State(bs.sl) == "go_top");
        Assert.Contains("first_ACH", Steamworks.SteamUserStats.achievements);
        GateOpensOn(bs, "next_lvl");
        Assert.False(g);
    }

    [Fact]
    public void Boss2DigsRunsFiresTheLaserThatHandsBackAndDies() // J16
    {
        Scene();
        var b = Body<boss2>("boss2", 20, 0);
        var g = b.gameObject;
        b.krov = Host.Prefab("krov"); b.bomb = Host.Prefab("bomb"); b.vor = gate.gameObject; b.cam = cam;
        b.graz_pos = At(0, 0); b.pos_boom = At(0, 0); b.startPos = At(0, 0); b.AS2 = Src("as2", g.transform);
        b.pos1 = At(17, 0); b.pos2 = At(20, 0); b.pos3 = At(23, 0); b.point_of_end_run = At(12, 0);
        b.pos_start = At(26, 0); b.pos_start1 = At(14, 0);
        b.dialog = dialogPrefab; b.position = At(0, 3); b.UI = ui;
        var lz = Laser(out b.laser); lz.first = true; lz.las = new AudioClip("las");
        lz.gameObject.AddComponent<AudioSource>();
        b.plat = Prefab<Rigidbody2D>("plat"); b.plat_pos = At(20, -2); b.laser_pos = At(20, 2, g.transform);
        b.sl = Level.Make("boss_slider", null, typeof(Animator), typeof(Slider));
        var bar = Bar(b.sl); bar.boss2 = true; bar.bos2 = b;
        string[] emerge = { "vilazet_nach", "vilazet_konec", "sverlo_off_konec" };

        // walking up: it digs out under the camera lock and talks; its emerge clip lets Space start it
        WalkRightUntil(() => cam.boss);
        Host.Run(1);
        Assert.True(State(b) == "Boss2-Vilaziet" && pl.dialog && drones.apply);
        Send(b, emerge);
        var d = GameObject.Find("dialog(Clone)");
        d.SendMessage("agree");
        Host.Run(3 * 16 + 3);
        Assert.Equal("EN boss_dialog 1", d.GetComponent<dialog>().tht.text);
        TapBetweenSteps("space");                                    // Space on a frame with no physics step still starts it
        Assert.False(d);
        Assert.True(b.fight && b.attak1 && !pl.dialog && State(b) == "Boss2-Glubina" && bar.sl.maxValue == 700);

        // attack 1: it comes up through three holes, then turns and runs right, bombing
        Send(b, "glubina_konec");
        Assert.Equal(17, g.transform.position.x, 3);
        for (int i = 0; i < 3; i++) Send(b, "up_konec", "down_konec");
        Assert.True(b.attack2 && b.right);
        Send(b, emerge);
        RunUntil(() => !b.run, 400);
        Assert.True(g.transform.position.x >= 26 && Count("bomb(Clone)") > 5);

        // it digs in and comes up for attack 3: the laser fires, then hands control back
        Send(b, "glubina_konec"); Send(b, emerge);
        Assert.True(b.attack3 && Count("plat(Clone)") == 1);
        Host.Run(2);
        var beam = GameObject.Find("laser(Clone)");
        Send(beam.transform, "fire", "AS_", "fire_end");
        Assert.Contains("las", Host.sounds);
        Host.Run(1);
        Assert.False(beam);
        Assert.True(!b.attack3 && b.go1 && b.go_back && !b.created && State(b) == "Boss2-Glubina");
        Send(b, "glubina_konec", "vilazet_konec");
        Assert.True(b.attak1);

        Shoot(b, 100);
        Host.Run(1);
        Assert.True(b.hp == 600 && bar.sl.value == 600);
        DroneComes();
        Shoot(b, 600);
        Host.Run(1);
        Assert.True(State(b) == "dead" && State(b.sl) == "go_top");
        GateOpensOn(b, "next_lvl");
        Assert.False(g);
    }

    [Fact]
    public void Chapter3SpiderAndWalkerComeOnAsTheHeroPassesTheirPoints() // J17
    {
        Scene();
        var mis = Parts(Host.Prefab("spider_missle")).AddComponent<boss_spider_missle>();
        mis.up_force = 100; mis.force = 100;
        var spider = Body<boss3_1>("pauk", 2, 0);
        spider.spider = true; spider.target = Level.Make("target"); spider.missle = mis.GetComponent<Rigidbody2D>();
        spider.point_fight_start = At(5, 0); spider.point_fight = At(8, 0); spider.fire_pos = At(8, 1); spider.AS2 = Src("as2");
        var walker = Body<boss3_1>("walker", 0, 5);
        walker.missle = Prefab<Rigidbody2D>("bomb1"); walker.missle1 = Prefab<Rigidbody2D>("bomb2");
        walker.point_fight_start = At(5, 0); walker.point_fight = At(10, 5); walker.fire_pos = At(0, 8);
        walker.second_pos_pl = At(20, 0); walker.second_pos = At(30, 8);

        // past the start point both come on; the spider walks to its point, fires a fan of 4 and backs off
        WalkRightUntil(() => pl.transform.position.x > 5.5f);
        Assert.True(State(spider) == "pauk_bok" && State(walker) == "Walk1");
        RunUntil(() => spider.fight && walker.fight, 300);
        Assert.True(spider.transform.parent == spider.target.transform && State(walker) == "Shoot1");
        RunUntil(() => Count("spider_missle(Clone)") == 4, 200);
        Host.Run(5);
        Assert.True(spider.GetComponent<Rigidbody2D>().velocity.x < 0);

        // the walker's clip drops its bomb over the hero
        Send(walker, "fire");
        Assert.Equal(pl.transform.position.x, GameObject.Find("bomb1(Clone)").transform.position.x, 3);

        // the spider's missiles: one hits the hero for 3, one is shot down
        var shots = Host.Objects.Where(o => o.name == "spider_missle(Clone)").ToArray();
        shots[1].SendMessage("OnCollisionEnter2D", new Collision2D(pl.GetComponent<BoxCollider2D>()));
        Assert.Equal(7, pl.hp);
        Shoot(shots[2].transform, 1);
        Host.Run(1);
        Assert.Equal("dead", State(shots[2]));
        shots[2].SendMessage("dead"); // the clip's end
        Host.Run(1);
        Assert.False(shots[2]);

        // past second_pos_pl the walker moves on and fires its second missile there
        WalkRightUntil(() => pl.transform.position.x > 20);
        Send(walker, "end_fire");                                    // its Shoot1 clip ends: it walks on past point_fight
        RunUntil(() => walker.transform.position.x > 12, 300);
        Assert.True(State(walker) == "Walk1" && walker.GetComponent<Rigidbody2D>().velocity.x > 0);
        RunUntil(() => walker.transform.position.x >= 20, 600);
        Host.Run(1);
        Send(walker, "fire");
        Assert.Equal(30, GameObject.Find("bomb2(Clone)").transform.position.x, 3);
    }

    [Fact]
    public void FlyingLaserBossRisesSweepsFiresItsLaserAndDies() // J17
    {
        Scene();
        var b = Body<boss3_2>("boss2", 0, -5);
        var g = b.gameObject;
        b.figth_pos = At(0, 0); b.first_pos = At(6, 0); b.second_pos = At(-6, 0);
        b.missle1 = Prefab<Rigidbody2D>("shot"); b.missle_pos = b.missle_pos2 = At(0, 0, g.transform);
        Laser(out b.missle).second = true;
        b.missle_point = At(0, -1, g.transform);
        var bar = Bar(); bar.boss3_2 = true; bar.bos3_2 = b;

        // it rises to its height under the locked camera, then sweeps from end to end, firing
        Host.Run(1);
        Assert.True(cam.boss && State(bar.sl_go) == "go" && bar.sl.maxValue == 300);
        RunUntil(() => b.attack1, 100);
        RunUntil(() => b.attack2, 800);                              // three sweeps: 0 to 6, to -6, back to 6
        Assert.True(Count("shot(Clone)") > 10 && State(b) == "Laser1" && g.transform.position.x >= 6);

        // the laser clip fires the beam, and the beam's end sends the boss back to its sweep
        Send(b, "fire");
        Host.Run(1);
        var beam = GameObject.Find("laser(Clone)");
        Send(beam.transform, "fire", "fire_end");
        Host.Run(1);
        Assert.False(beam);
        Assert.True(b.attack1 && !b.attack2 && b.go_second && !b.created && State(b) == "Walk");

        Shoot(b, 100);
        Host.Run(1);
        Assert.Equal(200, bar.sl.value);
        Shoot(b, 200);
        Host.Run(1);
        Assert.Equal("dead", State(b));
        GateOpensOn(b, "load");
    }

    [Fact]
    public void Boss3ArmsThenHeadLaserFireAndWaves() // J17
    {
        Scene();
        var b = Body<boss3_3>("Boss3", 10, 0);
        var g = b.gameObject;
        GameObject Part(string name) => Level.Make(name, g.transform, typeof(Animator), typeof(SpriteRenderer), typeof(AudioSource));
        b.telo = Part("telo"); b.teloSpr = b.telo.GetComponent<SpriteRenderer>();
        b.head = Part("head");
        var head = b.head.AddComponent<boss3_golova>(); head.hp = 50; head.krov = Host.Prefab("krov");
        b.ruka = Part("ruka"); b.ruka2 = Part("ruka2");
        var arms = new[] { b.ruka, b.ruka2 }.Select(a => a.AddComponent<boss3_3_ruka>()).ToArray();
        foreach (var a in arms) { a.boss = b; a.can_damage = true; a.krov = head.krov; a.gryaz = Prefab<Rigidbody2D>("gryaz"); a.pos = At(10, -2); }
        Laser(out b.laser_rb).thr = true;
        b.laser_pos = At(10, 2); b.fly_bots = Prefab<Rigidbody2D>("fly_bots"); b.fly_b_pos = At(10, 5); b.boom_pos = At(0, 0);
        b.cam = cam; b.dialog = dialogPrefab; b.position = At(0, 3); b.UI = ui; b.golos = new AudioClip("golos");
        var bar = Bar(Level.Make("boss_slider", null, typeof(Animator), typeof(Slider))); bar.boss3 = true; bar.bos3 = b;

        // walking past it: it rises, the camera turns, it speaks and its clip's event opens the dialog
        WalkRightUntil(() => cam.boss);
        Host.Run(100);
        Assert.True(State(b) == "go_fight" && State(Camera.main) == "hor" && Host.sounds.Contains("golos"));
        Send(b, "aggre_fight");
        Host.Run(1);
        DialogThenSpace("EN boss_dialog 2");
        Assert.True(b.fight && !pl.dialog && drones.apply && bar.sl.maxValue == 250);
        Assert.True(State(b.telo) == "Telo-atack" && State(b.ruka) == "ruka1-atack");

        // six arm blows, idle, the laser, whose end brings bots and a new round of blows
        for (int i = 0; i < 6; i++) Send(b.ruka.transform, "damag", "un_damag");
        Assert.True(Count("gryaz(Clone)") == 6 && b.ruka.tag == "destroy_bull");
        Host.Run(2);
        Assert.Equal("Telo-idle", State(b.telo));
        Host.Run(100);
        Assert.Equal("Telo-laser", State(b.telo));
        Host.Run(1);
        GameObject.Find("laser(Clone)").SendMessage("fire_end");
        Assert.Equal(1, Count("fly_bots(Clone)"));
        Host.Run(102);
        Assert.Equal("Telo-atack", State(b.telo));

        // the fire emitter sweeps out and back, firing, then resets the round and brings bots
        var f = Prefab<boss3_fire>("fire"); f.missle = Host.Prefab("fireball"); f.speed = 5; f.time = 10;
        var emitter = Object.Instantiate(f.gameObject);
        Host.Run(30);
        Assert.False(emitter);
        Assert.True(Count("fireball(Clone)") >= 2 && Count("fly_bots(Clone)") == 2 && b.idle_);

        // the head takes no bullets while an arm lives; the arms die, then the head, then the boss
        Shoot(arms[0], 100);
        Shoot(head, 10);
        Assert.Equal(50, head.hp);
        Shoot(arms[1], 100);
        Host.Run(1);
        Assert.True(b.hp == 50 && bar.sl.value == 50 && State(b.ruka) == "dead");
        RunUntil(() => head.can_damage, 300);
        DroneComes();
        Shoot(head, 50);
        Host.Run(2);
        Assert.True(State(head) == "dead" && State(b) == "dead" && b.teloSpr.color.a < 1);
        GateOpensOn(b, "next_lvl");

        // the wave chain: each wave plays and burns, hands on to the next, and the last clears the group
        var all = Level.Make("waves");
        var w = new[] { "w1", "w2" }.Select(n => Level.Make(n, all.transform, typeof(Animator)).AddComponent<boss3_wave>()).ToArray();
        w[0].start = true; w[0].next = w[1]; w[1].last = true; w[1].all = all;
        Host.Run(1);
        Send(w[0], "damage");
        Assert.True(State(w[0]) == "Volna" && w[0].tag == "laser");
        Send(w[0], "next_play");
        Host.Run(1);
        Assert.Equal("Volna", State(w[1]));
        Send(w[1], "next_play");
        Host.Run(1);
        Assert.False(all);
    }

    [Fact]
    public void Boss4IntroBringsTheBossThatCyclesTongueShipAndMissile() // J18
    {
        Scene();
        var intro = Body<boss4_1>("boss4_1", -10, 0);
        intro.main_camera = Camera.main.gameObject;
        intro.pos = At(5, 0); intro.pos_player = At(3, 0); intro.second_pos = At(20, 0);
        intro.AS = Src("as"); intro.AS.clip = new AudioClip("boss4_music"); intro.AS1 = Src("as1");
        var prefab = Parts(Host.Prefab("boss4_2"));
        var p = prefab.AddComponent<boss4_2>();
        intro.second = prefab.GetComponent<Rigidbody2D>();
        p.pos = p.missle_pos = p.yazik_pos = Level.Make("pos", prefab.transform).transform;
        p.deadGo = Host.Prefab("deadGo"); p.krov = Host.Prefab("krov"); p.krikAS = new AudioClip("krik"); p.yazAS = new AudioClip("yaz");
        p.yazik = Prefab<Rigidbody2D>("yazik");
        p.yazik.gameObject.AddComponent<boss4_snaryad>().yazik = true;
        p.ship = Prefab<Rigidbody2D>("ship");
        var s = p.ship.gameObject.AddComponent<boss4_snaryad>(); s.ship = true; s.gryaz = Prefab<Rigidbody2D>("gryaz"); s.pos = p.ship.transform;
        p.ship.gameObject.AddComponent<AudioSource>();
        p.missle = Host.Prefab("missle4"); p.missle.AddComponent<boss4_missle>().sled = Host.Prefab("sled");
        var onPrefab = prefab.AddComponent<boss_slider>(); onPrefab.boss4 = true; onPrefab.bos4 = p;
        var slider = Bar().sl_go;
        var hint = Level.Make("podscazka", null, typeof(Animator));

        // past pos_player the intro runs off, shaking the camera, and brings the boss in its place
        WalkRightUntil(() => cam.boss);
        Assert.True(pl.dialog && Host.sounds.Contains("boss4_music") && State(intro) == "FonGoBoss");
        Send(intro, "tryas");
        Assert.Equal("shake", State(Camera.main));
        RunUntil(() => !intro, 300);
        Host.Run(1);
        var boss = GameObject.Find("boss4_2(Clone)").GetComponent<boss4_2>();

        // it walks in, the bar comes up and the fight starts with the tongue, which turns back at the end
        RunUntil(() => boss.fight, 60);
        Assert.True(!pl.dialog && State(slider) == "go" && slider.GetComponent<Slider>().maxValue == 100);
        Host.Run(1);
        Assert.Equal("BosM-1Golova-Yazik", State(boss));
        var yz = GameObject.Find("yazik(Clone)").GetComponent<Rigidbody2D>();
        Host.Run(2);
        Assert.True(yz.velocity.x < 0);
        yz.SendMessage("OnTriggerEnter2D", Touching("Finish"));
        Host.Run(1);
        Assert.True(yz.velocity.x > 0);

        // then the ship falls over the hero and shakes the ground, then the missile hurts the hero
        RunUntil(() => GameObject.Find("ship(Clone)") != null, 400);
        var sh = GameObject.Find("ship(Clone)");
        Host.Run(1);
        Assert.Equal(pl.transform.position.x + 1.4f, sh.transform.position.x, 3);
        sh.SendMessage("OnTriggerEnter2D", Touching("platform"));
        Assert.True(Count("gryaz(Clone)") == 1 && State(Camera.main) == "big_shake");
        RunUntil(() => GameObject.Find("missle4(Clone)") != null, 200);
        GameObject.Find("missle4(Clone)").SendMessage("OnTriggerEnter2D", pl.GetComponent<BoxCollider2D>());
        Host.Run(1);
        Assert.True(pl.hp == 9 && Count("sled(Clone)") == 1);
        RunUntil(() => Host.sounds.Count(c => c == "yaz") == 2, 200);
        // the tongue count waited through the ship and the missile: the second tongue keeps its clip, the next ship is 300 frames off
        Assert.Equal("BosM-1Golova-Yazik", State(boss));
        Host.Run(295);
        Assert.Equal(1, Count("ship(Clone)"));
        RunUntil(() => Count("ship(Clone)") == 2, 10);

        // bullets, the bar and the drone; at 0 hp it dies, leaves its wreck and the hint comes up
        Shoot(boss, 40);
        Host.Run(1);
        Assert.Equal(60, slider.GetComponent<Slider>().value);
        DroneComes();
        Shoot(boss, 60);
        Host.Run(1);
        Assert.True(State(boss) == "dead" && Count("deadGo(Clone)") == 1 && State(hint) == "podskazka_go");
        Assert.True(boss.GetComponent<BoxCollider2D>().isTrigger);
    }
}
