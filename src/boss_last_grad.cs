/*
 * Spawns falling objects at random x offsets in two overlapping waves. The first wave uses a
 * first_obj prefab every 5 FixedUpdate ticks. After maxCD spawns it also enables the second wave,
 * which uses second_obj every 17 ticks alongside the first. With last false, the object ends after
 * maxCD2 second-wave spawns. With last set, it ends when its y reaches grad_destroy's.
 */
using UnityEngine;

public class boss_last_grad : MonoBehaviour
{
    public float maxCD = 50f;
    public float maxCD2 = 35f;

    public GameObject[] first_obj = new GameObject[7];
    GameObject create_first;

    bool first_cd;
    int first_timer;
    int first_collwo;

    bool first = true;

    public GameObject[] second_obj = new GameObject[7];
    GameObject create_second;
    bool second;

    bool second_cd;
    int second_timer;
    int second_collwo;

    public bool last;

    public bool seven;

    public GameObject destroy_pos;

    void Start()
    {
        // Found by name, and FixedUpdate reads it only when last is set.
        destroy_pos = GameObject.Find("grad_destroy");
    }

    private void FixedUpdate()
    {
        if(last == true)
        {
            if(transform.position.y >= destroy_pos.transform.position.y)
            {
                GameObject.Find("Main Camera").GetComponent<Animator>().Play("stay");

                Destroy(gameObject);
            }
        }

        if (first == true)
        {
            // first_obj must hold at least one prefab, because Random.Range(0, 0) returns 0, which
            // is out of range for an empty array. The int overload below excludes its maximum, so
            // the x offset runs from -15 to 14.
            create_first = first_obj[Random.Range(0, first_obj.Length)];

            if (first_cd == false)
            {
                Instantiate(create_first, new Vector2(transform.position.x + Random.Range(-15, 15), transform.position.y), transform.rotation);

                first_cd = true;
                first_collwo++;
            }

            if (first_cd == true)
            {
                first_timer++;
            }

            // The spawn tick sets the timer to 1, which gives one spawn every 5 ticks. Once the
            // count reaches maxCD, second is set again on each later reset, which changes nothing.
            if (first_timer >= 5)
            {
                first_cd = false;
                //-----------------------
                if (first_collwo >= maxCD)
                {
                    second = true;
                }

                first_timer = 0;
            }
        }
        //----------------------------------------

        if (second == true)
        {
            create_second = second_obj[Random.RandomRange(0, second_obj.Length)];

            if (second_cd == false)
            {
                Instantiate(create_second, new Vector2(transform.position.x + Random.Range(-15, 15), transform.position.y), transform.rotation);

                second_cd = true;

                // With last set, second_collwo never grows, so the count-based exit below is
                // skipped and only the height check ends the object.
                if(last == false)
                {
                    second_collwo++;
                }
            }
                                                            

            if (second_cd == true)
            {
                second_timer++;
            }

            if(second_timer >= 17)
            {
                if (second_collwo >= maxCD2 && last == false)
                {
                    if(seven == false)
                    {
                        GameObject.Find("boss_last").GetComponent<boss_scorp>().stay2 = false;
                        GameObject.Find("boss_last").GetComponent<boss_scorp>().stay = true;
                    }

                    Destroy(gameObject);
                }

                second_cd = false;
                second_timer = 0;
            }
        }
    }
}
