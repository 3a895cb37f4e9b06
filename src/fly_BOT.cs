/*
 * Runs a flying enemy that patrols between two points, turns hostile when the player is close and
 * in line of sight or when shot, then hovers beside and above the player and keeps playing an
 * attack animation. Update drives everything from per-frame flags: the damage tint, the patrol
 * legs go1/go2, the latched ray_ok, agred and shot_distance, and finally death. Sound volume is
 * gated by distance to the player, and shot, fly, deadas and dead are public entry points with no
 * callers in this file.
 */
using UnityEngine;

public class fly_bot : MonoBehaviour
{
    public bool go1 = true;
    public bool lift;
    public float max_AS;
    public GameObject hp_bar;
    public bool gl3;
    public bool m;
    public bool robot;
    private GameObject pl_go;
    private Transform pl;
    public Transform agred_point;
    public Transform ray_pos;
    public Transform first_point;
    public Transform second_point;
    public Rigidbody2D missle;
    public Transform pos_fire;
    public Transform pos_fire1;
    public Transform pos_fire2;
    public Transform pos_fire3;
    public float speed;
    /// <summary>
    /// Cleared once on death, so the death block runs only once and the AI block stops for the rest
    /// of that frame.
    /// </summary>
    private bool life = true;
    public bool agred;
    public bool shot_distance;
    public int hp;
    /// <summary>
    /// Frame counter for the red hit tint; it only advances while damage_tiimer is set.
    /// </summary>
    private int damage_timer;
    private bool damage_tiimer;

    public bool patrul;
    public bool go2;

    public bool right;
    /// <summary>
    /// Offset of the hover point from the player, set to 4 in Start.
    /// </summary>
    private float range;
    private bool ray_ok;

    private Animator anim;
    private Rigidbody2D rb;
    private AudioSource AS;
    public AudioSource AS2;
    private SpriteRenderer spriteRenderer;
    private GameObject cam;
    public GameObject boom;
    public GameObject Dead_missle;
    public AudioClip shot_AS;
    public AudioClip fly_AS;
    public AudioClip dead_AS;
    private float start_vol;
    private float start_vol2;



    // Start is called before the first frame update
    void Start()
    {
        // With range 4, the hover point sits 4 units to the side of the player and 2 above.
        range = 4;
        pl_go = GameObject.Find("player(Clone)");
        pl = pl_go.GetComponent<Transform>();
        rb = GetComponent<Rigidbody2D>();
        AS = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        // The volumes set in the Inspector are kept before both sources are muted, so
        // AS_vol_control can restore them when the player comes close.
        start_vol = AS.volume;
        start_vol2 = AS2.volume;
        AS.volume = 0;
        AS2.volume = 0;
        cam = GameObject.Find("Main Camera");

    }

