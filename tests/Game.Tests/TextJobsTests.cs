using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

// J35 language, J29 hero select and level start, J33 comics and credits, J09 NPC dialogue:
// the jobs that show text from the shipped language files.
public class TextJobsTests : World
{
    /// <summary>
    /// Makes a named object with the extra components the script reads, then adds T and returns it
    /// typed.
    /// </summary>
    static T Add<T>(string name, params System.Type[] parts) where T : Component =>
        Level.Make(name, null, parts).AddComponent(typeof(T)) as T;

    /// <summary>
    /// alpha lets a label start transparent, as the comic caption does with 0.
    /// </summary>
    static Text Label(string name, float alpha = 1)
    {
        var t = Level.Make(name, null, typeof(Text)).GetComponent<Text>();
        t.color = new Color(1, 1, 1, alpha);
        return t;
    }

    [Fact] // J35
    public void LanguageButtonsSwitchTheShownText()
    {
        // The list starts inactive so the first press of the lang button can be seen opening it
        // and the last press closing it.
        var list = new GameObject("list");
        list.SetActive(false);
        var listButton = Add<lang_button>("lang");
        listButton.list = list;
        // Before any frame runs, the saved language already reads EN.
        Assert.Equal("EN", PlayerPrefs.GetString("lang"));
        var label = Add<default_text>("label", typeof(Text));
        // Entry 3 of the ui file is shown, so after one frame the label reads "EN ui 3".
        label.number_json = 3;
        Host.Run(1);
        Assert.Equal("EN ui 3", label.GetComponent<Text>().text);

        listButton.press();
        Assert.True(list.activeSelf);
        // Each select button saves its code on press, and one frame later the label shows entry 3
        // in that language; the loop ends back on EN.
        foreach (var code in new[] { "RU", "CH", "JP", "ES", "GR", "FR", "EN" })
        {
            var b = Level.Make(code, list.transform).AddComponent<lang_button>();
            b.select = true;
            b.language = code;
            b.press();
            Host.Run(1);
            Assert.Equal(code + " ui 3", label.GetComponent<Text>().text);
        }
        listButton.press();
        Assert.False(list.activeSelf);

        // The unknown code R falls back to the EN text.
        PlayerPrefs.SetString("lang", "R");
        Host.Run(1);
        Assert.Equal("EN ui 3", label.GetComponent<Text>().text);
    }

    [Fact] // J29
    public void PickedHeroIsNamedSavedAndStartLoadsTheLevel()
    {
        // FR is saved so the hero texts below read "FR hero_pick ...".
        PlayerPrefs.SetString("lang", "FR");
        var gate = Level.Make("vorota1", null, typeof(Animator)).GetComponent<Animator>();
        var start = Add<button_lvl>("start", typeof(AudioSource), typeof(sound_button));
        start.lvll = "lvl1";
        var sound = start.GetComponent<sound_button>();
        sound.player = new AudioClip("hero picked");
        var pick = Add<select_player>("heroes", typeof(Animator));
        pick.bt = start;
        pick.txt = Label("name");
        pick.txt2 = Label("about");
        Host.Run(1);

        // ok_false unblocks picking before each hero. A pick sets the animator state, stores the
        // 1-based hero number on the start button, and shows hero_pick entries h and h+3. For
        // example, devka with h=2 gives hero "3" and texts 2 and 5.
        var heroes = new (System.Action select, string state)[] { (pick.cat, "cat"), (pick.robot, "robot"), (pick.devka, "devka") };
        for (int h = 0; h < 3; h++)
        {
            pick.ok_false();
            heroes[h].select();
            pick.cat(); // a second pick is blocked until ok_false
            Assert.Equal(heroes[h].state + "_select", pick.GetComponent<Animator>().state);
            Assert.Equal((h + 1).ToString(), start.hero);
            Assert.Equal("FR hero_pick " + h, pick.txt.text);
            Assert.Equal("FR hero_pick " + (h + 3), pick.txt2.text);
        }
        // back plays the back state of the last hero picked, devka.
        pick.back();
        Assert.Equal("devka_back", pick.GetComponent<Animator>().state);

        // player_go plays the picked-hero clip. staaart saves hero 3, closes the gate animator and
        // waits 65 frames: the scene is still empty after 64 frames and is lvl1 after the 65th.
        sound.player_go();
        start.staaart();
        Assert.Equal("3", PlayerPrefs.GetString("hero"));
        Assert.Equal("close_voro", gate.state);
        Assert.Contains("hero picked", Host.sounds);
        Host.Run(64);
        Assert.Equal("", Host.scene);
        Host.Run(1);
        Assert.Equal("lvl1", Host.scene);

        // A HUD made in the new level takes its animator state from the saved hero 3.
        var hud = Add<ui_controller>("hud", typeof(Animator), typeof(Image));
        Host.Run(1);
        Assert.Equal("devkaUI", hud.GetComponent<Animator>().state);
    }

