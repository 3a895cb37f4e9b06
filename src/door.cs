/*
 * Opens on Player contact when can_open is set and stores the opened state in PlayerPrefs under
 * the object's name; the key is deleted on quit. A locked door spawns its closed object once as a
 * child; can_vis blocks repeats until destroy_go on that child clears it. Lift doors play the
 * animation but keep a solid collider.
 */
using UnityEngine;

public class door : MonoBehaviour
{
    public GameObject closed;
    public GameObject player;
    public player pl;
    public BoxCollider2D coll;
    public Animator anim;
    AudioSource AS;
    public bool can_vis;
    bool opened;
    public bool can_open;
    public bool lift;

    

    void Start()
    {
        coll = GetComponent<BoxCollider2D>();
        anim = GetComponent<Animator>();
        AS = GetComponent<AudioSource>();
        // A door opened earlier in the session starts open.
        if (PlayerPrefs.GetInt(gameObject.name) == 1)
        {
            coll.isTrigger = true;
            anim.Play("door");
            opened = true;
        }
    }
    private void Update()
    {
        // Re-finds the player by name every frame.
        player = GameObject.Find("player(Clone)");
        pl = player.GetComponent<player>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player" && can_open == true && opened == false)
        {
            if(lift == false)
            {
                coll.isTrigger = true;
            }
            anim.Play("door");
            AS.Play();
            opened = true;
            PlayerPrefs.SetInt(gameObject.name, 1);
        }

        if (collision.gameObject.tag == "Player" && can_open == false && can_vis == false)
        {
            if(opened == false) { 
            // Placed 0.5 units left of the door and parented to it, so the child can reach this
            // door through transform.parent.
            Instantiate(closed, new Vector2(transform.position.x-0.5f, transform.position.y), transform.rotation, transform);
            can_vis = true;
            }
        }
    }

    public void Open()
    {
        anim.Play("open_door");
    }

    private void OnApplicationQuit()
    {
        PlayerPrefs.DeleteKey(gameObject.name);
    }
}
