/*
 * A trigger box that sets the linked boss's hit1 when the Player enters while its attak1 flag is
 * set.
 */
using UnityEngine;

public class boss_attak_box : MonoBehaviour
{
    public boss bs;

    void Start()
    {

    }

    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            if (bs.attak1 == true)
            {
                bs.hit1 = true;
            }
        }
    }
}
