/*
 * Drives a 2D platformer character from keyboard or joystick input. Start reads saved PlayerPrefs
 * settings and picks one of three body variants through the devka and robot flags, which then
 * select the clips, animation states and body-part offsets used later. FixedUpdate turns held
 * direction input into horizontal velocity and spins the body while airborne, while Update runs
 * the damage flash, jumps, slides (podkat), rope climbing (kanat), wall jumps (upor), facing and
 * death. These states are shared bool flags that the collision callbacks also set, with on_ert
 * cleared by jump and restored by landing on a drop_plat collider.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Public fields can be assigned in the Inspector or written by other scripts. kanat, upor,
/// upor_left and damage_tiimer are never set to true in this class, so Update treats them as inputs
/// raised from outside.
/// </summary>
public class player : MonoBehaviour
{
    /// <summary>
    /// hp counts down from hp_max. Start adds the saved player_hp_max bonus to hp_max and fills hp,
    /// and Update shows the damage taken (hp_max - hp) on the slider. Example: base 10 plus a saved
    /// bonus of 5 gives 15, and at hp 12 the slider reads 3.
    /// </summary>
    public int hp = 10;
    public int hp_max = 10;
    public bool right = true;
    /// <summary>
    /// True while the player stands on ground. jump and rope contact set it false, and in this
    /// class it turns true again only in Start and through the drop_plat landing in
    /// OnCollisionEnter2D.
    /// </summary>
    public bool on_ert = true;
    /// <summary>
    /// Cleared once hp falls to zero. While it is false, Update skips all input handling and
    /// FixedUpdate stops steering.
    /// </summary>
    public bool life = true;
    private bool control_v = true;
    /// <summary>
    /// Upward force for a ground jump. The second jump uses jump_power - 30 and rope and wall jumps
    /// use jump_power + 100, so with the default 100 they push with 70 and 200.
    /// </summary>
    public float jump_power = 100;
    /// <summary>
    /// speed is the configured run speed plus the saved player_speed bonus, and Start copies the
    /// sum into Speed, which FixedUpdate applies as velocity. Example: 15 plus a bonus of 2 gives
    /// Speed 17.
    /// </summary>
    public float speed = 15;
    public float Speed = 3;
    /// <summary>
    /// Force pushed into a slide by podk. podk lowers it by 10 per call, and the slide release
    /// restores it from Podkat_power, the copy Start takes before any slide. Example: 2000 pushes
    /// once and becomes 1990 until release.
    /// </summary>
    public float podkat_power = 2000;
    public GameObject krovBig;
    /// <summary>
    /// cats, robots and devkas are the per-variant sit objects that sit shows and stand hides, one
    /// for each body variant.
    /// </summary>
    public GameObject cam;
    public GameObject cats;
    public GameObject robots;
    public GameObject devkas;
    /// <summary>
    /// Spawned as a child of the player at each mid-air second jump.
    /// </summary>
    public GameObject jump_sled;
    /// <summary>
    /// A second collider object. Start matches its width and x offset to the main collider,
    /// FixedUpdate makes it solid and rotates it while airborne, and Update turns it back into a
    /// trigger with zero rotation on the ground.
    /// </summary>
    public GameObject jump_collider;
    /// <summary>
    /// Made a trigger by jump and solid again by the drop_plat landing, so between a jump and the
    /// next landing it does not block movement.
    /// </summary>
    public BoxCollider2D default_collider;
    public int number_of_check;
    public int granade;    
    public Rigidbody2D granad;
    public Rigidbody2D granad1;
    Animator anim;
    public Rigidbody2D rb;
    AudioSource AS;
    public AudioSource AS2;
    SpriteRenderer spriteRenderer;
    /// <summary>
    /// foot and arm are companion components whose flip, open, open1 and skr methods are called as
    /// the body's pose and facing change; arm.inv holds the ids that pick_gun writes.
    /// </summary>
    public foot_anim foot;
    public GameObject head;
    public gun arm;
    /// <summary>
    /// Start replaces any Inspector value with the Slider found on the scene object named Slider0.
    /// </summary>
    public Slider hp_slider;
    GameObject slider_go;
    bool lazaet_start;
    /// <summary>
    /// left and right hold the facing, and Update keeps them exclusive with left taking priority.
    /// move is true on any frame with horizontal input, and podkat marks an active slide.
    /// </summary>
    public bool left, move, up, down, podkat;
    /// <summary>
    /// Latch that keeps a held slide key from calling podk again until the key is released.
    /// </summary>
    bool pod;
    /// <summary>
    /// Landing latch. FixedUpdate clears it on every airborne step, and Update's ground block sets
    /// it after lifting the player once, so the 0.6 lift runs once per landing.
    /// </summary>
    public bool ok, dialog, devka, robot;
    public bool moving_platform;

    bool start_AS = true;
    bool stay_drop_platform;
    /// <summary>
    /// While drop_drop_platform is set during a slide, touching a drop_plat collider turns that
    /// collider into a trigger so the player drops through it; OnTriggerExit2D makes it solid
    /// again.
    /// </summary>
    public bool drop_drop_platform, kanat, upor, upor_left, moving_upor, upor_ok,
     damaged, key;
    bool trc, go_right, go_left;
    /// <summary>
    /// Counts Update frames of the red damage tint. At 10 the colours are restored and the count
    /// resets.
    /// </summary>
    int damage_timer;
    public bool damage_tiimer;
    float Podkat_power;
    Vector2 pos;
    string hero_number;
    public bool hit;
    //звуки    
    public AudioClip run;
    public AudioClip jump_as;
    public AudioClip prizem;
    public AudioClip skolz;
    public AudioClip run_d;
    public AudioClip jump_as_d;
    public AudioClip prizem_d;
    public AudioClip skolz_d;
    public AudioClip run_r;
    public AudioClip jump_as_r;
    public AudioClip prizem_r;
    public AudioClip skolz_r;
    public AudioClip lazaet;
    int Speed_AS;
    float pov;
    /// <summary>
    /// Armed by a ground jump or a rope jump and spent by the mid-air jump. The drop_plat landing
    /// and rope contact clear it.
    /// </summary>
    public bool second_jump;
     GameObject kanat_box;

    /// <summary>
    /// Set by a wall jump. While it is true, jump refuses the mid-air second jump.
    /// </summary>
    public bool upor_jump;
    /// <summary>
    /// True from the start of a slide until its release. While it is set, povorot leaves the robot
    /// arm where it is.
    /// </summary>
    bool sitt;
    /// <summary>
    /// Edge latch for the jump key. It is set when jump is called and cleared once the key is up,
    /// so holding the key jumps only once.
    /// </summary>
    bool jumping;
    /// <summary>
    /// Set on entering a rope trigger and by a rope jump, and cleared when the jump input is
    /// released. Because of this, a jump key still held from before grabbing the rope cannot launch
    /// the player off it at once.
    /// </summary>
    bool kanat_pressed;
    BoxCollider2D jumpCollider;
    /// <summary>
    /// The player's own BoxCollider2D. It is resized between a taller standing shape, the shorter
    /// slide shape from podk and the 1 by 1 shape from jump.
    /// </summary>
    public BoxCollider2D collider_;
    /// <summary>
    /// Key names passed to Input.GetKey and GetKeyUp. uprav_set fills them, and they are read only
    /// when GetJoystickNames reports no joystick.
    /// </summary>
    public string leftCD;
    public string rightCD;
    public string jumpCD;
    public string podkatCD;
    /// <summary>
    /// Order matters here. The Rigidbody, Animator, AudioSource and slider lookups and uprav_set
    /// must run before Update reads them, and the hero flags must be set before the arm, head and
    /// collider setup that branches on them.
    /// </summary>
    void Start() // Start is called before the first frame update
    {
        on_ert = true;
        // Looked up by name once. FixedUpdate rotates it together with jump_collider while
        // airborne.
        kanat_box = GameObject.Find("kanat_box");
        speed += PlayerPrefs.GetFloat("player_speed");
        rb = GetComponent<Rigidbody2D>();
        AS = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        Podkat_power = podkat_power;
        slider_go = GameObject.Find("Slider0");
        hp_slider = slider_go.GetComponent<Slider>();
        uprav_set();
        hp_max += PlayerPrefs.GetInt("player_hp_max");
        hp_slider.maxValue = hp_max;
        // The slider shows damage taken, so it starts at 0 with hp full.
        hp_slider.value = 0;
        hp = hp_max;
        // The saved hero string picks the variant: "1" clears both flags, "2" sets robot and "3"
        // sets devka. Any other value leaves both flags as serialized.
        hero_number = PlayerPrefs.GetString("hero");
        if (hero_number == "1")
        {
            robot = false;
            devka = false;
        }
        if (hero_number == "2")
        {
            robot = true;
            devka = false;
        }
        if (hero_number == "3")
        {
            devka = true;
            robot = false;
        }

        if (devka)
        {
            arm.transform.position = transform.TransformPoint(0.5f, -0.25f, 1.82f);
            head.transform.position = transform.TransformPoint(0.15f, 1.18f, 0f);
        }
        if (robot)
        {
            arm.transform.position = transform.TransformPoint(0.5f, -0.17f, 1.82f);
        }
        if (!robot && !devka)
        {
            arm.GetComponent<Animator>().Play("cat_g");
            head.GetComponent<SpriteRenderer>().sortingOrder = 2;
        }
        if (robot)
        {
            head.GetComponent<SpriteRenderer>().sortingOrder = 4;
            arm.GetComponent<Animator>().Play("robot_g");
        }
        if (devka)
        {
            head.GetComponent<SpriteRenderer>().sortingOrder = 4;
            arm.GetComponent<Animator>().Play("devka_g");
        }

        // The jump collider copies the main collider's width and x offset before the main
        // collider's height is changed below, so the two differ only vertically.
        jumpCollider = jump_collider.GetComponent<BoxCollider2D>();
        collider_ = GetComponent<BoxCollider2D>();
        jumpCollider.offset = new Vector2(collider_.offset.x, jumpCollider.offset.y);
        jumpCollider.size = new Vector2(collider_.size.x, jumpCollider.size.y);
        // Sets the standing collider shape for each variant. The same two shapes are restored
        // after a slide and on a drop_plat landing.
        if (!robot)
        {
            collider_.offset = new Vector2(GetComponent<BoxCollider2D>().offset.x, -1.436313f);
            collider_.size = new Vector2(GetComponent<BoxCollider2D>().size.x, 5.589554f);
        }
        else
        {
            collider_.offset = new Vector2(GetComponent<BoxCollider2D>().offset.x, -1.06399f);
            collider_.size = new Vector2(GetComponent<BoxCollider2D>().size.x, 4.844906f);
        }
        // Speed holds the live run speed that FixedUpdate reads.
        Speed = speed;
    }
    void FixedUpdate()
    {
        if ((!move || dialog))
        {
            rb.velocity = new Vector2(0, rb.velocity.y);
        }
        // Steering applies only while the magnitude of vx is at most 8, so a faster push is left
        // to decay. moving_upor blocks steering after a wall jump. Keyboard keys count only when
        // GetJoystickNames is empty and the Horizontal axis only when it is not, and that split
        // repeats throughout the class.
        if (!podkat && !moving_upor && (life) && (rb.velocity.x <= 8) && (rb.velocity.x >= -8))
        {
            if ((Input.GetKey(rightCD) && Input.GetJoystickNames().Length == 0) || (Input.GetAxisRaw("Horizontal") == 1 && Input.GetJoystickNames().Length != 0))
            {
                rb.velocity = new Vector2(Speed, rb.velocity.y);
            }
            // With both keys held, this branch runs second and wins, giving -Speed.
            if ((Input.GetKey(leftCD) && Input.GetJoystickNames().Length == 0) || (Input.GetAxisRaw("Horizontal") == -1 && Input.GetJoystickNames().Length != 0))
            {
                rb.velocity = new Vector2(-Speed, rb.velocity.y);
            }
        }
        // While sliding, each physics step moves vx 0.5 toward zero. Example: a slide at vx 10
        // reaches 0 after 20 steps.
        if (podkat)
        {
            if (rb.velocity.x > 0)
            {
                rb.velocity = new Vector2(rb.velocity.x - 0.5f, rb.velocity.y);
            }
            if (rb.velocity.x < 0)
            {
                rb.velocity = new Vector2(rb.velocity.x + 0.5f, rb.velocity.y);
            }
        }
        // While airborne, calls skr on the foot and also on the arm unless on a rope. Off a rope
        // it adds 20 degrees per step, clockwise when facing right and counter-clockwise when
        // facing left, so the body spins until Update zeroes the rotation on landing.
        if (!on_ert)
        {
            if (!kanat)
            {
                arm.skr();
            }
            foot.skr();
            if (!kanat)
            {
                if (right)
                {
                    transform.rotation = Quaternion.Euler(
                        transform.rotation.eulerAngles.x,
                        transform.rotation.eulerAngles.y,
                        transform.rotation.eulerAngles.z - 20);
                    jump_collider.transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x,
                        transform.rotation.eulerAngles.y,
                        -transform.rotation.z);
                    kanat_box.transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x,
   transform.rotation.eulerAngles.y,
   -transform.rotation.z);
                }
                if (left)
                {
                    transform.rotation = Quaternion.Euler(
                        transform.rotation.eulerAngles.x,
                        transform.rotation.eulerAngles.y,
                        transform.rotation.eulerAngles.z + 20);
                    jump_collider.transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x,
                        transform.rotation.eulerAngles.y,
                        -transform.rotation.z);
                    kanat_box.transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x,
   transform.rotation.eulerAngles.y,
   -transform.rotation.z);
                }
                jump_anim();
                // The jump collider becomes solid in the air, and Update sets it back to a trigger
                // on the ground.
                jumpCollider.isTrigger = false;
                jumpCollider.offset = new Vector2(jumpCollider.offset.x, jumpCollider.offset.y);
                jumpCollider.size = new Vector2(jumpCollider.size.x,jumpCollider.size.y);
            }
            // Clearing ok re-arms the one-time landing lift in Update.
            ok = false;
        }
    }
    /// <summary>
    /// Runs every frame. Only the slider refresh, the damage reset, the key-release stop and the hp
    /// &lt;= 0 block run once life is false; everything else sits inside the life check.
    /// </summary>
    void Update()
    {
        hp_slider.value = hp_max - hp;
        // damage_false clears damaged half a second later.
        if (damaged)
        {
            Invoke("damage_false", 0.5f);
        }
        // Releasing a direction key stops horizontal motion at once. With a joystick, the same
        // happens on every frame that the Horizontal axis reads 0.
        if ((Input.GetKeyUp(rightCD) && Input.GetJoystickNames().Length == 0) || Input.GetAxisRaw("Horizontal") == 0 && Input.GetJoystickNames().Length != 0)
        {
            rb.velocity = new Vector2(0, rb.velocity.y);
        }
        if ((Input.GetKeyUp(leftCD) && Input.GetJoystickNames().Length == 0) || Input.GetAxisRaw("Horizontal") == 0 && Input.GetJoystickNames().Length != 0)
        {
            rb.velocity = new Vector2(0, rb.velocity.y);
        }
        if (life)
        {
            // While damage_tiimer stays set, each frame tints the four body renderers red and
            // counts up. On the 10th frame, Recive resets the tint and both values.
            if (damage_tiimer)
            {
                damage_timer++;
                ReciveDamage();
            }
            if (damage_timer == 10)
            {
                Recive();
                damage_tiimer = false;
                damage_timer = 0;
            }
            if ((Input.GetKey(rightCD) && Input.GetJoystickNames().Length == 0) ||
                (Input.GetAxisRaw("Horizontal") == 1 && Input.GetJoystickNames().Length != 0) ||
                (Input.GetKey(leftCD) && Input.GetJoystickNames().Length == 0) ||
                (Input.GetAxisRaw("Horizontal") == -1 && Input.GetJoystickNames().Length != 0))
            {
                move = true;
            }
            else
            {
                move = false;
            }
            // With no horizontal input, the foot is turned to match the body. A foot marked left
            // while the body faces right is flipped and marked right, and the reverse case is
            // handled the same way.
            if (!(Input.GetKey(rightCD) && Input.GetJoystickNames().Length == 0) &&
                !(Input.GetAxisRaw("Horizontal") == 1 && Input.GetJoystickNames().Length != 0))
            {
                if (!(Input.GetKey(leftCD) && Input.GetJoystickNames().Length == 0) &&
                !(Input.GetAxisRaw("Horizontal") == -1 && Input.GetJoystickNames().Length != 0))
                {
                    trc = true;
                    if (foot.left)
                    {
                        if (right)
                        {
                            foot.flip();
                            foot.left = false;
                            foot.right = true;
                        }
                    }
                    if (foot.right)
                    {
                        if (left)
                        {
                            foot.flip();
                            foot.right = false;
                            foot.left = true;
                        }
                    }
                }
            }
            if (move)
            {
                // The run animation plays only on the ground, outside a slide and outside the up
                // and down states.
                if (life && !podkat && !up && !down && on_ert) //в воздухе не анимируется
                {
                    if (!podkat)
                    {
                        run_anim();
                    }
                }
                if (!life)
                {
                    dead_anim();
                    rb.velocity = new Vector2(0, rb.velocity.y);
                }
            }
            if (!move)
            {
                // The idle animation is skipped on a rope or a wall so that their own animations
                // are not overridden.
                if (!kanat && !upor && !moving_upor)
                {
                    if (life && !podkat && !up && !down && on_ert) //в воздухе не анимируется
                        stay_anim();
                }
                if (!life)
                {
                    anim.Play("dead");
                    foot.move = false;
                }
            }
            // Jump input is the held keyboard jump key or joystick button 0 pressed this frame.
            // jumping makes a held key fire jump once, and no jump starts during a slide or while
            // on a wall.
            if ((Input.GetKey(jumpCD) && Input.GetJoystickNames().Length == 0) || (Input.GetKeyDown(KeyCode.JoystickButton0) && Input.GetJoystickNames()[0] != ""))
            {
                if (!podkat)
                {
                    if (!kanat && !second_jump || (second_jump = true))
                    {
                        if (!jumping)
                        {
                            if (!upor && !upor_left)
                            {
                                jump();
                                moving_platform = false;
                                jumping = true;
                            }
                        }
                    }
                }
            }


            // Releasing the jump input re-arms the jumping latch.
            if (!(Input.GetKey(jumpCD) && Input.GetJoystickNames().Length == 0) &&
                 !(Input.GetKeyDown(KeyCode.JoystickButton0) && Input.GetJoystickNames()[0] != ""))
            {
                jumping = false;
            }
            // Slide start, allowed only on the ground and once per press thanks to pod.
            // drop_drop_platform makes any drop_plat touched during the slide passable.
            if (Input.GetKeyDown(podkatCD) && Input.GetJoystickNames().Length == 0 || Input.GetKeyDown(KeyCode.JoystickButton1) && Input.GetJoystickNames()[0] != "")
            {
                if (!pod)
                {
                    if (on_ert)
                    {
                        sitt = true;
                        podk();
                        podkat = true;
                        pod = true;
                        drop_drop_platform = true;
                        stay_drop_platform = false;
                    }   
                }
            }
            // Slide release. It restores the arm offset, the standing collider and podkat_power,
            // lifts the body 0.5 unless on a moving platform (matching the 0.5 drop in podk),
            // stops horizontal motion and returns to the standing pose.
            if (Input.GetKeyUp(podkatCD) && Input.GetJoystickNames().Length == 0 || Input.GetKeyUp(KeyCode.JoystickButton1) && Input.GetJoystickNames().Length != 0)
            {
                if (podkat)
                {
                    if (devka)
                    {
                        arm.transform.position = transform.TransformPoint(0.5f, -0.25f, 1.82f);
                    }
                    if (robot)
                    {
                        arm.transform.position = transform.TransformPoint(0.5f, -0.17f, 1.82f);
                    }
                    sitt = sit_ = false;
                    AS.Stop();
                    drop_drop_platform = false;
                    podkat = false;
                    if (foot.left)
                    {
                        foot.open1();
                    }
                    if (foot.right)
                    {
                        foot.open();
                    }
                    pod = false;
                    podkat_power = Podkat_power;
                    rb.velocity = new Vector2(0, rb.velocity.y);
                    if (!robot)
                    {
                        collider_.offset = new Vector2(GetComponent<BoxCollider2D>().offset.x, -1.436313f);
                        collider_.size = new Vector2(GetComponent<BoxCollider2D>().size.x, 5.589554f);
                    }
                    else
                    {
                        collider_.offset = new Vector2(GetComponent<BoxCollider2D>().offset.x, -1.06399f);
                        collider_.size = new Vector2(GetComponent<BoxCollider2D>().size.x, 4.844906f);
                    }
                    if (!moving_platform)
                    {
                        transform.localPosition = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
                    }
                    stand();
                    if (right)
                    {
                        arm.open();
                        spriteRenderer.flipX = false;
                    }
                    if (left)
                    {
                        arm.open1();
                        spriteRenderer.flipX = true;
                    }
                }
            }
            // Forces the facing flags to be exclusive. If both were true, left wins because right
            // is cleared first.
            if (left)
            {
                right = false;
            }
            if (right)
            {
                left = false;
            }

            // up and down are cleared on any frame where vertical velocity is exactly 0.
            if (rb.velocity.y == 0)
            {
                up = false;
                down = false;
            }
            // povorot may swap the facing here, before the foot placement below reads it.
            povorot();
            // Foot offsets depend on the facing, on which side the foot is marked and on the
            // variant. The devka offsets also depend on move.
            if (left && foot.right)
            {
                if (!devka && !robot)
                {
                    foot.transform.position = transform.TransformPoint(-0.1f, -3.3f, 1.07f);
                }
                if (devka)
                {
                    foot.transform.position = transform.TransformPoint(-0.1f, -2.7f, 1.07f);
                }
                if (robot)
                {
                    foot.transform.position = transform.TransformPoint(0, -2.2f, 1.82f);
                }
            }
            if (right && foot.right)
            {
                if (!devka && !robot)
                {
                    foot.transform.position = transform.TransformPoint(0.41f, -3.15f, 1.07f);
                }
                if (devka)
                {
                    if (!move)
                        foot.transform.position = transform.TransformPoint(0.32f, -2.7f, 1.07f);
                    else
                        foot.transform.position = transform.TransformPoint(0f, -2.7f, 1.07f);
                }
                if (robot)
                {
                    foot.transform.position = transform.TransformPoint(0.45f, -2.2f, 1.82f);
                }
            }
            if (right && foot.left)
            {
                if (!devka && !robot)
                {
                    foot.transform.position = transform.TransformPoint(0.2f, -3.3f, 1.07f);
                }
                if (devka)
                {
                    foot.transform.position = transform.TransformPoint(0.2f, -2.7f, 1.07f);
                }
                if (robot)
                {
                    foot.transform.position = transform.TransformPoint(0, -2.2f, 1.82f);
                }
            }
            if (left && foot.left)
            {
                if (devka)
                {
                    if (!move)
                        foot.transform.position = transform.TransformPoint(-0.3f, -2.7f, 1.07f);
                    else
                        foot.transform.position = transform.TransformPoint(0f, -2.7f, 1.07f);
                }
                if (!devka && !robot)
                {
                    foot.transform.position = transform.TransformPoint(-0.5f, -3.15f, 1.07f);
                }
                if (robot)
                {
                    foot.transform.position = transform.TransformPoint(-0.5f, -2.2f, 1.82f);
                }
            }
            // On the ground, the jump collider becomes a trigger again and is levelled. On the
            // first grounded frame after ok was cleared, the body is lifted 0.6 and vertical
            // velocity is zeroed, and then the z rotation is reset to 0, undoing the airborne
            // spin.
            if (on_ert)
            {
                jumpCollider.isTrigger = true;
                jump_collider.transform.rotation = Quaternion.Euler(0, 0, 0);
                if (ok == false)
                {
                    if (!moving_platform)
                    {
                        transform.localPosition = new Vector3(transform.position.x, transform.position.y + 0.6f, transform.position.z);
                        rb.velocity = new Vector2(rb.velocity.x, 0);
                        ok = true;
                    }    
                }
                transform.rotation = Quaternion.Euler(
                              transform.rotation.eulerAngles.x,
                              transform.rotation.eulerAngles.y,
                              transform.rotation.eulerAngles.z * 0);
            }
            // On a rope, vertical position is frozen, rotation is reset and the second jump is
            // disarmed. The climb-shoot animation starts once per grab, guarded by lazaet_start.
            if (kanat)
            {
                rb.velocity = new Vector2(rb.velocity.x, rb.velocity.y);
                on_ert = false;
                second_jump = false;
                if (!lazaet_start)
                {
                    lazaet_shoot_anim();
                    lazaet_start = true;
                }
                rb.constraints = RigidbodyConstraints2D.FreezePositionY;
                transform.rotation = Quaternion.Euler(
                                transform.rotation.eulerAngles.x,
                                transform.rotation.eulerAngles.y,
                                transform.rotation.eulerAngles.z * 0);
                // Horizontal input on the rope plays the climbing animation. Without it, the
                // shooting pose returns and the arm faces the current side.
                if ((Input.GetKey(rightCD) && Input.GetJoystickNames().Length == 0) ||
                    (Input.GetAxis("Horizontal") == 1 && Input.GetJoystickNames().Length != 0) ||
                    (Input.GetKey(leftCD) && Input.GetJoystickNames().Length == 0) ||
                    (Input.GetAxisRaw("Horizontal") == -1 && Input.GetJoystickNames().Length != 0))
                {
                    arm.skr();
                    lazaet_anim();
                }
                else
                {
                    move = false;
                }
                if (!(Input.GetKey(rightCD) && Input.GetJoystickNames().Length == 0) &&
                    !(Input.GetAxis("Horizontal") == 1 && Input.GetJoystickNames().Length != 0))
                {
                    if (!(Input.GetKey(leftCD) && Input.GetJoystickNames().Length == 0) &&
                    !(Input.GetAxisRaw("Horizontal") == -1 && Input.GetJoystickNames().Length != 0))
                    {
                        if (kanat)
                        {
                            lazaet_shoot_anim();
                        }
                        if (right)
                            arm.open();
                        if (left)
                            arm.open1();

                    }
                }
                // The slide key drops the player off the rope. Assigning FreezeRotation after None
                // leaves only rotation frozen, which releases the Y lock.
                if (Input.GetKeyDown(podkatCD))
                {
                    kanat = false;
                    lazaet_start = false;
                    rb.constraints = RigidbodyConstraints2D.None;
                    rb.constraints = RigidbodyConstraints2D.FreezeRotation;
                }
                // Jumping off the rope requires kanat_pressed to be clear, so the jump key must be
                // pressed fresh after grabbing. The leap uses jump_power + 100 and arms a second
                // jump.
                if ((Input.GetKey(jumpCD) && Input.GetJoystickNames().Length == 0) || (Input.GetKeyDown(KeyCode.JoystickButton0) && Input.GetJoystickNames().Length != 0))
                {
                    if (!kanat_pressed)
                    {
                        lazaet_start = false;
                        kanat = false;
                        rb.constraints = RigidbodyConstraints2D.None;
                        rb.constraints = RigidbodyConstraints2D.FreezeRotation;
                        kanat_pressed = true;
                        second_jump = true;
                        rb.AddForce(Vector2.up * (jump_power + 100));
                    }
                }
            }
            // Clearing kanat_pressed once the jump input is up allows the next rope jump.
            if (!(Input.GetKey(jumpCD) && Input.GetJoystickNames().Length == 0) && !(Input.GetKeyDown(KeyCode.JoystickButton0) && Input.GetJoystickNames().Length != 0))
            {
                if (kanat_pressed)
                {
                    kanat_pressed = false;
                }

            }
            if (!kanat)
            {
                lazaet_start = false;
            }
            // Wall jump from upor. Airborne with any horizontal input plus jump, it sets velocity
            // to (-7, 0), adds jump_power + 100 upward and sets moving_upor, which suspends
            // steering in FixedUpdate until a drop_plat landing clears it.
            if (upor)
            {
                if (!on_ert)
                {
                    if ((Input.GetKey(leftCD) && Input.GetJoystickNames().Length == 0) ||
                    (Input.GetAxis("Horizontal") == -1 && Input.GetJoystickNames().Length != 0) ||
                    (Input.GetKey(rightCD) && Input.GetJoystickNames().Length == 0) ||
                    (Input.GetAxisRaw("Horizontal") == 1 && Input.GetJoystickNames().Length != 0))
                    {
                        if ((Input.GetKey(jumpCD) && Input.GetJoystickNames().Length == 0) || (Input.GetKeyDown(KeyCode.JoystickButton0) && Input.GetJoystickNames().Length != 0))
                        {
                            rb.velocity = new Vector2(-7, 0);
                            jump_AS();
                            if (!on_ert) rb.AddForce(Vector2.up * (jump_power + 100));
                            upor = false;
                            moving_upor = true;
                            if (!upor_jump) upor_jump = true;
                        }
                    }
                }
            }
            // Mirror of the upor case for a wall on the left, pushing to +7 instead.
            if (upor_left)
            {
                if (!on_ert)
                {
                    if ((Input.GetKey(leftCD) && Input.GetJoystickNames().Length == 0) ||
                    (Input.GetAxis("Horizontal") == -1 && Input.GetJoystickNames().Length != 0) ||
                    (Input.GetKey(rightCD) && Input.GetJoystickNames().Length == 0) ||
                    (Input.GetAxisRaw("Horizontal") == 1 && Input.GetJoystickNames().Length != 0))
                    {
                        if ((Input.GetKey(jumpCD) && Input.GetJoystickNames().Length == 0) || (Input.GetKeyDown(KeyCode.JoystickButton0) && Input.GetJoystickNames().Length != 0))
                        {
                            rb.velocity = new Vector2(7, 0);
                            jump_AS();
                            if (!on_ert) rb.AddForce(Vector2.up * (jump_power + 100));
                            upor_left = false;
                            moving_upor = true;
                            if (!upor_jump) upor_jump = true;
                        }
                    }
                }
            }
            if (!podkat && !kanat)
            {
                if (move && on_ert)
                {
                    Speed_AS++;
                    if (Speed_AS >= 20 && !start_AS)
                    {
                        Speed_AS = 0;
                    }
                }
                if (move && start_AS && on_ert)
                {
                    start_AS = false;
                    Speed_AS = 0;
                }
                if (!move)
                {
                    start_AS = true;
                }
            }
        }
        // The death check runs even after life is false, so the dead pose is reapplied every
        // frame. The one-time part halves the saved coin count with integer division when it is
        // above 1 (7 becomes 3, 1 stays 1) and spawns krovBig.
        if (hp <= 0)
        {
            Recive();
            if (life)
            {
                dead = true;
                if (PlayerPrefs.GetInt("coin") > 1)
                {
                    PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin")/ 2);
                }
                Instantiate(krovBig, transform.position, Quaternion.identity);
                life = false;
            }
            foot.skr();
            arm.skr();
            dead_anim();
            if (!ok)
            {
                ok = true;
            }
            // Zeroes every rotation axis, undoing any spin that was left when hp ran out mid-air.
            transform.rotation = Quaternion.Euler(
                                transform.rotation.eulerAngles.x * 0,
                                transform.rotation.eulerAngles.y * 0,
                                transform.rotation.eulerAngles.z * 0);
        }
    }
    /// <summary>
    /// Called by Update and public. The second-jump branch is tested before the ground branch, so
    /// one call from the ground makes a single jump and only arms second_jump for a later call. The
    /// second jump zeroes vertical velocity first, so its weaker force does not depend on the fall
    /// speed at that moment.
    /// </summary>
    public void jump()
    {
        if (life)
        {
            if (second_jump)
            {
                if (!upor && !upor_left && !upor_jump && !kanat)
                {
                    rb.velocity = new Vector2(rb.velocity.x, 0);
                    rb.AddForce(Vector2.up * (jump_power - 30));
                    jump_AS();
                    on_ert = false;
                    second_jump = false;
                    Instantiate(jump_sled, transform.position, Quaternion.identity, transform);
                }
            }
            if (on_ert)
            {
                if (!upor && !upor_left)
                {
                    rb.AddForce(Vector2.up * jump_power);
                    jump_AS();
                    on_ert = false;
                    second_jump = true;
                }
            }
            // These lines run on every call while alive, even when neither branch jumped.
            // Unparenting stops the player from following any object it was attached to; then the
            // main collider becomes 1 by 1 and default_collider becomes a trigger until the next
            // drop_plat landing.
            transform.parent = null;
            GetComponent<BoxCollider2D>().offset = new Vector2(0.5876867f, -0.01210374f);
            GetComponent<BoxCollider2D>().size = new Vector2(1f, 1f);
            default_collider.isTrigger = true;
        }
    }
    /// <summary>
    /// Starts a slide. It sets the shorter collider and moves the body down 0.5, which the release
    /// undoes. It then pushes with podkat_power toward the held direction and flips the sprite to
    /// match, or calls sit when no direction is held.
    /// </summary>
    public void podk()
    {
        podkat_anim();
        collider_.offset = new Vector2(GetComponent<BoxCollider2D>().offset.x, -0.1152931f);
        collider_.size = new Vector2(GetComponent<BoxCollider2D>().size.x, 2.947514f);
        foot.skr();
        transform.position = new Vector3(transform.position.x, transform.position.y - 0.5f, transform.position.z);
        if ((Input.GetKey(rightCD) && Input.GetJoystickNames().Length == 0) || Input.GetAxisRaw("Horizontal") == 1 && Input.GetJoystickNames().Length != 0)
        {
            arm.skr();
            skolz_AS();
            rb.AddForce(Vector2.right * podkat_power);
            if (left)
            {
                spriteRenderer.flipX = false;
            }

            if (rb.velocity.x > 0)
            {
                rb.velocity = new Vector2(rb.velocity.x - 1f, rb.velocity.y);
            }
            podkat_anim();
        }
        else
        {
            if ((Input.GetKey(leftCD) && Input.GetJoystickNames().Length == 0) || Input.GetAxisRaw("Horizontal") == -1 && Input.GetJoystickNames().Length != 0)
            {
                arm.skr();
                skolz_AS();
                rb.AddForce(Vector2.left * podkat_power);
                if (right)
                    spriteRenderer.flipX = true;
                if (rb.velocity.x < 0)
                {
                    rb.velocity = new Vector2(rb.velocity.x + 1f, rb.velocity.y);
                }
                podkat_anim();
            }
            else
            {
                sit();
            }
        }
        podkat_power = podkat_power - 10;
    }
    /// <summary>
    /// Collision tags drive the key flag, the drop_plat landing and weapon pickups.
    /// </summary>
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "key")
        {
            key = true;
        }
        // Landing on a drop_plat while airborne restores the standing collider, plays the landing
        // sound and calls the arm and foot open methods for the current side. It also resets
        // on_ert, second_jump and moving_upor, which ends the spin and the wall-jump lock.
        if (other.collider.tag == "drop_plat")
        {
            if (on_ert == false)
            {
                if (!robot)
                {
                    collider_.offset = new Vector2(GetComponent<BoxCollider2D>().offset.x, -1.436313f);
                    collider_.size = new Vector2(GetComponent<BoxCollider2D>().size.x, 5.589554f);
                }
                else
                {
                    collider_.offset = new Vector2(GetComponent<BoxCollider2D>().offset.x, -1.06399f);
                    collider_.size = new Vector2(GetComponent<BoxCollider2D>().size.x, 4.844906f);
                }
                prizem_AS();
                if (right)
                    arm.open();
                if (left)
                    arm.open1();
                if (foot.left)
                {
                    foot.open1();
                }
                if (foot.right)
                {
                    foot.open();
                }
                on_ert = true;
                second_jump = false;
                stay_drop_platform = true;
                moving_upor = false;
                default_collider.isTrigger = false;
            }
            // During a slide, this platform's collider becomes a trigger so the player falls
            // through it; OnTriggerExit2D reverts it.
            if (drop_drop_platform)
            {
                other.collider.isTrigger = true;
            }
        }
        // Each weapon pickup tag passes its fixed id to pick_gun.
        if (other.gameObject.tag == "achifka_mass")
        {
            pick_gun(2);
        }
        if (other.gameObject.tag == "achifka_double")
        {
            pick_gun(3);
        }
        if (other.gameObject.tag == "fire_achifka")
        {
            pick_gun(7);
        }
        if (other.gameObject.tag == "achifka_rocket")
        {
            pick_gun(4);
        }
        if (other.gameObject.tag == "achifka_sniper")
        {
            pick_gun(5);
        }
    }
    void OnCollisionExit2D(Collision2D other)
    {
        if (other.gameObject.tag == "platform_v")
        {
            control_v = true;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        // Once the player leaves a passable drop_plat, it is made solid again and both drop flags
        // are cleared.
        if (other.tag == "drop_plat")
        {
            other.isTrigger = false;
            drop_drop_platform = false;
            stay_drop_platform = false;
        }
    }
    /// <summary>
    /// Touching a rope trigger sets kanat_pressed so that a jump key still held does not throw the
    /// player off at once. It also destroys the object named Trail_player(Clone), the name Unity
    /// gives an instance of a prefab called Trail_player.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "kanat")
        {
            kanat_pressed = true;
            Destroy(GameObject.Find("Trail_player(Clone)"));
        }
        // An enemy_bull only raises damagedACH here; hp is not changed by this method.
        if (other.gameObject.tag == "enemy_bull")
        {
            damagedACH = true;
        }
    }
    /// <summary>
    /// The sound helpers pick the clip for the current variant, and the variant with neither flag
    /// set uses the unsuffixed clip.
    /// </summary>
    void run_AS()
    {
        if (!devka && !robot)
        {
            AS.PlayOneShot(run);
        }
        if (devka)
        {
            AS.PlayOneShot(run_d);
        }
        if (robot)
        {
            AS.PlayOneShot(run_r);
        }
    }
    void lazaetAS()
    {
        AS.PlayOneShot(lazaet);
    }
    void jump_AS()
    {
        if (!devka && !robot)
        {
            AS.PlayOneShot(jump_as);
        }
        if (devka)
        {
            AS.PlayOneShot(jump_as_d);
        }
        if (robot)
        {
            AS.PlayOneShot(jump_as_r);
        }
    }
    public void prizem_AS()
    {
        if (!devka && !robot)
        {
            AS.PlayOneShot(prizem);
        }
        if (devka)
        {
            AS.PlayOneShot(prizem_d);
        }
        if (robot)
        {
            AS.PlayOneShot(prizem_r);
        }
    }
    void skolz_AS()
    {
        if (!devka && !robot)
        {
            AS.PlayOneShot(skolz);
        }
        if (devka)
        {
            AS.PlayOneShot(skolz_d);
        }
        if (robot)
        {
            AS.PlayOneShot(skolz_r);
        }
    }
    /// <summary>
    /// The animation helpers play a state on the body Animator, choosing the suffix (none, _d or
    /// _r) by variant. run_anim and stay_anim also play a matching foot state.
    /// </summary>
    void run_anim()
    {
        if (!devka && !robot)
        {
            anim.Play("run");
            foot.anim.Play("run_foot");
        }
        if (devka)
        {
            anim.Play("run_d");
            foot.anim.Play("run_foot_d");
        }
        if (robot)
        {
            anim.Play("run_r");
            foot.anim.Play("run_foot_r");
        }
    }
    void stay_anim()
    {
        if (!devka && !robot)
        {
            anim.Play("stay");
            foot.anim.Play("stay_foot");
        }
        if (devka)
        {
            anim.Play("stay_d");
            foot.anim.Play("stay_foot_d");
        }
        if (robot)
        {
            anim.Play("stay_r");
            foot.anim.Play("stay_foot_r");
        }
    }
    /// <summary>
    /// Gated on life, so an airborne FixedUpdate after death cannot replace the dead animation with
    /// the jump one.
    /// </summary>
    void jump_anim()
    {
        if (life)
        {
            if (!devka && !robot)
            {
                anim.Play("jump");
            }
            if (devka)
            {
                anim.Play("jump_d");
            }
            if (robot)
            {
                anim.Play("jump_r");
            }
        }
    }
    void dead_anim()
    {
        if (!devka && !robot)
        {
            anim.Play("dead");
        }
        if (devka)
        {
            anim.Play("dead_d");
        }
        if (robot)
        {
            anim.Play("dead_r");
        }
    }
    void podkat_anim()
    {
        if (!devka && !robot)
        {
            anim.Play("podk");
        }
        if (devka)
        {
            anim.Play("podk_d");
        }
        if (robot)
        {
            anim.Play("podk_r");
        }
    }
    void lazaet_anim()
    {
        if (!devka && !robot)
        {
            anim.Play("Lazaet");
        }
        if (devka)
        {
            anim.Play("Lazaet_d");
        }
        if (robot)
        {
            anim.Play("Lazaet_r");
        }
    }
    void lazaet_shoot_anim()
    {
        if (!devka && !robot)
        {
            anim.Play("Lazaet-Shoot-Sprite");
        }
        if (devka)
        {
            anim.Play("Lazaet-Shoot-Sprite_d");
        }
        if (robot)
        {
            anim.Play("Lazaet-Shoot-Sprite_r");
        }
    }
    /// <summary>
    /// Used when the slide key is pressed with no direction held. The body animator plays zero, and
    /// the variant's sit object is shown with the body's flipX copied to it. The arm is moved only
    /// for the cat and devka variants, and stand hides the sit object again on release.
    /// </summary>
    public void sit()
    {
        anim.Play("zero");
        sit_ = true;
        if (!devka && !robot)
        {
            cats.active = true;
            if (spriteRenderer.flipX == false)
            {
                cats.GetComponent<SpriteRenderer>().flipX = false;
            }
            else
            {
                cats.GetComponent<SpriteRenderer>().flipX = true;
            }
        }
        if (devka)
        {
            devkas.active = true;
            if (spriteRenderer.flipX == false)
            {
                devkas.GetComponent<SpriteRenderer>().flipX = false;
            }
            else
            {
                devkas.GetComponent<SpriteRenderer>().flipX = true;
            }
        }
        if (robot)
        {
            robots.active = true;
            if (spriteRenderer.flipX == false)
            {
                robots.GetComponent<SpriteRenderer>().flipX = false;
            }
            else
            {
                robots.GetComponent<SpriteRenderer>().flipX = true;
            }

        }
        if (!devka && !robot)
        {
            arm.transform.position = transform.TransformPoint(0.8f, 1.15f, 1.82f);
        }
        if (devka)
        {
            arm.transform.position = transform.TransformPoint(0.8f, 1.7f, 1.82f);
        }
    }
    /// <summary>
    /// Restores the arm offset for the current facing and hides the variant's sit object. It is
    /// called on slide release.
    /// </summary>
    public void stand()
    {
        if (devka)
        {
            if (right)
            {
                arm.transform.position = transform.TransformPoint(0.5f, -0.25f, 1.82f);
            }
            else
            {
                arm.transform.position = transform.TransformPoint(-0.5f, -0.25f, 1.82f);
            }
            devkas.active = false;
        }
        if (robot)
        {
            if (right)
            {
                arm.transform.position = transform.TransformPoint(0.46f, 0.07f, 1.82f);
            }
            else
            {
                arm.transform.position = transform.TransformPoint(-0.46f, 0.07f, 1.82f);
            }
            robots.active = false;
        }
        if (!devka && !robot)
        {
            if (right)
            {
                arm.transform.position = transform.TransformPoint(1.051f, -0.607f, 1.82f);
            }
            else
            {
                arm.transform.position = transform.TransformPoint(-1.051f, -0.607f, 1.82f);
            }
            cats.active = false;
        }
    }
    void flip()
    {
        transform.localScale = new Vector3(
        transform.localScale.x * -1,
        transform.localScale.y,
        transform.localScale.z
        );
    }
    void ReloadLvl()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    /// <summary>
    /// Tints the body, arm, foot and head red; Recive resets these same four renderers.
    /// </summary>
    void ReciveDamage()
    {
        spriteRenderer.color = new Color(1, 0, 0, 1);
        arm.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 1);
        foot.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 1);
        head.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 1);
    }
    void Recive()
    {
        spriteRenderer.color = new Color(100, 100, 100, 100);
        arm.GetComponent<SpriteRenderer>().color = new Color(100, 100, 100, 100);
        foot.GetComponent<SpriteRenderer>().color = new Color(100, 100, 100, 100);
        head.GetComponent<SpriteRenderer>().color = new Color(100, 100, 100, 100);
    }
    /// <summary>
    /// Checks slots 6 down to 1 of arm.inv, and a slot takes the weapon when it is 0 and the slot
    /// below it is filled; slot 1 takes it when empty. With slots 1 and 2 filled, only slot 3 is
    /// written, because the higher slots were tested before it changed. Then collwo_gun grows,
    /// number_gun follows it, and SwithGun on the arm is invoked 0.05 s later.
    /// </summary>
    public void pick_gun(int weapon)
    {
        if (arm.inv[6] == 0)
        {
            if (arm.inv[5] != 0)
            {
                arm.inv[6] = weapon;
            }
        }
        if (arm.inv[5] == 0)
        {
            if (arm.inv[4] != 0)
            {
                arm.inv[5] = weapon;
            }
        }
        if (arm.inv[4] == 0)
        {
            if (arm.inv[3] != 0)
            {
                arm.inv[4] = weapon;
            }
        }
        if (arm.inv[3] == 0)
        {
            if (arm.inv[2] != 0)
            {
                arm.inv[3] = weapon;
            }
        }
        if (arm.inv[2] == 0)
        {
            if (arm.inv[1] != 0)
            {
                arm.inv[2] = weapon;
            }
        }
        if (arm.inv[1] == 0)
        {
            arm.inv[1] = weapon;
        }
        arm.collwo_gun++;
        arm.number_gun = arm.collwo_gun;
        arm.Invoke("SwithGun", 0.05f);
    }
    /// <summary>
    /// Invoked by Update 0.5 seconds after damaged is seen.
    /// </summary>
    void damage_false()
    {
        damaged = false;
    }
    /// <summary>
    /// Turns the character toward the aim, using the joyX axis beyond 0.01 either way when a
    /// joystick is reported and otherwise the mouse's world x against the player's x. Each branch
    /// fires only when the aim lies opposite the current facing and the player is neither sliding
    /// nor on a wall. It then moves the arm, head and foot to the new side, flips the sprite and
    /// calls arm.flip.
    /// </summary>
    void povorot()
    {
        Vector3 mousePosition = Input.mousePosition;
        // Camera.main converts the mouse from screen pixels to world units so it can be compared
        // with transform.position.x.
        mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
        if (Input.GetJoystickNames().Length != 0)
        {
            if ((right) && (!podkat) && (!upor) && (Input.GetAxis("joyX") < -0.01f))
            {
                if (!devka && !robot)
                {
                    foot.transform.position = transform.TransformPoint(-0.7f, -3f, 1.07f);
                }
                if (!devka && !robot)
                {
                    arm.transform.position = transform.TransformPoint(-1.051f, -0.25f, 1.82f);
                    head.transform.position = transform.TransformPoint(-0.56f, 1.30f, 0f);
                }
                if (devka)
                {
                    arm.transform.position = transform.TransformPoint(-0.5f, -0.25f, 1.82f);
                    head.transform.position = transform.TransformPoint(-0.1f, 1.18f, 0f);
                    foot.transform.position = transform.TransformPoint(0, -1.5f, 1.07f);
                }
                if (robot)
                {
                    foot.transform.position = transform.TransformPoint(-0.5f, -2.2f, 1.82f);
                    head.transform.position = transform.TransformPoint(-0.92f, 1.26f, 0f);
                }
                if (robot && sitt == false)
                {
                    arm.transform.position = transform.TransformPoint(-0.5f, -0.17f, 1.82f);
                }
                left = true;
                right = false;
                spriteRenderer.flipX = true;
                arm.flip();
                // left and right were just updated, so this check turns an idle foot to the new
                // side.
                if (!move)
                {
                    if (foot.left)
                    {
                        if (right)
                        {
                            foot.flip();
                            foot.left = false;
                            foot.right = true;
                        }
                    }
                    if (foot.right)
                    {
                        if (left)
                        {
                            foot.flip();
                            foot.right = false;
                            foot.left = true;
                        }
                    }
                }
            }
            if ((left) && (!podkat) && (!upor) && (Input.GetAxis("joyX") > 0.01f))
            {
                if (!devka && !robot)
                {
                    arm.transform.position = transform.TransformPoint(1.051f, -0.25f, 1.82f);
                    head.transform.position = transform.TransformPoint(0.6199995f, 1.30f, 0f);
                    foot.transform.position = transform.TransformPoint(0, -3.02f, 1.07f);
                }
                if (devka)
                {
                    arm.transform.position = transform.TransformPoint(0.5f, -0.25f, 1.82f);
                    head.transform.position = transform.TransformPoint(0.15f, 1.18f, 0f);
                    foot.transform.position = transform.TransformPoint(0, -1.5f, 1.07f);
                }
                if (robot)
                {
                    foot.transform.position = transform.TransformPoint(-0.5f, -2.2f, 1.82f);
                    head.transform.position = transform.TransformPoint(0.974f, 1.337f, 0f);
                }
                if (robot && sitt == false)
                {
                    arm.transform.position = transform.TransformPoint(0.5f, -0.17f, 1.82f);
                }
                right = true;
                left = false;
                arm.flip();
                spriteRenderer.flipX = false;
                if (!move)
                {
                    if (foot.left)
                    {
                        if (right)
                        {
                            foot.flip();
                            foot.left = false;
                            foot.right = true;
                        }
                    }
                    if (foot.right)
                    {
                        if (left)
                        {
                            foot.flip();
                            foot.right = false;
                            foot.left = true;
                        }
                    }
                }
            }
        }
        else
        {
            if ((right) && (!podkat) && (!upor) && (transform.position.x > mousePosition.x))
            {
                if (!devka && !robot)
                {
                    foot.transform.position = transform.TransformPoint(-0.7f, -3f, 1.07f);
                }
                if (!devka && !robot)
                {
                    arm.transform.position = transform.TransformPoint(-1.051f, -0.25f, 1.82f);
                    head.transform.position = transform.TransformPoint(-0.56f, 1.30f, 0f);
                }
                if (devka)
                {
                    arm.transform.position = transform.TransformPoint(-0.5f, -0.25f, 1.82f);
                    head.transform.position = transform.TransformPoint(-0.1f, 1.18f, 0f);
                    foot.transform.position = transform.TransformPoint(0, -1.5f, 1.07f);
                }
                if (robot)
                {
                    foot.transform.position = transform.TransformPoint(-0.5f, -2.2f, 1.82f);
                    head.transform.position = transform.TransformPoint(-0.92f, 1.26f, 0f);
                }
                if (robot && sitt == false)
                {
                    arm.transform.position = transform.TransformPoint(-0.5f, -0.17f, 1.82f);
                }
                left = true;
                right = false;
                spriteRenderer.flipX = true;
                arm.flip();
                if (!move)
                {
                    if (foot.left)
                    {
                        if (right)
                        {
                            foot.flip();
                            foot.left = false;
                            foot.right = true;
                        }
                    }
                    if (foot.right)
                    {
                        if (left)
                        {
                            foot.flip();
                            foot.right = false;
                            foot.left = true;
                        }
                    }
                }
            }
            if ((left) && (!podkat) && (!upor) && (transform.position.x < mousePosition.x))
            {
                if (!devka && !robot)
                {
                    arm.transform.position = transform.TransformPoint(1.051f, -0.25f, 1.82f);
                    head.transform.position = transform.TransformPoint(0.6199995f, 1.30f, 0f);
                    foot.transform.position = transform.TransformPoint(0, -3.02f, 1.07f);
                }
                if (devka)
                {
                    arm.transform.position = transform.TransformPoint(0.5f, -0.25f, 1.82f);
                    head.transform.position = transform.TransformPoint(0.15f, 1.18f, 0f);
                    foot.transform.position = transform.TransformPoint(0, -1.5f, 1.07f);
                }
                if (robot)
                {
                    foot.transform.position = transform.TransformPoint(-0.5f, -2.2f, 1.82f);
                    head.transform.position = transform.TransformPoint(0.974f, 1.337f, 0f);
                }
                if (robot && sitt == false)
                {
                    arm.transform.position = transform.TransformPoint(0.5f, -0.17f, 1.82f);
                }
                right = true;
                left = false;
                arm.flip();
                spriteRenderer.flipX = false;
                if (!move)
                {
                    if (foot.left)
                    {
                        if (right)
                        {
                            foot.flip();
                            foot.left = false;
                            foot.right = true;
                        }
                    }
                    if (foot.right)
                    {
                        if (left)
                        {
                            foot.flip();
                            foot.right = false;
                            foot.left = true;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Each binding uses the saved PlayerPrefs string when it is non-empty and otherwise a default
    /// key: a, d, w or s.
    /// </summary>
    void uprav_set()
    {
        if (PlayerPrefs.GetString("left").Length>0)
            leftCD = PlayerPrefs.GetString("left");
        else
            leftCD = "a";
        if (PlayerPrefs.GetString("right").Length > 0)
        rightCD = PlayerPrefs.GetString("right");
        else
            rightCD = "d";
        if (PlayerPrefs.GetString("jump").Length > 0)
            jumpCD = PlayerPrefs.GetString("jump");
        else
            jumpCD = "w";
        if (PlayerPrefs.GetString("podkat").Length > 0)
            podkatCD = PlayerPrefs.GetString("podkat");
        else
            podkatCD = "s";
    }
    public bool damagedOts;
    /// <summary>
    /// Set by sit and cleared on slide release.
    /// </summary>
    public bool sit_;
    /// <summary>
    /// Set once on death, at the same moment life is cleared.
    /// </summary>
    public bool dead;
    /// <summary>
    /// Raised by OnTriggerEnter2D when an enemy_bull trigger is entered.
    /// </summary>
    public bool damagedACH;
    /// <summary>
    /// Plays the lazaet clip once, the same as lazaetAS, but it is public so it can be called from
    /// outside this class.
    /// </summary>
    public void karabkanie()
    {
        AS.PlayOneShot(lazaet);
    }
}
