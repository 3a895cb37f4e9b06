/*
 * Drives a walking boss with three rotating attacks. When it reaches pos_fight, it plays its start
 * animation, and 1.2 s later start opens the fight. From then on, FixedUpdate triggers the attack
 * picked by number_attack (0 strike, 1 shots, 2 fire) whenever the boss is not waiting and stay2
 * is false. The public methods that end each attack advance or reset number_attack. Update handles
 * the hit flash on telo and the one-time death sequence, and boss_slider reads slider and hp to
 * show the health bar.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class boss_scorp : MonoBehaviour
{
    Rigidbody2D rb;
    public float speed;
    public float hp;
    SpriteRenderer spriteRenderer;
    Animator anim;
    public GameObject grad_go;
    public GameObject cam_grad;
    public GameObject sled;
    public GameObject missle;
    public GameObject fire;
    public Transform pos_fire;
    public Transform missle_pos;
    public GameObject udar;
    public Transform pos_attack1;
    AudioSource AS;
    int damage_timer;
    public bool damage_tiimer;
    public bool go_back, stay2;
    int stay_timer;
    public bool attack2, attack3;
    public Transform star_pos;
    bool shagg;
    bool shagFirst;
    public AudioClip shag_AC, shag_AC1, udar_AC, ogon_AC, laser_AC, damage_AC, start_AC, dead_AC;
    int attack1_collwo;
    public int number_attack;
    int attack2_collwo;
    bool cd_attack2;
    int cd_attack2_timer;
    public bool slider;
    GameObject player;
    bool life = true;
    bool fight;
    public AudioSource AS2;
    public bool stay = true;
    public bool attack1 = true;
    public GameObject telo;
    float a, b, c, w;
    public GameObject dead_go;
    public BoxCollider2D dead_collider;
    public Transform pos_fight;
    public vorota vor;
    public GameObject dark;

    void Start()
    {
        a = telo.GetComponent<SpriteRenderer>().color.a;
        b = telo.GetComponent<SpriteRenderer>().color.b;
        c = telo.GetComponent<SpriteRenderer>().color.g;
        w = telo.GetComponent<SpriteRenderer>().color.r;
        attack1 = true;
        rb = GetComponent<Rigidbody2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        AS = GetComponent<AudioSource>();
        player = GameObject.Find("player(Clone)");
    }
    private void FixedUpdate()
    {
        // This runs on every physics step until start sets fight.
        if (transform.position.x >= pos_fight.transform.position.x && !fight)
        {
            spriteRenderer.color = new Color(1, 1, 1, 1);
            anim.Play("start");
            GameObject.Find("camera").GetComponent<camera>().last = true;
            Invoke("start", 1.2f);
        }
        if (life && fight)
        {
            // number_attack 0 starts the stuk1 strike and sets stay2. Values 1 and 2 replay the
            // shot or ogon animation on every step while the boss is not waiting.
            if (!stay && !stay2)
            {
                if (number_attack == 0)
                {
                    udaaar();
                    stay2 = true;
                }
                if(number_attack == 1)
                {
                    anim.Play("shot"); 
                }
                if(number_attack == 2)
                {
                    anim.Play("ogon"); 
                }
            }
            if (stay)
            {
                stay_timer++;
            }
            // Waiting lasts 150 physics steps (3 s at Unity's default 0.02 s step), after which
            // the next attack can begin.
            if(stay_timer >= 150)
            {
                stay = false;
                stay_timer = 0;
            }
        }
    }
    void Update()
    {
        // Hit flash: telo stays red for five frames, then turns 0.75 grey.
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
        // Death runs only once. It removes the named gradient and slider objects, spawns dead_go
        // and unparents the boss; because hp is a float, any value at or below 0 ends it.
        if (hp <= 0 && life)
        {
            AS.PlayOneShot(dead_AC);
            Destroy(GameObject.Find("suqa_grad(Clone)"));
            Destroy(GameObject.Find("Slider (2)"));
            Instantiate(dead_go, transform.position, transform.rotation);
            life = false;
            anim.Play("dead");
            Recive();
            GameObject.Find("camera").GetComponent<camera>().last = false;
            transform.parent = null;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        
        if (collision.gameObject.tag == "bullet" && fight && life)
        {
            hp -= 1;
            damage_tiimer = true;
            // Untagging the bullet stops it from matching the bullet tag in later trigger checks.
            collision.gameObject.tag = "Untagged";
        }

    }
    public void start()
    {
        fight = true;
        slider = true;
        // Tagging dead_collider as dead makes any boxPlita touching it respawn at once.
        dead_collider.tag = "dead";
    }
    /// <summary>
    /// Spawns grad_go under cam_grad and plays big_shake on the object named Main Camera.
    /// </summary>
    public void grad()
    {
        Instantiate(grad_go, cam_grad.transform.position, transform.rotation, cam_grad.transform);
        GameObject.Find("Main Camera").GetComponent<Animator>().Play("big_shake");
    }
    public void udar_nach()
    {
        // udar carries the damage_zone tag only between udar_nach and udar_konec.
        udar.gameObject.tag = "damage_zone";
    }
    public void udar_konec()
    {
        udar.gameObject.tag = "Untagged";
        // Ending the strike moves number_attack from 0 to 1, the shot attack.
        number_attack += 1;
        stay2 = true;
        go_back = true;
    }
    public void shag_start()
    {
        if(shagg == false)
        {

            shagg = true; 
        }
    }
    void ReciveDamage()
    {
        telo.GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0f, 1);
    }
    void Recive()
    {
        telo.GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1);
    }
    public void ogon_end()
    {
        // Removes the object named boss_fire_trap(Clone) after 1.5 s.
        Destroy(GameObject.Find("boss_fire_trap(Clone)"), 1.5f);
        anim.Play("walk1");
        go_back = true;
        attack3 = false;
        number_attack = 0;
        stay = true;
    }
    /// <summary>
    /// Both ogon and ogon_end reset number_attack to 0, so the cycle restarts with the strike; ogon
    /// also schedules udaaar 3 s later.
    /// </summary>
    public void ogon()
    {
        Instantiate(fire, pos_fire.position, pos_fire.transform.rotation, pos_fire.transform);
        attack3 = false;
        number_attack = 0;
        Invoke("udaaar", 3f);
        stay = true;
    }
    public void shot()
    {
            // Each shot spawns a missile plus a sled child at missle_pos and adds one to the
            // volley count.
            Instantiate(missle, missle_pos.position, missle_pos.transform.rotation);  
            Instantiate(sled, missle_pos.position, missle_pos.transform.rotation, missle_pos.transform);
            attack2_collwo += 1;
    }
    public void shot_end()
    {
        // After five shots the volley ends and number_attack moves on to 2, the fire attack;
        // shot_end calls before that change nothing.
        if(attack2_collwo >= 5)
        {
            anim.Play("walk1");
            attack2 = false;
            attack2_collwo = 0;
            number_attack += 1;
            stay = true;
            go_back = true;
        }
    }
    void udaaar()
    {
        anim.Play("stuk1");
    }
    void Dead()
    {
        // Sets need on the linked vorota.
        vor.need = true;
    }
    public void shag_AS()
    {
        // Alternates between the two step clips on AS2.
        if (shagFirst == false)
        {
            AS2.PlayOneShot(shag_AC);
            shagFirst = true;
        }
        else
        {
            AS2.PlayOneShot(shag_AC1);
            shagFirst = false;
        }
    }
    public void udar_AS()
    {
        AS.PlayOneShot(udar_AC);
    }
    public void ogon_AS()
    {
        AS.PlayOneShot(ogon_AC);
    }
    public void laser_AS()
    {
        AS.PlayOneShot(laser_AC);
    }
    public void damage_AS()
    {
        AS.PlayOneShot(damage_AC);
    }
    public void start_AS()
    {
        AS.PlayOneShot(start_AC);
    }
}
