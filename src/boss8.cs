/*
 * Runs a second boss fight. The intro starts once the player is higher than 5 units below the
 * boss. It reparents the boss's parent under the object named LifT and opens a dialog, and Space
 * or F24 then starts the fight. In the fight, number_attack cycles through four phases. Phase 0
 * teleports above the player three times, phase 1 flies to fight_point and fires a laser, phase 2
 * aims at the player for seven missiles, and phase 3 sweeps between two points spitting tongues.
 * stay holds the boss for 100 frames between phases. attack1, attack3_tp2, attack1_yaz and
 * attack1_end check number_attack so they act only in their own phase.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class boss8 : boss_class
{

    public Transform laserPos;
    public GameObject krov;
    public GameObject laser;
    public GameObject vor;
    public GameObject boomm;
    public Transform boom_pos;
    /// <summary>
    /// Phase 3 moves left to attack2_pos, then right to attack2_pos1, then back to fight_point.
    /// </summary>
    public Transform attack2_pos;
    public Transform attack2_pos1;
    /// <summary>
    /// Spawned at yaz_pos as a child of the boss in phases 0 and 3.
    /// </summary>
    public GameObject yazik;
    public Transform yaz_pos;
    public GameObject bomb;
    public GameObject missle;
    public Transform missle_pos;

    Transform player;
    GameObject player_obj;
    player pl;
    public camera cam;
    public Transform fight_point;
    public Rigidbody2D dialog;
    public Transform position;
    public Text dialog_text;
    public string text;
    /// <summary>
    /// Set once the dialog prefab is created, so the intro block runs a single time.
    /// </summary>
    public bool opened_dialog;
    public Canvas UI;
    public GameObject dialog_obj;
    public bool dialog_true;
    int damage_timer;
    public bool damage_tiimer;

    public int hp;




    bool fight;
    bool stay;
    int stay_timer;
    int number_attack;





    /// <summary>
    /// Teleports done in phase 0; three of them end the phase.
    /// </summary>
    int attack1_collwo;

    public bool slider;
    public GameObject sl;

    bool attack2;
    /// <summary>
    /// Frames counted after the laser fires; 180 ends phase 1.
    /// </summary>
    int cd_attack2;
    int attack2_collwo;


    /// <summary>
    /// Set by attack3_tp2, this enables aiming and firing in phase 2.
    /// </summary>
    bool a3;
    bool attack3;
    int attack3_cd;
    /// <summary>
    /// Missiles fired in phase 2; seven end the phase.
    /// </summary>
    int attack3_collwo;


    public GameObject clon;

    bool attack4;
    int attack4_cd;
    int attack4_collwo;

    /// <summary>
    /// One-shot guard reused across phases: the first teleport in phases 0 and 2, and arrival at
    /// attack2_pos in phase 3.
    /// </summary>
    bool start1;



    public Rigidbody2D boom;
    public Transform pos_boom;



    bool yazb;
    /// <summary>
    /// Frames since the last tongue in phase 3; at 60 the next tongue is allowed.
    /// </summary>
    int yaz_timer;

    bool go_back;


    public AudioClip bomb_AS;
    public AudioClip yaz_AS;
    public AudioClip shot_AS;
    public AudioClip shot1_AS;
    public AudioClip poyav_AS;
    public AudioClip tp1_AS;
    public AudioClip tp2_AS;
    public AudioClip dead_AS;
    public AudioSource AS2;




    langSystem lng = new langSystem();


    void Start()
    {
        pos_boom.transform.position = transform.position;

        ini();
        lng.LangLoad();
        // Replaces the inspector text with the localized line at index 5.
        text = lng.lng.boss_dialog[5];
    }

    bool life = true;


    void Update()
    {
        // Looked up by name every frame, so the references follow whichever object has that name;
        // if none exists, GetComponent on null throws.
        player_obj = GameObject.Find("player(Clone)"); pl = player_obj.GetComponent<player>(); player = player_obj.GetComponent<Transform>();

        pos_boom.transform.position = new Vector2(transform.position.x + UnityEngine.Random.Range(-3f, 3f), transform.position.y + UnityEngine.Random.Range(-3f, 3f));

        // Triggers when the player's y is more than 5 below the boss's: a boss at y = 20 starts at
        // player y above 15. It needs the boss to have a parent and an object named LifT.
        if (player.transform.position.y > transform.position.y - 5 && !opened_dialog)
        {
            dialog_true = true;
            cam.boss = true;
            transform.parent.transform.parent = GameObject.Find("LifT").transform;
            if (!opened_dialog) { Instantiate(this.dialog, position.position, transform.rotation, UI.transform); opened_dialog = true; }

            dialog(text);
            dialog_true = false;
        }

        if ((Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.F24)))
        {
            // dialog_true is already cleared in the intro block, so Space works on any frame after
            // it.
            if (!dialog_true && !fight && cam.boss)
            {
                slider = true;
                destroy_dialog();
                pl.dialog = false;
                fight = true;
                stay = true;

            }
        }


        if (fight && life)
        {
            if (damage_tiimer) { damage_timer++; ReciveDamage(); }
            if (damage_timer == 5) { Recive(); damage_tiimer = false; damage_timer = 0; }


            if (stay) { stay_timer++; }
            // 100 frames of pause between phases, counted per frame rather than in seconds.
            if (stay_timer >= 100) { stay = false; stay_timer = 0; }

            if (number_attack == 0 && !stay && !start1)
            {
                anim.Play("teleport1");
                start1 = true;
            }


            if (number_attack == 1 && !stay)
            {
                // Moves at 0.15 units a frame; 3 units away takes 20 frames. MoveTowards lands
                // exactly on the target, so the equality test below is met.
                transform.position = Vector2.MoveTowards(transform.position, fight_point.position, 0.15f);

                if (transform.position.x == fight_point.position.x && transform.position.y == fight_point.position.y)
                {
                    // The laser angle falls between 20 and 160 degrees and is fired once per
                    // arrival; it is parented to the boss so it moves with it.
                    if(!attack2) {Instantiate(laser, laserPos.transform.position, Quaternion.Euler(0f, 0f, 90 + UnityEngine.Random.Range(-70f, 70f)), transform); attack2 = true; AS.PlayOneShot(bomb_AS); }
                    if (attack2) { cd_attack2++; }
                    if (cd_attack2 == 180) { attack2_collwo = 0; cd_attack2 = 0; number_attack++; stay = true; attack2 = false; }
                }
            }


            if (number_attack == 2 && !stay)
            {

                // Direction and angle are recomputed every frame, so each missile aims at where
                // the player is when it fires.
                Vector3 diference = player.transform.position - transform.position; // рассчитывае разницу между координата таргета и нашими
                diference.Normalize(); // нормализируем разницу    
                float rot_z = Mathf.Atan2(diference.y, diference.x) * Mathf.Rad2Deg; // получаем угол поворота объекта относительно таргета

                if (!start1) { anim.Play("teleport1"); start1 = true; }

                if(a3) 
                {
                    transform.rotation = Quaternion.Euler(0f, 0f, rot_z +90); // таким образом объект будет смотреть в сторону таргета на угол (rot_z + 90)

                    if (!attack3)
                    {
                        // Aims the missile 180 degrees from the boss's rotation and parents it
                        // under LifT.
                        anim.Play("attack"); Instantiate(missle, missle_pos.position, Quaternion.Euler(0f, 0f, rot_z + -90f), GameObject.Find("LifT").transform); attack3 = true; attack3_collwo++; AS.PlayOneShot(shot_AS);
                    }

                    if (attack3) { attack3_cd++; }
                    // The first frame counts as 1, so a missile fires every 100 frames.
                    if (attack3_cd >= 100) { attack3 = false; attack3_cd = 0; }
                }


                // Ends phase 2 with the boss still tilted toward the player; phase 3 turns it
                // back.
                if(attack3_collwo >= 7)
                {
                    number_attack++;
                    stay = true;
                    attack3_cd = 0;
                    start1 = false;
                    attack3_collwo = 0;
                    a3 = false;
                    anim.Play("idle1");
                }
            }


            if(number_attack == 3)
            {
                // Uses the sign of the quaternion's z component, not an Euler angle, to choose the
                // direction. It turns the boss back by one degree a frame only while stay holds.
                if (transform.rotation.z > 0 && stay) { transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z - 1); }

                if (transform.rotation.z < 0 && stay) { transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z + 1); }



                // Flies left only after the pause; reaching attack2_pos switches to the slower
                // sweep.
                if (transform.position.x > attack2_pos.transform.position.x && !start1 && !stay) { transform.position = Vector2.MoveTowards(transform.position, attack2_pos.transform.position, 0.15f); }
                if (transform.position.x <= attack2_pos.transform.position.x) { start1 = true; }

                if (start1 && !go_back) 
                { 
                    // Sweeps right at 0.07 units a frame, spawning a tongue every 60 frames.
                    transform.position = Vector2.MoveTowards(transform.position, attack2_pos1.transform.position, 0.07f);
                    if (!yazb) { Instantiate(yazik, yaz_pos.position, Quaternion.identity, transform); AS.PlayOneShot(yaz_AS); yazb = true; }
                    if (yazb) { yaz_timer++; }

                    if(yaz_timer >= 60) { yazb = false; yaz_timer = 0; }
                }

                // Once past attack2_pos1, the boss heads back to fight_point at 0.15 a frame.
                if (transform.position.x >= attack2_pos1.transform.position.x) { go_back = true; }
                if (go_back) { transform.position = Vector2.MoveTowards(transform.position, fight_point.position, 0.15f); }


                // Arrival at fight_point resets all sweep state and restarts the cycle at phase 0.
                if (transform.position.x == fight_point.position.x && transform.position.y == fight_point.position.y)
                {
                    start1 = false;
                    stay = true;
                    go_back = false;
                    number_attack = 0;
                    yazb = false;
                    yaz_timer = 0;
                }


            }




        }
        // Sits outside the fight block, so hp reaching 0 starts death even outside the fight; life
        // makes it run once.
        if (hp <= 0 && life)
        {
            AS2.Play();
            dead(dead_AS);
            life = false;
            sl.GetComponent<Animator>().Play("go_top");
            Recive();
        }
        if (!life)
        {
            // Replayed every frame after death while the body fades.
            GameObject.Find("Main Camera").GetComponent<Animator>().Play("end_shake");
            // Alpha drops 0.01 a frame after death, from fully opaque, so the body fades out.
            spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, Mathf.Clamp01(spriteRenderer.color.a) - 0.01f);
        }

        // Integer Random.Range excludes the maximum: x offsets are whole numbers from -3 to 2 and
        // y offsets from -1 to 2.
        boom_pos.transform.position = new Vector2(transform.position.x + UnityEngine.Random.Range(-3, 3), transform.position.y + UnityEngine.Random.Range(-1, 3));

    }



    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "bullet" && fight)
        {
            Instantiate(krov, collision.transform.position, Quaternion.identity);

            hp -= 1;
            damage_tiimer = true;
        }
    }


    /// <summary>
    /// In phase 0 it puts the boss 3 units above the player. In phase 2 it moves the boss 6 left
    /// and puts clon 12 to its right, so a boss at x = 10 ends at 4 with the clone at 16.
    /// </summary>
    public void attack1()
    {
        if (number_attack == 0) 
        {
            transform.position = new Vector2(player.transform.position.x, player.transform.position.y + 3);
            attack1_collwo++;
        }

        if (number_attack == 2)
        {
            transform.position = new Vector3(transform.position.x - 6, transform.position.y, transform.position.z);
            Instantiate(clon, new Vector3(transform.position.x + 12, transform.position.y, transform.position.z), Quaternion.identity, GameObject.Find("LifT").transform);

        }
    }

    public void attack3_tp2()
    {
        if(number_attack == 2)
        {
            a3 = true;
        }
    }

    public void attack1_yaz()
    {
        // Allowed only in phase 0 during the fight and outside a pause.
        if (number_attack == 0 && fight && !stay) { Instantiate(yazik, yaz_pos.position, transform.rotation, transform); AS.PlayOneShot(yaz_AS); }
    }


    public void attack1_end()
    {
        // After the third teleport the phase advances; before that the teleport animation restarts
        // for the next jump, unless a pause is on.
        if (number_attack == 0 && life)
        {
            if (attack1_collwo >= 3)
            {
                number_attack++;
                attack1_collwo = 0;
                stay = true;
                start1 = false;
            }
            else
            {
                if (number_attack == 0 && fight && !stay)
                {
                    anim.Play("teleport1");
                }
            }
        }
    }
    void ReciveDamage()
    {
        spriteRenderer.color = new Color(1f, 0f, 0f, 1f);
    }
    void Recive()
    {
        spriteRenderer.color = new Color(100, 100, 100, 100);
    }

    void next_lvl()
    {
        // vor is a GameObject here; its vorota component is marked as needed before the boss is
        // removed.
        vor.GetComponent<vorota>().need = true;
        Destroy(gameObject);
    }

    public void boom_anim()
    {
        Instantiate(boomm, boom_pos.transform.position, transform.rotation);
    }

    public void tp1()
    {
        AS.PlayOneShot(tp1_AS);
    }

    public void tp2()
    {
        AS.PlayOneShot(tp2_AS);
    }


}
