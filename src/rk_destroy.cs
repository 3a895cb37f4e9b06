/*
 * Hit handler for a projectile whose state lives in the bullet component of rk1. On entering a
 * trigger it takes 4 hp from an enemy or a fly_bot, unless helper is set, and ends the projectile
 * by clearing rk.life.
 */
using UnityEngine;

public class rk_destroy : MonoBehaviour
{
    public GameObject rk1;
    public bullet rk;
    public bool helper;

    void Start()
    {
        rk = rk1.GetComponent<bullet>();
    }

    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.GetComponent<enemy>())
        {
            if (helper == false)
            {
                // The else-if means an object with both components is damaged only as an enemy.
                other.gameObject.GetComponent<enemy>().hp -= 4;
            }
        }
        else if (other.gameObject.GetComponent<fly_bot>())
        {
            if (helper == false)
            {
                other.gameObject.GetComponent<fly_bot>().hp -= 4;
            }
        }

        // && binds tighter than ||, so a damage_zone tag ends the projectile even on a trigger
        // collider. Otherwise only solid colliders that aren't tagged Player or jump end it.
        if (other.isTrigger == false && other.gameObject.tag != "Player" && other.gameObject.tag != "jump" || other.gameObject.tag == "damage_zone")
        {
            if (helper == false)
            {
                rk.life = false;
            }
        }
        // Unlike the other cases, this ignores helper, so hitting a robot ends even a helper
        // projectile.
        if (other.gameObject.GetComponent<enemy>() || other.gameObject.GetComponent<fly_bot>())
        {
            rk.life = false;
        }
        if (other.gameObject.tag == "destroy_bull")
        {
            if (helper == false)
            {
                rk.life = false;
            }
        }
    }
}
