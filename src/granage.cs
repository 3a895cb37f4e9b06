/*
 * A grenade that moves forward along its local x axis each physics step until it touches a solid
 * collider that is not tagged Player or jump. It then explodes once: it hides its sprite, stops
 * its body, removes its tag, plays its sound, shakes the camera, spawns the boom prefab and is
 * destroyed 2 seconds later.
 */
using UnityEngine;

public class granage : MonoBehaviour
{
    private Rigidbody2D rb;
    public Rigidbody2D boom;
    private GameObject cam;
    public bool left;
    private AudioSource AS;
    private bool active = true;
    public float h;
    public float v;



    // Start is called before the first frame update
    void Start()
    {
        cam = GameObject.Find("Main Camera");
        rb = GetComponent<Rigidbody2D>();
        AS = GetComponent<AudioSource>();
        
    }

    private void FixedUpdate()
    {
        // Moves 0.36 local units on x every physics step, regardless of step time.
        if(active)
        transform.Translate(0.36f , 0 , 0);

    }

    // Update is called once per frame
    void Update()
    {
        

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Trigger colliders are ignored, so only solid geometry and bodies set it off.
        if (!other.isTrigger && other.gameObject.tag != "Player" && other.gameObject.tag != "jump" && active)
        {
            Destroy(this.gameObject, 2);
            GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
            rb.gravityScale = 0;
            rb.velocity = new Vector2(0, 0);
            // The tag is cleared so other scripts no longer treat the spent grenade as a live one
            // during the 2-second wait.
            this.gameObject.tag = "Untagged";

            AS.Play();
            cam.GetComponent<Animator>().Play("shake");

            Instantiate(boom, this.transform.position, this.transform.rotation);
            // Clearing active stops the FixedUpdate movement and blocks a second explosion.
            active = false;
         }
    }

    private void OnDestroy()
    {
        
       
    }
}
