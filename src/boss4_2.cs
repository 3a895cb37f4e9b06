/*
 * Drives a boss that first slides left for 40 frames while the camera is put in boss mode, then
 * releases the player's dialog and loops three frame-counted attacks until its hit points run out.
 * Update does all the work: the tongue fires once and waits 300 frames, a hazard drops above the
 * player and waits 100, a missile fires and waits 100, then the tongue fires again. Bullet hits in
 * OnTriggerEnter2D lower hp and start a five-frame red flash that Update times.
 */
using UnityEngine;

public class boss4_2 : boss_class
{
    public int hp = 100;
    public Transform pos;
    bool attack1 = true;
    bool life = true;
    public GameObject deadGo;

    public GameObject krov;
    public GameObject vor;
    public GameObject missle;
    public Transform missle_pos;
    public Rigidbody2D yazik;
    public Rigidbody2D ship;
    public Transform yazik_pos;
    GameObject player;
    player pl;
    Vector3 pos_pl;

    // Start is called before the first frame update
    void Start()
    {
        ini(); 
        vor = GameObject.Find("Vorota");
        cam_ob = GameObject.Find("camera");
        cam = cam_ob.GetComponent<camera>();
        tiimer = true;
        player = GameObject.Find("player(Clone)");
        pl = player.GetComponent<player>();

        // The drop point's height is set only here, 15 units above the boss; Update afterwards
        // changes only its x to follow the player.
        pos_pl = new Vector3(pl.transform.position.x, transform.position.y + 15, pl.transform.position.z);

        AS = GetComponent<AudioSource>();
        AS.PlayOneShot(krikAS);
        dron();
    }

    public int timer;
    bool tiimer;
    public bool fight;
    GameObject cam_ob;
    public camera cam;
    // Update is called once per frame
    void Update()
    {
        // Each frame the drop point sits 1.4 units to the right of the player, so the attack 2
        // hazard spawns offset from where the player stands at that moment.
        pos_pl = new Vector3(pl.transform.position.x + 1.4f, pos_pl.y, pos_pl.z);
        if (tiimer)
        { timer++; rb.velocity = new Vector2(-2, rb.velocity.y); cam.boss = true; }
        if (timer >= 40)
        { tiimer = false; timer = 0; rb.velocity = new Vector2(0, rb.velocity.y); pl.dialog = false; fight = true; }

        if (fight && life)
        {
            // A hit while the flash is running leaves the counter going, so the red tint ends five
            // frames after the first hit, not the last one.
            if (damage_tiimer) { damage_timer++; ReciveDamage(); }
            if (damage_timer == 5) { Recive(); damage_tiimer = false; damage_timer = 0; }

            if (attack1)
            {
                AS.PlayOneShot(yazAS);
                Instantiate(yazik, yazik_pos.position, transform.rotation);
                anim.Play("BosM-1Golova-Yazik");
                attack1 = false;
            }
            if (!attack1 && !attack2 && !attack3)
            { attack1_int++; }
            // At 150 frames the head goes back to idle; at 300 the hazard attack starts, so one
            // tongue cycle takes 300 frames. The count waits while attacks 2 and 3 run.
            if (attack1_int >= 150) { anim.Play("BosM-1Golova"); }
            if (attack1_int >= 300) { attack2 = true; attack1_int = 0; }


            // Checking for a zero counter spawns the hazard only on the first frame of attack 2,
            // because the counter is raised in that same frame.
            if (attack2 && attack2_int == 0)
            {
                Instantiate(ship, pos_pl, transform.rotation);
            }
            if (attack2)
            { attack2_int++; }
            if (attack2_int >= 100) { attack2 = false; attack3 = true; attack2_int = 0; }

            if (attack3 && attack3_int == 0)
            {
                AS.PlayOneShot(zvezdAS);
                Instantiate(missle, missle_pos.position, transform.rotation);
            }
            if (attack3)
            { attack3_int++; }
            if (attack3_int >= 100) { attack3 = false; attack1 = true; attack3_int = 0; }


            // Clearing life makes this block run once and stops every attack branch above on later
            // frames.
            if (hp <= 0 && life)
            {
                Recive();
                anim.Play("dead");
                Instantiate(deadGo, pos.transform.position, Quaternion.identity);
                GetComponent<BoxCollider2D>().isTrigger = true;
                GameObject.Find("podscazka").GetComponent<Animator>().Play("podskazka_go");
                life = false;


            }
        }


    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "bullet")
        {
            hp--;
            damage_tiimer = true;
            Instantiate(krov, collision.transform.position, Quaternion.identity);
        }
    }

    int damage_timer;
    public bool damage_tiimer;
    void ReciveDamage() { spriteRenderer.color = new Color(1, 0, 0, 1); }
    void Recive() { spriteRenderer.color = new Color(100, 100, 100, 100); }

    int attack1_int;
    bool attack2;
    int attack2_int;
    bool attack3;
    int attack3_int;

    AudioSource AS;
    public AudioClip krikAS;
    public AudioClip yazAS;
    public AudioClip zvezdAS;
    public AudioClip vzriv;
    public void vzrivAS() { AS.volume = 0.5f; AS.PlayOneShot(vzriv); }
}
