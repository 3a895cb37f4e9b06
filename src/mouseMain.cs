/*
 * Flies the sprite toward pos1 at speed units per second once go is set, either by a bullet
 * touching it or from outside, such as by moDetect. It keeps the sprite facing pos1.
 */
using UnityEngine;

public class mouseMain : MonoBehaviour
{
    Animator anim;
    public GameObject pos1;
    public float speed;
    public bool go;
    bool animB;
    SpriteRenderer spr;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        spr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if(go)
        {
            transform.position = Vector2.MoveTowards(transform.position, pos1.transform.position, Time.deltaTime * speed);

            // animB makes FlyMouse start only once.
            if(!animB)
            {
                anim.Play("FlyMouse");
                animB = true;
            }
        }

        // Facing is updated every frame, even before go is set.
        if(transform.position.x < pos1.transform.position.x)
        {

            spr.flipX = false;
        }
        else
        {
            spr.flipX = true;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "bullet" )
        {
            go = true;
        }
        if (collision.gameObject.tag == "Player")
        {
            // Stops the player's movement on contact.
            collision.GetComponent<Rigidbody2D>().velocity = new Vector2 (0,0);
        }
    }

}
