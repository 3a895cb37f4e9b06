/*
 * A final boss built on boss_class. Update runs the approach trigger, the intro dialog, the ram
 * movement and the death sequence, while FixedUpdate runs the hit flash, the idle phases and the
 * start of the next attack. The fight cycles number_attack from 0 to 3: a five-shot volley, a
 * laser, a drop with ground waves, then a side teleport, drop and ram that resets the count to 0.
 * The public methods attack1_shoot, shot_end, teleport, lasers, prizem and taran each advance one
 * step when called, and an idle phase (stay) separates attacks. After every second finished ram,
 * the next idle moves the arena to the next glava position.
 */
using UnityEngine;
using UnityEngine.UI;
public class boss_final : boss_class
{
    public GameObject mainCam;
    public Animator cameraAnim;

    //-------------------------
    //damage;

    public GameObject krov;

    //--------------------------
    //teleport

    public Transform cam_pos;
    public Transform glava1POS;
    public Transform glava2POS;
    public Transform glava3POS;

    public Transform glava1POS1;
    public Transform glava2POS1;
    public Transform glava3POS1;

    public float numberGlava;

    //---------------------------
    //taran

    public float scicles;
    public Animator dark;

    public GameObject slafe;

    public Transform taranPos1;
    public Transform taranPos2;

    //-------------------------
    //pad

    public GameObject bomb1;

    public Transform start_pos;
    public Transform start_pos1;

    //--------------------------
    //udar

    public GameObject wave;
    public GameObject wave1;
    public Transform wave_pos;
    public Transform wave_pos1;

    //-------------------------------
    //laser

    public GameObject laser;
    public Transform attack2_pos;

    //-------------------------------
    //patron

    public Transform attack1_pos;
    public Transform attack1_pos1;
    public GameObject missle;

    //-------------------------------
    //vspom

    public bool ok = true;

    private bool attack1;
    private bool attack2;

    private int attack2_timer;

    public int hp;

    bool pojav;
    int timer_pojav;

    //---------------------------------
    //ui
    public Image img;
    public Canvas UI;
    public Transform dialog_pos;
    public GameObject dialog_ob;
    public string text;

    private Text dialog_text;
    private GameObject dialog_obj;

    public Transform fight_pos;

    bool opened_dialog;
    private bool dialog;
    public bool slider;
    public bool fight;
       
    public bool stay;
    public int stay_timer;

    public int number_attack;
    public int attack1_collwo;
    public bool life = true;

    private int damage_timer;
    private bool damage_tiimer;

    public AudioClip dead_as;

    private GameObject player;

    private void Start()
    {
        lng.LangLoad();

        // boss_final declares its own private AS, which hides boss_class.AS. This line fills the
        // derived field, and ini below fills the base one that boss_class.dead uses.
        AS = GetComponent<AudioSource>();
        cam = GameObject.Find("camera");

        ini();

        // start_pos moves to 3 units above the boss's spawn point, and teleport later uses it as
        // one of the two sides in attack 3.
        start_pos.transform.position = new Vector2(transform.position.x, transform.position.y + 3);
        //------------------------------

       this.player = GameObject.Find("player(Clone)");

        // Achievements are optional: steam stays null when no SteamWork object exists, and each
        // use checks steamGO first.
        steamGO = GameObject.Find("SteamWork");
        if(steamGO != null)
        {
            steam = steamGO.GetComponent<steamAchiv>();
        }
    }


