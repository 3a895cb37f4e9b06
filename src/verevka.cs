/*
 * Handles one segment of a chain of nested rope segments, each with its own Rigidbody2D that stays
 * still while gravityScale is 0. A bullet hit or a Dead call hides the segment, spawns deadGO and
 * gives its children gravity 2 so they fall. Falling segments pass their gravity down and remove
 * themselves 3 seconds later. Setting life2 false on a falling segment makes it stop and hide, and
 * makes it mark its parent the same way, so the effect climbs the chain.
 */
using UnityEngine;

public class verevka : MonoBehaviour
{
    public GameObject deadGO;
    public bool last;
    public bool first;
    public bool palka;
    Rigidbody2D RB;
    Rigidbody2D parentRB;
    public bool life2;
    bool back;
    bool life;

    void Start()
    {
        life2 = true;
        // The first segment has no rope parent, so parentRB stays unset for it and Update skips
        // the gravity copy.
        if (first != true)
        {
            parentRB = this.transform.parent.GetComponent<Rigidbody2D>();
        }
        RB = this.GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        if(first == false)
        {
            // Positive parent gravity is copied down each frame, so a falling parent pulls each
            // descendant after it in turn.
            if (parentRB.gravityScale > 0)
            {
                RB.gravityScale = parentRB.gravityScale;
            }
        }
        if (RB.gravityScale > 0)
        {
            // back makes the children's gravity be set just once; palka segments skip this.
            if(back == false && palka == false)
            {
                foreach (Transform ch in this.gameObject.transform)
                {
                    if (ch != null)
                    {
                        ch.GetComponent<Rigidbody2D>().gravityScale = 2;
                    }
                }
                back = true;
            }
            

            // Re-invoked every frame while falling; the earliest pending call, 3 s after the fall
            // began, destroys the segment.
            Invoke("dead2", 3);
        }

        if (life2 == false)
        {
            if(RB.gravityScale > 0)
            {
                // Dead reaches its life2 branch here, since gravity is positive, before life2 is
                // reset to true.
                Dead();
                life2 = true;
            }
        }

    }
    void dead2()
    {
        Destroy(this.gameObject);
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "bullet")
        {
            Dead();
        }
    }
    public void Dead()
    {
        // The first kill applies only to a still segment; life stops this branch from running
        // twice.
        if(life == false && RB.gravityScale == 0)
        {
            GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
            Instantiate(deadGO, transform.position, Quaternion.identity);
            if(palka == false)
            {
                foreach (Transform ch in this.gameObject.transform)
                {
                    if (ch != null)
                    {
                        ch.GetComponent<Rigidbody2D>().gravityScale = 2;
                    }
                }
            }
            else
            {
                // palka segments remove themselves instead of releasing their children.
                GetComponent<BoxCollider2D>().isTrigger = true;
                Destroy(this.gameObject);
            }
            life = true;
            return;
        }
        if (life2 == false)
        {
            if (RB.gravityScale > 0)
            {
                RB.gravityScale = 0;
                GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
                Instantiate(deadGO, transform.position, Quaternion.identity);
                
                // Passes the same stop to the parent, whose Update repeats it on the next frame
                // while its gravity is positive.
                if (parentRB.gravityScale > 0)
                {
                    transform.parent.GetComponent<verevka>().life2 = false;
                }
            }

        }

    }
}
