/*
 * Platform with modes chosen by inspector flags. Lift moves toward one or two according to
 * go_first and go_second. The vertical mode bounces between the heights of one and two, and
 * platform mode shuttles horizontally between them. With destroyed set, the player landing starts
 * a countdown, after which the platform falls and is either destroyed or, with re, put back at
 * one. Platform triggers parent the player to this object so it rides along.
 */
using UnityEngine;

public class iglo_plat : MonoBehaviour
{
    public Transform one;
    public Transform two;
    public float speed;
    public bool down;
    public bool up = true;
    public bool go_first = true;
    public bool go_second;
    public bool lift;
    public bool kanal;
    public bool platform;
    public bool platform1;
    public float Speed = 3;
    public bool agree = true;
    public bool destroyed;
    bool go_niz;
    bool go;
    int timer_go_niz;
    int traz;
    bool timer_created;

    public bool re;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        // In lift mode, this script moves toward the flagged target but never switches go_first or
        // go_second itself.
        if(lift && one != null && two != null && agree)
        {
            if (go_first)
            {
                transform.position = Vector3.MoveTowards(transform.position, one.position, Time.deltaTime * Speed);
            }
            if (go_second)
            {
                transform.position = Vector3.MoveTowards(transform.position, two.position, Time.deltaTime * Speed);
            }
        }
        // This mode is active whenever platform is false, including with lift set, or whenever
        // platform1 is set.
        if(!platform || platform1)
        {
            if(!destroyed && one != null && two != null)
            {
                if (up)
                {
                    // Translate moves a fixed amount per physics step, not scaled by time. Going
                    // up, the platform turns once its y reaches one's y; going down, once it
                    // reaches two's y.
                    transform.Translate(new Vector2(0, speed));
                }
                if (down)
                {
                    transform.Translate(new Vector2(0, -speed));
                }
                if (transform.position.y >= one.transform.position.y)
                {
                    up = false;
                    down = true;
                }
                if (transform.position.y <= two.transform.position.y)
                {
                    up = true;
                    down = false;
                }
            }
            
        }
        if (platform && !kanal && !lift)
        {
            if (one != null && two != null && agree)
            {
                if (go_first)
                {
                    transform.position = Vector3.MoveTowards(transform.position, one.position, Time.deltaTime * Speed);
                }
                // Exact equality works because MoveTowards lands exactly on the target once the
                // step covers the remaining distance, and then the direction switches.
                if (transform.position.x == one.transform.position.x)
                {
                    go_first = false;
                    go_second = true;
                }
                if (go_second)
                {
                    transform.position = Vector3.MoveTowards(transform.position, two.position, Time.deltaTime * Speed);
                }
                if (transform.position.x == two.transform.position.x)
                {
                    go_first = true;
                    go_second = false;
                }
            }
        }
        // Runs the falling sequence in physics steps. The player's collision sets go_niz, and
        // after 60 steps go starts a drop at Speed+2 units per second. Without re, the object is
        // destroyed 10 s into the drop. With re, traz counts from the drop, and at 300 steps all
        // flags reset and the platform jumps back to one.
        if (destroyed)
        {
            if (go_niz)
            {
                timer_go_niz++;
            }
            if (timer_go_niz == 60)
            {
                go = true;
            }
            if (go)
            {
                transform.Translate(0f, Time.deltaTime * (-Speed - 2f), 0f);
                if (!re)
                {
                    Destroy(gameObject, 10);
                }
                else
                {
                    timer_created = true;
                }
            }
            if (timer_created)
            {
                traz++;
            }
            if (traz >= 300)
            {
                go_niz = false;
                timer_go_niz = 0;
                go = false;
                timer_created = false;
                if (one != null)
                {
                    transform.position = new Vector2(one.transform.position.x, one.transform.position.y);
                }
                traz = 0;
            }
        }
    }

   
    private void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.tag == "Player")
        {
            if (destroyed)
            {
                go_niz = true;
            }
        }
    }
    
    private void OnTriggerEnter2D(Collider2D collision)
    {
        
        
        // Only objects tagged moving_platform take a passenger on entry, while exit unparents in
        // any platform mode. The child named hit_box is never reparented, since it already moves
        // with the player.
        if (platform || platform1)
        {
            if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "plitaActivator")
            {
                
                if (gameObject.tag == "moving_platform")
                {
                    if (collision.gameObject.name != "hit_box")
                    {
                        // Parenting makes the passenger inherit the platform's movement while it
                        // stays on board.
                        collision.transform.parent = gameObject.transform;
                    }
                }
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    { 
        if(platform || platform1)
        {
            if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "plitaActivator")
            {
                if (collision.gameObject.name != "hit_box")
                {
                    collision.transform.parent = null;
                }
            }
        }
    }
}
