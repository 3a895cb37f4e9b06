/*
 * Lets the player switch a platform between its two targets. A key press read in Update is used by
 * the trigger stay, which starts an 80-frame count. When the count ends, the go_first and
 * go_second flags on plat are swapped according to top and down, which also trade places each
 * time.
 */
using UnityEngine;

public class lift_key : MonoBehaviour
{
    public GameObject e;
    public iglo_plat plat;
    public bool timer_top;
    public int timer;
    public bool top;
    public bool down;
    public bool apply;

    SpriteRenderer spr;
    public bool right;

    bool ok;
    bool press;

    void Start()
    {
        spr = GetComponent<SpriteRenderer>();
        GetComponent<AudioSource>().volume = 0.2f;
    }

    void Update()
    {
        // The press is read every frame and kept for the next trigger stay, which only comes
        // with a physics step.
        if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.KeypadEnter)) press = true;
        // While a count runs, timer grows by one each rendered frame, so the switch waits 80
        // frames rather than a fixed time.
        if (timer_top == true)
        {
            timer += 1;
        }

        if (timer >= 80)
        {
            // If top and down are both false, the count still ends and resets, but plat is left
            // untouched.
            if (top == true)
            {
                plat.go_second = true;
                plat.go_first = false;
                top = false;
                down = true;
            }
            else if (down == true)
            {
                plat.go_first = true;
                plat.go_second = false;
                down = false;
                top = true;
            }
            timer = 0;
            timer_top = false;
        }

        // The sprite stays flipped for as long as a count is running and turns back once timer
        // returns to 0.
        if (timer == 0)
        {
            spr.flipX = false;
        }
        else
        {
            spr.flipX = true;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // A press made before entering is dropped, so only a press made while inside can start
            // a switch.
            press = false;
            if (e != null)
            {
                // ok stays true until the delayed Ok call 2 seconds later, so entering again
                // within that time spawns no second e.
                if (!ok)
                {
                    Instantiate(e,
                    new Vector2(transform.position.x, (transform.position.y) + 2.3f),
                    Quaternion.identity);
                    ok = true;
                    Invoke("Ok", 2);
                }
            }
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        {
            if (other.gameObject.tag == "Player")
            {
                // A press during a running count is ignored, because press is cleared below either
                // way.
                if (timer == 0)
                {
                    if (press)
                    {
                        timer_top = true;
                        apply = true;
                    }
                }
                press = false;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            // apply is kept while a count runs and is cleared only if the player leaves while
            // idle.
            if (timer == 0)
            {
                apply = false;
            }
        }

    }

    void Ok()
    {
        ok = false;
    }

}
