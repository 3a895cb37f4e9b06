/*
 * Runs several kinds of enemy from one component, picked by inspector flags (robot, robot_pushka,
 * rocket_gl3, suicayd, tank, bomber, bird, turrel, fontan). Start caches components, mutes the
 * audio and finds the player by name. FixedUpdate runs the shooting of standing robot_pushka
 * enemies and of robots already in shot range. Update handles sound by distance, the red hit
 * flash, line-of-sight detection, chasing, patrolling between two points and death. The collision
 * and trigger callbacks lower hp, mark ground contact and let contact enemies hurt the player. The
 * flags left, right, agred, shot_distance, cd and cooldown are shared by all of these paths, and
 * flip() must stay in step with left and right.
 */
using UnityEngine;

public class enemy : MonoBehaviour
{
    public bool gl3;
    public bool gl33;
    /// <summary>
    /// Second audio source, used only when gl3 is set; its volume follows the same distance rule as
    /// AS in AS_vol_control.
    /// </summary>
    public AudioSource AS2;
    public float fontan_distance;
    /// <summary>
    /// Half-width of the hearing box around this enemy; the vertical half-height is max_AS - 8 (see
    /// AS_vol_control).
    /// </summary>
    public float max_AS;
    public GameObject hp_bar;
    public bool v;
    public bool spawned;
    public GameObject coin;
    public bool bosses;
    private GameObject cam;
    public Rigidbody2D missle;
    public GameObject sled;
    public Transform position;
    public Transform position1;
    public Transform second_pos;
    public Transform first_point;
    public Transform second_point;
    /// <summary>
    /// Number of ticks between shots; cooldown counts up to it while cd is true. FixedUpdate paths
    /// count physics steps and the rocket_gl3 path counts frames, so the same value gives different
    /// times per kind.
    /// </summary>
    public int end_cooldown = 40;
    int cooldown = 0;
    /// <summary>
    /// True while a shot has been fired and the cooldown has not yet run out; while it is set, no
    /// branch fires again.
    /// </summary>
    bool cd;
    GameObject enemy_sprite;
    public bool go1 = true;
    /// <summary>
    /// False once a five-shot burst has ended; set true again only when pushka_shot drops to zero
    /// or below.
    /// </summary>
    private bool pushka_shot_agree = true;
    public Vector2 pl;
    public GameObject player_go;
    public Transform player;
    public Transform ray_pos;
    public Transform ray_pos1;
    /// <summary>
    /// Set once a linecast from ray_pos first reaches the player, and never cleared in this class,
    /// so suicayd, bomber and bird enemies keep aggro after line of sight is lost.
    /// </summary>
    bool ray_ok=false;
    Transform fly_bot_point;
    public bool rocket_gl3;
    /// <summary>
    /// Kind flags; more than one can be set, and each enabled branch in FixedUpdate and Update then
    /// runs in turn on the same shared state.
    /// </summary>
    public bool bird,robot, robot_pushka,turrel,fontan,fly_bot,boss3_3,tank,bomber,suicayd;
    public bool boss;
    /// <summary>
    /// Aggro flag: the enemy has seen or been hit by the player and now chases; robot and tank drop
    /// it again once they switch to shot_distance.
    /// </summary>
    public bool agred;
    /// <summary>
    /// True while the enemy stays in place and shoots; robot and tank never clear it in this class,
    /// so they keep firing or walking back into range from then on.
    /// </summary>
    public bool shot_distance;
    bool start_stay;
    public int hp;
    /// <summary>
    /// Frame counter for the red hit flash; it is reset at 10 frames.
    /// </summary>
    int damage_timer;
    bool damage_tiimer;
    public float speed = 10f;
    public float Speed = 10f;
    public bool life = true;
    public bool right = true;
    public bool patrul;
    int patrul_time_left;
    int patrul_time_right;
    public bool on_ert;
    public bool go2;
    /// <summary>
    /// Count of this enemy's live rockets: raised on each shot, and a new burst is allowed only
    /// once it is back at zero or below.
    /// </summary>
    public int pushka_shot;
    /// <summary>
    /// Shots fired in the current burst; above 4 it ends the burst.
    /// </summary>
    int pushka_shot2;
    public bool left;
    public bool imortal;
    public bool shot;
    public bool jumping;
    public AudioClip shot_as;
    public AudioClip dead_as;
    public AudioClip shag_as;
    public AudioClip up_as;
    public AudioClip down_as;
    /// <summary>
    /// Volume the AudioSource had in the scene, kept because Start mutes it and AS_vol_control
    /// restores this value when the player comes near.
    /// </summary>
    float start_vol;
    float start_vol1;
    public GameObject dead_go;
    Animator anim;
    Rigidbody2D rb;
    AudioSource AS;
    SpriteRenderer spriteRenderer;
    /// <summary>
    /// Fire-damage lock: set on a hit from a "fire" trigger and cleared after 10 frames, so
    /// standing in fire costs one hp per 10 frames instead of one per physics step.
    /// </summary>
    private bool flime;
    private int timer_flime;
    public bool kokn;
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        AS = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        start_vol = AS.volume;
        if (gl3)
        {
            start_vol1 = AS2.volume;
        }
        AS.volume = 0;
        cam = GameObject.Find("Main Camera");
        if (kokn)
        {
            // A kokn enemy halves its parent's scale once, on spawn.
            transform.parent.transform.localScale = new Vector2((transform.parent.transform.localScale.x) / 2, (transform.parent.transform.localScale.y) / 2);
        }
        // The player is looked up by the exact name "player(Clone)". It must exist when this enemy
        // starts, because player is read every frame by almost every branch.
        player_go = GameObject.Find("player(Clone)");
        player = player_go.GetComponent<Transform>();
    }
    void FixedUpdate()
    {
        // Standing rocket turret: it faces the player inside a 15-unit box and fires bursts of
        // rockets parented to itself.
        if (robot_pushka && life)
        {
            // Player up to 15 units to the left and within 15 vertically: face left. The next test
            // covers the right side.
            if (player.transform.position.x > transform.position.x - 15 && player.transform.position.x < transform.position.x && player.transform.position.y < transform.position.y + 15 && player.transform.position.y > transform.position.y - 15)
            {
                shot_distance = true;
                if (right)
                {
                    flip();
                    left = true;
                    right = false;
                }
            }
            if (player.transform.position.x < transform.position.x + 15 && player.transform.position.x > transform.position.x && player.transform.position.y < transform.position.y + 15 && player.transform.position.y > transform.position.y - 15)
            {
                shot_distance = true;
                if (left)
                {
                    flip();
                    left = false;
                    right = true;
                }
            }
            // Only leaving the box horizontally ends shooting; going more than 15 above or below
            // leaves shot_distance as it is.
            if (player.transform.position.x > transform.position.x + 15 || player.transform.position.x < transform.position.x - 15)
            {
                shot_distance = false;
            }
            if (shot_distance)
            {
                hp_bar.SetActive(true);
                // pushka_shot is lowered only by bullet.cs, as each rocket of this enemy is
                // destroyed, so this reset happens once the counter is back at zero.
                if (pushka_shot <= 0)
                {
                    pushka_shot_agree = true;
                    pushka_shot2 = 0;
                }
                // Zero only the horizontal speed so gravity still acts on the turret.
                rb.velocity = new Vector2(0, rb.velocity.y);
                // At most five shots pass while pushka_shot <= 4, and pushka_shot2 > 4 also stops
                // the burst after five. Together this gives bursts of five shots.
                if (!cd && pushka_shot <= 4 && pushka_shot_agree)
                {
                    AS.PlayOneShot(shot_as);
                    if (right)
                    {
                        // Missiles are spawned as children of this enemy; the left-facing one is
                        // turned by adding 180 to the y value passed to Quaternion.Euler.
                        Instantiate(missle, new Vector2(transform.position.x + 1, transform.position.y + 1), transform.rotation, transform);
                    }
                    else
                    {
                        Instantiate(missle, new Vector2(transform.position.x - 1, transform.position.y + 1), Quaternion.Euler(transform.rotation.x, transform.rotation.y + 180, transform.rotation.z), transform);
                    }
                    cd = true;
                    pushka_shot++;
                    pushka_shot2++;
                    if (pushka_shot2 > 4)
                    {
                        pushka_shot_agree = false;
                    }
                }
                // The cooldown counts physics steps: with end_cooldown 40 at Unity's default 0.02
                // s fixed step, shots come 0.8 s apart.
                if (cd)
                {
                    cooldown = cooldown + 1;
                }
                // Uses == while the rocket_gl3 path uses >=; counting up by one from zero reaches
                // end_cooldown exactly when end_cooldown is positive.
                if (cooldown == end_cooldown)
                {
                    cd = false;
                    // The "fire" animation is restarted each time the gun is ready again.
                    anim.Play("fire");
                    cooldown = 0;
                }
            }

        }
        // Robot that has come within range: it stands still facing the player, walks back toward
        // them if they are more than 7 units away, and shoots otherwise.
        if (robot && shot_distance)
        {
            rb.velocity = new Vector2(0, rb.velocity.y);
            // For robots flipX true means facing left, so a player on the right with flipX set
            // calls for a turn.
            if ((player.transform.position.x > transform.position.x) && (spriteRenderer.flipX))
            {
                flip();
                left = false;
                right = true;
            }
            if ((player.transform.position.x < transform.position.x) && (!spriteRenderer.flipX))
            {
                flip();
                left = true;
                right = false;
            }
            // Example: robot at x = 0 and player at x = 9, so the robot runs right at speed; with
            // the player at x = 5 it stops and shoots.
            if (player.transform.position.x > transform.position.x + 7 || player.transform.position.x < transform.position.x - 7)
            {
                if (player.transform.position.x > transform.position.x)
                {
                    if (!jumping && on_ert)
                    {
                        anim.Play("run");
                    }
                    rb.velocity = new Vector2(speed, rb.velocity.y);
                    if (left)
                    {
                        left = false;
                        right = true;
                        flip();
                    }
                }
                if (player.transform.position.x < transform.position.x)
                {
                    rb.velocity = new Vector2(-speed, rb.velocity.y);
                    if (!jumping && on_ert)
                    {
                        anim.Play("run");
                    }
                    if (right)
                    {
                        left = true;
                        right = false;
                        flip();
                    }
                }

            }
            else
            {
                if (!jumping && on_ert)
                {
                    anim.Play("stay");
                }
                // Checking timeScale stops shots and sounds from piling up while the game is
                // paused.
                if (!cd && Time.timeScale != 0)
                {
                    AS.PlayOneShot(shot_as);
                    // With v set the missile is spawned at position, turned -90 or +90 about z
                    // depending on facing.
                    if (v)
                    {
                        if (!left)
                        {
                            Instantiate(missle, position.position, Quaternion.Euler(transform.rotation.x, transform.rotation.y, transform.rotation.z - 90));
                        }
                        else
                        {
                            Instantiate(missle, position.position, Quaternion.Euler(transform.rotation.x, transform.rotation.y, transform.rotation.z + 90));
                        }
                    }
                    else
                    {
                        if (!spriteRenderer.flipX)
                        {
                            Instantiate(missle, new Vector3(transform.position.x + 1, transform.position.y, transform.position.z), transform.rotation);
                            // A sled object is spawned at position1 or position as a child,
                            // mirrored the same way as the missile.
                            Instantiate(sled, position1.position, transform.rotation, transform);
                        }
                        else
                        {
                            Instantiate(missle, new Vector3(transform.position.x - 1, transform.position.y, transform.position.z), Quaternion.Euler(transform.rotation.x, transform.rotation.y + 180, transform.rotation.z));
                            Instantiate(sled, position.position, Quaternion.Euler(transform.rotation.x, transform.rotation.y + 180, transform.rotation.z), transform);
                        }
                    }

                    cd = true;
                }
                if (cd)
                {
                    cooldown = cooldown + 1;
                }
                // Reset the cooldown so the next shot may fire once cd is false.
                if (cooldown >= end_cooldown)
                {
                    cooldown = 0;
                    cd = false;
                }
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Volume is set before any other logic so it follows the player even after death.
        AS_vol_control();
        if (!fontan)
        {
            // pl is the target that bird enemies fly toward; a fontan enemy does not update it.
            pl = player.transform.position;
        }
        if (life)
        {
            // damage_tiimer is set by hits; each frame keeps the sprite red, and on the 10th frame
            // Recive restores the colour. The flash therefore lasts 10 frames, not a fixed time.
            if (damage_tiimer)
            {
                damage_timer = damage_timer + 1;
                ReciveDamage();
            }
            if (damage_timer == 10)
            {
                Recive();
                damage_tiimer = false;
                damage_timer = 0;
            }
            if (robot)
            {

                // An alerted robot jumps when the player is more than 3 units above it and it is
                // on the ground.
                if (agred || shot_distance)
                {
                    hp_bar.SetActive(true);
                    if (player.transform.position.y > transform.position.y + 3 && on_ert)
                    {
                        jump();
                    }
                }
                // Detection box: 10 units to each side, 5 up or down, only while not yet aggroed.
                // The linecast starts from ray_pos when the sprite is flipped and from ray_pos1
                // otherwise, and only a first hit tagged "Player" or "plitaActivator1" counts as
                // seeing the player.
                if (player.transform.position.x > transform.position.x - 10 && player.transform.position.x < transform.position.x + 10 && player.transform.position.y < transform.position.y + 5 && player.transform.position.y > transform.position.y - 5 && !agred)
                {
                    if (spriteRenderer.flipX)
                    {
                        RaycastHit2D hit = Physics2D.Linecast(ray_pos.transform.position, player.transform.position);
                        if (hit.collider.tag == "Player" || hit.collider.tag == "plitaActivator1")
                        {
                            agred = true;
                            patrul = false;
                        }
                    }
                    else
                    {
                        RaycastHit2D hit = Physics2D.Linecast(ray_pos1.transform.position, player.transform.position);
                        if (hit.collider.tag == "Player" || hit.collider.tag == "plitaActivator1")
                        {
                            agred = true;
                            patrul = false;
                        }

                    }

                }
                // Chase: run toward the player's x at speed, turning the sprite when the facing
                // doesn't match.
                if (agred && !shot_distance)
                {
                    hp_bar.SetActive(true);
                    if (!jumping && on_ert)
                    {
                        anim.Play("run");
                    }
                    if (player.transform.position.x > transform.position.x)
                    {
                        rb.velocity = new Vector2(speed, rb.velocity.y);
                        if (spriteRenderer.flipX)
                        {
                            left = false;
                            right = true;
                            flip();
                        }
                    }
                    if (player.transform.position.x < transform.position.x)
                    {
                        rb.velocity = new Vector2(-speed, rb.velocity.y);
                        if (!spriteRenderer.flipX)
                        {
                            left = true;
                            right = false;
                            flip();
                        }
                    }
                }
                // Within 7 units horizontally the chase ends and shot_distance takes over, so
                // FixedUpdate handles the shooting from then on.
                if (player.transform.position.x > transform.position.x - 7 && player.transform.position.x < transform.position.x + 7 && agred)
                {
                    shot_distance = true;
                    patrul = false;
                    agred = false;
                }
                // Patrol: go1 walks right until x reaches first_point, then go2 walks left until x
                // reaches second_point. Example: first_point at x = 5 and second_point at x = -5
                // give a walk back and forth between those two points.
                if (patrul)
                {
                    if (!jumping && on_ert)
                    {
                        anim.Play("run");
                    }
                    if (go1)
                    {
                        rb.velocity = new Vector2(speed, rb.velocity.y);
                    }
                    if (transform.position.x >= first_point.transform.position.x && go1)
                    {
                        right = false;
                        left = true;
                        flip();
                        go1 = false;
                        go2 = true;
                    }
                    if (go2)
                    {
                        rb.velocity = new Vector2(-speed, rb.velocity.y);
                    }
                    if (transform.position.x <= second_point.transform.position.x && go2)
                    {
                        right = true;
                        left = false;
                        flip();
                        go1 = true;
                        go2 = false;
                    }
                }
            }
            // Rocket turret run per frame instead of per physics step; it sets flipX directly, and
            // for this kind flipX false means facing left.
            if (rocket_gl3)
            {
                if (player.transform.position.x > transform.position.x - 15 && player.transform.position.x < transform.position.x && player.transform.position.y < transform.position.y + 15 && player.transform.position.y > transform.position.y - 15)
                {
                    hp_bar.active = true;
                    shot_distance = true;
                    if (spriteRenderer.flipX)
                    {
                        left = true;
                        right = false;
                        spriteRenderer.flipX = false;
                    }
                }
                if (player.transform.position.x < transform.position.x + 15 && player.transform.position.x > transform.position.x && player.transform.position.y < transform.position.y + 15 && player.transform.position.y > transform.position.y - 15)
                {
                    hp_bar.active = true;
                    shot_distance = true;
                    if (!spriteRenderer.flipX)
                    {
                        left = false;
                        right = true;
                        spriteRenderer.flipX = true;
                    }
                }
                if (player.transform.position.x > transform.position.x + 15 || player.transform.position.x < transform.position.x - 15)
                {
                    shot_distance = false;
                }
                if (shot_distance)
                {
                    // Once every rocket is gone, a new burst is allowed.
                    if (pushka_shot <= 0)
                    {
                        pushka_shot_agree = true;
                        pushka_shot2 = 0;
                    }
                    rb.velocity = new Vector2(0, rb.velocity.y);
                    if (!cd && pushka_shot <= 4 && pushka_shot_agree)
                    {
                        AS.PlayOneShot(shot_as);
                        if (right)
                        {
                            Instantiate(missle, new Vector2(transform.position.x, transform.position.y), transform.rotation, transform);
                        }
                        else
                        {
                            Instantiate(missle, new Vector2(transform.position.x, transform.position.y), Quaternion.Euler(transform.rotation.x, transform.rotation.y + 180, transform.rotation.z), transform);
                        }
                        cd = true;
                        pushka_shot++;
                        pushka_shot2++;
                        if (pushka_shot2 > 4)
                        {
                            pushka_shot_agree = false;
                            // After the fifth shot the turret goes to "stay" until the rockets are
                            // gone.
                            anim.Play("stay");
                        }
                    }
                    if (cd)
                    {
                        cooldown = cooldown + 1;
                    }
                    // Reload waits for pushka_shot_agree. Between bursts cd stays true and
                    // cooldown keeps climbing past end_cooldown, so when a new burst is allowed,
                    // >= lets the first shot fire on the next frame.
                    if (cooldown >= end_cooldown && pushka_shot_agree)
                    {
                        cd = false;
                        anim.Play("fire");
                        cooldown = 0;
                    }
                }

            }

            // Suicide enemy: patrols like the robot but sets flipX every frame, then chases once
            // it has seen the player and explodes on contact in OnCollisionEnter2D.
            if (suicayd)
            {
                if (patrul)
                {
                    if (go1)
                    {
                        rb.velocity = new Vector2(speed, rb.velocity.y);
                        // For this kind flipX true means facing right, matching go1's rightward
                        // walk.
                        spriteRenderer.flipX = true;
                    }
                    if (transform.position.x >= first_point.transform.position.x && go1)
                    {
                        right = false;
                        left = true;
                        go1 = false;
                        go2 = true;
                    }
                    if (go2)
                    {
                        rb.velocity = new Vector2(-speed, rb.velocity.y);
                        spriteRenderer.flipX = false;
                    }
                    if (transform.position.x <= second_point.transform.position.x && go2)
                    {
                        right = true;
                        left = false;
                        go1 = true;
                        go2 = false;
                    }
                }
                // Turn toward the player only when they are more than 0.7 units to the side. This
                // dead zone keeps the sprite from flipping every frame while the player is right
                // above or below.
                if (agred && (player.transform.position.x > transform.position.x - 10 && player.transform.position.x < transform.position.x - 0.7f && player.transform.position.y < transform.position.y + 10 && player.transform.position.y > transform.position.y - 10) && spriteRenderer.flipX)
                {
                    flip();
                }
                if (agred && (player.transform.position.x < transform.position.x + 10 && player.transform.position.x > transform.position.x + 0.7f && player.transform.position.y < transform.position.y + 10 && player.transform.position.y > transform.position.y - 10) && !spriteRenderer.flipX)
                {
                    flip();
                }
                if (!agred && player.transform.position.x > transform.position.x - 10 && player.transform.position.x < transform.position.x + 10 && player.transform.position.y < transform.position.y + 5 && player.transform.position.y > transform.position.y - 5)
                {
                    if (!ray_ok)
                    {
                        RaycastHit2D hit = Physics2D.Linecast(ray_pos.transform.position, player.transform.position);
                        // Logs the tag of the first collider the sight line hits.
                        print(hit.collider.tag);
                        if (hit.collider.tag == "Player" || hit.collider.tag == "plitaActivator1")
                        {
                            ray_ok = true;
                        }
                    }
                    if (ray_ok)
                    {
                        agred = true;
                    }
                }
                if (agred)
                {
                    hp_bar.SetActive(true);
                    // "walk" is restarted every frame while chasing.
                    anim.Play("walk");
                    if (player.transform.position.x > transform.position.x)
                    {
                        rb.velocity = new Vector2(speed, rb.velocity.y);
                    }
                    if (player.transform.position.x < transform.position.x)
                    {
                        rb.velocity = new Vector2(-speed, rb.velocity.y);
                    }
                }
            }
            // Tank: like the robot but with a flatter detection box (2 units up or down) and flipX
            // true when the player is to the right.
            if (tank)
            {
                if (player.transform.position.x > transform.position.x - 10 && player.transform.position.x < transform.position.x + 10 && player.transform.position.y < transform.position.y + 2 && player.transform.position.y > transform.position.y - 2 && !agred)
                {
                    if (spriteRenderer.flipX)
                    {
                        RaycastHit2D hit = Physics2D.Linecast(ray_pos.transform.position, player.transform.position);
                        if (hit.collider.tag == "Player" || hit.collider.tag == "plitaActivator1")
                        {
                            agred = true;
                            patrul = false;
                        }
                    }
                    else
                    {
                        RaycastHit2D hit = Physics2D.Linecast(ray_pos1.transform.position, player.transform.position);
                        if (hit.collider.tag == "Player" || hit.collider.tag == "plitaActivator1")
                        {
                            agred = true;
                            patrul = false;
                        }

                    }

                }
                if (agred && !shot_distance)
                {
                    hp_bar.SetActive(true);
                    if (player.transform.position.x > transform.position.x)
                    {
                        spriteRenderer.flipX = true;

                    }
                    if (player.transform.position.x < transform.position.x)
                    {
                        spriteRenderer.flipX = false;
                    }
                    if (player.transform.position.x > transform.position.x)
                    {
                        rb.velocity = new Vector2(speed, rb.velocity.y);
                    }
                    if (player.transform.position.x < transform.position.x)
                    {
                        rb.velocity = new Vector2(-speed, rb.velocity.y);
                    }
                }
                if (player.transform.position.x > transform.position.x - 7 && player.transform.position.x < transform.position.x + 7 && agred)
                {
                    hp_bar.SetActive(true);
                    shot_distance = true;
                    patrul = false;
                    agred = false;
                }
                // In range the tank faces the player, walks with "walk1" if they are more than 7
                // units away, and plays "Attack1" otherwise; its shots come from tank_fire1 and
                // tank_fire2.
                if (shot_distance)
                {
                    rb.velocity = new Vector2(0, rb.velocity.y);
                    if (player.transform.position.x > transform.position.x)
                    {
                        spriteRenderer.flipX = true;
                    }
                    if (player.transform.position.x < transform.position.x)
                    {
                        spriteRenderer.flipX = false;
                    }
                    if (player.transform.position.x > transform.position.x + 7 || player.transform.position.x < transform.position.x - 7)
                    {
                        if (player.transform.position.x > transform.position.x)
                        {
                            rb.velocity = new Vector2(speed, rb.velocity.y);
                        }
                        if (player.transform.position.x < transform.position.x)
                        {
                            rb.velocity = new Vector2(-speed, rb.velocity.y);
                        }
                        anim.Play("walk1");
                    }
                    else
                    {
                        anim.Play("Attack1");
                    }
                }
                if (patrul)
                {
                    if (go1)
                    {
                        rb.velocity = new Vector2(speed, rb.velocity.y);
                    }
                    if (transform.position.x >= first_point.transform.position.x && go1)
                    {
                        right = false;
                        left = true;
                        flip();
                        go1 = false;
                        go2 = true;
                    }
                    if (go2)
                    {
                        rb.velocity = new Vector2(-speed, rb.velocity.y);
                    }
                    if (transform.position.x <= second_point.transform.position.x && go2)
                    {
                        right = true;
                        left = false;
                        flip();
                        go1 = true;
                        go2 = false;
                    }
                }
            }
            // Bomber: is not one of the flipX kinds, so flip() turns the whole transform 180 about
            // y, which also moves child points such as ray_pos to the other side.
            if (bomber)
            {
                if (player.transform.position.x > transform.position.x - 10 && player.transform.position.x < transform.position.x && player.transform.position.y < transform.position.y + 10 && player.transform.position.y > transform.position.y - 10 && right)
                {
                    flip();
                    left = true;
                    right = false;
                }
                if (player.transform.position.x < transform.position.x + 10 && player.transform.position.x > transform.position.x && player.transform.position.y < transform.position.y + 10 && player.transform.position.y > transform.position.y - 10 && left)
                {
                    flip();
                    left = false;
                    right = true;
                }
                if (!agred && player.transform.position.x > transform.position.x - 10 && player.transform.position.x < transform.position.x + 10 && player.transform.position.y < transform.position.y + 5 && player.transform.position.y > transform.position.y - 5)
                {
                    if (!ray_ok)
                    {
                        RaycastHit2D hit = Physics2D.Linecast(ray_pos.transform.position, player.transform.position);
                        print(hit.collider.tag);
                        // With boss set, any hit counts, so a boss bomber aggroes as soon as the
                        // player is in the box, whatever blocks the line.
                        if (hit.collider.tag == "Player" || boss || hit.collider.tag == "plitaActivator1")
                        {
                            ray_ok = true;
                            anim.Play("jump1");
                        }
                    }
                    if (ray_ok)
                    {
                        agred = true;
                    }
                }
                // The bomber chases at speed, which becomes Speed only after bomber_jump runs.
                if (agred)
                {
                    hp_bar.SetActive(true);
                    if (player.transform.position.x > transform.position.x)
                    {
                        rb.velocity = new Vector2(speed, rb.velocity.y);
                        if (left)
                        {
                            left = false;
                            right = true;
                            flip();
                        }
                    }
                    if (player.transform.position.x < transform.position.x)
                    {
                        rb.velocity = new Vector2(-speed, rb.velocity.y);
                        if (right)
                        {
                            left = true;
                            right = false;
                            flip();
                        }
                    }
                }
            }
            // Flying enemy: once seen it homes straight at the player, and it dies on contact.
            if (bird)
            {
                if (player.transform.position.x > transform.position.x - 10 && player.transform.position.x < transform.position.x + 10 && player.transform.position.y < transform.position.y + 10 && player.transform.position.y > transform.position.y - 10)
                {
                    RaycastHit2D hit = Physics2D.Linecast(ray_pos.transform.position, player.transform.position);
                    // Unlike the other kinds, a linecast that hits nothing is checked for here.
                    if (hit.collider != null)
                    {
                        if (hit.collider.tag == "Player" || hit.collider.tag == "plitaActivator1")
                        {
                            ray_ok = true;
                        }
                    }
                    if (ray_ok)
                    {
                        agred = true;
                        // The alert sound is started only when nothing is playing, so it is not
                        // restarted every frame.
                        if (!AS.isPlaying)
                        {
                            AS.PlayOneShot(shot_as);
                        }
                    }
                }
                if (agred)
                {
                    hp_bar.SetActive(true);
                    if (player.transform.position.x > transform.position.x)
                    {
                        spriteRenderer.flipX = true;
                    }
                    else
                    {
                        spriteRenderer.flipX = false;
                    }
                    // MoveTowards moves at most speed units per second toward pl, ignoring physics
                    // velocity.
                    transform.position = Vector2.MoveTowards(transform.position, pl, Time.deltaTime * speed);
                }
            }
            if (turrel)
            {
                // Turret wakes up and plays "fire" when the player is within 10 units on both
                // axes; turrel_sleep puts it back to "stay" once the player is more than 10 units
                // away on x.
                if (player.transform.position.x > transform.position.x - 10 && player.transform.position.x < transform.position.x + 10 && player.transform.position.y < transform.position.y + 10 && player.transform.position.y > transform.position.y - 10)
                {
                    hp_bar.SetActive(true);
                    anim.Play("fire");
                }
            }
            // Ends the fire-damage lock 10 frames after it was set.
            if (flime)
            {
                timer_flime = timer_flime + 1;
            }
            if (timer_flime >= 10)
            {
                flime = false;
                timer_flime = 0;
            }
        }
        // Death runs once, guarded by life: the enemy is untagged and its BoxCollider2D made a
        // trigger, so it stops counting as an enemy by tag and no longer blocks bodies while the
        // dead animation plays.
        if (hp <= 0 && life)
        {
            if (!fontan)
            {
                hp_bar.SetActive(false);
            }
            gameObject.tag = "Untagged";
            gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
            Recive();
            if (!suicayd)
            {
                anim.Play("dead");
            }
            if (life)
            {
                Instantiate(dead_go, new Vector3(transform.position.x, transform.position.y, transform.position.z - 5), transform.rotation);
                cam.GetComponent<Animator>().Play("mini_shake");
                // RandomRange(0, 7) with ints gives 0 to 6, so values 4, 5 and 6 drop a coin: 3
                // chances in 7. Tanks always drop one.
                if (robot && Random.RandomRange(0, 7) > 3)
                {
                    Instantiate(coin, transform.position, transform.rotation);
                }
                if (tank)
                {
                    Instantiate(coin, transform.position, transform.rotation);
                }
                AS.PlayOneShot(dead_as);
            }
            life = false;
            // The 0.4 s delay leaves time for the dead animation; robot, suicayd, tank and fontan
            // enemies are destroyed at once just below, so for them it has no effect.
            Destroy(gameObject, 0.4f);
            if (robot || suicayd || tank || fontan)
            {
                if (robot && kokn)
                {
                    // A robot spawned by a kokon tells the kokon two levels up, through agree,
                    // that it has died.
                    transform.parent.transform.parent.GetComponent<kokon>().agree = true;
                }
                Destroy(gameObject);
            }

        }
        // Each frame after death keeps the dead animation, the pending destruction and a zero
        // velocity, so the body doesn't slide or fall before removal.
        if (life == false)
        {
            anim.Play("dead");
            Destroy(gameObject, 0.4f);
            rb.velocity = new Vector2(0,0);
        }
    }
    void OnCollisionEnter2D(Collision2D other)
    {
        // A bird that bumps the player dies here without doing damage; the trigger path in
        // OnTriggerEnter2D also takes one hp from the player.
        if (bird && other.gameObject.tag == "Player" && life)
        {
            anim.Play("dead");
            life = false;
            AS.PlayOneShot(dead_as);
            gameObject.tag = "Untagged";
            gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
            Destroy(gameObject, 0.4f);
        }
        // Suicide and bomber enemies take 2 hp from the player on contact and die; life guards
        // against doing this twice.
        if (suicayd && other.gameObject.tag == "Player" && life)
        {
            anim.Play("dead");
            if (life) { player_go.GetComponent<player>().hp = player_go.GetComponent<player>().hp - 2; }
            life = false;
            Destroy(gameObject, 0.35f);
            Instantiate(dead_go, new Vector3(transform.position.x, transform.position.y, transform.position.z - 5), transform.rotation);
        }
        if (bomber && other.gameObject.tag == "Player" && life)
        {
            anim.Play("dead");
            player_go.GetComponent<player>().hp = player_go.GetComponent<player>().hp - 2;
            life = false;
            Destroy(gameObject, 0.4f);
        }
        // Touching any collider tagged "platform" marks the enemy grounded; robots also play the
        // landing animation and sound.
        if (other.gameObject.tag == "platform")
        {
            on_ert = true;
            if (robot)
            {
                anim.Play("down");
                jumping = false;
                AS.PlayOneShot(down_as);
            }
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // A "dead" zone sets hp to 0, and the death block in Update runs on the next frame.
        if (other.gameObject.tag == "dead")
        {
            hp = 0;
        }
        if (bird && other.gameObject.tag == "Player")
        {
            if (other.gameObject.GetComponent<player>())
            {
                if (life)
                {
                    // The bird hurts the player and spawns dead_go only while alive, so a second
                    // trigger during the death delay costs no hp.
                    Instantiate(dead_go, new Vector3(transform.position.x, transform.position.y, transform.position.z - 5), transform.rotation);
                    other.gameObject.GetComponent<player>().hp--;
                }
                anim.Play("dead");
                life = false;
                AS.PlayOneShot(dead_as);
                Destroy(gameObject, 0.4f);
            }
        }
        if (turrel == false)
        {
            // A bullet costs one hp and starts the red flash. Non-robots that were idle start
            // chasing; a patrolling robot instead stops and goes straight to shot_distance.
            if (other.tag == "bullet" && true)
            {
                hp--;
                damage_tiimer = true;
                if (!agred && !shot_distance && !robot) { agred = true; patrul = false; }
                if (robot && patrul)
                {
                    shot_distance = true;
                    patrul = false;
                    agred = false;
                }
            }
            // An explosion ("boom") costs 10 hp.
            if (other.tag == "boom" && true)
            {
                hp = hp - 10;
                damage_tiimer = true;
            }
        }
        else
        {
            // A turret takes bullet damage only while imortal is false; imortal_true and
            // imortal_false switch it. Explosions don't hurt turrets.
            if (imortal == false)
            {
                if (other.tag == "bullet" && true)
                {
                    hp--;
                    damage_tiimer = true;
                }
            }
        }
        if (robot)
        {
            // A "platform_v" trigger makes a robot jump, so it can hop when it walks into one.
            if (other.gameObject.tag == "platform_v")
            {
                jump();
            }
            if (other.gameObject.tag == "platform")
            {
                on_ert = true;
                anim.Play("down");
                jumping = false;
                AS.PlayOneShot(down_as);
            }
        }
    }
    void OnTriggerStay2D(Collider2D collision)
    {
        // Runs every physics step while inside fire; the flime lock limits this to one hp per 10
        // frames.
        if (collision.tag == "fire")
        {
            if (!flime)
            {
                hp--;
                flime = true;
                damage_tiimer = true;
            }
        }
        if (collision.gameObject.tag == "platform")
        {
            on_ert = true;
        }
    }
    /// <summary>
    /// Only starts the jump state and animation when grounded; the upward push itself is in
    /// addforce, which this method does not call.
    /// </summary>
    void jump()
    {
        if (on_ert == true)
        {
            on_ert = false;
            jumping = true;
            anim.Play("jump");
        }
    }
    void addforce()
    {
        // Pushes up with 750 units of force, using the default ForceMode2D.Force.
        rb.AddForce(Vector2.up * 750);
    }
    /// <summary>
    /// Robots, robot_pushka, tanks and suicide enemies turn by toggling flipX; every other kind
    /// turns the whole transform 180 about y, which also mirrors child transforms such as spawn and
    /// ray points.
    /// </summary>
    void flip()
    {
        if (robot == false && robot_pushka == false && tank == false && suicayd==false)
        {
            transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y + 180, transform.rotation.eulerAngles.z);

        }
        else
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
    }
    public void fire()
    {
        anim.Play("stay");
    }
    /// <summary>
    /// Fires two missiles, one from position and one from second_pos, both angled downward: -156
    /// degrees about z when facing left and -23.5 degrees when facing right.
    /// </summary>
    public void fire_fly_bot()
    {
        if (left)
        {
            AS.PlayOneShot(shot_as);
            Instantiate(missle, position.position, Quaternion.Euler(0, 0, -156));
            Instantiate(missle, second_pos.position, Quaternion.Euler(0, 0, -156));
        }
        else
        {
            AS.PlayOneShot(shot_as);
            Instantiate(missle, position.position, Quaternion.Euler(0, 0, -23.5f));
            Instantiate(missle, second_pos.position, Quaternion.Euler(0, 0, -23.5f));
        }

    }
    /// <summary>
    /// Turret shot from 0.3 units in front; flipX true means firing right here. With v set the shot
    /// also starts 0.3 units higher.
    /// </summary>
    public void turrel_fire()
    {
        if (spriteRenderer.flipX)
        {
            if (v == false)
            {
                Instantiate(missle, new Vector2(transform.position.x + 0.3f, transform.position.y), transform.rotation);
            }
            else
            {
                Instantiate(missle, new Vector2(transform.position.x + 0.3f, transform.position.y + 0.3f), transform.rotation);
            }

        }
        else
        {
            if (v == false)
            {
                Instantiate(missle, new Vector2(transform.position.x - 0.3f, transform.position.y), Quaternion.Euler(transform.rotation.x, transform.rotation.y + 180, transform.rotation.z));
            }
            else
            {
                Instantiate(missle, new Vector2(transform.position.x - 0.3f, transform.position.y + 0.3f), Quaternion.Euler(transform.rotation.x, transform.rotation.y + 180, transform.rotation.z));
            }

        }
    }

    public void turrel_sleep()
    {
        // The turret goes back to "stay" only when the player is more than 10 units away
        // horizontally.
        if (player.transform.position.x > transform.position.x + 10 || player.transform.position.x < transform.position.x - 10)
        {
            anim.Play("stay");
        }
    }
    public void imortal_true()
    {
        imortal = true;
    }
    public void imortal_false()
    {
        imortal = false;
    }
    public void fire_fontan()
    {
        // The fontan missile is spawned at position with its rotation and parented to this enemy,
        // then the fountain closes.
        Instantiate(missle, position.position, position.transform.rotation, transform);
        anim.Play("FontanClose");

    }
    void ReciveDamage()
    {
        spriteRenderer.color = new Color(1, 0, 0, 1);
    }
    /// <summary>
    /// Ends the red tint set by ReciveDamage.
    /// </summary>
    void Recive()
    {
        spriteRenderer.color = new Color(100, 100, 100, 100);
    }
    /// <summary>
    /// Clears jumping so the run and stay animations may play again.
    /// </summary>
    public void Stay()
    {
        jumping = false;
        anim.Play("stay");
    }
    public void UP()
    {
        anim.Play("up");
        AS.PlayOneShot(up_as);
    }
    public void tank_fire1()
    {
        // Without gl33 the shot flies along z 0 when facing right (flipX) and z 180 when facing
        // left; with gl33 both cases use position's own rotation.
        if (gl33 == false)
        {
            if (spriteRenderer.flipX)
            {
                Instantiate(missle, position.position, Quaternion.Euler(0, 0, 0));
            }
            else
            {
                Instantiate(missle, position.position, Quaternion.Euler(0, 0, 180));
            }
        }
        else
        {
            if (spriteRenderer.flipX)
            {
                Instantiate(missle, position.position, position.transform.rotation);
            }
            else
            {
                Instantiate(missle, position.position, position.transform.rotation);
            }
        }
        AS.PlayOneShot(shot_as);
        
    }
    /// <summary>
    /// Second tank gun: same facing rule as tank_fire1 but from second_pos, with no gl33 case.
    /// </summary>
    public void tank_fire2()
    {
            if (spriteRenderer.flipX)
            {
                Instantiate(missle, second_pos.position, Quaternion.Euler(0, 0, 0));
            }
            else
            {
                Instantiate(missle, second_pos.position, Quaternion.Euler(0, 0, 180));
            }
        AS.PlayOneShot(shot_as);

    }
    /// <summary>
    /// Sets the move speed to Speed; the bomber chase uses speed, so this decides when the bomber
    /// moves at that value.
    /// </summary>
    public void bomber_jump()
    {
        speed = Speed;
    }
    public void shag()
    {
        // Footstep sound: PlayOneShot on AS normally, or AS2.Play with gl3, which restarts AS2's
        // clip.
        if (gl3 == false)
        {
            AS.PlayOneShot(shag_as);
        }
        else
        {
            AS2.Play();
        }
        
    }
    /// <summary>
    /// Resets the camera animator to "stay" and removes this enemy at once, with no delay.
    /// </summary>
    public void dead()
    {
        cam.GetComponent<Animator>().Play("stay");
        Destroy(gameObject);
    }
    /// <summary>
    /// Audible box: max_AS on x, max_AS - 8 on y. Example: max_AS = 20 gives 20 units across and 12
    /// up or down. Outside on x the sound is muted; inside on x but outside on y the volume stays
    /// as it was. If max_AS is below 8 the vertical test never passes.
    /// </summary>
    void AS_vol_control()
    {
        if (!fontan)
        {
            if (player.transform.position.x >= transform.position.x - max_AS && player.transform.position.x <= transform.position.x + max_AS)
            {
                if (player.transform.position.y >= transform.position.y - (max_AS - 8) && player.transform.position.y <= transform.position.y + (max_AS - 8))
                {
                    AS.volume = start_vol;
                    if (gl3)
                    {
                        AS2.volume = start_vol1;
                    }
                }
            }
            else
            {
                AS.volume = 0;
                if (gl3)
                {
                    AS2.volume = 0;
                }
            }
        }
    }
    /// <summary>
    /// Same patrol as in the robot branch of Update, available as its own public method: right to
    /// first_point, then left to second_point.
    /// </summary>
    public void patrul_robot()
    {
        if (!jumping && on_ert)
        {
            anim.Play("run");
        }
        if (go1)
        {
            rb.velocity = new Vector2(speed, rb.velocity.y);
        }
        if (transform.position.x >= first_point.transform.position.x && go1)
        {
            right = false;
            left = true;
            flip();
            go1 = false;
            go2 = true;
        }
        if (go2)
        {
            rb.velocity = new Vector2(-speed, rb.velocity.y);
        }
        if (transform.position.x <= second_point.transform.position.x && go2)
        {
            right = true;
            left = false;
            flip();
            go1 = true;
            go2 = false;
        }
    }
}
