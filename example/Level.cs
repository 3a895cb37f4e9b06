// The host's part for one level, as a scene would hold it: the camera, the HUD sliders and the
// hero "player(Clone)" with the parts its scripts look up. Scenes aren't written; this builds the
// few objects a level needs, and the tests build on it.
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

public static class Level
{
    public static GameObject Make(string name, Transform parent = null, params System.Type[] components)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent, false);
        foreach (var c in components) g.AddComponent(c);
        return g;
    }

    /// <summary>The camera rig, the HUD and the hero standing at (x, y); frames are not run yet.</summary>
    public static player Hero(float x = 0, float y = 0)
    {
        var cam = Make("Main Camera", null, typeof(Camera), typeof(Animator), typeof(AudioSource));
        cam.tag = "MainCamera";
        Make("Slider0", null, typeof(Slider));
        Make("Slider1", null, typeof(Slider));
        var icon = Make("gun_s", null, typeof(Image), typeof(gun_select));

        var hero = Make("player(Clone)", null, typeof(Rigidbody2D), typeof(AudioSource), typeof(Animator),
                        typeof(SpriteRenderer), typeof(BoxCollider2D));
        hero.tag = "Player";
        hero.transform.position = new Vector3(x, y, 0);
        var t = hero.transform;
        var pl = hero.AddComponent<player>();
        pl.head = Make("head", t, typeof(SpriteRenderer));
        var arm = Make("arm", t, typeof(Animator), typeof(SpriteRenderer), typeof(AudioSource)).AddComponent<gun>();
        arm.head = pl.head;
        arm.pl = pl;
        arm.position = Make("position", arm.transform).transform;
        arm.position2 = Make("position2", arm.transform).transform;
        arm.pushka = Make("pushka", arm.transform).transform;
        icon.GetComponent<gun_select>().weapon = arm;
        pl.arm = arm;
        var foot = Make("foot", t, typeof(Animator), typeof(SpriteRenderer)).AddComponent<foot_anim>();
        foot.pl = pl;
        pl.foot = foot;
        pl.jump_collider = Make("jump_collider", t, typeof(BoxCollider2D), typeof(player_components));
        pl.default_collider = pl.jump_collider.GetComponent<BoxCollider2D>();
        Make("kanat_box", t, typeof(BoxCollider2D)).AddComponent<kanat_box>().pl = pl;
        pl.cats = Make("cats", t, typeof(SpriteRenderer));
        pl.robots = Make("robots", t, typeof(SpriteRenderer));
        pl.devkas = Make("devkas", t, typeof(SpriteRenderer));
        foreach (var g in new[] { pl.cats, pl.robots, pl.devkas }) g.SetActive(false);
        pl.krovBig = Host.Prefab("krovBig");
        pl.jump_sled = Host.Prefab("jump_sled");
        Make("cam", t);
        Make("cam4", t).transform.localPosition = new Vector3(0, -2, 0);
        return pl;
    }
}
