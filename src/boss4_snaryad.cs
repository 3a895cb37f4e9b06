/*
 * Moves a boss hazard in one of two modes chosen by its flags, and removes it ten seconds after
 * Start. The tongue travels left at 15 until it touches a Finish-tagged object, then goes back
 * right at 15. The falling mode drops at 30 until it hits a platform, where it spawns dirt, shakes
 * the camera and plays its sound.
 */
using UnityEngine;

public class boss4_snaryad : MonoBehaviour
{
    public bool yazik;
    public bool ship;
    GameObject cam;
    float speed;
    public Rigidbody2D gryaz;
    public Transform pos;

    private Rigidbody2D rb;
    bool timer = true;
    int timer_int;
    AudioSource AS;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        Destroy(gameObject, 10);
        cam = GameObject.Find("Main Camera");
        AS = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (yazik)
        {
            if (timer)
            {
                rb.velocity = new Vector2(-15, rb.velocity.y);
                timer_int++;
            }
            if (!timer)
            { rb.velocity = new Vector2(15, rb.velocity.y); }

        }
        if (ship)
        {
            if (timer)
            {
                rb.velocity = new Vector2(rb.velocity.x, -30);
                timer_int++;
            }
            if (!timer)
            { rb.velocity = new Vector2(rb.velocity.x, speed); speed += 0.2f; }
        }

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "platform" && ship)
        {
            timer = false;
            timer_int = 0;
            Instantiate(gryaz, pos.position, transform.rotation);
            cam.GetComponent<Animator>().Play("big_shake");
            AS.Play();
        }
        if (collision.gameObject.tag == "Finish" && yazik)
        {
            timer = false;
        }
    }
}