    void Update()
    {
        if(life == true)
        {
            // The encounter starts once the player's x is within 7 units left of the boss or
            // anywhere to its right. ok must be false for this to run, and setting it true here
            // keeps it to one run.
            if (this.player.transform.position.x >= transform.position.x - 7 && ok == false)
            {
                mainCam.GetComponent<AudioSource>().Stop();

                anim.Play("start");

                this.player.GetComponent<player>().dialog = true;

                ok = true;

                GameObject.Find("camera").GetComponent<camera>().boss2 = true;
            }

            //............................................
            if (this.dialog == false && ok == true && fight == false)
            {
                // This runs once after the intro. this.dialog is the bool field, not the inherited
                // dialog method, and setting it true stops the box being created again.
                Instantiate(dialog_ob, dialog_pos.position, transform.rotation, UI.transform);

                pojav = false;
                timer_pojav = 0;

                this.dialog = true;
            }

            //.......................................
            if (this.dialog == true)
            {
                // The text is rewritten every frame while the box is open, through
                // boss_class.dialog, which looks up dialog(Clone) by name.
                dialog(lng.lng.boss_dialog[6]);
            }

            if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // Confirming the dialog starts the fight. stay begins the first idle, after which
                // FixedUpdate launches attack 0, and fight lets bullets do damage in
                // OnTriggerEnter2D.
                if (this.dialog == true && fight == false)
                {
                    this.dialog = false;
                    stay = true;
                    slider = true;
                    fight = true;

                    attack1 = true;

                    this.player.GetComponent<player>().dialog = false;

                    destroy_dialog();
                }
            }
        }

        if(taranBool == true)
        {
            // slafe is checked before it is switched on, so begAS plays only on the frame it turns
            // on, once per ram.
            if (slafe.active == false)
            {
                AS.PlayOneShot(begAS);
            }
            slafe.active = true;

            // The boss is tagged as a damage zone while ramming, and starting the next attack
            // restores destroy_bull.
            gameObject.tag = "damage_zone";

            // A ram runs to one edge, turns, and runs back. With flipX false the boss moves left
            // and turns at taranPos1. Once flipped, the else branch handles it until it passes
            // taranPos2.
            if (spriteRenderer.flipX == false)
            {
                // The end check comes before the turn check in each branch. Otherwise the
                // taranBack set by a turn would be seen on the same frame and end the ram at the
                // turning point.
                if(transform.position.x <= taranPos1.transform.position.x && taranBack == true)
                {
                    // scicles counts finished rams. On the second, the darkness animation starts,
                    // and the idle that follows lasts longer and teleports.
                    scicles++;

                    if(scicles >= 2)
                    {
                        dark.Play("darkGO");
                    }

                    taranBack = false;
                    stay = true;
                    anim.Play("run3");
                    taranBool = false;
                    number_attack = 0;
                    rb.velocity = new Vector2(0, 0);
                    spriteRenderer.flipX = true;

                    taranBack = false;
                    slafe.active = false;
                }

                if(transform.position.x <= taranPos1.transform.position.x && taranBack == false)
                {
                    taranBack = true;
                    // Turning reverses the horizontal speed, from -18 to 18 for a ram that taran
                    // started leftward.
                    rb.velocity = new Vector2(rb.velocity.x * -1, 0);
                    spriteRenderer.flipX = true;     
                }
            }
            else
            {
                slafe.active = true;

                if(transform.position.x >= taranPos2.transform.position.x && taranBack == true)
                {
                    scicles++;

                    if (scicles >= 2)
                    {
                        dark.Play("darkGO");
                    }

                    taranBack = false;
                    stay = true;
                    anim.Play("run3");
                    taranBool = false;
                    number_attack = 0;
                    rb.velocity = new Vector2(0, 0);
                    spriteRenderer.flipX = false;

                    taranBack = false;
                    slafe.active = false;
                }

                if(transform.position.x >= taranPos2.transform.position.x && taranBack == false)
                {
                    rb.velocity = new Vector2(rb.velocity.x * -1, 0);
                    spriteRenderer.flipX = false;

                    taranBack = true;
                }
            }
        }

