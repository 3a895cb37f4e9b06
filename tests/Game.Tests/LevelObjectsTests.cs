/*
 * LevelWorld gives the level tests a follow camera (Rig), the exit gate Vorota (Gate) and Touch,
 * which sends the OnTrigger message for a phase from a collider, the hero's box unless another is
 * given. LevelObjectsTests builds hostages, HUD texts, a door and key, a plate, a lever, a lift,
 * robot parts, the generator and its cutscene. It then reads back animator states, flags,
 * positions and PlayerPrefs keys. PlayerPrefs carries state from step to step and from one build
 * to the next, so several tests seed keys before the objects start.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

/// <summary>A level's shared parts: the follow camera "camera" and the exit gate "Vorota".</summary>
public abstract class LevelWorld : World
{
    protected static camera Rig()
    {
        // boss_point is given because the camera's boss handling needs somewhere to aim.
        var c = Level.Make("camera", null, typeof(AudioSource)).AddComponent<camera>();
        c.boss_point = Level.Make("boss_point").transform;
        return c;
    }

    protected static vorota Gate()
    {
        var v = Level.Make("Vorota", null, typeof(Animator), typeof(AudioSource)).AddComponent<vorota>();
        v.target = Level.Make("vorota_pos").transform;
        // lvl names the PlayerPrefs key that Next_lvl sets to 1.
        v.lvl = "lvl_1";
        return v;
    }

    /// <summary>Delivers OnTrigger{Enter,Stay,Exit}2D from the collider (the hero's by default), as the engine does.</summary>
    protected static void Touch(Component c, string phase, Collider2D by = null) =>
        c.gameObject.SendMessage("OnTrigger" + phase + "2D", by ?? GameObject.Find("player(Clone)").GetComponent<BoxCollider2D>());
}

// J06 hostages, level coins and the exit gate; J07 doors, switches, plates and lifts; J08 robot parts and their cutscene.
public class LevelObjectsTests : LevelWorld
{
    static GameObject Hostage(string name, int need)
    {
        // The hostage is a child "zaloz" under a parent called name; the second test marks zal_1
        // as freed before it is built by setting a PlayerPrefs key of that same name.
        var z = Level.Make("zaloz", Level.Make(name).transform, typeof(SpriteRenderer), typeof(AudioSource), typeof(Animator)).AddComponent<zaloznik>();
        z.need = need;
        z.golos = new[] { new AudioClip("golos") };
        return z.gameObject;
    }

    static Text Hud(bool coin = false, bool coin_lvl = false)
    {
        // With neither flag the text counts hostages left; coin_lvl shows this level's coins and
        // coin shows the banked total.
        var h = Level.Make("hud", null, typeof(Text)).AddComponent<zaloz_hud>();
        h.coin = coin;
        h.coin_lvl = coin_lvl;
        return h.GetComponent<Text>();
    }

    [Fact]
    public void FreeingTheHostagesOpensTheGateWhichBanksCoinsAndEndsTheDemo()
    {
        Level.Hero();
        var gate = Gate();
        var a = Hostage("zal_1", 2);
        var b = Hostage("zal_2", 2);
        Text left = Hud(), coin = Hud(coin_lvl: true), coins = Hud(coin: true);
        // Scene index 3 is what Next_lvl writes to last_lvl and max_lvl.
        Host.sceneIndex = 3;
        PlayerPrefs.SetInt("coins", 10);
        PlayerPrefs.SetInt("coin", 5);
        // check2 is seeded so that freeing every hostage can be seen to delete it.
        PlayerPrefs.SetInt("check2", 1);
        Host.Run(2);
        Assert.Equal("2", left.text);
        Assert.Equal("5", coin.text);

        Touch(a.transform, "Enter");
        Host.Run(2);
        Assert.Equal("1", left.text);
        // A freed hostage plays "zaloz", but with one still held the gate stays shut.
        Assert.Equal("zaloz", a.GetComponent<Animator>().state);
        Assert.False(gate.need);

        Touch(b.transform, "Enter");
        // The repeated entry on the same hostage counts once.
        Touch(b.transform, "Enter");
        Host.Run(5);
        Assert.True(gate.need);
        Assert.Equal("vorota1", gate.GetComponent<Animator>().state);
        // With all freed, this level's 5 coins are banked onto 10 for 15, and both the coin and
        // hostage texts read 0.
        Assert.Equal(new[] { "0", "0", "15" }, new[] { left.text, coin.text, coins.text });
        Assert.False(PlayerPrefs.HasKey("check2"));

        // Sending Next_lvl by hand quits, opens one url, and writes lvl_1 = 1 with last_lvl and
        // max_lvl set to 3.
        gate.gameObject.SendMessage("Next_lvl");
        Host.Run(1);
        Assert.True(Host.quit);
        Assert.Single(Host.urls);
        Assert.Equal(1, PlayerPrefs.GetInt("lvl_1"));
        Assert.Equal(3, PlayerPrefs.GetInt("last_lvl"));
        Assert.Equal(3, PlayerPrefs.GetInt("max_lvl"));
    }

    [Fact]
    public void HostageFreedBeforeARespawnCountsOnceAndTheTrainOrTheGateTriggerOpenTheGate()
    {
        Level.Hero();
        var gate = Gate();
        // zal_1 is marked freed before the hostages exist, as after a respawn.
        PlayerPrefs.SetInt("zal_1", 1);
        var a = Hostage("zal_1", 2);
        var b = Hostage("zal_2", 2);
        Host.Run(3);
        // After three steps one hostage is left, and the freed one shows "zero" instead of
        // waiting.
        Assert.Equal(1, PlayerPrefs.GetInt("zaloz_ost"));
        Assert.Equal("zero", a.GetComponent<Animator>().state);
        Touch(a.transform, "Enter");
        Host.Run(2);
        // Touching the hostage that was already freed does not count it again, so the gate stays
        // shut.
        Assert.False(gate.need);

        var train = Level.Make("poezd", null, typeof(Animator), typeof(AudioSource)).AddComponent<poezd>();
        train.GetComponent<AudioSource>().clip = new AudioClip("crash");
        // An "enemy_bull" contact stands for the hit that wrecks the train; it plays "dead" and
        // the crash clip.
        Touch(train, "Enter", Touching("enemy_bull"));
        Assert.Equal("dead", train.GetComponent<Animator>().state);
        Assert.Contains("crash", Host.sounds);
        // The train's next_lvl message opens the gate on its own.
        train.gameObject.SendMessage("next_lvl");
        Assert.True(gate.need);

        // need is cleared so the gate trigger can be seen to open the gate by itself.
        gate.need = false;
        var trigger = Level.Make("gate").AddComponent<gate>();
        Host.Run(1);
        Touch(trigger, "Enter");
        Assert.True(gate.need);
    }

    [Fact]
    public void ESwitchUnlocksItsDoorShowsItAndTheHeroOpensIt()
    {
        Level.Hero();
        var cam = Rig();
        var d = Level.Make("door_1", null, typeof(BoxCollider2D), typeof(Animator), typeof(AudioSource)).AddComponent<door>();
        d.transform.position = new Vector3(10, 0, 0);
        d.closed = Host.Prefab("closed");
        var k = Level.Make("key", null, typeof(Animator), typeof(SpriteRenderer), typeof(AudioSource)).AddComponent<key>();
        k.dor = d.gameObject;
        k.animGO = Level.Make("hint", null, typeof(Animator)).GetComponent<Animator>();
        k.active = new Sprite("on");
        k.unactive = new Sprite("off");
        GameObject.Find("cam").transform.localPosition = new Vector3(0, 0, -10);   // the camera's depth
        Host.Run(2);

        // While locked, the door is solid and shows a "closed" clone as its child.
        Touch(d, "Enter");
        Assert.False(d.GetComponent<BoxCollider2D>().isTrigger);
        Assert.NotNull(d.transform.Find("closed(Clone)"));
        Touch(k, "Enter");
        // Entering the key's zone shows its hint as "go1", but a stay without e leaves the door
        // locked.
        Assert.Equal("go1", k.animGO.state);
        Touch(k, "Stay");
        Assert.False(d.can_open);

        // TapBetweenSteps presses e so that only the next stay reads it.
        TapBetweenSteps("e");
        Touch(k, "Stay");                                            // the next step's stay takes the press
        Assert.True(d.can_open);
        Assert.Equal("on", k.GetComponent<SpriteRenderer>().sprite.name);
        // Sixty steps later the hint is destroyed and the camera, in check_door, has panned to
        // within half a unit of the door's x of 10.
        Host.Run(60);
        Assert.Null(GameObject.Find("hint"));
        Assert.True(cam.check_door);
        Assert.InRange(cam.transform.position.x, 9.5f, 10.5f);
        Assert.Equal(-10, cam.transform.position.z);                 // the pan keeps the camera's depth
        // 200 more steps end the pan, and the z of -10 is still kept.
        Host.Run(200);
        Assert.False(cam.check_door);
        Assert.Equal(-10, cam.transform.position.z);

        Touch(d, "Enter");
        Assert.True(d.GetComponent<BoxCollider2D>().isTrigger);
        Assert.Equal("door", d.GetComponent<Animator>().state);
        // The unlocked door opens on touch: its collider becomes a trigger, it plays "door" and
        // "door_1" is stored as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("door_1"));
    }

    [Fact]
    public void PlateOpensItsGateWhilePressed()
    {
        var pl = Level.Hero();
        var foot = Level.Make("hit_box", pl.transform, typeof(BoxCollider2D));
        // The plate answers to colliders tagged plitaActivator1, so this child of the hero is
        // touched along with the hero's body.
        foot.tag = "plitaActivator1";
        var go = Level.Make("plate_gate", null, typeof(BoxCollider2D), typeof(Animator)).AddComponent<plitaGO>();
        var p = Level.Make("plita", null, typeof(Animator), typeof(AudioSource)).AddComponent<plita>();
        p.activatedGO = go.gameObject;
        Host.Run(1);

        Touch(p, "Enter");
        Touch(p, "Enter", foot.GetComponent<BoxCollider2D>());
        Host.Run(1);
        Assert.Equal("door", go.GetComponent<Animator>().state);
        Assert.Equal("press", p.GetComponent<Animator>().state);
        Assert.True(go.GetComponent<BoxCollider2D>().isTrigger);
        // These two animation events are sent by hand, as the gate's animation would send them.
        go.gameObject.SendMessage("preActiveTrue");
        go.gameObject.SendMessage("activeTrue");

        Touch(p, "Exit");
        Touch(p, "Exit", foot.GetComponent<BoxCollider2D>());
        Host.Run(1);
        // Once both leave, the gate plays "doorback", the plate "goUp", and the gate's collider is
        // solid again.
        Assert.Equal("doorback", go.GetComponent<Animator>().state);
        Assert.Equal("goUp", p.GetComponent<Animator>().state);
        Assert.False(go.GetComponent<BoxCollider2D>().isTrigger);
    }

    [Fact]
    public void LeverSendsItsPlatformAndALiftCarriesTheHeroUp()
    {
        var pl = Level.Hero();
        var cam = Rig();
        var plat = Level.Make("plat").AddComponent<iglo_plat>();
        // As a lift the platform runs between one at y 0 and two at y 6.
        plat.lift = true;
        plat.one = Level.Make("one").transform;
        plat.two = Level.Make("two").transform;
        plat.two.position = new Vector3(0, 6, 0);
        var lever = Level.Make("lever", null, typeof(SpriteRenderer), typeof(AudioSource)).AddComponent<lift_key>();
        lever.plat = plat;
        lever.top = true;
        // The e prefab is the prompt that a clone of appears when the hero enters.
        lever.e = Host.Prefab("e");
        var hint = Level.Make("hint").AddComponent<animTrigger>();
        hint.animGo = lever.gameObject;
        hint.audioClip = new AudioClip("lever");
        Host.Run(1);

        Touch(lever, "Enter");
        Assert.NotNull(GameObject.Find("e(Clone)"));
        TapBetweenSteps("e");
        Touch(lever, "Stay");                                        // the next step's stays take the press
        // The hint's animTrigger plays the "lever" clip when the hero stays in it.
        Touch(hint, "Stay");
        Assert.Contains("lever", Host.sounds);
        // After 79 steps the lever is flipped but the platform has not yet left y 0.
        Host.Run(79);
        Assert.True(lever.GetComponent<SpriteRenderer>().flipX);
        Assert.Equal(0, plat.transform.position.y);
        Host.Run(150);
        // 150 more steps bring it to two's y of 6, and the lever reports down.
        Assert.Equal(6, plat.transform.position.y);
        Assert.True(lever.down);

        var lift = Level.Make("lift", null, typeof(AudioSource)).AddComponent<lift>();
        lift.boss = true;
        lift.main = lift.gameObject;
        lift.mainCamera = GameObject.Find("Main Camera");
        Host.Run(1);
        Touch(lift, "Enter");
        // The boss lift makes itself the hero's parent, and the camera switches to boss3.
        Assert.Equal(lift.transform, pl.transform.parent);
        Assert.True(cam.boss3);
        float y0 = pl.transform.position.y;
        Host.Run(150);
        Assert.Equal("liftShake", lift.mainCamera.GetComponent<Animator>().state);
        // After 150 steps the Main Camera plays "liftShake" and the hero has risen more than 3
        // units.
        Assert.True(pl.transform.position.y > y0 + 3);

        lift.mainCamera.GetComponent<AudioSource>().clip = new AudioClip("boss_music") { length = 60 };
        cam.boss = true;                                             // the boss fight: its music plays on
        Host.Run(50);
        // With cam.boss set, the boss track is started exactly once over 50 steps.
        Assert.Equal(1, Host.sounds.Count(s => s == "boss_music"));
    }

    /// <summary>The generator: a main battery with its walls and two batteries, one already spent.</summary>
    static batary Generator()
    {
        // The main battery owns both walls and both squad prefabs; both spawn points are the
        // generator's own transform.
        var gen = Level.Make("generator", null, typeof(AudioSource), typeof(Animator), typeof(SpriteRenderer)).AddComponent<batary>();
        gen.main = true;
        gen.wall1 = Level.Make("wall1");
        gen.wall2 = Level.Make("wall2");
        gen.squad_left = Host.Prefab("squad_left");
        gen.squad_right = Host.Prefab("squad_right");
        gen.left_pos = gen.right_pos = gen.transform;
        // Each battery is a child of the generator whose hp bar is scaled in x by bar: 1 is full
        // and 0 is spent.
        batary Battery(string name, float bar)
        {
            var b = Level.Make(name, gen.transform, typeof(AudioSource), typeof(Animator), typeof(SpriteRenderer)).AddComponent<batary>();
            b.hp_hud = Level.Make(name + "_hp");
            b.hp_hud.transform.localScale = new Vector3(bar, 1, 1);
            b.grad = Host.Prefab("grad");
            b.grad_pos = gen.transform;
            return b;
        }
        var bat = Battery("bat", 1);
        bat.batarySecond = Battery("bat2", 0);
        return bat;
    }

    static detal_com Cutscene(batary bat)
    {
        // start is set, so the cutscene looks at the saved part count as soon as it runs.
        var com = Level.Make("catscene", null, typeof(Image)).AddComponent<detal_com>();
        com.bat = bat;
        com.start = true;
        com.pos_start = Level.Make("pos_start").transform;
        com.pos_start.position = new Vector3(30, 2, 0);
        com.spr = new[] { new Sprite("pic0") };
        com.img = Level.Make("pic", null, typeof(Image)).GetComponent<Image>();
        com.tht = Level.Make("caption", null, typeof(Text)).GetComponent<Text>();
        // The picture and caption begin fully transparent.
        com.img.color = com.tht.color = new Color(0, 0, 0, 0);
        return com;
    }

    [Fact]
    public void SixCollectedPartsPlayTheCutsceneWhichHandsOnToTheGenerator()
    {
        var pl = Level.Hero();
        Rig();
        var parts = new detal_zap[6];
        for (int i = 0; i < 6; i++)
        {
            parts[i] = Level.Make("detal" + i, null, typeof(SpriteRenderer), typeof(AudioSource)).AddComponent<detal_zap>();
            parts[i].active = new Sprite("part");
            parts[i].unactive = new Sprite("taken");
        }
        Host.Run(1);
        // Each part is entered twice but counted once, so "zap" ends at 6 and "detal5" at 1.
        foreach (var d in parts) { Touch(d, "Enter"); Touch(d, "Enter"); }
        Host.Run(1);
        Assert.Equal(6, PlayerPrefs.GetInt("zap"));
        Assert.Equal(1, PlayerPrefs.GetInt("detal5"));
        Assert.Equal("taken", parts[5].GetComponent<SpriteRenderer>().sprite.name);
        // A UI part made after the pickups reads detal0's saved state and shows "taken".
        var shown = Level.Make("ui_detal0", null, typeof(Image)).AddComponent<detal_zap>();
        shown.ui = true;
        shown.name_ = "detal0";
        shown.unactive = new Sprite("taken");

        var bat = Generator();
        var com = Cutscene(bat);
        Host.Run(3);
        // Within three steps the cutscene starts and holds the hero in dialog.
        Assert.True(pl.dialog);
        Assert.Equal("taken", shown.GetComponent<Image>().sprite.name);

        Host.Run(160);
        // After 160 steps the caption reads "EN catscene5 0".
        Assert.Equal("EN catscene5 0", com.tht.text);
        com.press();
        Host.Run(100);
        // A press and 100 steps free the hero at pos_start (30, 2), kill the generator, remove
        // wall1 and spawn a grad clone.
        Assert.False(pl.dialog);
        Assert.Equal(new Vector3(30, 2, 0), pl.transform.position);
        Assert.Equal("gener_dead", bat.GetComponent<Animator>().state);
        Assert.False(GameObject.Find("wall1"));
        Assert.NotNull(GameObject.Find("grad(Clone)"));
        Host.Run(100);
        // 100 more steps and the cutscene has destroyed itself.
        Assert.False(com);
        Host.Run(1000);                                              // the fight is over: no squad comes
        Assert.Null(GameObject.Find("squad_left(Clone)") ?? GameObject.Find("squad_right(Clone)"));
    }

    [Fact]
    public void BelowSixPartsTheCutsceneIsSkippedAndTheHeroReleased()
    {
        var pl = Level.Hero();
        Rig();
        var bat = Generator();
        // Five parts is one short of the six the cutscene needs.
        PlayerPrefs.SetInt("zap", 5);
        var com = Cutscene(bat);
        Host.Run(2);
        // The cutscene destroys itself within two steps, lets the hero go and leaves both the hero
        // and the generator as they were.
        Assert.False(com);
        Assert.False(pl.dialog);
        Assert.NotEqual(new Vector3(30, 2, 0), pl.transform.position);
        Assert.NotEqual("gener_dead", bat.GetComponent<Animator>().state);

        PlayerPrefs.SetInt("zap", 6);                                // the sixth part, later in the same session
        var again = Cutscene(bat);
        Host.Run(3);
        // A new cutscene built after "zap" reaches 6 runs and holds the hero again.
        Assert.True(again);
        Assert.True(pl.dialog);
    }
}
