/*
 * Handles one boss arm. A bullet hit while can_damage is set and hp remains costs one hp from both
 * the arm and its parent boss3_3, spawns krov and tints the arm red for five frames. damag counts
 * a landed hit on the boss with a camera shake and debris, and un_damag retags the arm and clears
 * the player's damaged flag. At zero hp the arm loses its tag and plays its death animation and
 * sound once.
 */
using UnityEngine;

public class boss3_3_ruka : MonoBehaviour
{
    //MainObject
    public GameObject krov;
    public int hp = 100;

    //Dmg
    public GameObject player;
    public Rigidbody2D gryaz;
    public Transform pos;
    public player pl;
    public GameObject cam;

    //Audio
    private AudioSource AS;

    //Boss
    public boss3_3 boss;

    //Damage_tiom
    private int damage_timer;
    private bool damage_tiimer;
    public bool can_damage;
    private SpriteRenderer spriteRenderer;
    private bool played_anim;
    public AudioClip udar;
    public AudioClip Dead;

    private Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        AS = GetComponent<AudioSource>();
        player = GameObject.Find("player(Clone)");
        pl = player.GetComponent<player>();
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Clearing the tag every frame once dead also undoes any later retag by un_damag.
        if (hp <= 0)
        {
            gameObject.tag = "Untagged";
        }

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

        if(hp <= 0 && played_anim == false)
        {
            anim.Play("dead");
            AS.PlayOneShot(Dead);
            played_anim = true;
        }
    }

    /// <summary>
    /// Each call adds 1 to the boss's collwo_hit, which ends the boss's arm attack at 6 hits, or at
    /// 3 once an arm is destroyed.
    /// </summary>
    void damag()
    {
        if (hp > 0)
        {
            boss.collwo_hit += 1;
            Instantiate(gryaz, pos.position, transform.rotation);
            GameObject.Find("Main Camera").GetComponent<Animator>().Play("shake");
        }
    }
    
    /// <summary>
    /// Tags the arm "destroy_bull" and clears the player's damaged flag, but only while the arm is
    /// alive.
    /// </summary>
    void un_damag()
    {
        if (hp > 0)
        {
            gameObject.tag = "destroy_bull";
            pl.damaged = false;
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "bullet" && can_damage == true && hp > 0)
        {
            Instantiate(krov, collision.transform.position, Quaternion.identity);
            damage_tiimer = true;
            // Requires the parent object to carry boss3_3. The boss total and the arm hp fall
            // together, so the total stays the sum of the parts.
            transform.parent.GetComponent<boss3_3>().hp -= 1;
            hp -= 1;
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

    void dead()
    {
    }

    public void udarAS()
    {
        AS.PlayOneShot(udar);
    }
}
