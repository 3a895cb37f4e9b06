/*
 * Runs a flying boss fight as one state machine driven from FixedUpdate. When the player comes
 * within 10 units horizontally, the boss closes the arena wall, sinks to fight_point, opens a
 * dialog box and waits for Submit before fighting. During the fight it cycles through four
 * attacks: chase-and-strike, a two-point dash, an alternating missile volley and three rockets.
 * After each 100-step cooldown, the collwo_attak counter chooses the next attack, and the boss
 * patrols between the sleep points while it waits. Several attacks end only through stp_hit, hit
 * and the stop_attack1_x methods, which advance the counter and start the cooldown.
 */
using UnityEngine;
using UnityEngine.UI;
public class boss : boss_class
{
    public float speed = 1f;
    /// <summary>
    /// left and right are kept opposite; flip() toggles the sprite only when the player crosses to
    /// the side the boss is not facing.
    /// </summary>
    private bool left = true;
    public int hp = 50;
    public GameObject wall;
    public AudioSource AS2;

    public GameObject vor;
    public AudioSource dvig;
    public Transform player;
    private GameObject player_obj;
    private player pl;

    public Transform fight_point, first_point, second_point, sleep_point, sleep_point1;

    public GameObject gun;
    public camera cam;

    public Rigidbody2D missle, missle1;

    public Transform missle_pos1, missle_pos;

    //диалог
    public Rigidbody2D dialog;
    public Transform position;
    public Text dialog_text;
    public string text;
    public bool opened_dialog = false;
    public Canvas UI;
    public GameObject dialog_obj;
    public bool dialog_true = false;

    private int damage_timer;
    public bool damage_tiimer = false;

    public bool fight = false;

    private bool right = false;
    //флаги атак

    public bool attak1;
    public bool hit1 = false, hit2 = false;
    //for attack1
    public bool go_back = false;
    /// <summary>
    /// Attack counter read when a cooldown ends: 3 picks attack 2, 4 picks attack 3, 6 picks attack
    /// 4, and any other value picks attack 1. Traced from 0: attack 1 at 0, 1 and 2, attack 2 at 3,
    /// attack 3 at 4, attack 1 at 5, attack 4 at 6, which resets it to 0.
    /// </summary>
    public int collwo_attak;

    //for attack2
    public bool going_first_point, going_second_point;
    public bool attak2 = false;
    /// <summary>
    /// Set by stop_attack1_1 so the attack1-1 clip stops being replayed on each step of the second
    /// leg; cleared in stop_attack1_3.
    /// </summary>
    private bool anm = false;

    //for attack 3
    public bool attak3;
    private int shot_collwo;

    //for attack 4
    public bool attak4;
    private int shot_collwo2;

    private bool cooldown;
    private int cooldown_attak;
    private bool cooldown_shot = false;
    private int cooldown_shot_timer;

    private bool go_left = true,
                 go_right = false;
    private bool life = true;

    public Rigidbody2D boom;
    public Transform pos_boom;

    public GameObject sl;
    public bool slider;

    public AudioClip rocket_AS, udar_AS, shotAS, dead_AS;
    /// <summary>
    /// Makes the strike sound play once per strike; re-armed in stp_hit and stop_attack1_1.
    /// </summary>
    private bool start_as = false;

    public bool BossMain = false;
    /// <summary>
    /// Latch so BossMain is set true at most once, on the first approach.
    /// </summary>
    private bool bossMainAgree = false;

    public bool agreeFight;

    GameObject steamWork;
    steamAchiv steam;

    langSystem lng = new langSystem();
    private void Start()
    {
        lng.LangLoad();
        text = lng.lng.boss_dialog[0];
        pos_boom.transform.position = transform.position;
        ini();

        // Looks the player up by its spawned clone name; if no object has that name, the next line
        // throws.
        player_obj = GameObject.Find("player(Clone)");
        pl = player_obj.GetComponent<player>();
        player = player_obj.GetComponent<Transform>();

        // The achievement component is optional: steam stays null when no SteamWork object exists,
        // and the death branch checks for that.
        steamWork = GameObject.Find("SteamWork");
        if(steamWork != null)
        {
            steam = steamWork.GetComponent<steamAchiv>();
        }
    }

