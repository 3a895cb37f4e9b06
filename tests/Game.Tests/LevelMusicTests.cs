/*
 * Plays one level's music through from start to end: the music component on the Main Camera holds
 * the level and boss tracks, a musicControl zone swaps in its own clip, the boss fight brings the
 * boss track and a gate trigger fades the sound out. Host.sounds records each clip as it starts,
 * so its last entry is the track now playing.
 */
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

// J10 music: the level track, a music zone, the boss track and the gate's fade-out.
public class LevelMusicTests : LevelWorld
{
    [Fact]
    public void LevelTrackStartsAZoneSwapsItTheBossTakesOverAndTheGateFadesIt()
    {
        Level.Hero();
        var cam = Rig();
        var gate = Gate();
        var m = GameObject.Find("Main Camera").AddComponent<music>();
        // 0.3 is the volume the level track fades up to, not its start.
        m.GetComponent<AudioSource>().volume = 0.3f;
        m.cam = cam;
        m.track = new AudioClip("level") { length = 60 };
        m.track2 = new AudioClip("boss") { length = 60 };
        var zone = Level.Make("music_zone").AddComponent<musicControl>();
        zone.cam = m;
        zone.AC = new AudioClip("zone") { length = 60 };
        var boss = Level.Make("boss4_1", null, typeof(Animator), typeof(Rigidbody2D)).AddComponent<boss4_1>();
        // AS and AS1 share one AudioSource on the boss.
        boss.AS = boss.AS1 = boss.gameObject.AddComponent<AudioSource>();
        boss.pos_player = Level.Make("pos_player").transform;
        boss.pos_player.position = new Vector3(3, 0, 0);
        boss.pos = Level.Make("pos").transform;
        boss.pos.position = new Vector3(100, 0, 0);
        Host.Run(1);
        Assert.Equal("level", Host.sounds[^1]);
        // The level clip must have started exactly once.
        Assert.Equal(1, Host.sounds.Count(s => s == "level"));       // started once, not twice over
        Assert.True(m.AS.volume < 0.3f);
        Host.Run(25);
        // After 25 more steps the volume has climbed to between 0.3 and 0.33.
        Assert.InRange(m.AS.volume, 0.3f, 0.33f);

        Touch(zone, "Enter");
        Host.Run(2);
        Assert.Equal("zone", Host.sounds[^1]);

        Host.Press("d");
        // Walking right for 30 steps is expected to set cam.boss and make the boss clip the last
        // one started.
        Host.Run(30);
        Assert.True(cam.boss);
        Assert.Equal("boss", Host.sounds[^1]);
        Assert.True(m.AS.isPlaying);

        Level.Make("gate").AddComponent<gate>();
        Host.Run(1);
        // The gate added here is found by its name, "gate", so it is given one step to start
        // before it is touched.
        Touch(GameObject.Find("gate").transform, "Enter");
        float v = m.AS.volume;
        Host.Run(5);
        Assert.True(gate.need);
        // Touching the gate sets the vorota's need, and over five steps the volume falls by more
        // than 0.05.
        Assert.True(m.AS.volume < v - 0.05f);
    }
}
