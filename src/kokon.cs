/*
 * Cocoon or capsule that spawns an object. While agree is set and destroyed is not, FixedUpdate
 * counts 300 steps and then arms boom. boom spawns create as a child, restarts the count and
 * clears agree, and konec then removes the object, replays its idle state or disables it,
 * according to many and capsul. The destroyed variant instead loses 1 hp per bullet, flashes red
 * for 5 frames and plays "vzriv" when its hp is gone.
 */
using UnityEngine;

public class kokon : MonoBehaviour
{
    public GameObject[] obj = new GameObject[7];
    public bool capsul;
    public int hp;
    public GameObject create;
    public bool random;
    public bool many;
    public bool destroyed;
    public bool agree;
    GameObject child;
    int timer;
    bool tiimer;
    Animator anim;
    SpriteRenderer spriteRenderer;
    bool life = true; int damage_timer; public bool damage_tiimer;
    AudioSource AS;
    void Start()
    {
        if (capsul)
        {
            AS = GetComponent<AudioSource>();
        }
        anim = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        

    }
    void FixedUpdate()
    {
        if (!destroyed)
        {
            if (!tiimer && agree)
            {
                timer++;
            }
            if (timer >= 300)
            {
                tiimer = true;
            }
        }
    }
    void Update()
    {
        if (random)
        {
            // With random set, create is re-picked every frame from the whole obj array, so a
            // spawn uses whichever entry was picked last.
            create = obj[Random.Range(0, obj.Length)];
        }
        if(hp > 0)
        {
            if (damage_tiimer)
            {
                damage_timer++;
                ReciveDamage();
            }
            // The flash lasts 5 Update frames. Each frame with damage_tiimer set paints the sprite
            // red, and on the fifth the colour is restored.
            if (damage_timer == 5)
            {
                Recive();
                damage_tiimer = false;
                damage_timer = 0;
            }
        }
        if(hp <= 0)
        {
            // life makes the death sound and animation start only once, even though hp stays at or
            // below zero.
            if (life)
            {
                if (capsul)
                {
                    AS.Play();
                }
                anim.Play("vzriv");
                life = false;
            }            
        }
    }
    public void create_obj()
    {
        anim.Play("PulsKokn");           
    }
    public void boom()
    {
        // Without tiimer, calls made before 300 steps have passed do nothing.
        if (tiimer)
        {
            anim.Play("vzriv");
            timer = 0;
            tiimer = false;
            Instantiate(create, transform.position, transform.rotation, transform);
            agree = false;          
        }
    }
    public void konec()
    {
        // A plain cocoon is destroyed, and many plays "Kokn" again. capsul spawns create once
        // more, shows its destroyed state and drops its tag so it no longer counts as tagged.
        if (!many && !capsul)
        {
            Destroy(gameObject);
        }
        if (many)
        {
            anim.Play("Kokn");
        }
        if (capsul)
        {
            Instantiate(create, transform.position, transform.rotation, transform);
            anim.Play("destroyed");
            gameObject.tag = "Untagged";
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "bullet")
        {
            // Only the destroyed variant takes bullet damage, 1 hp per hit.
            if (destroyed)
            {
                damage_tiimer = true;
                hp--;
            }
            
        }
    }
    void ReciveDamage()
    {
        spriteRenderer.color = new Color(1f, 0f, 0f, 1f);
    }
    void Recive()
    {
        spriteRenderer.color = new Color(100f, 100f, 100f, 100f);
    }
    void OnDestroy()
    {
    }
}
