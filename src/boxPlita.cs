/*
 * Runs a pushable box that can be shot. Each bullet that is not a rocketHelper clone costs 1 hp
 * and triggers a ten-frame red flash; at zero hp the box spawns dead_go, jumps back to its start
 * point and plays dead. A collider tagged dead, such as the one boss_scorp tags, destroys it at
 * once in the same way. While the player touches the box and it moves faster than 0.1 along x, its
 * sound plays.
 */
using UnityEngine;

public class boxPlita : MonoBehaviour
{
    /// <summary>
    /// The box starts at 5 hp, but every respawn resets it to 3.
    /// </summary>
    int hp = 5;
    Rigidbody2D rb;
    AudioSource AS;
    Animator anim;
    public Transform pos;
    public GameObject dead_go;
    int damage_timer;
    public bool damage_tiimer;
    SpriteRenderer spr;

    // Start is called before the first frame update
    void Start()
    {
        AS = GetComponent<AudioSource>();
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        spr = GetComponent<SpriteRenderer>();
        if (pos != null)
        {
            // pos is moved onto the box's starting position, where each respawn puts the box back.
            pos.transform.position = transform.position;
        }
    }

    void Update()
    {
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
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "bullet" && collision.gameObject.name != "rocketHelper(Clone)")
        {
            hp -= 1;
            damage_tiimer = true;
            if (hp <= 0)
            {
                Instantiate(dead_go, transform.position, transform.rotation);
                transform.position = new Vector2(pos.transform.position.x, pos.transform.position.y);
                anim.Play("dead");
                hp = 3;
            }
        }
        if(collision.gameObject.tag == "dead")
        {
            hp = 0;
            if (hp <= 0)
            {
                Instantiate(dead_go, transform.position, transform.rotation);
                transform.position = new Vector2(pos.transform.position.x, pos.transform.position.y);
                anim.Play("dead");
                hp = 3;
            }
        }
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            if (!AS.isPlaying)
            {
                // Only a moving box makes sound; for example, an x velocity of -0.05 stays silent
                // while -0.2 plays.
                if (rb.velocity.x <= -0.1f || rb.velocity.x >= 0.1f)
                {
                    AS.Play();
                }
            }
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            AS.Stop();
        }
    }
    void ReciveDamage()
    {
        spr.color = new Color(1f, 0, 0f);
    }
    void Recive()
    {
        spr.color = new Color(100, 100, 100);
    }
}
