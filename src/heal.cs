/*
 * A health pickup that heals the player by healing, capped at hp_max, and plays an effect parented
 * to the player. It then hides itself, disables further pickups, bumps the heal counter on the
 * "SteamWork" object when one exists, and is destroyed 2 seconds later. Landing on a platform
 * freezes its fall.
 */
using UnityEngine;

public class heal : MonoBehaviour
{
    public GameObject effect;
    public int healing;
    private AudioSource AS;
    private bool active = true;
    private GameObject steam;

    // Start is called before the first frame update
    void Start()
    {
        AS = GetComponent<AudioSource>();
        steam = GameObject.Find("SteamWork");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player" && collision.gameObject.GetComponent<player>() && active )
        {

            // Example: hp 8, healing 5, hp_max 10. Since 13 exceeds 10, the else branch sets hp to
            // 10.
            if(collision.GetComponent<player>().hp + healing <= collision.GetComponent<player>().hp_max)
            {
                collision.GetComponent<player>().hp += healing;
                Instantiate(effect, collision.transform.position, this.transform.rotation, collision.transform);
            }
            else
            {
                collision.GetComponent<player>().hp = collision.GetComponent<player>().hp_max;
                Instantiate(effect, collision.transform.position, this.transform.rotation, collision.transform);
            }

            GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
            active = false;
            // SteamWork is looked up once in Start. When it is missing, the counter is skipped.
            if (steam != null)
            {
                steam.GetComponent<steamAchiv>().heal += 1;
            }
            AS.Play();
            Destroy(this.gameObject, 2);

        }
       
        // Touching a platform turns off gravity and zeroes velocity, so the pickup rests where it
        // touched.
        if(collision.gameObject.tag == "platform")
        {
            GetComponent<Rigidbody2D>().gravityScale = 0;
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        }
    }
}