        //----------------------------------
        if(hp <= 0 && life == true)
        {
            // This runs once on death because life is cleared below. Gravity makes the body fall
            // until a platform trigger stops it, and the death dialog opens with boss_dialog[7].
            cam.GetComponent<camera>().boss2 = false;
            cam.GetComponent<camera>().boss = true;
            rb.gravityScale = 2;
            this.player.GetComponent<player>().dialog = true;
            anim.Play("dead1");

           taranBool = false;

            Instantiate(dialog_ob, dialog_pos.position, transform.rotation, UI.transform);
            dialog(lng.lng.boss_dialog[7]);

            rb.velocity = new Vector2(0, 0);

            life = false;
            if(steamGO != null)
            {
                steam.last_ACH = true;
            }
            //-----------------------------
            cam.GetComponent<camera>().boss_point.transform.position = transform.position;
        }
        ///----------------------------------------
        if (life == false)
        {
            // Only Space closes the death dialog, while the intro also accepts KeypadEnter. After
            // that, deads keeps the camera shake playing every frame.
            if (Input.GetKeyDown(KeyCode.Space) && deads == false)
            {
                anim.Play("dead");
                AS.PlayOneShot(dead_as);

                destroy_dialog();
                deads = true;
            }
            if (deads == true)
            {
                cameraAnim.Play("mini_shake");
            }
        }
    }

    //---------------------------
    //attack1_boos

    private void FixedUpdate()
    {
        if(life == true)
        {
            // Hit flash: on each tick while damage_tiimer is set, the sprite is tinted red and
            // damage_timer counts up, and on tick 5 the colour is reset. A new hit during the
            // flash does not restart the count.
            if (damage_tiimer == true)
            {
                damage_timer++;
                ReciveDamage();
            }
            if (damage_timer == 5)
            {
                Recive();
                damage_tiimer = false;
                damage_timer = 0;
            }

            if (stay == true)
            {
                // Every third idle phase (scicles >= 2) teleports player, boss parent and camera
                // at tick 60. numberGlava cycles 0, 1, 2, 0; the checks are chained with else so a
                // value changed in one block is not handled again by a later block in the same tick.
                if(stay_timer == 60 && scicles >= 2)
                {
                    if(numberGlava == 2)
                    {
                        this.player.transform.position = new Vector2(glava3POS1.transform.position.x, glava3POS1.transform.position.y);
                        transform.parent.transform.position = new Vector2(glava3POS.transform.position.x, glava3POS.transform.position.y);
                        cam.transform.position = new Vector2(cam_pos.transform.position.x, cam_pos.transform.position.y);
                        numberGlava = 0;
                    }

                    else if(numberGlava == 1)
                    {
                        this.player.transform.position = new Vector2(glava2POS1.transform.position.x, glava2POS1.transform.position.y);
                        transform.parent.transform.position = new Vector2(glava2POS.transform.position.x, glava2POS.transform.position.y);
                        cam.transform.position = new Vector2(cam_pos.transform.position.x, cam_pos.transform.position.y);
                        numberGlava++;
                    }

                    else if(numberGlava == 0)
                    {
                        this.player.transform.position = new Vector2(glava1POS1.transform.position.x, glava1POS1.transform.position.y);
                        transform.parent.transform.position = new Vector2(glava1POS.transform.position.x, glava1POS.transform.position.y);
                        cam.transform.position = new Vector2(cam_pos.transform.position.x, cam_pos.transform.position.y);
                        numberGlava++;
                    }
                }

                // stay_timer is compared before this increment, so the teleport fires on the 61st
                // idle tick.
                stay_timer++;
            }

            // && binds tighter than ||, so an idle ends after 50 ticks normally and after 150
            // following the second ram. The check sits outside the stay block, but stay_timer only
            // grows while stay is set.
            if(stay_timer >= 50 && scicles < 2 || stay_timer >= 150 && scicles >= 2)
            {
                // scicles is reset here so only this one idle is long and rams count again from
                // zero.
                if (scicles >= 2) { scicles = 0; }

                if (number_attack == 0)
                {
                    anim.Play("shoot1");
                }
                if (number_attack == 1)
                {
                    anim.Play("teleport");
                }
                if (number_attack == 2)
                {
                    // The drop attack turns gravity on, and OnTriggerEnter2D zeroes it on landing
                    // and spawns the waves.
                    anim.Play("down");
                    rb.gravityScale = 2;
                }

                if (number_attack == 3)
                {
                    anim.Play("teleport");
                }

                gameObject.tag = "destroy_bull";


                attack1 = true;

                // Leaving idle resets the timer, and each attack path sets stay again when it
                // finishes.
                stay = false;
                stay_timer = 0;

                taranBack = false;
            }

            // lasers sets attack2. 100 ticks later the laser attack ends with a new idle, and
            // number_attack moves from 1 to 2.
            if (attack2 == true)
            {
                attack2_timer++;
            }

            if (attack2_timer >= 100)
            {
                stay = true;
                number_attack++;
                attack2 = false;
                attack2_timer = 0;
            }
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        // This also catches a dead boss already overlapping a platform, where Enter would not fire
        // again.
        if (collision.gameObject.tag == "platform" && life == false)
        {
            rb.velocity = new Vector2(0, 0);
            rb.gravityScale = 0;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Bullets only hurt after the intro dialog sets fight. Each hit lowers hp by one and
        // starts the flash in FixedUpdate.
        if (collision.gameObject.tag == "bullet" && fight == true)
        {
            Instantiate(krov, collision.transform.position, transform.rotation);

            hp--;
            damage_tiimer = true;
        }

        if(collision.gameObject.tag == "platform" && life == false)
        {
            rb.velocity = new Vector2(0, 0);
            rb.gravityScale = 0;
        }

        // Landing from the drop attack spawns both waves, one at each position, and prizem, when
        // called, then moves number_attack from 2 to 3.
        if (collision.gameObject.tag == "platform" && number_attack == 2 && life == true)
        {
            rb.velocity = new Vector2(0, 0);
            rb.gravityScale = 0;

            Instantiate(wave, wave_pos.position, transform.rotation);
            Instantiate(wave1, wave_pos1.position, transform.rotation);
            GameObject.Find("Main Camera").GetComponent<Animator>().Play("big_shake");

            anim.Play("prizem");

            AS.PlayOneShot(prizemAS);
        }

        if (collision.gameObject.tag == "platform" && number_attack == 3 && life == true)
        {
            rb.velocity = new Vector2(0, 0);
            rb.gravityScale = 0;

            // In attack 3 only one wave spawns, chosen by facing, and the ram is queued one second
            // later.
            if(spriteRenderer.flipX == false)
            {
                Instantiate(wave1, wave_pos1.position, transform.rotation);
            }
            else
            {
                Instantiate(wave, wave_pos.position, transform.rotation);
            }
            
            GameObject.Find("Main Camera").GetComponent<Animator>().Play("big_shake");

            anim.Play("prizem");

            // ok3 stops repeated platform entries from queuing more than one taran before it runs,
            // and taran clears it.
            if(ok3 == false)
            {
                Invoke("taran", 1);
                ok3 = true;
            }

            AS.PlayOneShot(prizemAS);
        }
    }

    //--------------------------------
    //attack_boss2

    public void attack1_shoot()
    {
        // Shots are missiles while numberGlava is 0 or 1 and bomb1 at 2. Each spawn counts toward
        // the five that shot_end waits for. attack1_pos is used when flipX is false and
        // attack1_pos1 otherwise.
        if(numberGlava == 0 || numberGlava == 1)
            {
            AS.PlayOneShot(shotAS);
            if (spriteRenderer.flipX == false)
            {
                Instantiate(missle, attack1_pos.position, new Quaternion(0, 0, 180, 0));
                attack1_collwo++;
            }
            else
            {
                Instantiate(missle, attack1_pos1.position, new Quaternion(0, 0, 0, 0));
                attack1_collwo++;
            }
        }
        else
        {
            if (spriteRenderer.flipX == false)
            {
                Instantiate(bomb1, attack1_pos.position, new Quaternion(0, 0, 180, 0));
                attack1_collwo++;
            }
            else
            {
                Instantiate(bomb1, attack1_pos1.position, new Quaternion(0, 0, 0, 0));
                attack1_collwo++;
            }
        }
        
    }

    public void shot_end()
    {
        // Nothing happens until five shots have been counted, so this can be called after every
        // shot. The fifth shot ends attack 0 with an idle and number_attack 1.
        if (attack1_collwo >= 5)
        {
            anim.Play("idle1");
            stay = true;
            number_attack++;
            attack1_collwo = 0;
            attack1 = false;
        }
    }

    public void teleport()
    {
        // Attack 1 moves the boss to the laser position. Attack 3 alternates sides through right:
        // the first time right is false, so the boss goes to start_pos1's x and flips, and the
        // next time it goes to start_pos. flipX later decides the ram direction.
        if(number_attack != 3)
        {
            transform.position = new Vector2(attack2_pos.transform.position.x, attack2_pos.transform.position.y);
        }
        else
        {
            if (right == true)
            {
                transform.position = new Vector2(start_pos.transform.position.x, start_pos.transform.position.y);
                spriteRenderer.flipX = false;
                right = false;

                attack1_pos.transform.rotation = new Quaternion(0, 0, 180, 0);
                attack1_pos1.transform.rotation = new Quaternion(0, 0, 180, 0);
            }
            else
            {
                transform.position = new Vector2(start_pos1.transform.position.x, start_pos.transform.position.y);
                spriteRenderer.flipX = true;
                right = true;

                attack1_pos.transform.rotation = new Quaternion(0, 0, 0, 0);
                attack1_pos1.transform.rotation = new Quaternion(0, 0, 0, 0);
            }
        }
    }

    public void lasers()
    {
        // In attack 3 no laser fires. The boss drops instead, and its landing queues the ram.
        if(number_attack != 3)
        {
            AS.PlayOneShot(laserAS);
            Instantiate(laser, attack2_pos.transform.position ,transform.rotation);
            attack2 = true;
        }
        else
        {
            anim.Play("down");
            rb.gravityScale = 2;
        }
       
    }

    //----------------------------
    //damage

    private void ReciveDamage()
    {
        spriteRenderer.color = new Color(1f, 0, 0, 1);
    }
    private void Recive()
    {
        spriteRenderer.color = new Color(100, 100, 100, 100);
    }

    public void prizem()
    {
        // Attack 3's landing is left to the ram, which resets number_attack to 0 itself.
        if (number_attack != 3)
        {
            stay = true;
            number_attack++;
        }
    }

    public void next_lvl()
    {
        // Sets need on the Vorota object's vorota component before the boss is removed.
        GameObject.Find("Vorota").GetComponent<vorota>().need = true;

        Destroy(gameObject);
    }

    //-------------------------------------
    bool ok3;

    public void taran()
    {
        ok3 = false;
        taranBool = true;

        anim.Play("run1");

        // With flipX false the boss runs left at 18 units per second, and when flipped it runs
        // right. Vertical speed is kept.
        if(spriteRenderer.flipX == false)
        {
            rb.velocity = new Vector2(-18, rb.velocity.y);
        }
        else
        {
            rb.velocity = new Vector2(18, rb.velocity.y);
        }
    }

    private langSystem lng = new langSystem();

    //------------------------------------------
    //AS;

    public AudioClip begAS;
    public AudioClip laserAS;
    public AudioClip shotAS;
    public AudioClip prizemAS;
    public AudioClip teleportAS;


    public void teleport_AS()
    {
        AS.PlayOneShot(teleportAS);
    }

    private bool right;

    public bool taranBack;

    private bool taranBool;

    //------------
    private AudioSource AS;

    private GameObject cam;

    //STEAMACHIV;

    GameObject steamGO;
    steamAchiv steam;


    bool deads;
}
