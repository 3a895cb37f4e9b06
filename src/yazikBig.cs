/*
 * Runs a 25-hp enemy whose hits arrive from yazikHitBox through hp and damag. Update tints the
 * sprite red while damag is set and restores white after 5 frames. It plays the dead animation
 * once when hp reaches 0.
 */
using UnityEngine;

public class yazikBig : MonoBehaviour
{
    Animator anim;
    public int hp = 25;
    public bool life = true;
    public bool damag;
    int damage_timer;
    SpriteRenderer spriteRenderer;

    void Start()
    {
        
        anim = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        if(damag == true)
        {
            spriteRenderer.color = new Color(1, 0, 0, 1);
            damage_timer++;
        }
        // Example: a hit sets damag, and five frames later the counter reaches 5 and clears it.
        // Another hit during those frames does not restart the count.
        if (damage_timer >= 5)
        {
            damag = false;
            spriteRenderer.color = new Color(1, 1, 1, 1);
            damage_timer = 0;
        }
        if(hp <= 0)
        {
            if(life == true)
            {
                anim.Play("dead");
                life = false;
            }
        }
    }

    
    void OnTriggerEnter2D(Collider2D collision)
    {

        // Touching the player starts the attack animation again on each entry, while alive.
        if (collision.gameObject.tag == "Player" && life)
        {
            anim.Play("attack");
        }

    }
}
