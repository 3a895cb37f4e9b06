/*
 * Coordinates a boss made of a body, a head and two arms, each with its own Animator. When the
 * player passes it, the camera and the player are locked and the entry animation and voice play.
 * After aggre_fight, Space or joystick button 3 starts the fight. The fight cycles on
 * number_attack: 0 is an arm attack counted by collwo_hit from the arms, 1 is a laser, and 2 sets
 * attack3. spawn_bots sets it back to 0. hp is the sum of the parts' hp and the parts lower it
 * when hit. At zero the body fades out.
 */
using UnityEngine;
using UnityEngine.UI;

public class boss3_3 : boss_class
{
    private langSystem lng = new langSystem();
    //MainObject
    public SpriteRenderer teloSpr;
    public GameObject boom;
    public Transform boom_pos;

    //Laser
    public Rigidbody2D laser_rb;
    public Transform laser_pos;

    //Bots
    public Rigidbody2D fly_bots;
    public Transform fly_b_pos;

    //Parts
    public GameObject telo;
    public GameObject head;
    public GameObject ruka;
    public GameObject ruka2;
    //Animators
    private Animator telo_;
    private Animator head_;
    private Animator ruka_;
    private Animator ruka2_;

    //Parts_scr
    private boss3_3_ruka rukaSCR;
    private boss3_3_ruka rukaSCR2;
    private boss3_golova headSCR;

    //Player
    public GameObject player;
    public player pl;
    public camera cam;
    public bool fight;

    //Dialog
    public Rigidbody2D dialog;
    public Transform position;
    public Text dialog_text;
    public string text;
    private bool opened_dialog;
    public Canvas UI;

    public GameObject dialog_obj;
    public bool dialog_true;

    //attack
    public int number_attack;
    public bool attack1;
    public bool attack2;
    private bool life = true;
    public bool attack3;
    private bool agree_fight;
    //idle
    public bool idle_;
    private int idle_timer;
    public bool started;
    public bool started1;

    public int collwo_hit;

    public bool slider;

    public int hp;
    public AudioClip dead_as;

    public AudioClip golos;
    public AudioClip shot;
    void Start()
    {
        telo_ = telo.GetComponent<Animator>();
        ruka_ = ruka.GetComponent<Animator>();
        ruka2_ = ruka2.GetComponent<Animator>();
        head_ = head.GetComponent<Animator>();

        rukaSCR = ruka.GetComponent<boss3_3_ruka>();
        rukaSCR2 = ruka2.GetComponent<boss3_3_ruka>();
        headSCR = head.GetComponent<boss3_golova>();

        ini();
        lng.LangLoad();
        // Uses entry 2 of the loaded language table's boss_dialog list as the dialog text.
        text = lng.lng.boss_dialog[2];
        // Total hp is the sum of the parts, e.g. arms at 100 each and a head at 50 give 250. It
        // reaches zero only when every part is destroyed.
        hp = ruka.GetComponent<boss3_3_ruka>().hp + ruka2.GetComponent<boss3_3_ruka>().hp+ head.GetComponent<boss3_golova>().hp;
        idle();
        player = GameObject.Find("player(Clone)");
        pl = player.GetComponent<player>();
    }

    void Update()
    {
        // Moves boom_pos to a random spot each frame. Integer Random.Range excludes its max, so
        // offsets run -6..5 on x and -5..4 on y. boom_ spawns there.
        boom_pos.transform.position = new Vector2(transform.position.x + Random.Range(-6,6), transform.position.y + Random.Range(-5, 5));
        // dialog_true is set and cleared within this block, so it is false again by the end of
        // this frame.
        if (player.transform.position.x > gameObject.transform.position.x && opened_dialog == false)
        {
            opened_dialog = true;

            dialog_true = true;
            cam.boss = true;
            pl.dialog = true;

            dialog_true = false;
            GetComponent<Animator>().Play("go_fight");
            Invoke("golos_", 2);
        }

        // Keeps replaying the camera's "hor" animation every frame until the fight is accepted.
        if (opened_dialog == true && agree_fight == false)
        {
            GameObject.Find("Main Camera").GetComponent<Animator>().Play("hor");
        }

        // While waiting for the key, dialog and dron are called every frame.
        if (opened_dialog == true && fight == false && agree_fight == true)
        {
            dialog(text);

            dron();
        }

        // Space or joystick button 3 starts the fight, but only after agree_fight is set and once.
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            if (agree_fight == true && fight == false)
            {
                slider = true;
                fight = true;
                destroy_dialog();
                pl.dialog = false;
                attack1 = true;
            }
        }