    // Update is called once per frame
    void Update()
    {
        // The Transform is fetched again every frame from the player object found in Start.
        pl = pl_go.GetComponent<Transform>();
        AS_vol_control();
        // right follows the sign of the x scale. A scale of exactly zero leaves it unchanged.
        if (transform.localScale.x > 0)
        {
            right = false;
        }
        if (transform.localScale.x < 0)
        {
            right = true;
        }

        if (life)
        {
            // The tint lasts ten frames: a hit sets the flag, each frame adds one and paints red,
            // and when the count reaches 10 the colour is reset and the counter cleared.
            if (damage_tiimer)
            {
                damage_timer += 1;
                ReciveDamage();
            }
            if (damage_timer == 10)
            {
                Recive();
                damage_tiimer = false;
                damage_timer = 0;
            }
            if (patrul)
            {
                // Exact x equality is enough to switch legs, because MoveTowards places the object
                // exactly on its target once the remaining distance is within one step.
                if (go1)
                {
                    transform.position = Vector2.MoveTowards(transform.position, first_point.transform.position, Time.deltaTime * (speed+2));
                    if(!spriteRenderer.flipX)
                    {
                        spriteRenderer.flipX = true;
                    }
                }
                if(transform.position.x == first_point.transform.position.x)
                {
                    go1 = false;
                    go2 = true;
                }
                if (go2)
                {
                    transform.position = Vector2.MoveTowards(transform.position, second_point.transform.position, Time.deltaTime * (speed+2));
                    if (spriteRenderer.flipX)
                    {
                        spriteRenderer.flipX = false;
                    }
                }
                if (transform.position.x == second_point.transform.position.x)
                {
                    go1 = true;
                    go2 = false;
                }
            }

            // Detection box is ±10 on x and ±5 on y around the bot.
            if (pl.transform.position.x >= transform.position.x - 10 && pl.transform.position.x <= transform.position.x + 10 && pl.transform.position.y <= transform.position.y + 5 && pl.transform.position.y >= transform.position.y - 5  )
            {
                if (!ray_ok)
                {
                    // Linecast returns the first collider between ray_pos and the player. Only a
                    // collider tagged "plitaActivator1", or the lift flag, counts as a clear line.
                    RaycastHit2D hit = Physics2D.Linecast(ray_pos.transform.position, pl.transform.position);
                    print(hit.collider.tag);
                    if (hit.collider.tag == "plitaActivator1" || lift)
                    {
                        ray_ok = true;

                    }
                }
                // ray_ok is never cleared here, so once set, any later frame with the player
                // inside the box turns the bot hostile again.
                if (ray_ok)
                {
                    agred = true;
                    patrul = false;

                }
                
            }

            if(agred)
            {
                hp_bar.SetActive(true);

                patrul = false;
                // Example: bot at x 20, player at (12, 3): the bot is to the right, so the hover
                // point becomes (16, 5) and the bot moves toward it.
                if(transform.position.x > pl.transform.position.x)
                {
                    agred_point.transform.position = new Vector2(pl.transform.position.x + range, pl.transform.position.y + range-2);
                    if(spriteRenderer.flipX)
                    {
                        flip();
                    }
                }
                else
                {
                    agred_point.transform.position = new Vector2(pl.transform.position.x - range, pl.transform.position.y + range-2 );
                    if (!spriteRenderer.flipX)
                    {
                        flip();
                    }
                }

                 transform.position = Vector2.MoveTowards(transform.position, agred_point.transform.position, Time.deltaTime * (speed+2));
                
                // shot_distance latches the first time the bot reaches the hover point exactly,
                // and from then on Atack1 is played every frame even after the point moves.
                if(transform.position.x == agred_point.transform.position.x && transform.position.y == agred_point.transform.position.y)
                {
                    shot_distance = true;
                }
            }
            if(shot_distance)
            {
                anim.Play("Atack1");
            }

        }


        // Death shows the explosion, drops a Dead_missle only for gl3, resets the tint, shakes the
        // camera and destroys the bot.
        if (hp <= 0 && life)
        {
            hp_bar.SetActive(false);
            Instantiate(boom, transform.position, transform.rotation);

            if (gl3)
            {
                Instantiate(Dead_missle, transform.position, transform.rotation);
            }

            life = false;
            Recive();
            cam.GetComponent<Animator>().Play("mini_shake");
            Destroy(this.gameObject);
        }

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
		if(collision.gameObject.tag == "bullet")
		{
            // Each bullet removes 1 hp and starts the red tint. A bot that was not yet hostile
            // also stops patrolling and turns on the player.
            hp -= 1;
            damage_tiimer = true;
            if (!agred)
            {
                agred = true;
                patrul = false;
            }
		}
    }


    public void shot()
    {

        AS.PlayOneShot(shot_AS);

        // Missile count: a non-gl3 bot fires one missile when m is set and two otherwise, and a
        // gl3 bot always fires two.
        if(!gl3)
        {
            // The side depends on flipX. Unflipped uses pos_fire and pos_fire1 at -154 degrees,
            // and flipped uses pos_fire3 and pos_fire2 at -25 degrees.
            if (!spriteRenderer.flipX)
            {
                Instantiate(missle, pos_fire.position, Quaternion.Euler(0, 0, -154));
                if (!m)
                {
                    Instantiate(missle, pos_fire1.position, Quaternion.Euler(0, 0, -154));
                }

            }
            else
            {
                Instantiate(missle, pos_fire3.position, Quaternion.Euler(0, 0, -25));
                if (!m)
                {
                    Instantiate(missle, pos_fire2.position, Quaternion.Euler(0, 0, -25));
                }
            }
        }
        else
        {
            if (!spriteRenderer.flipX)
            {
                Instantiate(missle, pos_fire.position, Quaternion.Euler(0, 0, -154));
                Instantiate(missle, pos_fire1.position, Quaternion.Euler(0, 0, -154));

            }
            else
            {
                Instantiate(missle, pos_fire3.position, Quaternion.Euler(0, 0, -25));
                Instantiate(missle, pos_fire2.position, Quaternion.Euler(0, 0, -25));
            }
        }

    }

    public void fly()
    {
       
        // The flight sound plays only for bots with m set.
        if(m)
            AS.PlayOneShot(fly_AS);


    }

    public void deadas()
    {
        AS.PlayOneShot(dead_AS);
    }
    public void dead()
    {

        Destroy(this.gameObject);
    }

    private void ReciveDamage()
    {
        spriteRenderer.color = new Color(1,0,0,1);
    }

    private void Recive()
    {
        // Replaces the red hit tint set by ReciveDamage.
        spriteRenderer.color = new Color(100, 100, 100, 100);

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
    /// Audible window is ±max_AS horizontally and ±(max_AS-5) vertically; with max_AS 15 that is
    /// ±15 by ±10; both sources are muted outside it.
    /// </summary>
    private void AS_vol_control()
    {
        // On x the bounds include the edges, while on y both bounds exclude them.
        if (pl.transform.position.x >= transform.position.x - max_AS && pl.transform.position.x <= transform.position.x + max_AS && pl.transform.position.y < transform.position.y + (max_AS-5) && pl.transform.position.y > transform.position.y - (max_AS-5))
        {
            AS.volume = start_vol;
            AS2.volume = start_vol2;
        }
        else
        {
            AS.volume = 0;
            AS2.volume = 0;
        }

    }





}
