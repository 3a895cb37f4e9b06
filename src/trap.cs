/*
 * Trap in one or more modes. kislota takes 1 hp from a player when they enter its trigger. tokk
 * and fire switch between an active phase, tagged damage_zone, that lasts timer_active_end Update
 * calls and an idle phase, Untagged, that lasts timer_unactive_end calls. Because the counters
 * advance per frame, phase lengths depend on frame rate. Fire traps start with fire_go and the
 * laser tag, and AS_ plays their sound only when the player is close.
 */
using UnityEngine;

public class trap : MonoBehaviour
{
    public bool kislota;
    public bool tokk;
    public bool fire;
    public bool AS__;
    /// <summary>
    /// Starts true, so cycling traps begin in the active phase.
    /// </summary>
    private bool active = true;
    private int timer_active;
    public int timer_active_end;
    private int timer_unactive;
    public int timer_unactive_end;
    private bool unactive;
    private AudioSource AS;
    private Animator anim;
    private GameObject player;


    void Start()
    {
        anim = GetComponent<Animator>();
        if (fire == true)
        {
            anim.Play("fire_go");
            gameObject.tag = "laser";
            if (AS__ == true)
            {
                // The player and the AudioSource are looked up only for fire traps with AS__ set.
                player = GameObject.Find("player(Clone)");
                AS = GetComponent<AudioSource>();
            }
        }
    }

    void Update()
    {
        if(tokk == true)
        {
            if (active == true)
            {
                gameObject.tag = "damage_zone";
                anim.Play("tokk_active");
                timer_active++;
            }
            // Example: with an end of 3, the third active frame flips to idle, and in that same
            // frame the idle block runs, so the tag becomes Untagged and timer_unactive becomes 1.
            if (timer_active >= timer_active_end)
            {
                active = false;
                unactive = true;
                timer_active = 0;

                anim.Play("tokk_wait");
            }
            if (unactive == true)
            {
                gameObject.tag = "Untagged";
                anim.Play("tokk_wait");
                timer_unactive++;
            }
            if (timer_unactive >= timer_unactive_end)
            {
                active = true;
                unactive = false;
                timer_unactive = 0;
            }
        }

        if (fire == true)
        {
            if (active == true)
            {
                gameObject.tag = "damage_zone";
                timer_active++;
            }
            if (timer_active >= timer_active_end)
            {
                active = false;
                unactive = true;
                timer_active = 0;
                anim.Play("fire_wait");

            }
            if (unactive == true)
            {
                // timer_unactive is 0 only on the first idle frame, so "dead" plays once per idle
                // phase.
                if (timer_unactive == 0)
                {
                    anim.Play("dead");
                }
                gameObject.tag = "Untagged";
                timer_unactive++;
            }
            if (timer_unactive >= timer_unactive_end)
            {
                active = true;
                unactive = false;
                anim.Play("fire_go");
                timer_unactive = 0;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player" && kislota == true)
        {
            // Assumes every object tagged Player carries a player component.
            collision.gameObject.GetComponent<player>().hp -= 1;
        }
    }

    public void fire_go()
    {
            anim.Play("fire_trap");
    }

    public void AS_()
    {
        // AS__ is tested first, so player is not read when AS__ is false. The range is 15 units
        // horizontally, with no check on height.
        if(AS__ == true && player.transform.position.x > transform.position.x - 15 && player.transform.position.x < transform.position.x + 15)
        {
           
            AS.Play();
            
        }
    }

}
