/*
 * Rising lava. Once the player touches it, it climbs 0.045 units per physics step until it reaches
 * pos's height, and each new contact takes 1 hp.
 */
using UnityEngine;

public class lava : MonoBehaviour
{
    public Transform pos;
    bool damage;
    int damage_timer;
    public bool go;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        if (transform.position.y < pos.transform.position.y)
        {
            if (go)
            {
                // This is a fixed step per physics tick: 0.045 × 50 gives 2.25 units per second at
                // the default 0.02 s step.
                transform.Translate(0f, 0.045f, 0f);
            }
        }
        if (damage)
        {
            damage_timer++;
        }
        if(damage_timer >= 60)
        {
            damage = false;
            damage_timer = 0;
        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player" || collision.gameObject.GetComponent<player>())
        {
            go = true;
            if (go)
            {
                // Damage happens only on entry, so the player loses 1 hp per new contact, not per
                // second spent inside.
                collision.gameObject.GetComponent<player>().hp--;
                damage = true;
            }
        }
    }
}
