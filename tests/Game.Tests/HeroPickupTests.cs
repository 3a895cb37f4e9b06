/*
 * Checks the pickups the hero touches: weapon and coin pickups built with Pickup, and heal packs.
 * Contacts are sent as messages from the hero's body collider: trigger entries for weapons and
 * packs, collision entries for coins. Each test checks the gun inventory, the "coin" count in
 * PlayerPrefs or hp, that a second touch of the same pickup adds nothing, and that the pickup is
 * destroyed after enough steps.
 */
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

// J04: pickups the hero walks into, through destroy (weapons, coins) and heal.
public class HeroPickupTests : World
{
    /// <summary>
    /// The object's name and tag are both set to tag; achifka is set on every pickup and coin
    /// decides whether it counts as a coin.
    /// </summary>
    static destroy Pickup(string tag, bool coin)
    {
        var g = Level.Make(tag, null, typeof(AudioSource), typeof(Animator), typeof(BoxCollider2D));
        g.tag = tag;
        var d = g.AddComponent<destroy>();
        d.achifka = true;
        d.coin = coin;
        return d;
    }

    [Fact]
    public void WeaponPickupGivesItsGunAndDisappears()
    {
        var pl = Level.Hero();
        var gunBox = Pickup("achifka_mass", false);
        Host.Run(1);

        // The weapon pickup is entered as a trigger, while the coins further down are hit as
        // collisions.
        gunBox.gameObject.SendMessage("OnTriggerEnter2D", pl.GetComponent<BoxCollider2D>());
        // The first three inventory slots become 0, 2, 0, and four steps later index_gun is 2.
        Assert.Equal(new[] { 0, 2, 0 }, pl.arm.inv.Take(3));
        Assert.Equal("zero", gunBox.GetComponent<Animator>().state);
        Host.Run(4);
        Assert.Equal(2, pl.arm.index_gun);
        // 150 more steps and the pickup has removed itself.
        Host.Run(150);
        Assert.False(gunBox);
    }

    [Fact]
    public void CoinsCountOnceEachAndAHealthPackHealsUpToMax()
    {
        var pl = Level.Hero();
        var a = Pickup("coin", true);
        var b = Pickup("coin", true);
        var pack = Level.Make("pack", null, typeof(AudioSource), typeof(SpriteRenderer), typeof(BoxCollider2D)).AddComponent<heal>();
        pack.healing = 5;
        pack.effect = Host.Prefab("sparkle");
        // pack2 is an Instantiate copy of pack, so it carries the same healing of 5 and the same
        // effect.
        var pack2 = Object.Instantiate(pack.gameObject).GetComponent<heal>();
        Host.Run(1);

        var hit = new Collision2D(pl.GetComponent<BoxCollider2D>());
        a.gameObject.SendMessage("OnCollisionEnter2D", hit);
        // The second collision with the same coin is ignored, so "coin" stays 1 until b is hit.
        a.gameObject.SendMessage("OnCollisionEnter2D", hit);
        Assert.Equal(1, PlayerPrefs.GetInt("coin"));
        b.gameObject.SendMessage("OnCollisionEnter2D", hit);
        Assert.Equal(2, PlayerPrefs.GetInt("coin"));
        Assert.Equal("zero", b.GetComponent<Animator>().state);

        pl.hp = 3;
        var body = pl.GetComponent<BoxCollider2D>();
        pack.gameObject.SendMessage("OnTriggerEnter2D", body);
        pack.gameObject.SendMessage("OnTriggerEnter2D", body);
        // hp 3 plus healing 5 gives 8, and the repeated entry on the same pack heals nothing more.
        Assert.Equal(8, pl.hp);
        // The sparkle effect is spawned as the hero's last child.
        Assert.Equal("sparkle(Clone)", pl.transform.GetChild(pl.transform.childCount - 1).name);
        pack2.gameObject.SendMessage("OnTriggerEnter2D", body);
        // The copy's heal ends at exactly hp_max.
        Assert.Equal(pl.hp_max, pl.hp);
        // After 151 steps both the used coin and the used pack are gone.
        Host.Run(151);
        Assert.False(a);
        Assert.False(pack);
    }
}
