/*
 * Runs a burrowing boss fight from FixedUpdate plus a chain of animation-end methods that hand
 * control from clip to clip. When the player comes within 10 units, the boss plays its emerge clip
 * and opens a dialog. Space or joystick button 3 starts the fight once the emerge and drill-off
 * clips have finished. The fight loops through three underground hops between pos1 to pos3, a run
 * across the arena that drops bombs, and a laser; attack1_collwo counts hops, while go1 to go3 and
 * go_back choose where the next clip leaves the boss. right is toggled when a hop sequence ends
 * and mirrors both the hop order and the run direction. Each bullet entering the trigger costs one
 * hp.
 */
using UnityEngine;
using UnityEngine.UI;
public class boss2 : boss_class
{
    public GameObject krov;

    //прочее
    public float speed = 3f;
    public GameObject bomb;
    private int bombTimer;
    private bool bombT = false;

    public GameObject vor;
    public Rigidbody2D graz;
    public Transform graz_pos;

    public Transform fight_point, pos1, pos2, pos3, point_of_end_run, pos_start, pos_start1;

    public camera cam;

    /// <summary>
    /// Each bullet takes one point, so this default needs 700 hits.
    /// </summary>
    public int hp = 700;

    //диалог
    public Rigidbody2D dialog;
    public Transform position;
    public Text dialog_text;
    public string text;
    private bool opened_dialog = false;
    public Canvas UI;
    public GameObject dialog_obj;
    public bool dialog_true = false;
    public bool anim_dialog = false;
    /// <summary>
    /// Set when the emerge clip ends in vilazet_konec; together with vilez it gates the start of
    /// the fight.
    /// </summary>
    public bool createdd = false;

    

    public bool go_back = false;
    public int number_attack;

    public bool fight = false;

    public bool attak1;
    private bool go_player = false;
    public bool right = false;
    private bool hit = false;
    public bool go1, go2, go3;
    /// <summary>
    /// Hops made in the current pass; each consumed go flag adds one. At 3, attack 1 hands over to
    /// attack 2. When an emerge ends during attack 2 with a count above 3, attack 3 begins and the
    /// count resets to 0.
    /// </summary>
    public int attack1_collwo;

    public bool attack2, run;

    public bool attack3;
    public Rigidbody2D laser, plat;
    public Transform plat_pos;
    public bool created;
    public Transform laser_pos;

    private bool life = true;

    private GameObject player_obj;
    private Transform player;
    private player pl;

    public int damage_timer;
    public bool damage_tiimer = false;

    public AudioClip run_as, prizem, bur, laser_as, dead_as;

    public bool slider = false;
    public Rigidbody2D boom;
    public Transform pos_boom;

    public GameObject sl;
    public AudioSource AS2;
    public AudioClip bombAS;

    /// <summary>
    /// Set by sverlo_off_konec before the fight, once the drill-off clip has ended.
    /// </summary>
    bool vilez = false;
    bool space;
    langSystem lng = new langSystem();
    /// <summary>
    /// A separate base-class instance, used only for the dialog text call.
    /// </summary>
    boss_class bossClass = new boss_class();
    public Transform startPos;
    private void Start()
    {
        lng.LangLoad();
        text = lng.lng.boss_dialog[1];
        ini();
        anim.Play("zero");
        pos_boom.transform.position = transform.position;
        // Looks the player up by its spawned clone name; if no object has that name, the next line
        // throws.
        player_obj = GameObject.Find("player(Clone)");
        pl = player_obj.GetComponent<player>();
        player = player_obj.GetComponent<Transform>();
    }

