/*
 * Runs two boss variants in one component, picked by the spider flag. The spider walks in once the
 * player passes point_fight_start, parents itself to target at point_fight, then repeats a cycle
 * of four angled shots, a timed retreat and a walk back. The other variant walks in, pins itself
 * near point_fight and keeps fire_pos under the player. When the player passes second_pos_pl, it
 * walks on into a second phase that fires missle1 instead of missle. All timers count Update
 * calls, so every duration here is in frames.
 */
using UnityEngine;

public class boss3_1 : MonoBehaviour
{

    //Pauk
    public GameObject target;
    public bool spider;


    /// <summary>
    /// Filled from this object's own components in Start; Update relies on them being present.
    /// </summary>
    private Animator anim;
    private Rigidbody2D rb;
    private AudioSource AS;
    private SpriteRenderer spriteRenderer;

    //Vtoroy
    public Rigidbody2D second;
    public Transform second_pos;
    public Transform second_pos_pl;

    //Missle
    public Rigidbody2D missle;
    public Rigidbody2D missle1;

    //Boy
    public bool go_dialog;
    public bool fight;
    private bool cooldown;
    private int cooldown_timer;
    public float speed = 3f;
    private int cooldow_max = 40;
    public Transform point_fight_start;
    public Transform point_fight;
    public Transform fire_pos;

    //player
    public GameObject player_obj;
    public Transform player;
    public player pl;

    //miniBoss
    private bool cdd;
    private int cd_timer;
    //time
    private int timer_d;
    private bool timer_bool;
    //audio
    public AudioClip shot;
    public AudioClip shag_as;
    public AudioClip shag1_as;



    //MiniBoss
    private int collwo_shot = 0;
    private bool go_back;
    private bool go;
    private int go_back_timer;
    private int go_timer;



    private bool created;

    private bool start;
    private bool cd_;
    private bool end = false;

    public AudioSource AS2;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        AS = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        // The player is looked up by its spawned clone name. If no such object exists, Find
        // returns null and the GetComponent call on the next line throws.
        player_obj = GameObject.Find("player(Clone)");
        pl = player_obj.GetComponent<player>();
        player = player_obj.GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        if (spider == false && fight)
        {
            // Moves fire_pos to the player's x while keeping its own height, so shots line up with
            // the player only while fighting.
            fire_pos.transform.position = new Vector2(player.transform.position.x, fire_pos.transform.position.y);
        }

        if (spider == true)
        {
            // This runs every frame while the player is past the start point, even during the
            // fight. The fight block further down sets velocity later in the same Update, so its
            // value wins.
            if (player.transform.position.x >= point_fight_start.transform.position.x)
            {
                go_dialog = true;
                rb.velocity = new Vector2(speed, rb.velocity.y);
                anim.Play("pauk_bok");
            }

            // Setting cdd here makes the first volley shot fire on the very next fight frame, with
            // no cooldown wait.
            if (gameObject.transform.position.x >= point_fight.transform.position.x && fight == false)
            {
                cdd = true;
                rb.velocity = new Vector2(0, rb.velocity.y);
                transform.parent = target.transform;
                fight = true;
            }
        }

        if (spider == false)
        {
            // The go_dialog check makes the walk-in start only once; without it Walk1 would
            // restart every frame.
            if (player.transform.position.x >= point_fight_start.transform.position.x && go_dialog == false)
            {
                go_dialog = true;
                rb.velocity = new Vector2(speed, rb.velocity.y);
                anim.Play("Walk1");
            }

            // go_dialog must already be set so the stop only happens after the walk-in started,
            // and end clear so the second phase's walk does not stop here again.
            if (gameObject.transform.position.x >= point_fight.transform.position.x && fight == false && go_dialog == true && end == false)
            {
                rb.velocity = new Vector2(0, rb.velocity.y);
                fight = true;
                anim.Play("Shoot1");
            }

            // Starts the second phase: fight is cleared so the player tracking at the top stops,
            // and fire_pos is parked at second_pos's x.
            if (player.transform.position.x >= second_pos_pl.transform.position.x)
            {
                end = true;
                fight = false;
                fire_pos.transform.position = new Vector2(second_pos.transform.position.x, fire_pos.transform.position.y);
            }

            if (end == true)
            {
                // Walks right until it reaches second_pos_pl's x. The start flag then lets the
                // stop, the aim and Shoot1 happen only once.
                if (gameObject.transform.position.x < second_pos_pl.transform.position.x)
                {
                    rb.velocity = new Vector2(speed, rb.velocity.y);
                }
                else if (start == false)
                {
                    rb.velocity = new Vector2(0, rb.velocity.y);
                    fire_pos.transform.position = new Vector2(second_pos.transform.position.x, fire_pos.transform.position.y);
                    anim.Play("Shoot1");
                    start = true;
                }

                // Set on every second-phase frame, so timer_d counts frames from the moment the
                // phase began.
                timer_bool = true;
            }

            if (timer_bool == true)
            {
                timer_d += 1;
            }

            if (timer_d >= 100 && created == false)
            {
                created = true;
              
            }
        }
        

