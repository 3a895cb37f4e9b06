/*
 * Laser beam for three boss fights, chosen by first, second or thr, and Start finds the boss and
 * the player clone by name. fire tags the beam "laser" so the hurtbox starts taking damage.
 * fire_end clears pl.damaged so the next beam can hit again, hands control back to the boss
 * through its state flags and destroys the beam. AS_ plays the sound only for the first variant.
 */
using UnityEngine;

public class laser : MonoBehaviour
{
    public boss2 boss;
    public boss3_2 boss22;
    public boss3_3 boss33;
    public GameObject boss_go;
    public player pl;
    public GameObject pl_go;
    public bool first;
    public bool second;
    public bool thr;
    AudioSource AS;
    public AudioClip las;
    void Start()
    {
        if (first)
        {
            // AS stays null for the other variants, which is why AS_ checks first before playing.
            AS = GetComponent<AudioSource>();
            boss_go = GameObject.Find("boss2");
            boss = boss_go.GetComponent<boss2>();
            pl_go = GameObject.Find("player(Clone)");
            pl = pl_go.GetComponent<player>();
        }
        if (second)
        {
            // The second variant also looks up "boss2", but reads a boss3_2 component from it.
            boss_go = GameObject.Find("boss2");
            boss22 = boss_go.GetComponent<boss3_2>();
            pl_go = GameObject.Find("player(Clone)");
            pl = pl_go.GetComponent<player>();
        }
        if (thr)
        {
            boss_go = GameObject.Find("Boss3");
            boss33 = boss_go.GetComponent<boss3_3>();
            pl_go = GameObject.Find("player(Clone)");
            pl = pl_go.GetComponent<player>();
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void fire()
    {
      
        gameObject.tag = "laser";
    }
    public void fire_end()
    {
        if (first)
        {
            boss.go1 = true;
            boss.attack3 = false;
            // hit_box skips laser hits while damaged is set, so clearing it here means each beam
            // hurts once.
            pl.damaged = false;
            boss.anim.Play("Boss2-Glubina");
            boss.created = false;
            boss.go_back = true;

            // The tag is cleared first because Destroy takes effect only at the end of the frame,
            // and with damaged just cleared a stay contact could otherwise register another hit.
            gameObject.tag = "Untagged";
            Destroy(gameObject);
        }
        if (second)
        {
            pl.damaged = false;
            boss22.anim.Play("Walk");
            boss22.attack2 = false;
            boss22.attack1 = true;
            boss22.go_first = true;
            boss22.created = false;
            gameObject.tag = "Untagged";
            Destroy(gameObject);
        }
        if (thr)
        {
            pl.damaged = false;
            boss33.collwo_hit = 0;
            boss33.started = false;
            boss33.started1 = false;
            boss33.spawn_bots();
            boss33.idle_ = true;
            Destroy(gameObject);
        }

    }
    public void AS_()
    {
        if (first)
        {
            AS.PlayOneShot(las);
        }
    }
}