    private void FixedUpdate()
    {
        // Each step moves the explosion anchor to a random point within 3 units of the boss on
        // each axis, so each boomm call spawns somewhere different.
        pos_boom.transform.position = new Vector2(transform.position.x+Random.Range(-3f,3f),transform.position.y+Random.Range(-3f, 3f));

        // Approach trigger: player x within 10 units on either side, so a boss at x=50 reacts for
        // 40<x<60. It keeps firing until the dialog opens, so the engine sound and wall are
        // re-asserted on every step in between.
        if ((player.transform.position.x > (transform.position.x - 10) && player.transform.position.x < (transform.position.x + 10)) && opened_dialog == false)
        {
            if (dvig.isPlaying == false)
            {
                dvig.Play();
            }
            dialog_true = true;
            cam.boss = true;
            if(bossMainAgree == false)
            {
                BossMain = true;
                bossMainAgree = true;
            }
            wall.gameObject.SetActive(true);
        }
        // Descends at 2 units/s and keeps the player's dialog flag set until fight_point is
        // reached.
        if (dialog_true == true && fight == false && opened_dialog==false)
        {
            rb.velocity = new Vector2(0f, -2f);
            pl.dialog = true;
        }
        // Arrival at or below fight_point's y. The dialog prefab is created once, under the UI
        // canvas. Clearing dialog_true ends both the descent and this branch, and because
        // opened_dialog stays true the approach trigger never fires again.
        if (dialog_true == true && transform.position.y <= fight_point.transform.position.y)
        {
            if (opened_dialog == false)
            {
                Instantiate(dialog, position.position, transform.rotation, UI.transform);
                opened_dialog = true;
                rb.velocity = new Vector2(0f, 0f);
            }
            dron();
            base.dialog(text);
            dialog_true = false;
            slider = true;
        }

        // A raw Submit value of 1 after arrival starts the fight; cam.boss blocks this before the
        // approach trigger has fired. Destroying by clone name removes the box created above.
        if ((Input.GetAxisRaw("Submit"))==1 && dialog_true == false && fight == false && cam.boss)
        {
            Destroy(GameObject.Find("dialog(Clone)"));
            pl.dialog = false;
            attak1 = true;
            fight = true;
        }

        if (fight && life)
        {

            // Turns to face the player only between strikes; while hit1 or hit2 is set, the facing
            // is frozen.
            if ((player.transform.position.x < transform.position.x) && right==true && hit1==false && hit2==false)
            {
                flip();
                left = true;
                right = false;
            }
            if((player.transform.position.x > transform.position.x) && left == true && hit1 == false && hit2 == false)
            {
                flip();
                left = false;
                right = true;
            }
            //атака 1
            if (attak1 && hit1==false)
            {
                // Attack 1 homes in on the player at speed units per second until hit1 is set. The
                // strike clip then plays every step until stp_hit clears it.
                transform.position = Vector3.MoveTowards(transform.position, player.transform.position, Time.deltaTime * speed);
            }
            if (hit1 == true)
            {
                if (start_as == false)
                {
                    AS.PlayOneShot(udar_AS);
                    start_as = true;
                }
                anim.Play("KrugAttackk");
            }

            //атака 2
            if (attak2 == true)
            {
                // going_first_point is forced on every step, so the first leg runs only while
                // going_second_point is false.
                going_first_point = true;
                if (going_first_point == true && going_second_point==false)
                {
                    transform.position = Vector3.MoveTowards(transform.position, first_point.transform.position, Time.deltaTime * (speed + 2));
                }
                // MoveTowards lands exactly on its target, so this equality test fires on arrival.
                // It switches to the second leg, which moves at speed+2 with the gun tagged as a
                // damage zone.
                if(transform.position == first_point.transform.position)
                {
                    going_second_point = true;
                    going_first_point = false;
                }
                if(going_second_point == true)
                {
                    if(anm==false)
                        anim.Play("attack1-1");
                    hit2 = true;
                    transform.position = Vector3.MoveTowards(transform.position, second_point.transform.position, Time.deltaTime * (speed + 2));
                    gun.gameObject.tag = "damage_zone";
                }
                // On reaching second_point the finishing clip plays and the gun is untagged. This
                // repeats every step until stop_attack1_3 sets go_back.
                if(transform.position == second_point.transform.position && go_back==false)
                {
                    stop_attack1_2();
                }

            }


            //атака 3

            if (attak3 && cooldown_shot==false)
            {
                // The volley alternates its tilt: even shot counts fire at +15 degrees and odd
                // ones at -15.
                if(shot_collwo%2==0 || shot_collwo==0)
                {
                    Instantiate(missle, missle_pos.position, Quaternion.Euler(0,0,15));
                    AS2.PlayOneShot(shotAS);
                }
                else
                {
                    Instantiate(missle, missle_pos.position, Quaternion.Euler(0, 0, -15));
                    AS2.PlayOneShot(shotAS);
                }
                cooldown_shot = true;
                shot_collwo++;
            }
            // cooldown_shot_timer is advanced here and again in the attack 4 block, so it grows by
            // two per step while cooldown_shot holds. The threshold of 40 is therefore reached
            // after 20 steps.
            if (cooldown_shot == true)
            {
                cooldown_shot_timer++;
            }
            // This reset is skipped while attack 4 runs, which leaves the 150 threshold below in
            // charge.
            if (cooldown_shot_timer >= 40 && attak4 == false)
            {
                cooldown_shot = false;
                cooldown_shot_timer = 0;
            }
            // After eight missiles the volley ends, advancing the counter from 4 to 5 and starting
            // the cooldown.
            if(shot_collwo == 8)
            {
                attak3 = false;
                collwo_attak++;
                cooldown = true;
                shot_collwo = 0;
            }

            //атака 4

            if(attak4 && (shot_collwo2<=2) && cooldown_shot==false)
            {
                AS.PlayOneShot(rocket_AS);
                Instantiate(missle1, missle_pos1.position, missle_pos1.transform.rotation);
                cooldown_shot = true;
            }
            if (cooldown_shot == true)
            {
                cooldown_shot_timer++;
            }
            if (cooldown_shot_timer >= 150 && attak4==true)
            {
                cooldown_shot = false;
                cooldown_shot_timer = 0;
                shot_collwo2++;
            }
            // Once the third rocket's cooldown is done, attack 4 ends and the counter returns to
            // 0, so the next cycle starts again with attack 1.
            if(shot_collwo2>=3)
            {
                attak4 = false;
                cooldown_shot = false;
                cooldown_shot_timer = 0;
                collwo_attak = 0;
                cooldown = true;
                shot_collwo2 = 0;
            }

            // While waiting for the next attack, the boss shuttles between sleep_point and
            // sleep_point1, reversing on exact arrival at each.
            if (go_back)
            {
                if (go_left)
                {
                    transform.position = Vector3.MoveTowards(transform.position, sleep_point.transform.position, Time.deltaTime * speed);
                }
                if(transform.position == sleep_point.transform.position)
                {
                    go_left = false;
                    go_right = true;
                }

                if (go_right)
                {
                    transform.position = Vector3.MoveTowards(transform.position, sleep_point1.transform.position, Time.deltaTime * speed);
                }
                if(transform.position == sleep_point1.transform.position)
                {
                    go_left = true;
                    go_right = false;
                }

            }

            if(cooldown)
            {
                cooldown_attak++;
            }
            // After exactly 100 steps of cooldown, the next attack is picked from collwo_attak and
            // the patrol ends.
            if (cooldown_attak == 100)
            {
                if(collwo_attak!=3 && collwo_attak!=4 && collwo_attak != 6)
                attak1 = true;
                if(collwo_attak==3)
                {
                    attak2 = true;
                }
                if (collwo_attak == 4)
                {
                    attak3 = true;
                }
                if(collwo_attak == 6)
                {
                    attak4 = true;
                }
                cooldown = false;
                cooldown_attak = 0;
                go_back = false;
            }
        }

        // While damage_tiimer is set, the sprite is tinted red on each step. On the fifth step the
        // tint is restored and the flag cleared.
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
        // life makes this run once. The achievement flag is set only when the SteamWork object was
        // found in Start.
        if(hp <= 0 && life == true)
        {
            dead(dead_AS);
            sl.GetComponent<Animator>().Play("go_top");
            life = false;
            if(steamWork != null)
            {
                steam.first_ACH = true;
            }
        }
        // The camera shake is requested on every step after death.
        if (life == false)
        {
            GameObject.Find("Main Camera").GetComponent<Animator>().Play("end_shake");
        }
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
    /// Ends a chase-and-strike: it starts the patrol and cooldown, untags the gun, clears the
    /// player's hit flag, advances the attack counter and re-arms the strike sound.
    /// </summary>
    public void stp_hit()
    {
        go_back = true;
        gun.tag = "Untagged";
        pl.hit = false;
        anim.Play("Idle1");
        attak1 = false;
        hit1 = false;
        cooldown = true;
        collwo_attak++;
        start_as = false;
    }

    /// <summary>
    /// Tags the gun as a hit box for the current strike; stp_hit sets it back to Untagged.
    /// </summary>
    public void hit()
    {
        gun.tag = "gun_box";
    }

    private void flip()
    {
        if (!spriteRenderer.flipX)
        {
            spriteRenderer.flipX = true;
        }
        else
        {
            spriteRenderer.flipX = false;
        }
    }

    /// <summary>
    /// First stage of ending attack 2: it stops attack1-1 from being replayed and switches to
    /// attack1-2.
    /// </summary>
    private void stop_attack1_1()
    {
        start_as = false;
        anm = true;
        anim.Play("attack1-2");
    }
    private void stop_attack1_2()
    {
        anim.Play("attack1-3");
        gun.gameObject.tag = "Untagged";
    }
    /// <summary>
    /// Closes attack 2. It clears both legs and hit2 so the facing can follow the player again,
    /// starts the patrol and cooldown, and moves the counter from 3 to 4 so attack 3 comes next.
    /// </summary>
    private void stop_attack1_3()
    {
        anim.Play("Idle1");
        go_back = true;
        going_second_point = false;
        going_first_point = false;
        cooldown = true;
        attak2 = false;
        collwo_attak ++;
        hit2 = false;
        anm = false;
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
