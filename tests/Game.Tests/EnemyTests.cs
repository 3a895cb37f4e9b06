/*
 * Runs ground, flying and other creature scripts under Host.Run and checks their shots, spawned
 * clones, sounds, animator states and deaths. Helpers build each creature as a level holds it,
 * wiring its points, a hidden hp bar and prefabs named after it, so Clones can count shots, blasts
 * and drops by name. Hits come through Hit as repeated trigger messages; animation events and
 * landings are sent directly. Each assertion depends on the order these messages and steps come
 * in, so moving a step earlier or later changes what a test sees.
 */
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

// J12 ground enemies and turrets, J13 flying enemies, J14 other creatures and breakables: the scripts
// run under Host.Run; hits, touches and animation events come by SendMessage, as the engine sends them.
public class EnemyTests : World
{
    /// <summary>
    /// Counts live objects carrying Unity's (Clone) suffix, so a prefab named coin is not itself
    /// counted by Clones("coin").
    /// </summary>
    static int Clones(string name) => Host.Objects.Count(g => g.name == name + "(Clone)");
    /// <summary>
    /// Adds each listed component type to a fresh prefab.
    /// </summary>
    static GameObject Asset(string name, params System.Type[] types)
    {
        var g = Host.Prefab(name);
        foreach (var t in types) g.AddComponent(t);
        return g;
    }
    /// <summary>
    /// A bare transform at (x, y), used as a patrol point.
    /// </summary>
    static Transform Point(float x, float y) { var t = new GameObject("point").transform; t.position = new Vector3(x, y, 0); return t; }
    static GameObject Body(string name, float x, float y, params System.Type[] types)
    {
        var g = Level.Make(name, null, types);
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }
    /// <summary>n shots (or one blast) of the given tag touching c.</summary>
    static void Hit(Component c, int n = 1, string tag = "bullet")
    {
        // One tagged collider is disabled and sent n times in a row, with no step in between.
        var b = Touching(tag);
        b.enabled = false;
        for (int i = 0; i < n; i++) c.SendMessage("OnTriggerEnter2D", b);
    }

    /// <summary>An enemy as a level holds it: body, hidden hp bar, eye and fire points above it, its shot, blast and coin.</summary>
    static enemy Ground(string name, float x, float y = 0)
    {
        var g = Body(name, x, y, typeof(Rigidbody2D), typeof(AudioSource), typeof(Animator), typeof(SpriteRenderer), typeof(BoxCollider2D));
        var e = g.AddComponent<enemy>();
        e.hp_bar = Level.Make("hp_bar", g.transform);
        e.hp_bar.SetActive(false);
        // ray_pos, ray_pos1, position, position1 and second_pos are one eye transform, so moving
        // ray_pos also moves every fire point. Shots and blasts are named name_shot and name_boom,
        // which the tests count.
        e.ray_pos = e.ray_pos1 = e.position = e.position1 = e.second_pos = Level.Make("eye", g.transform).transform;
        e.ray_pos.localPosition = new Vector3(0, 1, 0);
        e.missle = Asset(name + "_shot", typeof(Rigidbody2D)).GetComponent<Rigidbody2D>();
        e.sled = Asset("sled");
        e.coin = Asset("coin");
        e.dead_go = Asset(name + "_boom", typeof(AudioSource), typeof(Animator), typeof(random_boom));
        // The blast's random_boom has the single clip boom, which the test later finds in
        // Host.sounds.
        e.dead_go.GetComponent<random_boom>().clip = new[] { new AudioClip("boom") };
        return e;
    }

