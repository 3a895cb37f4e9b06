/*
 * Runs a two-part boss. The `main` instance controls the fight, and non-main instances are its
 * children. The fight starts when the player comes within 10 units on x of main. main then sets
 * boss3 and boss4 on the "camera" component, turns the walls on, and spawns squads alternately on
 * the left and right. Each child takes half of main's hp. Bullets that hit a child reduce both the
 * child's hp and main's hp and shrink the child's hp_hud bar. gener and gener2 end the fight once
 * batarySecond is dead: they open the walls, clear the camera flags and spawn grad.
 */
using UnityEngine;

public class batary : MonoBehaviour
{
    public GameObject wall1;
    public GameObject wall2;

    public int hp = 50;
    public int hp_max = 50;
    bool life = true;

    public batary batarySecond;
    public GameObject grad;
    public Transform grad_pos;

    public GameObject lava;
    public Transform lava_pos;

    public GameObject squad_left;
    public Transform left_pos;

    public GameObject squad_right;

    public Transform right_pos;
    GameObject player;
    Transform pl;

    GameObject cam;

    int damage_timer;
    public bool damage_tiimer;

    SpriteRenderer spr;

    public bool main;

    bool fight;

    bool right;

    public bool spawn = true;

    int spawn_timer;

    public GameObject hp_hud;
    Animator anim;

    AudioSource AS;
    // Start is called before the first frame update
    void Start()
    {
        AS = GetComponent<AudioSource>();

        anim = GetComponent<Animator>();

        spr = GetComponent<SpriteRenderer>();

        cam = GameObject.Find("camera");
        // Start needs a "player(Clone)" object to exist already, otherwise `pl` cannot be read.
        player = GameObject.Find("player(Clone)");
        pl = player.GetComponent<Transform>();

       if(!main)
        {
            // Uses integer division on main's current hp. For example, main hp 80 gives each child
            // 40, which matches the 40 hits of 0.025 that empty a bar.
            hp = transform.parent.GetComponent<batary>().hp / 2;
            hp_max = transform.parent.GetComponent<batary>().hp / 2;
        }

    }

    // Update is called once per frame
    void Update()
    {
       if(main)
        {
            if(fight)
            {
                // spawn starts as true, so the counter must reach 500 before the first squad.
                // After that a squad appears about every 501 frames, first on the left and then on
                // the right.
                if(!spawn)
                {
                    if(!right)
                    {
                        Instantiate(squad_left, left_pos.position, transform.rotation);

                        right = true;

                        spawn = true;
                    }
                    else
                    {
                        Instantiate(squad_right, right_pos.position, transform.rotation);

                        right = false;

                        spawn = true;
                    }

                    spawn = true;
                        
                }

                if(spawn)
                {
                    spawn_timer++;
                }
                if(spawn_timer >= 500)
                {
                    spawn = false;
                    spawn_timer = 0;
                }
            }

            // The fight starts only while x is strictly within 10 units, main is not already
            // fighting, main is alive, and main's hp is above 10. Because child hits lower main's
            // hp, a worn-down boss cannot restart the fight.
            if(pl.transform.position.x > transform.position.x-10 && pl.transform.position.x < transform.position.x+10 && !fight && hp > 10 && life)
            {
                fight = true;

                cam.GetComponent<camera>().boss4 = true;
                cam.GetComponent<camera>().boss3 = true;

                wall1.active = true;
                wall2.active = true;
            }
        }
        else
        {
            // Each child reads main's fight flag every frame, and only shows its bar once the
            // fight has begun.
            if (transform.parent.GetComponent<batary>().fight)
            {
                hp_hud.gameObject.active = true;

                // A child dies once, when its bar reaches zero. Each hit removes 0.025 from the
                // bar's scale, so 40 hits take a bar from scale 1 to zero.
                if(hp_hud.transform.localScale.x <= 0 && life)
                {
                    anim.Play("batterey_dead");

                    AS.Play();
                    life = false;
                }
            }
        }

        // Hits tint the sprite red, and the tint is reapplied each frame for 10 frames before the
        // colour is replaced. Later hits continue the running count.
        if (damage_tiimer)
        {
            damage_timer++;

            ReciveDamage();
        }
        if (damage_timer == 10)
        {
            Recive();

            damage_tiimer = false;

            damage_timer = 0;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
            if (other.gameObject.tag == "bullet")
            {
                // Assumes this object's parent carries a batary component.
                transform.parent.GetComponent<batary>().hp--;
                hp--;
                damage_tiimer = true;

                if (hp_hud.transform.localScale.x > 0)
                {
                    hp_hud.transform.localScale = new Vector2(hp_hud.transform.localScale.x - 0.025f, hp_hud.transform.localScale.y);
                }
            }

    }

    void ReciveDamage()
    {
        spr.color = new Color(1, 0, 0);
    }

    void Recive()
    {
        spr.color = new Color(100, 100, 100, 100);
    }

    /// <summary>
    /// This only acts if batarySecond has already died, so it does something only on the battery
    /// that falls second. It plays "gener_dead" on the parent's Animator.
    /// </summary>
    public void gener()
    {
        if(!batarySecond.life)
        {
            transform.parent.GetComponent<batary>().fight = false;

            transform.parent.GetComponent<batary>().wall1.active = false;
            transform.parent.GetComponent<batary>().wall2.active = false;

            transform.parent.GetComponent<Animator>().Play("gener_dead");

            GameObject.Find("camera").GetComponent<camera>().boss3 = false;
            transform.parent.GetComponent<batary>().life = false;

            // grad is parented under "camera" so that it moves with it.
            Instantiate(grad, grad_pos.position, Quaternion.identity, GameObject.Find("camera").transform); ;
            GameObject.Find("Main Camera").GetComponent<Animator>().Play("ver");
            cam.GetComponent<camera>().boss4 = false;
            cam.GetComponent<camera>().boss3 = false;

            life = false;

           
        }
    }

    /// <summary>
    /// Same as gener, except it plays "gener_dead" on this object's own Animator.
    /// </summary>
    public void gener2()
    {
        if (!batarySecond.life)
        {
            transform.parent.GetComponent<batary>().wall1.active = false;
            transform.parent.GetComponent<batary>().wall2.active = false;

            transform.parent.GetComponent<batary>().life = false;

            transform.parent.GetComponent<batary>().fight = false;

            GetComponent<Animator>().Play("gener_dead");
            GameObject.Find("camera").GetComponent<camera>().boss3 = false;
            Instantiate(grad, grad_pos.position, Quaternion.identity, GameObject.Find("camera").transform); ;
            GameObject.Find("Main Camera").GetComponent<Animator>().Play("ver");
            cam.GetComponent<camera>().boss4 = false;
            cam.GetComponent<camera>().boss3 = false;

            life = false;
        }
    }

    public void ASS()
    {
        AS.Play();
    }
        
        
}
