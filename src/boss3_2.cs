/*
 * Runs a boss that rises straight up until it reaches figth_pos's height, then sweeps right and
 * left between first_pos and second_pos, firing missle1 every 30 frames. After three arrivals it
 * stops and loops the Laser1 animation. Each bullet trigger costs one hp and tints the sprite red
 * for five frames. At zero hp it calls the inherited dead with its clip, plays its death animation
 * and stops moving. rb, spriteRenderer, ini and dead come from boss_class.
 */
using UnityEngine;

public class boss3_2 : boss_class
{
    public bool bug;

    private bool right = true;
    private bool life = true;

    public float speed = 3f;
    public int hp = 300;

    public bool go_first = true;
    //UI
    public Transform figth_pos;
    private bool fight;

    //miniBoss
    public Rigidbody2D missle1;
    public Transform missle_pos;
    public Transform missle_pos2;

    public camera cam;
    public GameObject cameraa;

    public GameObject vor;

    public Rigidbody2D missle;
    public Transform missle_point;
    public bool created;

    public Transform first_pos;
    public Transform second_pos;

    public bool go_second;

    public bool attack1;
    public bool attack2;

    public int collwo_attack;
    private bool cd;
    private int cd_timer;

    public bool slider;

    private int damage_timer;
    private bool damage_tiimer;
    public AudioClip dead_AS;
    void Start()
    {
        ini();
        if (bug == false)
        {
            // With bug set, the camera lookup is skipped and cam keeps whatever was assigned.
            // Otherwise the camera is put into boss mode.
            cameraa = GameObject.Find("camera");
            cam = cameraa.GetComponent<camera>();
            cam.boss = true;
        }
        vor = GameObject.Find("Vorota");
    }

    void Update()
    {
        // The flash timer is not restarted by later hits, so the red tint ends five frames after
        // the first hit of a burst.
        if (damage_tiimer)
        {
            damage_timer += 1;
            ReciveDamage();
        }
        if (damage_timer == 5)
        {
            Recive();
            damage_tiimer = false;
            damage_timer = 0;
        }
        if (life == true)
        {
            // Before the fight, the vertical speed is 5 and any horizontal speed is dropped.
            if (fight == false)
            {
                rb.velocity = new Vector2(0, 5);
            }

            if (gameObject.transform.position.y >= figth_pos.transform.position.y && fight == false)
            {
                slider = true;
                fight = true;
                attack1 = true;
                rb.velocity = new Vector2(rb.velocity.x, 0);
            }

            if (attack1 == true)
            {
                // go_first means heading right toward first_pos, and go_second means heading left
                // toward second_pos. Reaching either end swaps the flags, flips the sprite and
                // counts one arrival.
                if (go_first == true)
                {
                    rb.velocity = new Vector2(speed, rb.velocity.y);
                }
                if (gameObject.transform.position.x >= first_pos.transform.position.x && go_first == true)
                {
                    go_first = false;
                    go_second = true;
                    spriteRenderer.flipX = true;
                    collwo_attack += 1;
                }
                if (go_second == true)
                {
                    rb.velocity = new Vector2(-speed, rb.velocity.y);
                }
                // Only the sweep toward second_pos turns it back, so each arrival counts once.
                if (gameObject.transform.position.x <= second_pos.transform.position.x && go_second == true)
                {
                    go_first = true;
                    go_second = false;
                    spriteRenderer.flipX = false;
                    collwo_attack += 1;
                }

                // Both branches spawn at missle_pos. Only the rotation source changes with facing:
                // missle_pos when unflipped, missle_pos2 when flipped.
                if (go_first == true || go_second == true)
                {
                    if (cd == false)
                    {
                        if (spriteRenderer.flipX == false )
                        {
                            Instantiate(missle1, missle_pos.position, missle_pos.transform.rotation);
                        }
                        else
                        {
                            Instantiate(missle1, missle_pos.position, missle_pos2.transform.rotation);
                        }
                        cd = true;
                    }
                }

                if (cd == true)
                {
                    cd_timer += 1;
                }
                if (cd_timer >= 30)
                {
                    cd = false;
                    cd_timer = 0;
                }

                // Arrivals go first_pos (1), second_pos (2), first_pos (3), so the laser starts
                // after one full back-and-forth plus the opening sweep. Clearing attack1 stops the
                // movement and firing block.
                if (collwo_attack >= 3)
                {
                    rb.velocity = new Vector2(0, rb.velocity.y);
                    attack2 = true;
                    attack1 = false;
                    collwo_attack = 0;
                }
            }

            // Laser1 is replayed every frame while attack2 is set, and nothing in this class
            // clears it.
            if (attack2 ==true)
            {
                anim.Play("Laser1");
            }

        }

        // The life flag makes the death sequence run once. It also stops all movement code,
        // because that block requires life.
        if (hp <= 0 && life == true)
        {
            dead(dead_AS);
            anim.Play("dead");
            life = false;
            rb.velocity = new Vector2(0, 0);
        }
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "bullet")
        {
            // Each bullet trigger removes exactly one hp, so the default 300 needs 300 hits.
            hp -= 1;
            damage_tiimer = true;
        }
    }

    /// <summary>
    /// Aims missle_point to the side the sprite faces, -90 or +90 on z and 1.5 units out. Because
    /// created is never reset here, it spawns missle only on the first call.
    /// </summary>
    private void fire()
    {
        if (spriteRenderer.flipX == true)
        {
            missle_point.transform.localRotation = Quaternion.Euler(missle_point.transform.localRotation.x, missle_point.transform.localRotation.y, gameObject.transform.localRotation.z-90);
            missle_point.transform.localPosition = new Vector2(-1.5f, missle_point.transform.localPosition.y);
        }
        if (spriteRenderer.flipX == false)
        {
            missle_point.transform.localRotation = Quaternion.Euler(missle_point.transform.localRotation.x, missle_point.transform.localRotation.y, gameObject.transform.localRotation.z+90);
            missle_point.transform.localPosition = new Vector2(1.5f, missle_point.transform.localPosition.y);
        }

        if (created == false)
        {
            Instantiate(missle, missle_point.position, missle_point.transform.rotation);
            created= true;
        }
    }

    /// <summary>
    /// Turns the object 180 degrees about y and toggles right to match.
    /// </summary>
    void flip()
    {
        transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y + 180, transform.rotation.eulerAngles.z);
        if (right== true)
           right = false;
        else
        {
            right = true;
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

    /// <summary>
    /// Sets need on the Vorota object found in Start.
    /// </summary>
    public void load()
    {
        vor.GetComponent<vorota>().need = true;
    }

}
