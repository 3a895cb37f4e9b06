/*
 * Moves a hopping boss projectile. It is launched upward on spawn, slides along its local x by
 * speed each physics step, and is pushed up with force again after landing on a solid non-trigger
 * collider, so it bounces forward. It dies after maxDead physics steps, when hp runs out, or on
 * touching the player, which costs the player 3 hp. Dying freezes it in place as a shrunken
 * trigger and plays dead; danger missiles that time out or are shot also spawn deadGO.
 */
using UnityEngine;

public class boss_spider_missle : MonoBehaviour
{
    public GameObject deadGO;
    public bool danger;
    public float up_force;
    Rigidbody2D rb;
    public float force;
    bool life = true;
    Animator anim;
    SpriteRenderer spriteRenderer;
    AudioSource AS;
    int time_dead;
    /// <summary>
    /// Lifetime in physics steps; 300 is 6 s at the default 0.02 s step.
    /// </summary>
    public float maxDead = 300;
    public float speed = 0.03f;
    public int hp = 1;
    int damage_timer;
    bool damage_tiimer;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        AS = GetComponent<AudioSource>();
        rb.AddForce(Vector2.up * up_force);
    }

    void FixedUpdate()
    {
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
        time_dead += 1;
        // The timeout and hp branches set the same frozen state. Clearing life keeps either branch
        // from running twice and stops the forward motion below.
        if (time_dead >= maxDead && life)
        {
            GetComponent<Rigidbody2D>().gravityScale = 0;
            rb.velocity = new Vector2(0, 0);
            GetComponent<BoxCollider2D>().isTrigger = true;
            life = false;
            transform.Translate(0, 0, Time.deltaTime);
            transform.localScale = new Vector2(0.3f, 0.3f);
            if (danger == false)
            {
                anim.Play("dead");
            }
            else
            {
                anim.Play("dead");
                Instantiate(deadGO, transform.position, transform.rotation);
            }
            gameObject.tag = "Untagged";
        }
        if (hp <= 0 && life)
        {
            life = false;
            gameObject.tag = "Untagged";
            GetComponent<Rigidbody2D>().gravityScale = 0;
            rb.velocity = new Vector2(0, 0);
            GetComponent<BoxCollider2D>().isTrigger = true;
            transform.Translate(0, 0, Time.deltaTime);
            transform.localScale = new Vector2(0.3f, 0.3f);
            if (danger == false)
            {
                anim.Play("dead");
            }
            else
            {
                anim.Play("dead");
                Instantiate(deadGO, transform.position, transform.rotation);
            }
        }
        if (life)
        {
            transform.Translate(speed, 0, 0);
        }
    }
    void Update()
    {
        
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Vertical speed is zeroed on every contact, so each bounce's upward push starts from
        // rest.
        rb.velocity = new Vector2(rb.velocity.x, 0);
        if (collision.gameObject.GetComponent<BoxCollider2D>().isTrigger == false && collision.gameObject.tag != "Player")
        {
                rb.AddForce(Vector2.up * force);
                AS.Play();
        }
        // Player contact kills the missile without spawning deadGO, even when danger is set.
        if (collision.gameObject.tag == "Player")
        {
            gameObject.tag = "Untagged";
            GetComponent<Rigidbody2D>().gravityScale = 0;
            rb.velocity = new Vector2(0, 0);
            GetComponent<BoxCollider2D>().isTrigger = true;
            collision.gameObject.GetComponent<player>().hp -= 3;
            collision.gameObject.GetComponent<player>().damage_tiimer = true;
            life = false;
            transform.Translate(0, 0, Time.deltaTime);
            transform.localScale = new Vector2(0.3f, 0.3f);
            anim.Play("dead");
        }
        // Bullets cost 1 hp whether they arrive here as a collision or below as a trigger.
        if(collision.gameObject.tag == "bullet")
        {
            hp -= 1;
            damage_tiimer = true;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "bullet")
        {
            hp -= 1;
            damage_tiimer = true;
        }
        if(collision.gameObject.tag == "up_rem")
        {
                // up_rem triggers give the same bounce as landing on solid ground.
                rb.velocity = new Vector2(rb.velocity.x, 0);
                rb.AddForce(Vector2.up * force);
                AS.Play();
        }
    }
    /// <summary>
    /// Removes the missile object.
    /// </summary>
    void dead()
    {
        Destroy(gameObject);
    }
    void ReciveDamage()
    {
        spriteRenderer.color = new Color(1f, 0, 0f);
    }
    void Recive()
    {
        spriteRenderer.color = new Color(100, 100, 100, 100);
    }
}
