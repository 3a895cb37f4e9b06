/*
 * Acts as the player's hurtbox. It takes the shape of one of two colliders, depending on
 * pl.on_ert, and turns trigger contacts into damage, voice sounds and wall-contact flags on the
 * player component. The PlayerPrefs "hero" value picks which clip golos plays. Contacts in Enter
 * hit once per entry. Contacts in Stay repeat every physics step unless a player flag such as hit
 * or damaged gates them, and this script never clears those flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class hit_box : MonoBehaviour
{
    public GameObject krovMini;
    public GameObject player_;
    public player pl;

    string hero_number;

    bool devka;
    bool robot;
    AudioSource AS;
    public AudioClip cat_AS;
    public AudioClip robot_AS;
    public AudioClip devka_AS;
    BoxCollider2D box;
    BoxCollider2D plBox;
    public BoxCollider2D jBox;

    void Start()
    {
        box = GetComponent<BoxCollider2D>();
        plBox = player_.GetComponent<BoxCollider2D>();
        AS = GetComponent<AudioSource>();
        // Any value other than "1", "2" or "3", including a missing key, leaves both flags false,
        // so the cat clip is used.
        hero_number = PlayerPrefs.GetString("hero");
        
        if (hero_number == "1") //миу
        {
            robot = false;
            devka = false;
        }
        if(hero_number == "2") //робо
        {
            robot = true;
            devka = false;
        }
        if(hero_number == "3") //тян
        {
            devka = true;
            robot = false;
        }
    }

    void Update()
    {
        // Copies size and offset every frame rather than swapping colliders, so the trigger
        // matches the body collider while on_ert is true and jBox otherwise.
        if (pl.on_ert)
        {
            box.size = new Vector2(plBox.size.x, plBox.size.y);
            box.offset = new Vector2(plBox.offset.x, plBox.offset.y);
        }
        else
        {
            box.size = new Vector2(jBox.size.x, jBox.size.y);
            box.offset = new Vector2(jBox.offset.x, jBox.offset.y);
        }
    }

    /// <summary>
    /// Exit clears the same wall flags that Enter sets, so pl.upor and pl.upor_left stay true only
    /// while the hurtbox overlaps such a trigger.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "upor_point")
        {
            pl.upor = false;
        }
        if (collision.gameObject.tag == "left_upor")
        {
            pl.upor_left = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // The damaged flag gates this hit, so one entry costs 3 hp, and damaged stays set until
        // something else resets it.
        if(other.tag == "damage_zone" && !pl.damaged)
        {
            Instantiate(krovMini, pl.transform.position, Quaternion.identity);
            pl.AS2.Play();
            pl.hp -= 3;
            pl.damage_tiimer = true;
            pl.damaged = true;
        }
        
        if(other.tag == "enemy_bull")
        {
            Instantiate(krovMini, pl.transform.position, Quaternion.identity);
            golos();
            pl.damage_tiimer = true;
            // A bullet carries its own Damage value. Any other enemy_bull object without a bullet
            // component costs a flat 3.
            if (other.gameObject.GetComponent<bullet>())
            {
                pl.hp -= other.gameObject.GetComponent<bullet>().Damage;
            }
            else
            {
                pl.hp -= 3;
            }
        }
        if(other.tag == "fontan_bull")
        {
            Instantiate(krovMini, pl.transform.position, Quaternion.identity);
            golos();
            pl.damage_tiimer = true;
            pl.hp -= 1;
        }
        if(other.tag == "upor_point")
        {
            pl.upor = true;
        }
        if(other.tag == "left_upor")
        {
            pl.upor_left = true;
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        
        // Stay fires on every physics step while overlapping. gun_box is gated by pl.hit and laser
        // by pl.damaged so each hits once. boss2 has no gate and takes 1 hp per step, about 50 hp
        // a second at the default 0.02 s step.
        if (other.tag == "gun_box" && !pl.hit)
        {
            Instantiate(krovMini, pl.transform.position, Quaternion.identity);
            golos();
            pl.hp -= 1;
            pl.hit = true;
            pl.damage_tiimer = true;
        }
        if (other.tag == "dead")
        {
            pl.hp = 0;
        }
        if(other.tag == "boss2")
        {
            Instantiate(krovMini, pl.transform.position, Quaternion.identity);
            golos();
            pl.damage_tiimer = true;
            pl.hp -= 1;
        }
        if(other.tag == "laser" && !pl.damaged)
        {
            Instantiate(krovMini, pl.transform.position, Quaternion.identity);
            golos();
            pl.damage_tiimer = true;
            pl.hp -= 1;
            pl.damaged = true;
        }
        // While damaged is set, golos is asked again on each step, and its isPlaying check keeps
        // clips from overlapping.
        if (pl.damaged)
        {
            golos();
        }
    }

    /// <summary>
    /// Plays at most one clip, and only while the source is silent. After Start, robot and devka
    /// are never both true, so exactly one branch runs.
    /// </summary>
    public void golos()
    {
        if (!AS.isPlaying)
        {
            if (robot)
            {
                AS.PlayOneShot(robot_AS);
            }
            if (devka)
            {
                AS.PlayOneShot(devka_AS);
            }
            if (!robot && !devka)
            {
                AS.PlayOneShot(cat_AS);
            }                       
        }
    }

}
