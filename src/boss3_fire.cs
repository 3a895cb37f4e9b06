/*
 * Drives a rotating emitter. Each physics step it turns by speed degrees on z and spawns missle
 * every 10 steps until dead_timer reaches time, then turns back the same way. Once dead_timer
 * drops below -3, it resets boss3_3's attack flags, calls spawn_bots and destroys itself. With
 * seven set, the boss lookup, the sound and the reset are all skipped.
 */
using UnityEngine;

public class boss3_fire : MonoBehaviour
{
    public GameObject missle;
    public boss3_3 boss33;
    public GameObject boss_go;

    public float speed;
    public int time;

    public bool seven;

    private bool go_back;

    private bool cd;
    private int timer;

    private int dead_timer;
    private AudioSource AS;

    // Start is called before the first frame update
    void Start()
    {
        if (GetComponent<AudioSource>())
        {
            AS = GetComponent<AudioSource>();
        }
        if (seven == false)
        {
            boss_go = GameObject.Find("Boss3");
            boss33 = boss_go.GetComponent<boss3_3>();
        }
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (go_back == false)
        {
            transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z - speed);
            dead_timer += 1;
        }
        else
        {
            transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z + speed);
            dead_timer -= 1;
        }



        // The audio source is replayed with each missile, only when one exists and seven is off.
        if (cd == false)
        {
            if (AS != null )
            {
                if (seven == false)
                {
                    AS.Play();
                }
            }
            Instantiate(missle, transform.position, transform.rotation);
            cd = true;
        }
        if (cd == true)
        {
            timer += 1;
        }
        if (timer >= 10)
        {
            cd = false;
            timer = 0;
        }

        // For example, with time 60 it turns out for 60 steps, then back from 60 down to -4,
        // another 64 steps, before it is destroyed.
        if (dead_timer >= time)
        {
            go_back = true;
        }
        if (dead_timer < -3)
        {
            if (seven == false)
            {
                boss33.collwo_hit = 0;
                boss33.started = false;
                boss33.started1 = false;
                boss33.spawn_bots();
                boss33.idle_ = true;
            }
            Destroy(gameObject);
        }
    }
}
