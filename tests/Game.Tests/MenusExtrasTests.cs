/*
 * Tests three extra screens: the intro video chosen by the saved hero, Steam achievements worked
 * out from saved counts and flags, and the sample wheel driven by the arrow keys. Each test sets
 * saved preferences and components, runs frames through the host and checks what changed. The
 * checks include the sounds, achievements and physics values that the host records.
 */
using UnityEngine;
using UnityEngine.Video;
using UnityStandIn;
using Xunit;

// J34 hero intro video, J38 achievements, J39 wheel sample.
public class MenusExtrasTests : World
{
    [Fact]
    public void IntroVideoPlaysChosenHeroMutedThenGivesControlBack()
    {
        // Hero "3" selects the devka clip and voice; dialog is set so the test can see control
        // held and then given back.
        PlayerPrefs.SetString("hero", "3");
        var pl = Level.Hero();
        pl.dialog = true;
        var cam = GameObject.Find("Main Camera").GetComponent<AudioSource>();
        var vc = Level.Make("video", null, typeof(AudioSource)).AddComponent<videoController>();
        vc.pl = pl;
        vc.asCam = cam;
        vc.second = Level.Make("second", null, typeof(Animator)).GetComponent<Animator>();
        vc.videoGO = Level.Make("videoGO", null, typeof(Animator), typeof(VideoPlayer));
        vc.devkaVC = new VideoClip { name = "devka", length = 3 };
        vc.devkaAS = new AudioClip("devka voice");
        var vp = vc.videoGO.GetComponent<VideoPlayer>();

        Host.Run(20);
        // While the clip of length 3 plays, the camera audio is muted to 0 and the voice clip has
        // been played.
        Assert.Equal("devka", vp.clip.name);
        Assert.True(vp.isPlaying);
        Assert.Equal(0, cam.volume);
        Assert.Contains("devka voice", Host.sounds);
        Assert.True(pl.dialog);

        // After 130 frames the controller still exists and keeps dialog set; by 170 frames it is
        // destroyed, dialog is cleared, the camera volume is 0.025 and both animators have moved
        // on.
        Host.Run(110);
        Assert.True(vc);
        Assert.True(pl.dialog);
        Host.Run(40);
        Assert.False(vc);
        Assert.False(pl.dialog);
        Assert.Equal(0.025f, cam.volume);
        Assert.Equal("go", vc.second.state);
        Assert.Equal("dead", vc.videoGO.GetComponent<Animator>().state);
    }

    [Fact]
    public void AchievementsSetOnceFromTheirCountsAndFlags()
    {
        // Both counts start one below a step: a death turns 99 into 100 and a heal turns 49 into
        // 50, after which heal_ACH and dead_man_ACH are expected.
        PlayerPrefs.SetInt("death", 99);
        PlayerPrefs.SetInt("heal", 49);
        PlayerPrefs.SetString("hero", "1");
        PlayerPrefs.SetString("robot_hero_ACH", "1");
        PlayerPrefs.SetString("devka_hero_ACH", "1");
        foreach (var part in new[] { "ruka1", "ruka2", "noga1", "noga2", "golova", "telo" }) PlayerPrefs.SetInt(part, 1);
        var pl = Level.Hero();
        var steam = Level.Make("SteamWork").AddComponent<steamAchiv>();
        var aid = Level.Make("aid", null, typeof(SpriteRenderer), typeof(AudioSource)).AddComponent<heal>();
        aid.healing = 3;
        aid.effect = Host.Prefab("effect");
        // Two frames after start, the saved hero flags and the six saved parts yield triple_ACH
        // and then engineer_ACH.
        Host.Run(2);
        Assert.Equal(new[] { "triple_ACH", "engineer_ACH" }, Steamworks.SteamUserStats.achievements);

        pl.hp = 5;
        aid.gameObject.SendMessage("OnTriggerEnter2D", pl.GetComponent<Collider2D>());
        // Healing 3 takes hp from 5 to 8.
        Assert.Equal(8, pl.hp);
        steam.first_ACH = true;   // as boss sets it at its death
        steam.last_ACH = true;    // as boss_final sets it
        Host.Run(1);
        // Setting hp to 0 counts as a death.
        pl.hp = 0;
        Host.Run(3);
        Assert.Equal(100, PlayerPrefs.GetInt("death"));
        Assert.Equal(50, PlayerPrefs.GetInt("heal"));
        Assert.Equal("1", PlayerPrefs.GetString("cat_hero_ACH"));
        Host.Run(5);
        Assert.Equal(new[] { "triple_ACH", "engineer_ACH", "heal_ACH", "first_ACH", "last_ACH", "dead_man_ACH" },
                     Steamworks.SteamUserStats.achievements);

        // A fresh steamAchiv after a death adds one more death, from 100 to 101, yet dead_man_ACH
        // is still recorded only once.
        Object.Destroy(steam.gameObject);
        Host.Run(1);
        Level.Make("SteamWork").AddComponent<steamAchiv>();
        pl.dead = true;
        Host.Run(2);
        Assert.Equal(101, PlayerPrefs.GetInt("death"));
        Assert.Single(Steamworks.SteamUserStats.achievements, "dead_man_ACH");

        // Started before the player is in the scene: the saved totals are kept and count on once it appears.
        Object.Destroy(GameObject.Find("SteamWork"));
        pl.gameObject.SetActive(false);
        Host.Run(1);
        Level.Make("SteamWork").AddComponent<steamAchiv>();
        Host.Run(3);
        Assert.Equal(101, PlayerPrefs.GetInt("death"));
        Assert.Equal(50, PlayerPrefs.GetInt("heal"));
        // Once the hero is active again, a death counts on from the kept 101 to 102.
        pl.gameObject.SetActive(true);
        pl.dead = true;
        Host.Run(2);
        Assert.Equal(102, PlayerPrefs.GetInt("death"));
    }

    [Fact]
    public void WheelSpinsWithArrowsWithinLimitAndClampsMotion()
    {
        // In these asserts the arrows change the angular x by 10 per frame: two frames of up give
        // -20, twenty more stop at the limit of -100, and fifteen frames of down go from -100 to
        // 50.
        var wheel = Level.Make("wheel", null, typeof(Rigidbody)).AddComponent<ExampleWheelController>();
        wheel.acceleration = 500;
        wheel.motionVectorRenderer = Level.Make("body", null, typeof(Renderer)).GetComponent<Renderer>();
        var rb = wheel.GetComponent<Rigidbody>();
        var floats = wheel.motionVectorRenderer.material.floats;
        int id = Shader.PropertyToID("_MotionAmount");

        Host.Press("up");
        Host.Run(2);
        Assert.Equal(-20, rb.angularVelocity.x, 3);
        // _MotionAmount follows the spin with the opposite sign, 0.2 at -20, and its size is
        // clamped to 0.25.
        Assert.Equal(0.2f, floats[id], 3);
        Host.Run(20);
        Assert.Equal(-100, rb.angularVelocity.x, 3);
        Assert.Equal(0.25f, floats[id]);
        Host.Release("up");
        Host.Press("down");
        Host.Run(15);
        Assert.Equal(50, rb.angularVelocity.x, 3);
        Assert.Equal(-0.25f, floats[id]);
    }
}