        if (fight == true)
        {
            if (spider == false)
            {
               // Overrides any velocity each fight frame by writing point_fight's x minus 4 into
               // the local x position.
               transform.localPosition = new Vector3(point_fight.transform.position.x - 4, transform.localPosition.y, transform.localPosition.z);
            }

            //MiniBoss
            if (spider == true)
            {
                if (go_back == false && go == false)
                {
                    rb.velocity = new Vector2(0, rb.velocity.y);
                }
               
                //Attack
                if (cdd == true && go_back == false && go == false)
                {
                    // collwo_shot picks the z angle for each shot: 0 gives -45, 1 gives -30, 2
                    // gives -15 and 3 gives -5 degrees.
                    if (collwo_shot == 0)
                    {
                        Instantiate(missle, fire_pos.position, Quaternion.Euler(0, 0, -45));
                    }
                    if (collwo_shot == 1)
                    {
                        Instantiate(missle, fire_pos.position, Quaternion.Euler(0, 0, -30));
                    }
                    if (collwo_shot == 2)
                    {
                        Instantiate(missle, fire_pos.position, Quaternion.Euler(0, 0, -15));
                    }
                    if (collwo_shot == 3)
                    {
                        Instantiate(missle, fire_pos.position, Quaternion.Euler(0, 0, -5));
                    }

                    AS2.PlayOneShot(shot);
                    cdd = false;
                    collwo_shot += 1;
                }
                // Shot cooldown. The timer starts on the shot's own frame and re-arms cdd at 30,
                // so shots fall 30 frames apart. During the retreat cdd stays true, so the next
                // volley opens at once.
                if (cdd == false)
                {
                    cd_timer += 1;
                }
                if (cd_timer >= 30)
                {
                    cdd = true;
                    cd_timer = 0;
                }

                // After four shots (counted 0 to 3, one for each angle) the spider backs off.
                if (collwo_shot >= 4 && go == false)
                {
                    go_back = true;
                }
                // The retreat moves left at speed for frames 1 to 175, then stands still until
                // frame 1250.
                if (go_back == true)
                {
                    go_back_timer += 1;
                    if (go_back_timer <= 175)
                    {
                        rb.velocity = new Vector2(-speed, 0);
                    }
                    else
                    {
                        rb.velocity = new Vector2(0, 0);
                    }
                }
                // After 1250 frames the walk back begins. It lasts 175 frames at the same speed,
                // so it covers about the distance of the retreat, and then collwo_shot is reset
                // for a new volley.
                if (go_back_timer >= 1250)
                {
                    go_back = false;
                    go = true;
                    go_back_timer = 0;
                }

                if (go == true)
                {
                    // go_timer is 0 only on the walk's first frame, so the step sound plays once
                    // per walk back.
                    if (go_timer == 0)
                    {
                        AS.PlayOneShot(shag_as);
                    }
                    rb.velocity = new Vector2(speed, 0);
                    go_timer += 1;
                }
                if (go_timer >= 175)
                {
                    collwo_shot = 0;
                    go = false;
                    go_timer = 0;
                }
            }
        }
    }

    /// <summary>
    /// Spawns missle before the second phase and missle1 after it, both with fire_pos's rotation,
    /// and halts the body.
    /// </summary>
    public void fire()
    {
        if (end == false)
        {
            Instantiate(missle, fire_pos.position, fire_pos.transform.rotation);
            rb.velocity = new Vector2(0, 0);
        }
        else
        {
            Instantiate(missle1, fire_pos.position, fire_pos.transform.rotation);
            rb.velocity = new Vector2(0, 0);
        }
    }

    /// <summary>
    /// Always replays Walk1, but only sends the body left when it is not fighting.
    /// </summary>
    public void end_fire()
    {
        anim.Play("Walk1");
        if (fight == false) { 
        rb.velocity = new Vector2(-speed, rb.velocity.y);
        }
    }

    /// <summary>
    /// Toggles cd_ so only every second call during the fight replays Shoot1 and the shot sound.
    /// Starting from false, calls 2, 4, 6 and so on play it.
    /// </summary>
    public void cd()
    {
        if (fight == true)
        {
            if (cd_ == true)
            {
                anim.Play("Shoot1");
                AS.PlayOneShot(shot);
                cd_ = false;
            }
            else
            {
                cd_ = true;
            }
        }
    }

    public void shag()
    {
        AS.PlayOneShot(shag_as);
    }
    public void shag1()
    {
        AS.PlayOneShot(shag1_as);
    }
}
