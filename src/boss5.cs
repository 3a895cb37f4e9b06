/*
 * Runs a boss that rises into view when the player comes within five units of it, opens a dialog,
 * and starts fighting when Space or joystick button 3 is pressed. Update handles the approach, the
 * dialog and the death check. FixedUpdate runs the damage flash, a back-and-forth patrol and a
 * 250-step cycle that alternates a lunge with spawning a rotating fire emitter. OnTriggerEnter2D
 * takes bullet hits and ends the lunge.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class boss5 : boss_class
{
    public GameObject krov;
    public GameObject boom;
    public Transform boom_pos;

    public kokon km1;
    public kokon km2;

    public int hp;
    public float speed;

    public GameObject fire;
    GameObject fire_go;

    public Transform pos_attack1;

    public Transform pos;
    public Transform pos2;
    bool go1 = true;

    public Transform fight_point;

    public Transform player;
    GameObject player_obj;
    player pl;

    public camera cam;
    public GameObject cam1;

    public Rigidbody2D dialog;
    public Transform position;
    public Text dialog_text;
    public string text;
    bool opened_dialog;
    public Canvas UI;
    public GameObject dialog_obj;
    public bool dialog_true;
    // Start is called before the first frame update

    int number_attack;
    bool atack1;
    bool patrul;
    int patrul_time;
    bool go2;

    public bool fight;

    public bool life = true;

    int damage_timer;
    public bool damage_tiimer;

    public bool close;
    public GameObject eye;

    public GameObject vor;
    void Start()
    {
        ini();
        lng.LangLoad();
        cam1 = GameObject.Find("Main Camera");


    }

    bool start;
    public AudioClip dead_as;
    public bool slider;
    // Update is called once per frame
    void Update()
    {
        AS = GetComponent<AudioSource>();
        player_obj = GameObject.Find("player(Clone)");
        pl = player_obj.GetComponent<player>();
        player = player_obj.GetComponent<Transform>();

        // The approach is armed only while the dialog has not been opened, so walking back into
        // range later changes nothing here.
        if (player.transform.position.x > transform.position.x - 5 && player.transform.position.x < transform.position.x + 5 && !opened_dialog)
        {
            dialog_true = true; cam.boss = true; start = true;
        }
        // While the boss rises, the player is held through pl.dialog. The rise stops when the boss
        // reaches fight_point's height.
        if (dialog_true && !fight && !opened_dialog)
        { rb.velocity = new Vector2(0, 2); pl.dialog = true; }
        if (dialog_true && transform.position.y >= fight_point.transform.position.y)
        {
            anim.Play("start");
            Instantiate(dialog, position.position, transform.rotation, UI.transform);
            dron();
            base.dialog(lng.lng.boss_dialog[3]);
            dialog_true = false;
            opened_dialog = true;
            rb.velocity = new Vector2(0, 0);
        }
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            // Requiring dialog_true to be cleared makes the key do nothing while the boss is still
            // rising. The start flag requires that the player has already come into range.
            if (!dialog_true && !fight && start)
            {
                fight = true;
                destroy_dialog();
                pl.dialog = false;

                patrul = true;
                km1.agree = true;
                km2.agree = true;
                slider = true;
            }
        }
        // Death is checked at 1 rather than 0, so a boss with hp 3 dies on the second bullet.
        if (hp <= 1 && life)
        {
            eye.gameObject.active = false;
            life = false;
            dead(dead_as);

        }

    }
    langSystem lng = new langSystem();
    private void FixedUpdate()
    {

        if (fight && life)
        {
            if (damage_tiimer) { damage_timer++; ReciveDamage(); }
            if (damage_timer == 5) { Recive(); damage_tiimer = false; damage_timer = 0; }
            if (patrul && life)
            {
                patrul_time++;
                if (go1)
                { transform.position = Vector2.MoveTowards(transform.position, pos.transform.position, Time.deltaTime * speed); }
                // These two checks reverse direction when the boss passes pos going right or pos2
                // going left, which assumes pos lies to the right of pos2.
                if (transform.position.x >= pos.transform.position.x && go1)
                { go1 = false; go2 = true; }
                if (transform.position.x <= pos2.transform.position.x && go2)
                { go1 = true; go2 = false; }
                if (go2)
                { transform.position = Vector2.MoveTowards(transform.position, pos2.transform.position, Time.deltaTime * speed); }

            }

            // From step 100 to step 249 of a patrol the boss is closed, so bullets do not hurt it,
            // and the eye object is shown.
            if (patrul_time == 100)
            { close = true; eye.gameObject.active = true; }

            if (patrul_time >= 250)
            {
                close = false;
                eye.gameObject.active = false;
                // number_attack 0 lunges and 1 shoots. Any other value starts neither attack, and
                // the patrol just stops and resets its counter.
                if (number_attack == 0 && life)
                {
                    atack1 = true;
                    pos_attack1.transform.position = new Vector2(player.transform.position.x, pos_attack1.transform.position.y);
                    anim.Play("attack1_razmah");

                }
                if (number_attack == 1 && life)
                {
                    anim.Play("Attack-shooot");
                    Instantiate(fire, transform.position, transform.rotation);
                    rb.velocity = new Vector2(0, 0);

                }

                // Patrol stops here. Impact at the end of the lunge restarts it; after the shot,
                // only stop() sets patrul again in this class.
                patrul = false;
                patrul_time = 0;

            }

            if (atack1 && life)
            {
                transform.position = Vector2.MoveTowards(transform.position, pos_attack1.transform.position, Time.deltaTime * (speed + 7));
            }


        }

        // Random.Range with integers excludes the upper bound, so the explosion point lands at
        // whole offsets from -3 to 2 on each axis.
        boom_pos.transform.position = new Vector2(transform.position.x + UnityEngine.Random.Range(-3, 3), transform.position.y + UnityEngine.Random.Range(-3, 3));
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "bullet" && !close)
        {
            damage_tiimer = true;
            hp--;
            Instantiate(krov, collision.transform.position, Quaternion.identity);

        }
        // Any non-trigger collider ends the lunge. It resumes the patrol, shakes the camera and
        // advances number_attack so the next attack is the shot. A platform also adds a sound and
        // dirt, and a player loses four hit points.
        if (!collision.gameObject.GetComponent<BoxCollider2D>().isTrigger && atack1 && life)
        {
            atack1 = false;
            patrul = true;
            anim.Play("attack1_end");
            cam1.GetComponent<Animator>().Play("shake");
            number_attack++;
            if (collision.gameObject.tag == "platform")
            { AS.PlayOneShot(udar); Instantiate(gryaz, posGryaz.position,Quaternion.identity); }
            if (collision.gameObject.GetComponent<player>())
            { collision.gameObject.GetComponent<player>().hp -= 4; }
        }

    }

    void ReciveDamage() { spriteRenderer.color = new Color(1, 0, 0, 1); }
    void Recive() { spriteRenderer.color = new Color(100, 100, 100, 100); }

    /// <summary>
    /// Resumes the patrol, resets the sequence to the lunge and finds the spawned fire emitter by
    /// its clone name. Setting agree stops its firing before it is removed five seconds later.
    /// </summary>
    void stop()
    {
        anim.Play("Fly1");
        patrul = true;
        number_attack = 0;
        fire_go = GameObject.Find("boss5_fire(Clone)");
        fire_go.GetComponent<boss5_fire>().agree = true;
        Destroy(fire_go, 5);

    }
    public void dead()
    {
        Destroy(gameObject);
    }

    public void boom_anim()
    {
        Instantiate(boom, boom_pos.transform.position, transform.rotation);
    }
    public void next_lvl()
    {
        vor.GetComponent<vorota>().need = true;
        Destroy(gameObject);
    }
    public void starttt()
    {
        Instantiate(dialog, position.position, transform.rotation, UI.transform);
        opened_dialog = true;
        rb.velocity = new Vector2(0, 0);
        base.dialog(text);
        dialog_true = false;
        rb.velocity = new Vector2(0, 0);
    }
    public AudioClip udar;
    public AudioClip shot;
    AudioSource AS;

    public Transform posGryaz;
    public GameObject gryaz;
    public void vzmahAS() { AS.PlayOneShot(vzmah_as); }
    public AudioClip vzmah_as;
}