    /// <summary>
    /// Builds the comic scene: a tagged main camera with a music clip, a jail object with audio,
    /// ten panel sprites, a transparent panel image and caption, and a key sound. levels holds 3,
    /// 6, 9 and 12, and maxCadr fills max_cadr.
    /// </summary>
    static comiks_scr Comic(params int[] maxCadr)
    {
        var cam = Level.Make("Main Camera", null, typeof(Camera), typeof(AudioSource));
        cam.tag = "MainCamera";
        cam.GetComponent<AudioSource>().clip = new AudioClip("music");
        Level.Make("jail", null, typeof(AudioSource));
        var c = Add<comiks_scr>("comiks", typeof(Image), typeof(AudioSource));
        c.levels = new[] { 3, 6, 9, 12 };
        c.max_cadr = maxCadr;
        for (int i = 0; i < 10; i++) c.spr[i] = new Sprite("panel " + i);
        c.img = Level.Make("panel", null, typeof(Image)).GetComponent<Image>();
        c.img.color = new Color(1, 1, 1, 0);
        c.tht = Label("caption", 0);
        c.pressAS = new AudioClip("key");
        return c;
    }

    [Fact] // J33
    public void ComicTypesEachCaptionThenRollsTheCredits()
    {
        // With max_cadr 1 in the first slot, this comic shows panels 0 and 1. The cursor is marked
        // visible so that hiding it and fading it back in can be checked.
        var c = Comic(1, 0, 0, 0);
        c.start = true;
        var credits = Level.Make("titri", null, typeof(Animator), typeof(titri));
        c.titri = credits.GetComponent<Animator>();
        var cursor = Add<Cursor_>("cursor", typeof(SpriteRenderer));
        cursor.spr = cursor.GetComponent<SpriteRenderer>();
        cursor.menu2 = cursor.visiable1 = true;
        var jail = GameObject.Find("jail");

        // After 200 frames, panel 0 is shown, its caption is fully typed with key sounds, and both
        // the cursor sprite and the system cursor are hidden.
        Host.Run(200);
        Assert.Equal("panel 0", c.img.sprite.name);
        Assert.Equal("EN catscene1 0", c.tht.text);
        Assert.Contains("key", Host.sounds);
        Assert.Equal(0, cursor.spr.color.a, 3);
        Assert.False(Cursor.visible);

        // A press changes the panel within 100 frames, but the new caption needs another 200
        // frames to finish typing.
        c.press();
        Host.Run(100);
        Assert.Equal("panel 1", c.img.sprite.name);
        Host.Run(200);
        Assert.Equal("EN catscene1 1", c.tht.text);

        // A press on the last panel ends the comic: it is destroyed, jail is deactivated, the
        // cursor fades back in, the camera music plays, and the credits animator goes to "go".
        c.press();
        Host.Run(200);
        Assert.False(c);
        Assert.False(jail.activeSelf);
        Assert.True(cursor.spr.color.a > 0.9f);
        Assert.Contains("music", Host.sounds);
        Assert.Equal("go", c.titri.state);
        // Once the credits receive l, MainMenu is loaded one frame later.
        credits.SendMessage("l"); // the credits animation's last event
        Host.Run(1);
        Assert.Equal("MainMenu", Host.scene);
    }

