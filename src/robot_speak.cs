/*
 * Plays one random voice line once, the first time its enemy is marked as a robot and is either
 * agred or within shot distance. For fly is true, the fly_bot needs only to be agred or within
 * shot distance.
 */
using UnityEngine;

public class robot_speak : MonoBehaviour
{
    public AudioClip[] speak = new AudioClip[6];
    public bool fly;
    public enemy main;
    public fly_bot mainFly;
    private bool start;
    public AudioSource AS;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (fly == false)
        {
            if (main.robot == true && (main.agred == true || main.shot_distance == true) && start == false)
            {
                // start latches and nothing resets it, so each object speaks at most once.
                start = true;
                AS.PlayOneShot(speak[Random.Range(0, speak.Length)]);
            }
        }
        else
        {
            if (mainFly.agred == true || mainFly.shot_distance == true)
            {
                if (start == false)
                {
                    start = true;
                    AS.PlayOneShot(speak[Random.Range(0, speak.Length)]);
                }
            }
        }
    }
}
