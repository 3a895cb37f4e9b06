/*
 * Switch that unlocks a door. While the player is in its trigger and has pressed E or joystick
 * button 2, it hands the door to the object named "camera", marks the door openable, swaps its
 * sprite and removes the prompt animation. Thirty-five frames later it sets camera's check_door.
 * Everything is skipped once the door's can_open is true.
 */
using UnityEngine;

public class key : MonoBehaviour
{
    bool dead_met;
    bool dead_gun;
    
    public Animator animGO;
    public GameObject cameraa;
    public GameObject dor;
    private SpriteRenderer spriteRenderer;
    private Animator anim;
    public Sprite active;
    public Sprite unactive;
    AudioSource AS;

    public bool ok;
    public bool ok2;
    int ok_timer;
    bool press;
    void Start()
    {
        anim = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        AS = GetComponent<AudioSource>();
        spriteRenderer.sprite = unactive;
    }

    // Update is called once per frame
    void Update()
    {
        // The press is read every frame and kept for the next trigger stay, which only comes
        // with a physics step.
        if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.JoystickButton2)) press = true;
        if (ok)
        {
            ok_timer++;
        }
        // ok_timer counts Update frames, so the camera check comes 35 frames after the press, not
        // after a fixed time.
        if(ok_timer >= 35)
        {           
            GameObject.Find("camera").GetComponent<camera>().check_door = true;
            ok = false;
            ok_timer = 0;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player" && !dor.GetComponent<door>().can_open)
        {
            // Clearing press on entry discards any key press made before reaching the switch.
            press = false;
            if(animGO != null)
            {
                animGO.Play("go1");
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            if(animGO != null)
            {
                animGO.Play("goEnd");
            }
        }
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player" && !dor.GetComponent<door>().can_open)
        {
            if (press)
            {
                GameObject.Find("camera").GetComponent<camera>().door = dor;
                AS.Play();
                ok = true;
                spriteRenderer.sprite = active;
                dor.GetComponent<door>().can_open = true;
                Destroy(animGO.gameObject);
            }
            // press is cleared on every stay step, so a press counts for one step only.
            press = false;
        }
    }
}
