/*
 * Adds a repeating drone spawn. spawn is called once per tick and, while fight is true, creates
 * one dron at pos_spawn, then waits timer_end calls. With timer_end 3, drones appear on calls 1, 4
 * and 7. A false fight pauses the timer.
 */
using UnityEngine;

public class boss_class_spawned : boss_class
{
    public GameObject dron;

    public Transform pos_spawn;

    int timer;
    bool timer_agree;
    public int timer_end;

    public void spawn(bool fight)
    {
        if(fight == true)
        {
            if(timer_agree == false)
            {
                Instantiate(dron, pos_spawn.position, transform.rotation);
                timer_agree = true;
            }

            if(timer_agree == true)
            {
                timer++;
            }

            if(timer >= timer_end)
            {
                timer_agree = false;
                timer = 0;
            }
        }
    }
}
