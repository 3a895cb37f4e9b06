using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

// J36 control rebinding, J37 video and lighting settings.
public class SettingsTests : World
{
    [Fact]
    public void ReboundKeysAreShownSavedAndUsedByHeroAndGun()
    {
        var ed = Level.Make("uprav").AddComponent<upravEditor>();
        // The editor writes each binding's key name into tht[i], so all six labels must exist
        // before the first frame; slot 0 starts as "a" and slot 4 is the Fire2 slot.
        for (int i = 0; i < 6; i++) ed.tht[i] = Level.Make("label" + i, null, typeof(Text)).GetComponent<Text>();
        Host.Run(1);
        Assert.Equal("a", ed.tht[0].text);

        // Pressing Fire2 puts slot 4 into waiting: its flag is set and its label is emptied until
        // a key with a character arrives.
        ed.fire2Press();
        Assert.True(ed.Wait[4]);
        Assert.Equal("", ed.tht[4].text);
        Host.Run(2);
        Host.Press("left shift");                  // no character: the slot keeps waiting
        Host.Run(1);
        Host.Release("left shift");
        Assert.True(ed.Wait[4]);
        Assert.Equal("", ed.tht[4].text);
        // g has a character, so the wait ends, the label shows g and it is saved under Fire2.
        Host.Press("g");
        Host.Run(1);
        Host.Release("g");
        Assert.False(ed.Wait[4]);
        Assert.Equal("g", ed.tht[4].text);
        Assert.Equal("g", PlayerPrefs.GetString("Fire2"));

        ed.leftPress();   // the first click after a wait only clears it, as the code means
        Assert.False(ed.Wait[0]);
        // This second click starts the wait on slot 0, so space becomes the binding saved under
        // left.
        ed.leftPress();
        Host.Press("space");
        Host.Run(1);
        Host.Release("space");
        Assert.Equal("space", ed.tht[0].text);
        Assert.Equal("space", PlayerPrefs.GetString("left"));

        var pl = Level.Hero();
        // One grenade and a prefab let the throw be counted as granade dropping from 1 to 0.
        pl.arm.granad = Host.Prefab("granad").AddComponent<Rigidbody2D>();
        pl.arm.granade = 1;
        Host.Run(2);
        float x0 = pl.transform.position.x;
        // The old default a must no longer move the hero, so x stays at x0 after five frames.
        Host.Press("a");
        Host.Run(5);
        Assert.Equal(x0, pl.transform.position.x);
        Host.Release("a");
        // Space, now bound to left, moves the hero more than one unit toward smaller x.
        Host.Press("space");
        Host.Run(5);
        Assert.True(pl.transform.position.x < x0 - 1);
        Host.Release("space");
        // While Fire2 is g, holding mouse 1 throws nothing, so the count stays at 1.
        Host.Press("mouse 1");
        Host.Run(2);
        Assert.Equal(1, pl.arm.granade);
        Host.Press("g");
        Host.Run(2);                               // the press is read in the frame, thrown at the next physics step
        Assert.Equal(0, pl.arm.granade);
        // Instantiate names the copy after the prefab with "(Clone)" appended.
        Assert.NotNull(GameObject.Find("granad(Clone)"));
    }

    [Fact]
    public void ResolutionVsyncFullscreenAndLightingToggle()
    {
        // The slider, its label and the light toggle are wired before the first frame; that frame
        // gives the slider a maximum of 2, so three choices, and leaves the toggle off.
        var rs = Level.Make("res", null, typeof(Slider)).AddComponent<resolution_slider>();
        rs.tht = Level.Make("res_text", null, typeof(Text)).GetComponent<Text>();
        rs.tg = Level.Make("light_toggle", null, typeof(Toggle)).GetComponent<Toggle>();
        Host.Run(1);
        var sl = rs.GetComponent<Slider>();
        Assert.Equal(2, sl.maxValue);
        Assert.False(rs.tg.isOn);

        // Value 1 is the middle entry, shown as 1600x900 after a frame; apply then sets the screen
        // to that size.
        sl.value = 1;
        Host.Run(1);
        Assert.Equal("1600x900", rs.tht.text);
        rs.apply();
        Assert.Equal((1600, 900), (Screen.width, Screen.height));
        // Each vSync call flips the count: the first call gives 0 and the second gives 1, each
        // read after a frame.
        rs.vSync();
        Host.Run(1);
        Assert.Equal(0, QualitySettings.vSyncCount);
        rs.vSync();
        Host.Run(1);
        Assert.Equal(1, QualitySettings.vSyncCount);
        rs.fullScr(false);
        Assert.False(Screen.fullScreen);

        // With lights off, "False" is saved, and a CameraHide lamp made afterwards is destroyed on
        // its first frame, so the object compares false.
        rs.light_(false);
        Assert.Equal("False", PlayerPrefs.GetString("light"));
        Level.Make("camera");
        var lamp = Level.Make("lamp", null, typeof(Light)).AddComponent<CameraHide>();
        lamp.light_ = true;
        Host.Run(1);
        Assert.False(lamp);

        // With lights on, the Directional Light object is destroyed, a lamp marked dir stays lit,
        // and a lamp placed 50 units along x is switched off.
        rs.light_(true);
        var sun = Level.Make("Directional Light", null, typeof(Light));
        var near = Level.Make("lamp", null, typeof(Light)).AddComponent<CameraHide>();
        near.light_ = near.dir = true;
        var far = Level.Make("lamp", null, typeof(Light)).AddComponent<CameraHide>();
        far.light_ = true;
        far.transform.position = new Vector3(50, 0, 0);
        Host.Run(2);
        Assert.False(sun);
        Assert.True(near.GetComponent<Light>().enabled);
        Assert.False(far.GetComponent<Light>().enabled);
    }
}
