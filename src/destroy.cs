/*
 * Runs one of several behaviours chosen by its flags: removing itself on a timer, playing an
 * explosion, shaking the camera, or acting as a coin or weapon pickup. Start finds the player if
 * none is assigned, sets up the removal timer and sound, and caches the Animator for pickups.
 * Update sets visiable by the player's horizontal distance, and ASS reads it to decide whether to
 * play the explosion clip. Coins are collected through a solid collision and counted in
 * PlayerPrefs "coin", which is deleted on quit. Weapons are collected through a trigger by tag;
 * both paths then play the "zero" animation, sound, and a three-second removal.
 */
using UnityEngine;

public class destroy : MonoBehaviour
{
    public GameObject player;
    public bool shipi;
    public GameObject gryaz;
    public GameObject gryazPos;
    public GameObject coinGo;
    public bool coinDestr;
    public bool plat;
    public GameObject grad;
    public bool gradAgree;
    public bool granage;
    public bool tr;
    public bool coin;
    int coins;
    public bool achifka;
    public bool sled;
    public bool boom;
    public bool big;
    GameObject cam;
    Animator anim;
    public AudioSource AS;
    public AudioClip booooom;
    public AudioClip coin_AS;
    bool visiable = true;
    bool active = true;

    void Start()
    {
        if(this.player == null)
        {
            // Found by the spawned clone's name, because Update reads player's position every
            // frame and needs it set.
            this.player = GameObject.Find("player(Clone)");
        }
        // Replaces any AudioSource assigned in the Inspector with the one on this object.
        AS = GetComponent<AudioSource>();
        // For example, a plat object is removed after 4.5 s and a plain one after 2 s. Objects
        // with achifka or boom set but not plat get no timer here; pickups schedule their own
        // removal when collected.
        if ((achifka == false) && (boom == false) && (plat == false))
        {
            Destroy(this.gameObject, 2f);
        }else if (plat == true)
        {
            Destroy(this.gameObject, 4.5f);
        }
        if (boom == true)
        {
            AS.PlayOneShot(booooom);
        }
        if (big == true)
        {
            // The camera is looked up by name and must carry an Animator with a "mini_shake"
            // state.
            cam = GameObject.Find("Main Camera");
            cam.GetComponent<Animator>().Play("mini_shake");
        }
        if(achifka == true)
        {
            // Every pickup, coin or weapon, caches the Animator; both pickup handlers play "zero"
            // on it.
            anim = GetComponent<Animator>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The window is 15 units each side: for an object at x = 10, visiable stays true while the
        // player is between x = -5 and 25.
        if(this.player.transform.position.x<transform.position.x-15 || this.player.transform.position.x > transform.position.x +15)
        {
            visiable = false;
        }
        else
        {
            visiable = true;
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        // Clearing active stops a second collection during the three seconds before removal.
        if (other.gameObject.tag == "Player" && achifka == true && boom == false && coin == true && active == true)
        {
            if (coinDestr == true)
            {
                Destroy(coinGo);
            }

            // The stored total rises by one per coin, for example 4 becomes 5; with no key yet it
            // starts at 1.
            if (PlayerPrefs.HasKey("coin"))
            {
                coins = PlayerPrefs.GetInt("coin")+1;
                PlayerPrefs.SetInt("coin", coins);
            }
            else
            {
                PlayerPrefs.SetInt("coin", 1);
            }
            print(PlayerPrefs.GetInt("coin"));
            anim.Play("zero");
            if(gradAgree == true)
            {
                // Zero alpha makes grad's sprite fully transparent.
                grad.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
            }
            active = false;
            AS.PlayOneShot(coin_AS);
            // Once the collider is a trigger, the collision handler no longer fires. The coin ==
            // true check keeps the trigger handler from acting on it instead.
            GetComponent<BoxCollider2D>().isTrigger = true;
            Destroy(this.gameObject, 3f);
            
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // A GameObject has one tag, so at most one of the four branches below runs, each passing
        // its own number to pick_gun.
        if(collision.gameObject.tag == "Player" && achifka == true && boom == false && achifka == true && coin == false && collision.gameObject.tag == "Player" && collision.gameObject.GetComponent<player>() )
        {
            if (gameObject.tag == "achifka_mass")
            {
                collision.gameObject.GetComponent<player>().pick_gun(2);
                anim.Play("zero");
                active = false;
                AS.PlayOneShot(coin_AS);
                GetComponent<BoxCollider2D>().isTrigger = true;
                Destroy(this.gameObject, 3f);
            }
            if (gameObject.tag == "achifka_double")
            {
                collision.gameObject.GetComponent<player>().pick_gun(3);
                anim.Play("zero");
                active = false;
                AS.PlayOneShot(coin_AS);
                GetComponent<BoxCollider2D>().isTrigger = true;
                Destroy(this.gameObject, 3f);
            }
            if (gameObject.tag == "fire_achifka")
            {
                collision.gameObject.GetComponent<player>().pick_gun(7);
                anim.Play("zero");
                active = false;
                AS.PlayOneShot(coin_AS);
                GetComponent<BoxCollider2D>().isTrigger = true;
                Destroy(this.gameObject, 3f);
            }
            if (gameObject.tag == "achifka_rocket")
            {
                collision.gameObject.GetComponent<player>().pick_gun(4);
                anim.Play("zero");
                active = false;
                AS.PlayOneShot(coin_AS);
                GetComponent<BoxCollider2D>().isTrigger = true;
                Destroy(this.gameObject, 3f);
            }
        }
    }

    /// <summary>
    /// door instantiates its closed object as a child and sets can_vis; clearing it here lets the
    /// door spawn another one on the next locked entry. With tr set, the parent must have a door
    /// component.
    /// </summary>
    public void destroy_go()
    {
        if(tr == true)
        {
            transform.parent.GetComponent<door>().can_vis = false;
        }
        Destroy(this.gameObject);
    }

    /// <summary>
    /// The coin total is kept only for one run of the application.
    /// </summary>
    private void OnApplicationQuit()
    {
        PlayerPrefs.DeleteKey("coin");
    }

    /// <summary>
    /// The explosion is heard only while the player is within 15 units on x. gryaz is spawned at
    /// gryazPos unless shipi is set.
    /// </summary>
    public void ASS()
    {
        if (visiable == true)
        {
            AS.PlayOneShot(booooom);
        }

        if (shipi == false)
        {
            Instantiate(gryaz, gryazPos.transform.position, Quaternion.identity);
        }
    }
}