        //FIGHT
        if (fight == true && life)
        {
            // The idle phase lasts 100 frames, then one attack is chosen by number_attack.
            if (idle_ == true)
            {
                idle();
                idle_timer += 1;
            }
            if (idle_timer >= 100)
            {
                idle_ = false;
                idle_timer = 0;
                if (number_attack == 0)
                {
                    attack1 = true;
                }
                // laser() raises number_attack by itself, and idle_ is left false here. The next
                // idle phase therefore waits for something else to set idle_, such as spawn_bots.
                if (number_attack == 1)
                {
                    laser();
                }
                if (number_attack == 2)
                {
                    attack3 = true;
                }

            }

            // With both arms alive, attack() starts once (guarded by started) and the attack ends
            // at 6 arm hits. started1 makes the switch to idle happen only once until both flags
            // are reset.
            if (attack1 == true && idle_ == false)
            {
                if (ruka.GetComponent<boss3_3_ruka>().hp > 0 && ruka2.GetComponent<boss3_3_ruka>().hp > 0)
                {
                    if (collwo_hit < 6)
                    {
                        if (started == false)
                        {
                            attack();
                            started = true;
                        }
                    }

                    if (collwo_hit >= 6)
                    {
                        if (started1 == false)
                        {
                            started1 = true;
                            attack1 = false;
                            number_attack += 1;
                            idle_ = true;
                        }
                    }
                }

                // With one arm destroyed, only 3 hits are needed, since only the surviving arm can
                // land them.
                if (ruka.GetComponent<boss3_3_ruka>().hp <= 0 || ruka2.GetComponent<boss3_3_ruka>().hp <= 0)
                {
                    if (collwo_hit < 3)
                    {
                        if (started == false)
                        {
                            attack();
                            started = true;
                        }
                    }

                    if (collwo_hit >= 3)
                    {
                        if (started1 == false)
                        {
                            started1 = true;
                            attack1 = false;
                            number_attack += 1;
                            idle_ = true;
                        }
                    }
                }


                // With both arms gone, the attack is skipped straight to idle and the head becomes
                // damageable.
                if (ruka.GetComponent<boss3_3_ruka>().hp <= 0 && ruka2.GetComponent<boss3_3_ruka>().hp <= 0)
                {
                    if (started1 == false)
                    {
                        started1 = true;
                        attack1 = false;
                        number_attack += 1;
                        idle_ = true;
                        head.GetComponent<boss3_golova>().can_damage = true;
                    }
                }
            }
        }

        // The life flag makes dead run once. It also stops the fight logic above.
        if (hp <= 0 && life)
        {
            dead(dead_as);
            life = false;
        }

        if (life == false)
        {
            // Alpha drops by 0.002 per frame, so a sprite at full opacity is gone after 500
            // frames.
            teloSpr.color = new Color(teloSpr.color.r, teloSpr.color.g, teloSpr.color.b, teloSpr.color.a - 0.002f);
        }
    }

    /// <summary>
    /// Only parts with hp left get the new animation, so destroyed parts keep playing their death
    /// animation.
    /// </summary>
    void attack()
    {
        telo_.Play("Telo-atack");
        if (headSCR.hp > 0)
        {
            head_.Play("Golova-attack");
        }

        if (rukaSCR.hp > 0)
        {
            ruka_.Play("ruka1-atack");
        }

        if (rukaSCR2.hp > 0) 
        { 
        ruka2_.Play("ruka2-atack"); 
        }
    }
    void idle()
    {
        telo_.Play("Telo-idle");
        if (headSCR.hp > 0)
        {
            head_.Play("Golova-Idle");
        }

        if (rukaSCR.hp > 0)
        {
            ruka_.Play("ruka1-idle");
        }
        if (rukaSCR2.hp > 0)
        {
            ruka2_.Play("ruka2-idle");
        }
    }

    /// <summary>
    /// Plays the laser animations and sound, spawns laser_rb at laser_pos turned 300 degrees on z,
    /// and advances the attack cycle.
    /// </summary>
    void laser()
    {
        telo_.Play("Telo-laser");
        if (headSCR.hp > 0)
        {
            head_.Play("Golova-Laser");
        }

        if (rukaSCR.hp > 0)
        {
            ruka_.Play("ruka1-laser");
        }

        if (rukaSCR2.hp > 0)
        {
            ruka2_.Play("ruka2-laser");
        }

        AS.PlayOneShot(shot);

        Instantiate(laser_rb, laser_pos.position, Quaternion.Euler(transform.rotation.x, transform.rotation.y, 300));
        number_attack += 1;
    }

    /// <summary>
    /// Spawns the flying bots and restarts the cycle from attack 0 after an idle phase.
    /// </summary>
    public void spawn_bots()
    {
        Instantiate(fly_bots, fly_b_pos.position, transform.rotation);
        idle_ = true;
        number_attack = 0;
    }

    public void boom_()
    {
        Instantiate(boom, boom_pos.position, transform.rotation);
    }

    /// <summary>
    /// Opens the Vorota gate and removes the boss.
    /// </summary>
    public void next_lvl()
    {
        GameObject.Find("Vorota").GetComponent<vorota>().need = true;
        Destroy(gameObject);
    }

    /// <summary>
    /// Creates the dialog under the UI canvas and sets agree_fight, which lets the key press start
    /// the fight.
    /// </summary>
    public void aggre_fight()
    {
        opened_dialog = true;
        Instantiate(dialog, position.position, transform.rotation, UI.transform);
        agree_fight = true;
    }

    void golos_()
    {
        AS.PlayOneShot(golos);
    }
}
