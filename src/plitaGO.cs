/*
 * Door or platform controlled by a plita plate through the needOpen and needClose request flags.
 * When moving is false, each request plays a single "door" or "doorback" animation, gated by
 * preActive. Requests are cleared either right away in Update or in preActiveTrue and
 * preActiveFalse, which also set the state flags. When moving is true and needOpen holds, the
 * object instead shuttles back and forth between pos1 and pos2 for as long as the request stays
 * set.
 */
using UnityEngine;

public class plitaGO : MonoBehaviour
{
    public GameObject childddd;
    public bool moving;
    public Transform pos1;
    public Transform pos2;
    private bool right;
    public bool active;
    public bool preActive;
    public bool needOpen;
    public bool needClose;
    public bool igli;

    private Animator anim;

    void Start()
    {
       
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        
        

        if (moving == false)
        {
            // A close request is acted on only once the door has reached preActive, and an open
            // request only while it hasn't. Clearing the flag after Play keeps the animation from
            // restarting every frame.
            if (preActive == true && needClose == true)
            {
                anim.Play("doorback");
                needClose = false;
            }
            if (preActive == false && needOpen == true)
            {
                anim.Play("door");
                needOpen = false;
            }
        }
        else if (needOpen == true)
        {
            if (right == false)
            {
                // Moves at 5 units per second. Assigning the Vector2 result to position sets z to
                // 0.
                transform.position = Vector2.MoveTowards(transform.position, pos1.position, Time.deltaTime * 5);
            }
            // MoveTowards returns the exact target once it is within the step, so the exact x
            // comparison becomes true on arrival and flips the direction.
            if (transform.position.x == pos1.transform.position.x && right == false)
            {
                right = true;
            }
            if (right == true)
            {
                transform.position = Vector2.MoveTowards(transform.position, pos2.position, Time.deltaTime * 5);
            }
            if (transform.position.x == pos2.transform.position.x && right == true)
            {
                right = false;
            }
        }


    }

    void activeTrue()
    {
        active = true;
        
    }  
    /// <summary>
    /// Reaching preActive also drops any pending open request, so it isn't replayed.
    /// </summary>
    void preActiveTrue()
    {
        preActive = true;
        needOpen = false;
    }
    void activeFalse()
    {
        active = false;
    }
    void preActiveFalse()
    {
        preActive = false;
        needClose = false;
    }
    void shipiActivated()
    {
        // Only objects flagged igli retag childddd between the dead tag and Untagged.
        if (igli == true)
        {
            childddd.gameObject.tag = "dead";
        }
    }
    void shipiUnactive()
    {
        if (igli == true)
        {
            childddd.gameObject.tag = "Untagged";
        }
    }
}
