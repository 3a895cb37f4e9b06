/*
 * Controls one destructible boss part. It counts bullet hits, flashes red for five frames after
 * each hit, and plays its death animation once hp reaches zero, after which life stays false. The
 * owning boss reads life to choose its attacks and calls lets_fire to start the fire_m animation.
 * shot spawns missle or missle1 depending on whether the sprite is flipped.
 */
using UnityEngine;

public class boss_monster_gun : MonoBehaviour
{
    public int hp;
    public bool life = true;
    public Transform position;
    public GameObject missle;
    public GameObject missle1;
    Animator animator;
    SpriteRenderer spriteRenderer;
    AudioSource AS;
    bool damag;
    int damage_timer;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        AS = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (damag)
        {
            spriteRenderer.color = new Color(1,0,0,1);
            damage_timer++;
        }
        if (damage_timer >= 5)
        {
            damag = false;
            spriteRenderer.color = new Color(1, 1, 1, 1);
            damage_timer = 0;
        }
        if (hp <= 0 && life)
        {
            animator.Play("dead");
            // Parts with these four names also lose their tag when they die.
            if(gameObject.name == "1" || gameObject.name == "1 (1)" || gameObject.name == "1 (2)" || gameObject.name == "1 (3)")
            {
                gameObject.tag = "Untagged";
            }
            life = false;
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "bullet" && life)
        {
            hp -= 1;
            damag = true;
        }
    }
    public void lets_fire()
    {
        animator.Play("fire_m");
    }
    public void shot()
    {
        AS.Play();
        if(spriteRenderer.flipX == false)
        {
            Instantiate(missle, position.position, transform.rotation);
        }
        else
        {
            Instantiate(missle1, position.position, transform.rotation);
        }
    }
}
