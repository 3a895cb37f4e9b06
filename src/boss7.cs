/*
 * Runs a boss fight as a per-frame state machine. When the player comes within 20 units
 * horizontally, the boss plays its intro, and funk opens the dialog 9.2 seconds later. Pressing
 * Space or F24 after that starts the fight. number_attack then cycles through four phases: three
 * missiles, the Shoot2 volley, a run of jumps out and back, and a walk home. Each phase ends by
 * setting stay, which holds the boss idle for 140 frames. Shoot1, shot22, shot2_end, jump and
 * jump_end advance the counters and the phase, while Update picks animations, drives the walk and
 * checks hp.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class boss7 : boss_class
{

    /// <summary>
    /// Spawned at the contact point of every bullet that hits during the fight.
    /// </summary>
    public GameObject krov;
    /// <summary>
    /// Spawned at grad_pos on landings in the jump phase while attak3_collwo is at most 2.
    /// </summary>
    public GameObject grad;
    public Transform grad_pos;
    /// <summary>
    /// destroy and destroy1 are both destroyed by funk when the dialog appears.
    /// </summary>
    public GameObject destroy;
    public GameObject destroy1;
    public GameObject boom;
    /// <summary>
    /// Moved to a random spot around the boss every frame; boom_anim spawns boom there.
    /// </summary>
    public Transform boom_pos;

    public vorota vor;
    /// <summary>
    /// pos1 is the right end of the walk and pos2 the left end. pos1 is reset to the boss's
    /// position when the fight starts, so the walk returns there.
    /// </summary>
    public Transform pos1;
    public Transform pos2;
    /// <summary>
    /// Same transform as start_pos1. Its y is the ground height that landings and jump_end snap the
    /// boss to.
    /// </summary>
    Transform start_pos;
    public GameObject missle;
    public GameObject shot2;

    public Transform fight_point;
    public Transform player;
    GameObject player_obj;
    player pl;
    public camera cam;
    public GameObject main_cam;

    /// <summary>
    /// Loses 1 per bullet hit; death runs once it reaches 0 or less.
    /// </summary>
    public int hp;
    /// <summary>
    /// Frames since the red hit tint began; the flag next to it starts the count.
    /// </summary>
    private int damage_timer;
    public bool damage_tiimer;

    public Rigidbody2D dialog;
    public Transform position;
    public Text dialog_text;
    public string text;
    /// <summary>
    /// Set as soon as the intro starts, so the proximity check fires only once.
    /// </summary>
    private bool opened_dialog;

    public Canvas UI;
    public GameObject dialog_obj;
    /// <summary>
    /// True from the intro until funk runs, which blocks Space from starting the fight during the
    /// intro.
    /// </summary>
    bool dialog_true;
    /// <summary>
    /// One-shot guard shared by phases 1 to 3 so their entry action runs once; each phase end
    /// clears it.
    /// </summary>
    bool started;

    /// <summary>
    /// 0 fires missiles, 1 plays Shoot2, 2 jumps, 3 walks. The walk sets it back to 0.
    /// </summary>
    public int number_attack;
    bool fight;

    public bool attak1;
    /// <summary>
    /// Missiles fired in the current volley, from 0 to 3; reset every frame while stay holds.
    /// </summary>
    public int attak1_collwo;
    /// <summary>
    /// Jumps taken in the current direction, at most 3, because jump only counts while it is 2 or
    /// less.
    /// </summary>
    public int attak3_collwo;



    public bool slider;

    public bool stay;
    int stay_timer;
    /// <summary>
    /// False for the outward three jumps and true for the three jumps back.
    /// </summary>
    bool go_back;

    public AudioClip bombAS;
    public AudioClip dead_AS;
    /// <summary>
    /// Its transform becomes start_pos in Start, so start_pos and start_pos1 name the same object.
    /// </summary>
    public GameObject start_pos1;
    public AudioSource AS2;

    public AudioClip prizem;
    public AudioClip gradAS;
    public AudioClip scolzAS;
    public AudioClip jumpAS;
    public AudioClip sadica;
    public AudioClip golos;
    public AudioClip hodba;
    public AudioClip shot;
    public AudioSource AS3;


    langSystem lng = new langSystem();

    void Start()
    {
        ini();
        start_pos = start_pos1.transform;

        // Finds the player by object name; if no object has that name, GetComponent on null
        // throws.
        player_obj = GameObject.Find("player(Clone)"); pl = player_obj.GetComponent<player>(); player = player_obj.GetComponent<Transform>();
        lng.LangLoad();
        // Replaces the inspector value of text with the localized line at index 4.
        text = lng.lng.boss_dialog[4];
    }

    bool life = true;

    // Update is called once per frame
    void Update()
    {

        // Horizontal window of 40 units: a boss at x = 100 triggers for a player with x between 80
        // and 120, with no vertical check.
        if (player.transform.position.x > this.transform.position.x - 20 && player.transform.position.x < this.transform.position.x + 20 && !opened_dialog && !fight)
        {
            if (!opened_dialog)
            {
                anim.Play("start");
                // funk is called by name after 9.2 seconds, which is what ends dialog_true.
                Invoke("funk", 9.2f);
                opened_dialog = true;
            }
            dron();
            pl.dialog = true;
            dialog_true = true;
            cam.boss = true;
        }


        if ((Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.F24)))
        {
            // Needs funk to have finished (dialog_true false) and the boss camera mode set by the
            // proximity block.
            if (!dialog_true && !fight && cam.boss)
            {
                slider = true;
                destroy_dialog();
                pl.dialog = false;
                attak1 = true;
                fight = true;
                // Anchors the walk end and the landing height to where the boss stands when the
                // fight begins.
                pos1.transform.position = new Vector2(transform.position.x, transform.position.y);
                start_pos.transform.position = transform.position;
            }
        }

        if (fight && life)
        {
            // A hit while the tint is already on leaves the count running, so the tint clears 5
            // frames after the first hit.
            if (damage_tiimer) { damage_timer++; ReciveDamage(); }
            if (damage_timer == 5) { Recive(); damage_tiimer = false; damage_timer = 0; }

            // Clearing attak1_collwo here is what lets phase 0 fire a new volley of three after
            // every pause.
            if (stay) 
            { 
                stay_timer++; 
                anim.Play("idle1"); 
                attak1_collwo = 0;
            }
            // Counted in frames, so the 140-frame pause lasts longer in real time at lower frame
            // rates.
            if (stay_timer >= 140) { stay = false; stay_timer = 0; }


            // Replayed each frame until Shoot1 has fired all three missiles; the third shot also
            // moves the phase on.
            if (number_attack == 0 && !stay && attak1_collwo < 3)
            {
                anim.Play("Shoot1");
            }


            if (number_attack == 1 && !stay && !started)
            {
                anim.Play("Shoot2");
                started = true;
            }


            if(number_attack == 2 && !stay)
            {
                anim.Play("jump1");
                // Raises the boss by 1 unit once, on the first frame of the jump phase.
                if (!started) { transform.position = new Vector2(transform.position.x, transform.position.y + 1); started = true; }

            }


            if(number_attack == 3 && !stay)
            {
                if (!started) { anim.Play("walk1"); started = true; AS.PlayOneShot(hodba); }
                // flipX true means the boss walks left at 6 units per second toward pos2;
                // otherwise it walks right toward pos1.
                if(spriteRenderer.flipX && transform.position.x > pos2.position.x) { rb.velocity = new Vector2(-6, 0); }
                if (!spriteRenderer.flipX && transform.position.x < pos1.position.x) { rb.velocity = new Vector2(6, 0); }
                // On arrival the boss stops, turns around, pauses and restarts at phase 0. With
                // pos2.x = 10, a boss at 20 stops once x is 10 or less.
                if(spriteRenderer.flipX && transform.position.x <= pos2.position.x) 
                {
                    rb.velocity = new Vector2(0, 0);
                    stay = true;
                    started = false;
                    number_attack = 0;
                    spriteRenderer.flipX = false;
                }
                if (!spriteRenderer.flipX && transform.position.x >= pos1.position.x) 
                {
                    rb.velocity = new Vector2(0, 0);
                   stay = true;
                    started = false;
                    number_attack = 0;
                    spriteRenderer.flipX = true;

                }
            }

            // Checked only inside the fight block, so hp changes have no effect before the fight
            // starts. Clearing life stops all fight logic on later frames.
            if (hp <= 0 && life)
            {
                dead(dead_AS);
                AS2.Play();
                gameObject.tag = "Untagged";
                life = false;
                Recive();
            }

        }

        // Random.Range with ints excludes the maximum, so the offsets are whole numbers from -3 to
        // 2 on x and from -1 to 2 on y.
        boom_pos.transform.position = new Vector2(transform.position.x + UnityEngine.Random.Range(-3, 3), transform.position.y + UnityEngine.Random.Range(-1, 3));

    }




    void OnTriggerEnter2D(Collider2D collision)
    {
        // Bullets count only during the fight; before that they hit without effect.
        if (collision.gameObject.tag == "bullet" && fight)
        {

            Instantiate(krov, collision.transform.position, Quaternion.identity);
            damage_tiimer = true;

            hp -= 1;
        }

        if(collision.gameObject.tag == "platform" && number_attack == 2)
        {

            // Plays only on a landing that comes before any jump of the current pass has been
            // counted.
            if(attak3_collwo == 0)
            {
                AS3.Play();
            }

            // Snaps to ground height and stops gravity, so the boss stays put until jump applies
            // the next impulse.
            transform.position = new Vector2(transform.position.x, start_pos1.transform.position.y);
            rb.gravityScale = 0;
            rb.velocity = new Vector2(0, 0);
            main_cam.GetComponent<Animator>().Play("shake");


            // The landing after the third jump has attak3_collwo at 3, so it spawns no grad.
            if(attak3_collwo <= 2)
            {
                Instantiate(grad, grad_pos.position, transform.rotation);
            }
        }





        // The damaged flag limits contact damage to 1 hp per entry; OnTriggerExit2D clears it.
        if (collision.gameObject.tag == "Player" && !collision.gameObject.GetComponent<player>().damaged) { collision.gameObject.GetComponent<player>().hp -= 1; collision.gameObject.GetComponent<player>().damaged = true; }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // Mirrors the trigger landing for solid contact: gravity off and velocity zeroed.
        if (collision.gameObject.tag == "platform" && number_attack == 2)
        {

            rb.gravityScale = 0;
            rb.velocity = new Vector2(0, 0);
        }
    }


    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player") { collision.gameObject.GetComponent<player>().damaged = false; }
    }



    void Shoot1() //моментачальный выстрел. стреляет 3 раза
    {
        // The checks run from 2 down to 0, so each call fires exactly one missile. In ascending
        // order, the increment would make the next check match in the same call. Shots go at 150,
        // 135, then 100 degrees, mirrored by a 180 degree y turn when the boss faces right.
        if(attak1_collwo <= 2) 
        {
            if (spriteRenderer.flipX)
            {
                // The third shot also ends phase 0 and starts the pause.
                if (attak1_collwo == 2) { attak1_collwo++; Instantiate(missle, new Vector2(transform.position.x - 2.5f, transform.position.y + 1.5f), Quaternion.Euler(0f, 0f, 100)); number_attack++; stay = true; }
                if (attak1_collwo == 1) { attak1_collwo++; Instantiate(missle, new Vector2(transform.position.x - 2.5f, transform.position.y + 1.5f), Quaternion.Euler(0f, 0f, 135)); }
                if (attak1_collwo == 0) { attak1_collwo++; Instantiate(missle, new Vector2(transform.position.x - 2.5f, transform.position.y + 1.5f), Quaternion.Euler(0f, 0f, 150)); }
            }
            else
            {
                if (attak1_collwo == 2) { attak1_collwo++; Instantiate(missle, new Vector2(transform.position.x + 2.5f, transform.position.y + 1.5f), Quaternion.Euler(0f, 180, 100f)); number_attack++; stay = true; }
                if (attak1_collwo == 1) { attak1_collwo++; Instantiate(missle, new Vector2(transform.position.x + 2.5f, transform.position.y + 1.5f), Quaternion.Euler(0f, 180, 135f)); }
                if (attak1_collwo == 0) { attak1_collwo++; Instantiate(missle, new Vector2(transform.position.x + 2.5f, transform.position.y + 1.5f), Quaternion.Euler(0f, 180, 150f)); }
            }

            AS.PlayOneShot(bombAS);
        }
    }


    /// <summary>
    /// Spawns one shot2 in front of the boss on the side it faces, 1.5 units out and 0.8 up.
    /// </summary>
    void shot22()
    {
        if(spriteRenderer.flipX)
        {
            Instantiate(shot2, new Vector2(transform.position.x - 1.5f, transform.position.y + 0.8f), Quaternion.Euler(180, 0f, -150));
        }
        if(!spriteRenderer.flipX)
        {
            Instantiate(shot2, new Vector2(transform.position.x + 1.5f, transform.position.y + 0.8f), Quaternion.Euler(180f, 180, -150f));
        }

        AS.PlayOneShot(shot);
    }

    /// <summary>
    /// Ends phase 1: moves to the jump phase, returns to idle and clears started for the next
    /// phase.
    /// </summary>
    void shot2_end()
    {
       number_attack++;
       anim.Play("idle1");
       stay = true;
       started = false;
    }



    /// <summary>
    /// Adds at most three jumps per direction. Vertical speed is zeroed first so the upward push
    /// does not mix with any fall in progress. Gravity goes to 3 in the air and back to 0 on
    /// landing.
    /// </summary>
    void jump()
    {
        if(attak3_collwo <= 2)
        {
            AS.PlayOneShot(jumpAS);

            rb.velocity = new Vector2(rb.velocity.x, 0);

            if (spriteRenderer.flipX) { rb.AddForce(Vector2.up * 670); rb.AddForce(Vector2.left * 300); }
            else { rb.AddForce(Vector2.up * 670); rb.AddForce(Vector2.right * 300); }

            rb.gravityScale = 3;

            attak3_collwo++;
        }
    }


    void jump_end()
    {


        // After the third outward jump, the boss turns, resets the count and switches to the
        // return leg of three jumps.
        if (attak3_collwo > 2 && !go_back)
        {
            if (!spriteRenderer.flipX) { spriteRenderer.flipX = true; attak3_collwo = 0; }
            else { spriteRenderer.flipX = false; attak3_collwo = 0; }

            go_back = true;


            transform.position = new Vector2(transform.position.x, start_pos.transform.position.y);

        }


        // After the third return jump, the boss turns again, snaps to ground height, pauses and
        // moves on to the walk phase.
        if (attak3_collwo > 2 && go_back)
        {

            if (!spriteRenderer.flipX) { spriteRenderer.flipX = true; attak3_collwo = 0; }
            else { spriteRenderer.flipX = false; attak3_collwo = 0; }
    

            transform.position = new Vector2(transform.position.x, transform.position.y - 1);


            started = false;
            stay = true;
            attak3_collwo = 0;
            number_attack++;
            transform.position = new Vector2(transform.position.x, start_pos.transform.position.y);
            go_back = false;

        }
    }


    void ReciveDamage()
    {
        spriteRenderer.color = new Color(1f, 0f, 0f, 1f);
    }
    /// <summary>
    /// Clears the red hit tint set by ReciveDamage.
    /// </summary>
    void Recive()
    {
        spriteRenderer.color = new Color(100, 100, 100, 100);
    }

    /// <summary>
    /// Marks the vorota component as needed, then removes the boss.
    /// </summary>
    void next_lvl()
    {
        vor.GetComponent <vorota>().need = true;
        Destroy(gameObject);
    }

    public void boom_anim()
    {
        Instantiate(boom, boom_pos.transform.position,transform.rotation);
    }


    /// <summary>
    /// Ends the intro: destroys two objects, places the dialog prefab under the UI canvas and shows
    /// text. Clearing dialog_true lets Space start the fight.
    /// </summary>
    public void funk()
    {
        anim.Play("idle1");
        Destroy(this.destroy);
        Destroy(destroy1);

        Instantiate(this.dialog, position.position, transform.rotation, UI.transform);

        opened_dialog = true;

        rb.velocity = new Vector2(0, 0);

        dialog(text);
        dialog_true = false;
        opened_dialog = true;
    }

    /// <summary>
    /// These four methods each play one clip once on AS.
    /// </summary>
    void prizemAS()
    {
        AS.PlayOneShot(prizem);
    }

    public void golosAS()
    {
        AS.PlayOneShot(golos);
    }

    public void sadicaAS()
    {
        AS.PlayOneShot(sadica);
    }

    public void scolzASS()
    {
        AS.PlayOneShot(scolzAS);
    }



}
