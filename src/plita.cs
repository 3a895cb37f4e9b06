/*
 * Pressure plate that reacts to objects tagged Player or plitaActivator, in one of two modes
 * chosen by danger. With danger false, it drives a linked plitaGO door by setting its needOpen and
 * needClose requests, and switches the target's box collider between trigger and solid. With
 * danger true, it disarms hazards on entry by retagging them Untagged and playing "unactive", and
 * re-arms them on exit with the "dead" tag and "active". The two agreeClosed flags record which
 * kinds of activator are still on the plate, so leaving only resets the plate when neither
 * remains.
 */
using UnityEngine;

public class plita : MonoBehaviour
{
    /// <summary>
    /// Object the plate acts on. Start reads its BoxCollider2D and Animator, and also its plitaGO
    /// in door mode.
    /// </summary>
    public GameObject activatedGO;
    public bool tok;
    public bool most;
    /// <summary>
    /// Used only in danger mode with tok true. Both loops run to tokGO.Length, so tokANIM must be
    /// at least as long and every slot in both arrays must be filled.
    /// </summary>
    public GameObject [] tokGO = new GameObject [4];
    public Animator[] tokANIM = new Animator[4];
    private BoxCollider2D boxActivated;
    private plitaGO plitaGo;
    private Animator anim;
    private Animator animP;
    /// <summary>
    /// Selects the mode. plitaGo is only fetched when this is false, and the danger branches never
    /// read plitaGo.
    /// </summary>
    public bool danger;
    private bool active;
    private bool preActive;
    /// <summary>
    /// Set on entry by a Player but cleared on exit only by the plitaActivator1 tag; together with
    /// agreeClosed2 it blocks the reset while something still holds the plate.
    /// </summary>
    private bool agreeClosed;
    private bool agreeClosed2;
    AudioSource AS;

    void Start()
    {
        AS = GetComponent<AudioSource>();
        boxActivated = activatedGO.GetComponent<BoxCollider2D>();
        anim = activatedGO.GetComponent<Animator>();
        // plitaGo is left unset in danger mode, which is sound only because every read of it sits
        // behind danger == false.
        if (danger == false)
        {
            plitaGo = activatedGO.GetComponent<plitaGO>();
        }
        animP = GetComponent<Animator>();

    }

    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        
        if (collision.gameObject.tag == "Player")
        {
            agreeClosed = true;
        }
        if (collision.gameObject.tag == "plitaActivator")
        {
            agreeClosed2 = true;
        }


        if (danger == false)
        {
            // Opening is requested only while the door is not already active, so a second body
            // stepping on an open door does nothing here.
            if ((plitaGo.active == false && collision.gameObject.tag == "Player") || (plitaGo.active == false && collision.gameObject.tag == "plitaActivator"))
            {
                if (danger == false)
                {
                    plitaGo.needOpen = true;
                    plitaGo.needClose = false;
                    if (most == false)
                    {
                        // A trigger collider doesn't block other bodies, so the open door becomes
                        // passable. Plates marked most leave the collider unchanged.
                        boxActivated.isTrigger = true;
                    }
                    animP.Play("press");
                    AS.Play();
                }
            }
        }
        else
        {
            if (collision.gameObject.tag == "Player")
            {
                agreeClosed = true;
            }
            if (collision.gameObject.tag == "plitaActivator")
            {
                agreeClosed2 = true;
            }
            if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "plitaActivator")
            {
                if (tok == false)
                {
                    activatedGO.gameObject.tag = "Untagged";
                    anim.Play("unactive");
                }
                else
                {
                    // Retags every linked hazard first and then starts all their animations, so
                    // all of them are disarmed on the same frame.
                    for (int i = 0; i < tokGO.Length; i++)
                    {
                        tokGO[i].gameObject.tag = "Untagged";
                    }
                    for (int i = 0; i < tokGO.Length; i++)
                    {
                        tokANIM[i].Play("unactive");
                    }
                }
                animP.Play("press");
                AS.Play();
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (danger == false)
        {
            if (collision.gameObject.tag == "plitaActivator1")
            {
                agreeClosed = false;
            }
            if (collision.gameObject.tag == "plitaActivator")
            {
                agreeClosed2 = false;
            }

            // Closing needs the door to be active, neither activator flag still set, and the
            // leaving object to carry one of the two activator tags. Any other object leaving is
            // ignored.
            if (plitaGo.active == true && agreeClosed == false && agreeClosed2 == false && (collision.gameObject.tag == "plitaActivator1" || collision.gameObject.tag == "plitaActivator"))
            {
                plitaGo.needClose = true;
                plitaGo.needOpen = false;

                if (most == false)
                {
                    // Restores the solid collider so the closed door blocks again. This mirrors
                    // the isTrigger = true on entry.
                    boxActivated.isTrigger = false;
                }
                animP.Play("goUp");
            }
        }
        else
        {
            if (collision.gameObject.tag == "plitaActivator1")
            {
                agreeClosed = false;
            }
            if (collision.gameObject.tag == "plitaActivator")
            {
                agreeClosed2 = false;
            }
            
            // Re-arms only when neither kind of activator is left on the plate.
            if (agreeClosed == false && agreeClosed2 == false)
            {
                if (collision.gameObject.tag == "plitaActivator1" || collision.gameObject.tag == "plitaActivator")
                {
                    if (tok == false)
                    {
                        anim.Play("active");
                        // Undoes the Untagged set on entry, so the target carries the dead tag
                        // again.
                        activatedGO.gameObject.tag = "dead";
                    }
                    else
                    {
                        for (int i = 0; i < tokGO.Length; i++)
                        {
                            tokGO[i].gameObject.tag = "dead";
                        }
                        for (int i = 0; i < tokGO.Length; i++)
                        {
                            tokANIM[i].Play("active");
                        }
                    }
                    animP.Play("goUp");
                }
            }
        }
    }
}