    [Fact] // J12
    public void GroundEnemiesSpotShootTurnAndDie()
    {
        // Each body is placed relative to the hero at (5, 0): the robot 5 units left, the tank 6
        // right, the turret 4 above, and the cannon at (9, −10).
        var hero = Level.Hero(5, 0);
        var bot = Ground("robot", 0);
        bot.robot = true; bot.hp = 3;
        var bar = Level.Make("line", bot.hp_bar.transform).AddComponent<hp_enemy>();
        var speak = bot.gameObject.AddComponent<robot_speak>();
        speak.main = bot; speak.AS = bot.GetComponent<AudioSource>(); speak.speak = new[] { new AudioClip("hello") };
        var cannon = Ground("cannon", 9, -10);
        cannon.robot_pushka = true; cannon.end_cooldown = 5; cannon.hp = 5;
        var turret = Ground("turret", 5, 4);
        turret.turrel = true; turret.hp = 1;
        var tank = Ground("tank", 11);
        tank.tank = true; tank.hp = 10;
        // The aim at (5, −5) and the weapon at (0, −5) are checked only for facing the hero.
        var aim = Body("pricel", 5, -5, typeof(tankPricel));
        var weapon = Body("weapon", 0, -5, typeof(boss_weapon));
        var walker = Body("walker", 0, 30, typeof(Rigidbody2D), typeof(AudioSource), typeof(Animator), typeof(SpriteRenderer)).AddComponent<robot>();
        // The walker starts at x = 0, high above the rest, and patrols between x = 1 and x = −3 at
        // speed 5.
        walker.speed = 5; walker.first_point = Point(1, 30); walker.second_point = Point(-3, 30);

        Host.Run(1);
        walker.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Touching("platform")));   // it lands
        Assert.True(bot.shot_distance && bot.hp_bar.activeSelf && tank.shot_distance);   // each line hits the hero: near enough to shoot
        Assert.Equal("Attack1", tank.GetComponent<Animator>().state);
        Assert.Equal("fire", turret.GetComponent<Animator>().state);
        foreach (var t in new[] { aim.transform, weapon.transform })   // both turn their x axis to the hero
            Assert.True((t.right - (hero.transform.position - t.position).normalized).magnitude < 1e-4f);

        // The second step brings the robot's first shot, one sled child on its body and its hello
        // line.
        Host.Run(1);
        Assert.Equal(1, Clones("robot_shot"));
        Assert.Single(bot.transform.Cast<Transform>(), t => t.name == "sled(Clone)");
        Assert.Contains("hello", Host.sounds);
        Hit(bot);
        Host.Run(1);
        // After one hit the body is tinted pure red, and the bar's x scale shows hp 2 of 3,
        // compared to four decimals.
        Assert.Equal(new Color(1, 0, 0, 1), bot.GetComponent<SpriteRenderer>().color);
        Assert.Equal(2f / 3, bar.transform.localScale.x, 4);
        Hit(bot, 2);
        Random.InitState(0);                                            // its draw of 0..6 comes out 5: above 3 drops a coin
        // Two steps after hp reaches 0 the robot is destroyed, one coin has dropped and the main
        // camera plays mini_shake.
        Host.Run(2);
        Assert.False(bot);
        Assert.Equal(1, Clones("coin"));
        Assert.Equal("mini_shake", GameObject.Find("Main Camera").GetComponent<Animator>().state);
        Assert.Contains("boom", Host.sounds);                           // the blast's own sound, near the hero

        Host.Run(25);                                                   // the cannon's burst: five shots, one each cycle
        Assert.Equal(5, cannon.transform.Cast<Transform>().Count(t => t.name == "cannon_shot(Clone)"));
        Assert.Equal(-5, walker.GetComponent<Rigidbody2D>().velocity.x);   // the patrol turned about y at its first point
        // The walker's right vector now points to negative x, and it has passed x = 0 on its way
        // to −3.
        Assert.True(walker.transform.right.x < 0 && walker.transform.position.x < 0);
        Assert.Equal("run", walker.GetComponent<Animator>().state);
        // Each tank fire event makes one tank_shot, two in all.
        tank.gameObject.SendMessage("tank_fire1"); tank.gameObject.SendMessage("tank_fire2");
        Assert.Equal(2, Clones("tank_shot"));
        turret.gameObject.SendMessage("turrel_fire");
        Assert.Equal(1, Clones("turret_shot"));
        // While imortal_true holds, the turret keeps its 1 hp; after imortal_false the same hit
        // kills it.
        turret.gameObject.SendMessage("imortal_true"); Hit(turret);
        Assert.Equal(1, turret.hp);
        turret.gameObject.SendMessage("imortal_false"); Hit(turret);
        // One boom-tagged hit kills the tank despite its hp of 10.
        Hit(tank, 1, "boom");
        Host.Run(1);
        Assert.False(turret.life || tank.life);
        Assert.Equal(2, Clones("coin"));                                // a tank always leaves its coin
    }

    [Fact] // J12: the chargers hurt the hero once on contact; the fountain fires from its point
    public void ChargersHurtTheHeroOnceAndTheFountainFires()
    {
        var hero = Level.Hero();
        var bomber = Ground("bomber", -6);
        // The bomber's speed is 1 and its Speed is 6; the velocity check after bomber_jump reads
        // the 6.
        bomber.bomber = true; bomber.hp = 2; bomber.speed = 1; bomber.Speed = 6;
        var suicide = Ground("suicide", 6);
        suicide.suicayd = true; suicide.patrul = true; suicide.hp = 2; suicide.speed = 4;
        // The suicide starts at x = 6 and patrols between 8 and 4 at speed 4.
        suicide.first_point = Point(8, 0); suicide.second_point = Point(4, 0);
        var fountain = Ground("fountain", 0, 20);
        fountain.fontan = true; fountain.hp = 1;
        Host.Run(1);
        // hp is read after the first step, so only the contacts below enter the count.
        int hp = hero.hp;
        Assert.True(bomber.agred && suicide.agred);                     // both saw the hero along the line
        Assert.Equal("jump1", bomber.GetComponent<Animator>().state);
        bomber.gameObject.SendMessage("bomber_jump");
        Host.Run(1);
        // The jump event sets the bomber's x velocity to its Speed of 6, while the suicide moves
        // at −4.
        Assert.Equal(6, bomber.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(-4, suicide.GetComponent<Rigidbody2D>().velocity.x);
        // Each charger gets two contact messages with the hero's body. The test expects 4 hp lost
        // in all and a single suicide_boom.
        foreach (var e in new[] { bomber, suicide, bomber, suicide })
            e.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(hero.GetComponent<BoxCollider2D>()));
        Assert.Equal(hp - 4, hero.hp);
        Assert.Equal(1, Clones("suicide_boom"));
        // fire_fontan makes exactly one shot, as a child of the fountain.
        fountain.gameObject.SendMessage("fire_fontan");
        Assert.Single(fountain.transform.Cast<Transform>(), t => t.name == "fountain_shot(Clone)");
        Hit(fountain);
        // 25 steps after the hit, all three are destroyed.
        Host.Run(25);
        Assert.False(bomber || suicide || fountain);
    }

    static fly_bot Flyer(string name, float x, float y)
    {
        // A flying bot whose ray and all four fire points are its own body. It has a separate
        // engine AudioSource child, a hidden hp bar, its own agred_point and speed 8, and its
        // missle and boom prefabs are named after it.
        var g = Body(name, x, y, typeof(Rigidbody2D), typeof(AudioSource), typeof(Animator), typeof(SpriteRenderer));
        var f = g.AddComponent<fly_bot>();
        f.AS2 = Level.Make("engine", g.transform, typeof(AudioSource)).GetComponent<AudioSource>();
        f.hp_bar = Level.Make("hp_bar", g.transform);
        f.hp_bar.SetActive(false);
        f.agred_point = new GameObject(name + "_point").transform;
        f.ray_pos = f.pos_fire = f.pos_fire1 = f.pos_fire2 = f.pos_fire3 = g.transform;
        f.missle = Asset(name + "_missle", typeof(Rigidbody2D)).GetComponent<Rigidbody2D>();
        f.boom = Asset(name + "_boom");
        f.speed = 8;
        return f;
    }

    [Fact] // J13
    public void FlyingEnemiesPatrolSpotFireAndFall()
    {
        var hero = Level.Hero();
        var plate = Level.Make("activator", hero.transform, typeof(BoxCollider2D)).GetComponent<BoxCollider2D>();
        plate.tag = "plitaActivator1"; plate.size = new Vector2(1.5f, 1.5f);   // the hero's plate trigger, wider than its body
        var bot = Flyer("fly", -12, 3);
        // The bot starts at x = −12, between patrol points at −9 and −14, at y = 3.
        bot.patrul = true; bot.hp = 2; bot.first_point = Point(-9, 3); bot.second_point = Point(-14, 3);
        var far = Flyer("far", 40, 0);
        far.hp = 2;
        var bird = Ground("bird", 5, 5);
        // The bird's eye is moved to one unit below its body at (5, 5).
        bird.bird = true; bird.speed = 10; bird.hp = 1; bird.ray_pos.localPosition = new Vector3(0, -1, 0);
        var mouse = Body("mouse", 0, -20, typeof(Animator), typeof(SpriteRenderer)).AddComponent<mouseMain>();
        // The mouse waits at (0, −20) with its hole ten units to the right.
        mouse.speed = 5; mouse.pos1 = Body("hole", 10, -20);
        var eye = Body("moDetect", 0, -20, typeof(BoxCollider2D)).AddComponent<moDetect>();
        eye.mm = mouse;

        Host.Run(1);
        Assert.True(bird.agred && bird.hp_bar.activeSelf);              // the bird sees the hero and dives at it
        // After one step the patrolling bot has flipX set and has not yet aggroed.
        Assert.True(bot.patrul && !bot.agred && bot.GetComponent<SpriteRenderer>().flipX);
        Host.Run(10);                                                   // the patrol brings the hero into its box
        Assert.True(bot.agred && bot.hp_bar.activeSelf);
        Host.Run(40);
        Assert.True(bot.shot_distance);
        // Fifty steps in, the bot holds at x = −4, two units above the hero, in its Atack1 clip.
        Assert.Equal(new Vector3(-4, hero.transform.position.y + 2, 0), bot.transform.position);
        Assert.Equal("Atack1", bot.GetComponent<Animator>().state);
        bot.gameObject.SendMessage("shot");
        // After the shot event there are two fly_missle clones.
        Assert.Equal(2, Clones("fly_missle"));

        Assert.True(bird.transform.position.y < 5);
        int hp = hero.hp;
        // The bird's strike on the hero's body costs exactly 1 hp.
        bird.gameObject.SendMessage("OnTriggerEnter2D", hero.GetComponent<BoxCollider2D>());
        Assert.Equal(hp - 1, hero.hp);

        Hit(far);                                                       // out of sight, a hit still aggroes it
        Host.Run(1);
        // The hit aggroes it, and within one step it has moved left of x = 40.
        Assert.True(far.agred && far.transform.position.x < 40);
        Hit(far);
        Host.Run(1);
        Assert.False(far);
        Assert.Equal(1, Clones("far_boom"));
        // Its death leaves one far_boom clone and puts Camera.main on mini_shake.
        Assert.Equal("mini_shake", Camera.main.GetComponent<Animator>().state);

        // The mouse stays at its start until the detector is touched.
        Assert.Equal(new Vector3(0, -20, 0), mouse.transform.position);
        eye.gameObject.SendMessage("OnTriggerEnter2D", hero.GetComponent<BoxCollider2D>());
        Host.Run(10);
        Assert.Equal("FlyMouse", mouse.GetComponent<Animator>().state);
        // At 0.02 s a step, speed 5 for 10 steps moves the mouse 1 unit towards its hole, to x =
        // 1.
        Assert.Equal(1f, mouse.transform.position.x, 4);
        Host.Run(10);
        Assert.False(bird);                                             // gone 0.4 s after it struck
    }

    static verevka Link(Transform parent, float y, bool first = false)
    {
        // A rope link at x = 20 under the given parent, with zero gravity so it hangs. first marks
        // the top link, and deadGO is the fiber prefab.
        var g = Body("link", 20, y, typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(BoxCollider2D));
        g.transform.SetParent(parent);
        g.GetComponent<Rigidbody2D>().gravityScale = 0;                 // hanging
        var v = g.AddComponent<verevka>();
        v.first = first; v.deadGO = Asset("fiber");
        return v;
    }
    static bochka Barrel(Transform parent, float x)
    {
        // A barrel at (x, 0) under an optional parent, with the blast prefab and its own transform
        // as position.
        var b = Body("barrel", x, 0, typeof(Rigidbody2D), typeof(BoxCollider2D)).AddComponent<bochka>();
        b.transform.SetParent(parent);
        b.missle = Asset("blast"); b.position = b.transform;
        return b;
    }

    [Fact] // J14
    public void CreaturesPatrolAndDieBreakablesBreak()
    {
        var bug = Body("achifk", 0, 0, typeof(Animator), typeof(SpriteRenderer)).AddComponent<achifk>();
        bug.obj = new[] { Asset("heart"), Asset("ammo") }; bug.dead_go = Asset("splash");
        // The bug patrols between x = 2 and −2 at Speed 5, with heart and ammo as its objects.
        bug.first_point = Point(2, 0); bug.second_point = Point(-2, 0); bug.position = bug.transform; bug.Speed = 5;
        var mob = Body("mob", 0, 5, typeof(Animator), typeof(SpriteRenderer), typeof(AudioSource)).AddComponent<netral_mob>();
        // The mob has hp 2 and walks between x = 1 and −1 at y = 5.
        mob.gl2 = true; mob.les = true; mob.hp = 2; mob.speed = 5; mob.pos1 = Point(1, 5); mob.pos2 = Point(-1, 5); mob.dead_go = Asset("mob_dead");
        var barrel = Barrel(null, 10);
        var deadly = Body("deadly", 20, 0, typeof(Animator), typeof(AudioSource), typeof(BoxCollider2D)).AddComponent<deadlyEnemy>();
        deadly.tag = "deadlyEnemy"; deadly.deadlyZone = Level.Make("zone", deadly.transform);
        // The rope runs top, mid, low, each a child of the one above, with the Deadly barrel under
        // low at x = 20, over the deadly creature.
        var top = Link(null, 10, true);
        var mid = Link(top.transform, 9);
        var low = Link(mid.transform, 8);
        var hung = Barrel(low.transform, 20);
        hung.Deadly = true;
        // The pile is the main bochkaDead, and each of its two barrel parts gets a bochkaDead of
        // its own.
        var pile = Body("barrels", 30, 0, typeof(AudioSource)).AddComponent<bochkaDead>();
        pile.main = true; pile.dead = Asset("planks"); pile.pos = pile.transform;
        pile.GetComponent<AudioSource>().clip = new AudioClip("crash");
        var parts = new[] { Barrel(pile.transform, 30), Barrel(pile.transform, 31) };
        foreach (var p in parts) p.gameObject.AddComponent<bochkaDead>();
        var cocoon = Body("kokon", 40, 0, typeof(Animator), typeof(SpriteRenderer)).AddComponent<kokon>();
        cocoon.agree = true; cocoon.many = true; cocoon.create = Asset("larva");
        var tongue = Body("tongue", 50, 0, typeof(Animator), typeof(SpriteRenderer)).AddComponent<yazikBig>();
        var tip = Body("tip", 52, 0, typeof(BoxCollider2D)).AddComponent<yazikHitBox>();
        tip.yb = tongue;
        var cry = Body("monster", 60, 0, typeof(AudioSource)).AddComponent<monster_vizg>();
        cry.sound = new[] { new AudioClip("vizg") };
        var blaster = Body("blaster", 70, 0).AddComponent<boom_scr>();
        // x = 2 and y = 1 bound how far exp_pos may sit from the blaster, as checked after 25
        // steps.
        blaster.exp = Asset("spark"); blaster.exp_pos = Level.Make("exp_pos", blaster.transform).transform; blaster.x = 2; blaster.y = 1;
        var chip = Body("chip", 80, 5, typeof(SpriteRenderer), typeof(Rigidbody2D)).AddComponent<kuski>();
        chip.transform.SetParent(blaster.transform);
        // The chip starts as a child of the blaster, which it leaves within the first 25 steps.
        chip.img = new[] { new Sprite("chip") }; chip.forceY2 = 100; chip.forceY = 200; chip.speedRot = 5;
        var drop = Body("drop", 90, 0).AddComponent<control_v>();

        // 25 steps give the patrols time to reach a turning point and the scattering objects time
        // to act.
        Host.Run(25);
        Assert.True(bug.go_second && bug.GetComponent<SpriteRenderer>().flipX);   // turned at its first point
        Assert.True(mob.GetComponent<SpriteRenderer>().flipY && mob.transform.position.x < 1);
        // vizg is the only sound played in these 25 steps.
        Assert.Equal(new[] { "vizg" }, Host.sounds);
        Assert.True(chip.transform.parent == null && chip.GetComponent<SpriteRenderer>().sprite.name == "chip");
        var chipBody = chip.GetComponent<Rigidbody2D>();
        float up = chipBody.velocity.y;
        Assert.True(up >= 2);                                           // thrown up with 100..200
        Assert.True(System.Math.Abs(blaster.exp_pos.position.x - 70) <= 2 && System.Math.Abs(blaster.exp_pos.position.y) <= 1);
        blaster.gameObject.SendMessage("boom");
        Assert.Equal(blaster.exp_pos.position, GameObject.Find("spark(Clone)").transform.position);

        // Two hits each for the bug and the mob, and three each for the barrel and the first pile
        // part, are enough to finish them.
        Hit(bug, 2); Hit(mob, 2); Hit(barrel, 3); Hit(parts[0], 3);
        Assert.Equal("damage", mob.GetComponent<Animator>().state);
        Host.Run(1);
        Assert.False(bug || mob || barrel);
        // The bug drops exactly one of its two objects.
        Assert.Equal(1, Clones("heart") + Clones("ammo"));              // one of its objects
        Assert.True(Clones("splash") == 1 && Clones("mob_dead") == 1);
        // Two blasts: one from the free barrel and one from the first pile part.
        Assert.Equal(2, Clones("blast"));
        Host.Run(2);                                                    // one part breaking breaks the pile
        Assert.False(parts[0] || parts[1]);
        // The third blast comes from the second part, and the pile leaves its planks and the crash
        // sound.
        Assert.Equal(3, Clones("blast"));
        Assert.Equal(1, Clones("planks"));
        Assert.Contains("crash", Host.sounds);

        Hit(mid);                                                       // the shot link lets the links below fall
        Host.Run(1);
        // The hit link turns fully transparent. low and the hung barrel get gravity 2 and fall,
        // while top keeps 0.
        Assert.Equal(new Color(0, 0, 0, 0), mid.GetComponent<SpriteRenderer>().color);
        Assert.Equal(2, low.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Equal(2, hung.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Equal(0, top.GetComponent<Rigidbody2D>().gravityScale);
        deadly.gameObject.SendMessage("OnTriggerEnter2D", Touching("Player"));
        Assert.Equal("attack", deadly.GetComponent<Animator>().state);
        // deadZoneActive gives the zone the tag dead.
        deadly.gameObject.SendMessage("deadZoneActive");
        Assert.Equal("dead", deadly.deadlyZone.tag);
        hung.gameObject.SendMessage("OnTriggerEnter2D", deadly.GetComponent<BoxCollider2D>());   // the falling barrel lands on it
        Host.Run(1);
        Assert.Equal("dead", deadly.GetComponent<Animator>().state);
        Assert.False(hung);
        // The falling barrel's landing kills the creature, destroys the barrel itself and adds the
        // fourth blast.
        Assert.Equal(4, Clones("blast"));
        // 150 steps later the fallen low link is gone, while the shot mid link and the top link
        // remain.
        Host.Run(150);
        Assert.False(low);
        Assert.True(mid && top);

        Host.Run(299 - Host.frame);                                     // the cocoon has been ripening since the first step
        // Bursting one step early spawns no larva, so the 300-step ripening is checked from both
        // sides.
        cocoon.gameObject.SendMessage("boom");
        Assert.Equal(0, Clones("larva"));
        Host.Run(1);
        cocoon.gameObject.SendMessage("boom");                         // after 300 steps its burst spawns the creature
        Assert.Single(cocoon.transform.Cast<Transform>(), t => t.name == "larva(Clone)");
        Assert.Equal("vzriv", cocoon.GetComponent<Animator>().state);

        tongue.gameObject.SendMessage("OnTriggerEnter2D", Touching("Player"));
        Assert.Equal("attack", tongue.GetComponent<Animator>().state);
        // 24 hits leave the tongue alive and tinted red; the 25th kills it.
        Hit(tip, 24);
        Host.Run(1);
        Assert.True(tongue.life && tongue.GetComponent<SpriteRenderer>().color == new Color(1, 0, 0, 1));
        Hit(tip);
        Host.Run(1);
        Assert.False(tongue.life);
        Assert.Equal("dead", tongue.GetComponent<Animator>().state);
        tongue.gameObject.SendMessage("OnTriggerEnter2D", Touching("Player"));   // a touch after death keeps the death clip
        Assert.Equal("dead", tongue.GetComponent<Animator>().state);

        var floor = Touching("platform");                                // the debris lands, bounces once, then rests
        chip.gameObject.SendMessage("OnTriggerEnter2D", floor);
        // The first landing halves the upward velocity, compared to four decimals.
        Assert.Equal(up / 2, chipBody.velocity.y, 4);
        Host.Run(3);
        chip.gameObject.SendMessage("OnTriggerEnter2D", floor);
        Host.Run(1);
        // The second landing, three steps later, stops the chip and ends its spin.
        Assert.True(chipBody.velocity == Vector2.zero && !chip.rot);
        // Its first collision with the floor destroys the drop within one step.
        drop.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(floor));
        Host.Run(1);
        Assert.False(drop);
    }
}
