/*
 * Builds menu screens from bare objects and drives them as a player would: pressing buttons, keys
 * and the mouse, and sending the animation events (isActive, pultActive) that the screens wait
 * for. Small helpers make animated buttons, the linked group of four remote buttons and upgrade
 * sliders, and they read an object's animator state, which most asserts compare. Preferences saved
 * before each run decide what is unlocked, bought or kept. The asserts then check which keys
 * survive, which scene the host loads and after how many frames.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

// J28 main and pause menus, J30 chapter and level select, J31 upgrade shop, J32 gallery:
// the menu screens run through their own buttons, handlers and animation events.
public class MenusTests : World
{
    /// <summary>
    /// Every button gets an Animator because the asserts read animator states.
    /// </summary>
    static T Button<T>(string name, Transform parent = null) where T : Component =>
        Level.Make(name, parent, typeof(Animator)).AddComponent<T>();
    /// <summary>The four remote buttons pult0..pult3; the first knows the other three.</summary>
    static pult[] Pults()
    {
        var pults = new pult[4];
        for (int i = 0; i < 4; i++) pults[i] = Button<pult>("pult" + i);
        (pults[0].btn, pults[0].btn1, pults[0].btn2) = (pults[1].gameObject, pults[2].gameObject, pults[3].gameObject);
        return pults;
    }
    static string State(Component c) => State(c.gameObject);
    /// <summary>
    /// Returns "" when no state was set, as after pressing a locked level.
    /// </summary>
    static string State(GameObject g) => g.GetComponent<Animator>().state;

    [Fact]
    public void MainMenuNewGameContinueAndExit()
    {
        // The gate and a connected joystick: one frame after start, the joystick image is in
        // goActive.
        var vorota = Level.Make("vorota", null, typeof(Animator));
        var pad = Button<joyIMG>("joy");
        Host.joysticks = new[] { "pad" };
        // Seven progress keys are set to 3, so the new game press can be seen to delete every one
        // of them while the light setting stays.
        var keys = new[] { "max_lvl", "coins", "glava", "ruka1", "check0", "player_hp_max", "grad1" };
        foreach (var k in keys) PlayerPrefs.SetInt(k, 3);
        PlayerPrefs.SetString("light", "True");
        var newGame = Button<MainMenu_button>("new");
        newGame.new_game = true;
        Host.Run(1);
        Assert.Equal("goActive", State(pad));

        newGame.press();
        Assert.DoesNotContain(keys, PlayerPrefs.HasKey);
        Assert.True(PlayerPrefs.HasKey("light"));
        // The gate starts closing at once; the menu scene loads on the 60th frame, not the 59th.
        Assert.Equal("go_vor", State(vorota));
        Host.Run(59);
        Assert.Equal("", Host.scene);
        Host.Run(1);
        Assert.Equal("menu", Host.scene);

        Host.Reset();
        Level.Make("vorota", null, typeof(Animator));
        var cont = Button<MainMenu_button>("cont");
        cont.cont = true;
        // Continue is pressed while time is stopped; it sets time back to 1 and loads the glava
        // scene after 60 frames.
        Time.timeScale = 0;
        cont.press();
        Assert.Equal(1, Time.timeScale);
        Host.Run(60);
        Assert.Equal("glava", Host.scene);

        var exit = Button<MainMenu_button>("exit");
        exit.exit = true;
        exit.press();
        Assert.True(Host.quit);

        PlayerPrefs.SetInt("coins", 5);
        // With DeleteAllKeys in the scene, one escape press and one frame remove every key, coins
        // among them.
        Level.Make("keys", null, typeof(DeleteAllKeys));
        Host.Press("escape");
        Host.Run(1);
        Assert.False(PlayerPrefs.HasKey("coins"));
    }

    [Fact]
    public void EscPausesSlidersSaveResumeAndRestart()
    {
        // A saved music value of -30 goes onto the music slider in the first frame.
        PlayerPrefs.SetFloat("music", -30);
        var canvas = Level.Make("canvas");
        var p = canvas.AddComponent<pause>();
        p.menu = Level.Make("pause_menu", canvas.transform);
        p.menu.SetActive(false);
        p.am = new AudioMixer();
        p.sl_sfx = Level.Make("sfx", null, typeof(Slider)).GetComponent<Slider>();
        p.sl_music = Level.Make("music", null, typeof(Slider)).GetComponent<Slider>();
        foreach (var s in new[] { p.sl_sfx, p.sl_music }) { s.minValue = -80; s.maxValue = 0; }
        var resume = Button<MainMenu_button>("resume", p.menu.transform);
        resume.pause_cont = true;
        var restart = Button<MainMenu_button>("restart", p.menu.transform);
        restart.pause = true;
        Host.Run(1);
        Assert.Equal(-30, p.sl_music.value);

        Host.Press("escape");
        Host.Run(1);
        Assert.Equal(0, Time.timeScale);
        Assert.True(p.menu.activeSelf && p.ispuse);
        // Escape is released before it is pressed again, so the second press counts as a new one
        // and closes the menu.
        Host.Release("escape");
        Host.Press("escape");
        Host.Run(1);
        Assert.Equal(1, Time.timeScale);
        Assert.False(p.menu.activeSelf || p.ispuse);

        // For a slider value of -20 the mixer gets -10 while the preference keeps -20; at the
        // bottom of the range, -80, the music mixer and preference are both -80.
        p.sl_sfx.value = -20;
        p.scrSfx();
        Assert.Equal(-10, p.am.floats["sfx"]);
        Assert.Equal(-20, PlayerPrefs.GetFloat("sfx"));
        p.sl_music.value = -80;
        p.scrM();
        Assert.Equal(-80, p.am.floats["music"]);
        Assert.Equal(-80, PlayerPrefs.GetFloat("music"));

        Host.Press("escape");
        Host.Run(1);
        // Resume on an open pause menu closes it and runs time at 1.
        resume.press();
        Assert.Equal(1, Time.timeScale);
        Assert.False(p.menu.activeSelf || p.ispuse);

        // Restart drops the checkpoint and door keys but keeps max_lvl, then loads glava one frame
        // later.
        foreach (var k in new[] { "check2", "Dorr 1", "max_lvl" }) PlayerPrefs.SetInt(k, 4);
        Host.Press("escape");
        Host.Run(1);
        restart.press();
        Assert.Equal(1, Time.timeScale);
        Assert.False(PlayerPrefs.HasKey("check2") || PlayerPrefs.HasKey("Dorr 1"));
        Assert.Equal(4, PlayerPrefs.GetInt("max_lvl"));
        Host.Run(1);
        Assert.Equal("glava", Host.scene);
    }

    [Fact]
    public void ChapterAboveSavedStaysLockedAndLevelAboveMaxWontStart()
    {
        // Chapter 1 and level 2 are saved as the highest reached, so chapter 2 and level 3 must
        // stay closed.
        PlayerPrefs.SetInt("glava", 1);
        PlayerPrefs.SetInt("max_lvl", 2);
        Level.Make("Main Camera", null, typeof(Camera)).tag = "MainCamera";
        var vorota1 = Level.Make("vorota1", null, typeof(Animator));
        var canvas = Level.Make("canvas");
        var treug = Level.Make("treug").AddComponent<treug_glava>();
        treug.speed = 0.5f;
        treug.first = Level.Make("slot0").transform;
        treug.first.position = new Vector3(-3, 4, 0);
        // All three treug slots are the same transform at (-3, 4, 0).
        treug.second = treug.thr = treug.first;
        var levels = Host.Prefab("levels");
        foreach (int n in new[] { 2, 3 })
        {
            // The level buttons live on the levels prefab; the list shown later is a new child of
            // the canvas, and the buttons are looked up there.
            var lb = Level.Make("lvl" + n, levels.transform, typeof(Image)).AddComponent<level_button>();
            lb.number_button = n;
            lb.text = Level.Make("num", lb.transform);
            lb.text.SetActive(false);
            lb.first = new Sprite("open");
            lb.second = new Sprite("closed");
        }
        glava_button Chapter(int n)
        {
            var g = Level.Make("glava" + n, canvas.transform).AddComponent<glava_button>();
            g.canvas = canvas; g.levels = levels; g.treug = treug.gameObject;
            g.dark = Level.Make("dark", null, typeof(Animator));
            g.pos_lvl = g.transform;
            // Each chapter has a lock child that holds its number, and each chapter stays inactive
            // until the remote's isActive event.
            var l = Level.Make("lock", g.transform).AddComponent<glava_locked>();
            l.gl = g; l.glava_num = n;
            l.main = Level.Make("img", null, typeof(Image)).GetComponent<Image>();
            g.gameObject.SetActive(false);
            return g;
        }
        var ch1 = Chapter(1);
        var ch2 = Chapter(2);
        var pults = Pults();
        var p = pults[0];
        p.glava = true; p.tg = treug;
        p.panel = Level.Make("panel", null, typeof(Animator));
        (p.glav, p.glav1, p.glav2) = (ch1.gameObject, ch2.gameObject, Level.Make("glava3"));
        Host.Run(1);

        // Pressing the chapter remote applies treug and clears agree on pults[2]; the isActive
        // event then shows both chapters and hides the remote and its first partner.
        p.pressed();
        Assert.True(treug.apply);
        Assert.False(pults[2].agree);
        p.gameObject.SendMessage("isActive");
        Assert.True(ch1.gameObject.activeSelf && ch2.gameObject.activeSelf);
        Assert.False(p.gameObject.activeSelf || p.btn.activeSelf);
        // With the mouse at (420, 540), two frames place treug at (-0.6, 0.8, 0) and mark only
        // chapter 1 as applied.
        Host.mousePosition = new Vector3(420, 540, 0);
        Host.Run(2);
        Assert.Equal(new Vector3(-0.6f, 0.8f, 0), treug.transform.position);
        Assert.True(ch1.apply);
        Assert.False(ch2.apply);

        // Pressing locked chapter 2 adds nothing to the canvas; pressing chapter 1 twice adds a
        // single list, giving three children, and sets treug.ok.
        ch2.press();
        Assert.Equal(2, canvas.transform.childCount);
        ch1.press();
        ch1.press();
        Assert.Equal(3, canvas.transform.childCount);
        Assert.True(treug.ok);
        Host.Run(1);
        var list = canvas.transform.GetChild(2);
        var lvl2 = list.Find("lvl2").GetComponent<level_button>();
        var lvl3 = list.Find("lvl3").GetComponent<level_button>();
        // Level 3, above max_lvl 2, shows the closed sprite and leaves the gate alone; level 2
        // shows its number, closes the gate and loads scene index 2 after 60 frames.
        Assert.Equal("closed", lvl3.GetComponent<Image>().sprite.name);
        Assert.True(lvl2.text.activeSelf);
        lvl3.press();
        Assert.Equal("", State(vorota1));
        lvl2.press();
        Assert.Equal("close_voro", State(vorota1));
        Host.Run(60);
        Assert.Equal(2, Host.sceneIndex);
    }

    static grade_slider Grade(string number)
    {
        // An upgrade slider for grad plus the given number, with a cost text and a range of 0 to
        // 20.
        var g = Level.Make("grade" + number, null, typeof(Slider)).AddComponent<grade_slider>();
        g.number_grade = number;
        g.text = Level.Make("cost" + number, null, typeof(Text)).GetComponent<Text>();
        g.GetComponent<Slider>().maxValue = 20;
        return g;
    }

    [Fact]
    public void ShopBuysGradesTheHeroReadsOnlyWithEnoughCoins()
    {
        // Three coins: each first grade costs 1, as the price display shows, so buying all three
        // spends every coin.
        PlayerPrefs.SetInt("coins", 3);
        var hp = Grade("1");
        var ammo = Grade("2");
        var speed = Grade("3");
        var coinsHud = Level.Make("coins", null, typeof(Text)).AddComponent<zaloz_hud>();
        coinsHud.coin = true;
        var costHud = Level.Make("price", null, typeof(Text)).AddComponent<zaloz_hud>();
        costHud.grade = true;
        costHud.gr = hp;
        var tip = Level.Make("buy", null).AddComponent<button_grade>();
        tip.Text = Level.Make("tooltip");
        tip.Text.SetActive(false);
        Host.Run(1);
        Assert.Equal("3", coinsHud.GetComponent<Text>().text);
        Assert.Equal("1", costHud.GetComponent<Text>().text);
        // The buy button shows its tooltip on pointer enter and hides it on exit; null event data
        // is enough here.
        tip.OnPointerEnter(null);
        Assert.True(tip.Text.activeSelf);
        tip.OnPointerExit(null);
        Assert.False(tip.Text.activeSelf);

        hp.buy_grade();
        ammo.buy_grade();
        speed.buy_grade();
        Host.Run(1);
        Assert.Equal("0", coinsHud.GetComponent<Text>().text);
        // After one purchase the hp grade costs 2 and its slider reads 1.
        Assert.Equal("2", hp.text.text);
        Assert.Equal(1, hp.GetComponent<Slider>().value);
        Assert.Equal(1, PlayerPrefs.GetInt("grad2"));

        // With no coins left, a second hp purchase changes nothing: grad1 stays 1 and coins stay
        // 0.
        hp.buy_grade();
        Host.Run(1);
        Assert.Equal(1, PlayerPrefs.GetInt("grad1"));
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));

        // A hero made after the purchases reads them: hp_max 11, max_ammo 1 and speed 15.15.
        var pl = Level.Hero();
        Host.Run(1);
        Assert.Equal(11, pl.hp_max);
        Assert.Equal(1, pl.arm.max_ammo);
        Assert.Equal(15.15f, pl.speed, 4);
    }

    [Fact]
    public void ShopFreeSpeedGradeOfTheRobotReachesTheHero()
    {
        // Hero "2" gets speed grade 3 without coins; the slider shows 3 and a new hero's speed is
        // 15.5.
        PlayerPrefs.SetString("hero", "2");
        var speed = Grade("3");
        Host.Run(1);
        Assert.Equal(3, speed.GetComponent<Slider>().value);
        var pl = Level.Hero();
        Host.Run(1);
        Assert.Equal(15.5f, pl.speed, 4);
    }

    [Fact]
    public void GalleryShowsArtsUpToSavedNumberLargeAndBack()
    {
        // With gallery_num 1, art1 is the last art shown and art2 stays hidden in the gallery
        // placed under UI.
        PlayerPrefs.SetInt("gallery_num", 1);
        var ui = Level.Make("UI");
        var galary = Host.Prefab("galary");
        galary.AddComponent<Animator>();
        var big = Level.Make("big", galary.transform, typeof(Image)).GetComponent<Image>();
        var arts = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            arts[i] = Level.Make("art" + i, galary.transform, typeof(Image));
            arts[i].GetComponent<Image>().sprite = new Sprite("art" + i);
            var a = arts[i].AddComponent<gallery_arts>();
            a.num_gallery = i;
            a.MainArt = big;
        }
        // Every art knows all three buttons.
        foreach (var a in arts) a.GetComponent<gallery_arts>().buttons = arts;
        var pults = Pults();
        var p = pults[0];
        p.gallery = true;
        p.galary = galary; p.UI = ui; p.galary_pos = ui.transform;
        Host.Run(1);

        // Pressing the gallery remote sets pults[3] to button_pult and clears agree on pults[1];
        // isActive then puts the gallery under UI.
        p.pressed();
        Assert.Equal("button_pult", State(pults[3]));
        Assert.False(pults[1].agree);
        p.gameObject.SendMessage("isActive");
        var shown = ui.transform.GetChild(0);
        Host.Run(2);
        Assert.True(shown.Find("art1").gameObject.activeSelf);
        Assert.False(shown.Find("art2").gameObject.activeSelf);

        // Pressing an art puts its sprite on the big image and plays galary_go; back plays
        // galary_back, and the pultActive event lets pults[1] agree again and play pult_go.
        var art1 = shown.Find("art1").GetComponent<gallery_arts>();
        art1.press();
        Assert.Equal("art1", shown.Find("big").GetComponent<Image>().sprite.name);
        Assert.Equal("galary_go", State(shown));
        art1.back();
        Assert.Equal("galary_back", State(shown));
        art1.gameObject.SendMessage("pultActive");
        Assert.True(pults[1].agree);
        Assert.Equal("pult_go", State(pults[1]));
    }
}