    [Fact] // J33: the last level played picks the chapter; no match skips the comic
    public void LastLevelPicksTheChapterOrSkipsTheComic()
    {
        // With last_lvl 6, thr_gl is set, gallery_num becomes 2, and the comic opens on panel 6
        // with the caption "catscene3 0".
        PlayerPrefs.SetInt("last_lvl", 6);
        var c = Comic(0, 0, 7, 0);
        Host.Run(200);
        Assert.True(c.thr_gl);
        Assert.Equal(2, PlayerPrefs.GetInt("gallery_num"));
        Assert.Equal("panel 6", c.img.sprite.name);
        Assert.Equal("EN catscene3 0", c.tht.text);

        // Reset empties the world between the two cases. last_lvl 5 matches none of 3, 6, 9 and
        // 12, so the comic is destroyed on its first frame and the music starts.
        Host.Reset();
        PlayerPrefs.SetInt("last_lvl", 5);
        c = Comic(0, 0, 0, 0);
        Host.Run(1);
        Assert.False(c);
        Assert.Contains("music", Host.sounds);
    }

    [Fact] // J09
    public void DialogueZoneOpensTheLineOfAHeroNotPickedAndSpaceClosesIt()
    {
        // Hero 1 is saved as picked, so the NPC shows devka, a hero not picked.
        PlayerPrefs.SetString("hero", "1");
        PlayerPrefs.SetString("lang", "JP");
        var window = Level.Make("window", null, typeof(Animator)).GetComponent<Animator>();
        var zone = Add<dialog_command>("dialog_point1 (0)", typeof(BoxCollider2D), typeof(AudioSource));
        zone.trigger = zone.first = true;
        zone.number_dialog = 2;
        zone.window = window.gameObject;
        zone.portret = Level.Make("portret", null, typeof(Image)).GetComponent<Image>();
        zone.tht = Label("line");
        zone.name_ = Label("name");
        var npc = Add<npc_hero>("npc", typeof(Animator));
        npc.sprite = zone;
        npc.first = true;
        npc.cat_spr = new Sprite("cat");
        npc.robor_spr = new Sprite("robot");
        npc.devka_spr = new Sprite("devka");
        var speech = Add<dialog>("speech", typeof(AudioSource));
        speech.tht = Label("speech text");
        speech.text = "hi!";
        speech.GetComponent<AudioSource>().loop = true;
        Host.Run(1);
        Assert.Equal("devka_npc", npc.GetComponent<Animator>().state);

        // A Player collider entering the zone opens the window, takes the speaker's name from
        // names entry 5 and shows the devka portrait; the line "dialog 2" appears within 80
        // frames.
        zone.gameObject.SendMessage("OnTriggerEnter2D", Touching("Player"));
        Assert.Equal("window_go", window.state);
        Assert.Equal("JP names 5", zone.name_.text);
        Assert.Equal("devka", zone.portret.sprite.name);
        Host.Run(80);
        Assert.Equal("JP dialog 2", zone.tht.text);

        // The space tap lands between physics steps, so the close must be read in the frame. The
        // window goes back, the line clears within 150 frames, and entering again leaves it
        // closed.
        TapBetweenSteps("space");
        Assert.Equal("window_back", window.state);
        Host.Run(150);
        Assert.Equal("", zone.tht.text);
        zone.gameObject.SendMessage("OnTriggerEnter2D", Touching("Player"));
        Assert.Equal("window_back", window.state);

        // After agree, the speech text is typed out: "hi" after 4 frames and "hi!" after 9, and
        // the voice stops looping.
        speech.gameObject.SendMessage("agree"); // animation event
        Host.Run(4);
        Assert.Equal("hi", speech.tht.text);
        Host.Run(5);
        Assert.Equal("hi!", speech.tht.text);
        Assert.False(speech.GetComponent<AudioSource>().loop);
    }
}