    private void Update()
    {
        // The press is read every frame and kept for the next physics step, for frames that have none.
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.JoystickButton3)) space = true;
    }

    private void FixedUpdate()
    {
        // Copies the boss's local x into graz_pos and keeps graz_pos's own y and z, so Graz spawns
        // in line with the boss wherever it has hopped.
        graz_pos.transform.localPosition = new Vector3(transform.localPosition.x,graz_pos.transform.localPosition.y,graz_pos.transform.localPosition.z);
        // The explosion anchor is re-rolled every step, up to 2.5 units to either side and from
        // 0.5 below to 2 above the boss.
        pos_boom.transform.position = new Vector2(transform.position.x + Random.Range(-2.5f, 2.5f), transform.position.y+Random.Range(-0.5f,2));
        // Fires while the player is within 10 units horizontally and no dialog has opened yet.
        if (((player.transform.position.x > (transform.position.x - 10)) && (player.transform.position.x < (transform.position.x + 10))) && (opened_dialog == false))
        {
            dialog_true = true;
            cam.boss = true;
        }

        if (dialog_true == true && fight == false && opened_dialog == false)
        {
            anim.Play("Boss2-Vilaziet");
            pl.dialog = true;
            anim_dialog = true;
        }

        // Both flags become true in the same step the emerge clip starts, so the dialog box is
        // created at once; it is createdd and vilez, not this block, that delay the fight.
        if (dialog_true == true && anim_dialog == true)
        {
            if (opened_dialog == false)
            {
                Instantiate(dialog, position.position, transform.rotation, UI.transform);
                slider = true;
                opened_dialog = true;
                rb.velocity = new Vector2(0f, 0f);
                dron();
            }
            bossClass.dialog(text);
            dialog_true = false;
        }



        // Accepts a press seen this step or one latched by Update. createdd and vilez make it wait
        // until both the emerge clip and the drill-off clip have ended.
        if ((Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.JoystickButton3) || space) && dialog_true == false && fight == false && createdd==true && vilez==true)
        {
            fight = true;
            Destroy(GameObject.Find("dialog(Clone)"));
            pl.dialog = false;
            attak1 = true;
            go1 = true;
        }
        // The latch is cleared on every physics step, used or not, so a press made before the
        // gates open is dropped.
        space = false;

        if (fight && life)
        {
            // The damage flash runs only during the live fight: five steps red, then the normal
            // tint.
            if (damage_tiimer == true)
            {
                damage_timer++;
                ReciveDamage();
            }
            if (damage_timer == 5)
            {
                Recive();
                damage_timer = 0;
                damage_tiimer = false;
            }
            //атака1
            if (attak1 ==true)
            {
               // Dig clip for attack 1; when it ends, glubina_konec performs the hop.
               if(go1 == true)
                {
                    anim.Play("Boss2-Glubina");
                }
            }

            // атака 2 
            if (attack2 == true)
            {
                // Run phase: the boss moves in its facing direction with its whole body tagged as
                // a damage zone, and drops a bomb every 25 steps. The bomb is tilted 70 degrees
                // when running left and 110 degrees when running right.
                if (run == true)
                {
                    anim.Play("Boss2-run");
                    if (right == true)
                    {
                        rb.velocity = new Vector2(speed, rb.velocity.y);
                    }
                    else
                    {
                        rb.velocity = new Vector2(-speed, rb.velocity.y);
                    }
                    gameObject.tag = "damage_zone";

                    if (bombT == false)
                    {
                        if (right == false)
                        {
                            Instantiate(bomb, transform.position, Quaternion.Euler(0, 0, (+70)));
                            AS.PlayOneShot(bombAS);
                        }
                        else
                        {
                            Instantiate(bomb, transform.position, Quaternion.Euler(0, 0, (+110)));
                            AS.PlayOneShot(bombAS);
                        }
                        bombT = true;
                    }
                    if (bombT == true)
                    {
                        bombTimer++;
                    }

                    if (bombTimer >= 25)
                    {
                        bombT = false;
                        bombTimer = 0;
                    }
                }
                // Stop test: a run to the left ends at point_of_end_run's x, and a run to the
                // right ends at pos_start's x. The boss then digs in with go1 and go_back set, so
                // glubina_konec moves it to the start point on its current side.
                if (right == false)
                {
                    if (transform.position.x <= (point_of_end_run.transform.position.x))
                    {
                        go1 = true;
                        run = false;
                        rb.velocity = new Vector2(0, rb.velocity.y);
                        anim.Play("Boss2-Glubina");
                        go_back = true;
                    }
                }
                else
                {
                    if (transform.position.x  >= (pos_start.transform.position.x))
                    {
                        go1 = true;
                        run = false;
                        rb.velocity = new Vector2(0, rb.velocity.y);
                        anim.Play("Boss2-Glubina");
                        go_back = true;
                    }
                }
            }

            // атака 3

            if (attack3 == true)
            {
                // The laser is spawned once per attack 3, aimed by turning laser_pos 90 degrees
                // clockwise from the boss's z rotation. After that, laser_pos's z rotation is held
                // at 0.
                if (created == false)
                {
                    if (right == false)
                    {
                        laser_pos.transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z - 90f);            
                    }
                    else
                    {
                        laser_pos.transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z - 90f);
                    }
                    Instantiate(laser, laser_pos.position, laser_pos.transform.rotation);
                    created = true;
                }
                if(created == true)
                {
                    laser_pos.transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z*0);
                }
            }
        }
        // Runs once on death: the boss snaps to startPos, plays its death clip, stops and loops
        // the main source, plays the death sound on AS2, starts the slide animation, stops moving
        // and clears any red tint.
        if (hp <= 0 && life == true)
        {
            b();
            anim.Play("dead");
            AS.Stop();
            AS.loop = true;
            AS2.PlayOneShot(dead_as);
            life = false;
            sl.GetComponent<Animator>().Play("go_top");
            rb.velocity = new Vector2(0f, 0f);
            Recive();

        }
        if (life == false)
        {
            GameObject.Find("Main Camera").GetComponent<Animator>().Play("end_shake");
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only bullets that hit during the fight count. Each spawns a blood effect at the bullet,
        // costs one hp and starts the flash.
        if (collision.gameObject.tag == "bullet" && fight == true)
        {
            Instantiate(krov, collision.transform.position, Quaternion.identity);
            hp--;
            damage_tiimer = true;
        }
    }

    /// <summary>
    /// Tags the whole boss as a damage zone; the run phase also sets this tag on each step.
    /// </summary>
    public void hit1()
    {
        gameObject.tag = "damage_zone";
    }

    /// <summary>
    /// End of the emerge clip. Besides marking the boss as emerged and starting the drill-off clip,
    /// it chooses the next attack. Attack 3 starts when attack 2 has seen more than three hops:
    /// three hops plus the hop after the run make 4. Attack 1 starts when nothing is active. The
    /// last line returns the boss to the position saved in vilazet_nach, so the net move is back to
    /// that saved point.
    /// </summary>
    public void vilazet_konec()
    {
        createdd = true;
        anim.Play("sverlo_off");
        transform.localPosition = new Vector3(transform.localPosition.x - 1, transform.localPosition.y + 3, transform.localPosition.z);
        if (go_back == true)
        {
            go_back = false;
        }
        if(attack2 == true && attack1_collwo > 3)
        {
            attack3 = true;
            attack2 = false;
            go1 = true;
            attack1_collwo = 0;
        }
        if(attack3==false && attack2==false && attak1==false)
        {
            attak1 = true;
            go1 = true;
            attack1_collwo = 0;
        }
        transform.position = new Vector2(startPos.transform.position.x, startPos.transform.position.y);
    }
    /// <summary>
    /// Start of the emerge clip: it saves the current position for vilazet_konec, plus, b and the
    /// death branch to return to, then sinks the body 3 local units.
    /// </summary>
    public void vilazet_nach()
    {
        startPos.transform.position = transform.position;
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - 3, transform.localPosition.z);
    }


    /// <summary>
    /// End of the dig clip, where the hop itself happens. A pending go flag moves x to pos1, pos2
    /// or pos3, in that order when facing left and reversed when facing right, and adds one to
    /// attack1_collwo. During attack 2 or 3 the boss is then placed at pos_start and emerges.
    /// go_back overrides x with the start point on the current side. During attack 2 a platform is
    /// also spawned first.
    /// </summary>
    public void glubina_konec()
    {
        if (attack2 == true)
        {
            Instantiate(plat, plat_pos.position, Quaternion.identity);
        }
        if (attak1 == false)
        {
            anim.Play("Boss2-Vilaziet");
        }
        else
        {
            anim.Play("boss2-up");
        }

        if (right == false)
        {
            if (go1 == true)
            {
                attack1_collwo++;
                go1 = false;
                transform.localPosition = new Vector3(pos1.transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
            }
            if (go2 == true)
            {
                attack1_collwo++;
                go2 = false;
                transform.localPosition = new Vector3(pos2.transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
            }
            if (go3 == true)
            {
                attack1_collwo++;
                go3 = false;
                transform.localPosition = new Vector3(pos3.transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
            }
        }
        else
        {
            if (go1 == true)
            {
                attack1_collwo++;
                go1 = false;
                transform.localPosition = new Vector3(pos3.transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
            }
            if (go2 == true)
            {
                attack1_collwo++;
                go2 = false;
                transform.localPosition = new Vector3(pos2.transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
            }
            if (go3 == true)
            {
                attack1_collwo++;
                go3 = false;
                transform.localPosition = new Vector3(pos1.transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
            }
        }

        if(attack2 == true || attack3==true)
        {
            transform.localPosition = new Vector3(pos_start.transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
            anim.Play("Boss2-Vilaziet");
        }

        if (go_back == true)
        {
            if(right == true)
            {
                transform.localPosition = new Vector3(pos_start1.transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
            }
            else
            {
                transform.localPosition = new Vector3(pos_start.transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
            }
        }
    }

    /// <summary>
    /// End of the drill-off clip: before the fight it enables the fight-start check, and during
    /// attack 2 it starts the run.
    /// </summary>
    public void sverlo_off_konec()
    {
        if(fight == false)
        {
            vilez = true;
            anim_dialog = true;
        }
        anim.Play("Boss-Idle");
        if(attack2==true)
        {
            run = true;
        }
    }

    /// <summary>
    /// End of the rise clip. For counts up to 3 it sends the boss back down; from 3 on, attack 1
    /// hands over to attack 2 with go_back set. Traced: after hops 1 and 2 the boss only goes down,
    /// while at 3 both happen, so the next down_konec takes the go_back branch.
    /// </summary>
    private void up_konec()
    {
        if (attack1_collwo <= 3)
        {
            anim.Play("boss2-down");
        }
        if (attack1_collwo > 2 && attak1 == true)
        {
            attak1 = false;
            go_back = true;
            go2 = false;
            go3 = false;
            attack2 = true;
        }
    }

    /// <summary>
    /// End of the sink clip. During attack 1 the hop count picks the next target: 0 gives go1, 1
    /// gives go2, 2 gives go3 and 3 gives go_back. The flag is then consumed. A go flag moves x
    /// (mirrored when facing right) and plays the rise clip. go_back plays the emerge clip, swaps
    /// right, moves to the other start point and turns the boss round.
    /// </summary>
    private void down_konec()
    {
        if (attak1 == true && fight==true)
        {
            if (right == false)
            {
                 if(attack1_collwo == 0)
                {
                    go1 = true;
                }
                 if(attack1_collwo == 1)
                {
                    go2 = true;
                }
                 if(attack1_collwo == 2)
                {
                    go3 = true;
                }
                if(attack1_collwo == 3)
                {
                    go_back = true;
                }
            }
            else
            {
                if (attack1_collwo == 0)
                {
                    go1 = true;
                }
                if (attack1_collwo == 1)
                {
                    go2 = true;
                }
                if (attack1_collwo == 2)
                {
                    go3 = true;
                }
                if (attack1_collwo == 3)
                {
                    go_back = true;
                }


            }
        }
        if (right == false)
        {
            if (go1 == true)
            {
                attack1_collwo ++;
                go1 = false;
                transform.localPosition = new Vector3(pos1.transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
                anim.Play("boss2-up");
            }
            if (go2 == true)
            {
                attack1_collwo ++;
                go2 = false;
                transform.localPosition = new Vector3(pos2.transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
                anim.Play("boss2-up");
            }
            if (go3 == true)
            {
                attack1_collwo ++;
                go3 = false;
                transform.localPosition = new Vector3(pos3.transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
                anim.Play("boss2-up");
            }

            if (go_back == true)
            {
                anim.Play("Boss2-Vilaziet");
                if (right == false)
                {
                    right = true;
                    transform.localPosition = new Vector3(pos_start1.transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
                    flip();
                }
                else
                {
                    right = false;
                    transform.localPosition = new Vector3(pos_start.transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
                    flip();
                }

            }
        }
        else
        {
            if (go1 == true)
            {
                attack1_collwo ++;
                go1 = false;
                transform.localPosition = new Vector3(pos3.transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
                anim.Play("boss2-up");
            }
            if (go2 == true)
            {
                attack1_collwo ++;
                go2 = false;
                transform.localPosition = new Vector3(pos2.transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
                anim.Play("boss2-up");
            }
            if (go3 == true)
            {
                attack1_collwo ++;
                go3 = false;
                transform.localPosition = new Vector3(pos1.transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
                anim.Play("boss2-up");
            }


            if (go_back == true)
            {
                anim.Play("Boss2-Vilaziet");
                if (right == false)
                {
                    right = true;
                    transform.localPosition = new Vector3(pos_start1.transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
                    flip();
                }
                else
                {
                    right = false;
                    transform.localPosition = new Vector3(pos_start.transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
                    flip();
                }
            }
        }
    }

    /// <summary>
    /// Lowers the body 1 local unit.
    /// </summary>
    public void a()
    {
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y-1, transform.localPosition.z);
    }

    /// <summary>
    /// Returns the boss to the position saved in vilazet_nach; plus does the same.
    /// </summary>
    public void b()
    {
        transform.position = new Vector2(startPos.transform.position.x, startPos.transform.position.y);
    }

    private void ReciveDamage()
    {
        spriteRenderer.color = new Color(1f, 0f, 0f, 1f);
    }
    private void Recive()
    {
        spriteRenderer.color = new Color(100f, 100f, 100f, 100f);
    }

    /// <summary>
    /// Parameterless overload that removes the boss through the inherited Destroy(Object).
    /// </summary>
    private void Destroy()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Spawns the prefab at graz_pos, which FixedUpdate keeps at the boss's x.
    /// </summary>
    private void Graz()
    {
        Instantiate(graz, graz_pos.position, transform.rotation);
    }

    /// <summary>
    /// Turns the boss half a turn about y, which mirrors the whole object along with its children.
    /// </summary>
    private void flip()
    {
        transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y + 180f, transform.rotation.eulerAngles.z);
    }

    public void run_as_play()
    {
        AS.PlayOneShot(run_as);
    }

    public void prizem_as_play()
    {
        AS.PlayOneShot(prizem);
    }

    public void bur_as_play()
    {
        AS.PlayOneShot(bur);
    }

    /// <summary>
    /// Lowers the body 1.2 local units.
    /// </summary>
    public void minus()
    {
        transform.localPosition = new Vector3(transform.localPosition.x, (transform.localPosition.y - 1.2f), transform.localPosition.z);
    }

    public void plus()
    {
        transform.position = new Vector2(startPos.transform.position.x, startPos.transform.position.y);
    }

    /// <summary>
    /// Sets the gate's need flag and removes the boss.
    /// </summary>
    private void next_lvl()
    {
        vor.GetComponent<vorota>().need = true;
        Destroy(gameObject);
    }
    /// <summary>
    /// Spawns an explosion at the anchor randomised each step in FixedUpdate.
    /// </summary>
    private void boomm()
    {
        Instantiate(boom, pos_boom.position, transform.rotation);
    }

}
