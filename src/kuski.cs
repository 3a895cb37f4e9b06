/*
 * Debris piece. On Start it detaches from its parent, takes a random sprite and rotation, and is
 * launched with a random upward force between forceY2 and forceY plus a random sideways force. It
 * spins on each physics step until it settles. Its first landing on a platform not owned by an
 * enemy bounces it with half the launch force. A later landing, allowed after a 3-step wait, stops
 * it, removes gravity and destroys it 20 s later.
 */
using UnityEngine;

public class kuski : MonoBehaviour
{
    public Sprite[] img = new Sprite[3];
    public bool boss;
    public float bossMinus = 0.05f;
    public bool playerS;
    SpriteRenderer spr;
    Rigidbody2D rb;
    public bool rot = true;
    public float forceX;
    public float forceY;
    public float forceY2;
    public float speedRot;
    float rotFixed;
    float fix;
    float forceYFixed;
    bool otskok;
    bool agree;
    int timer;
    bool tiimer;
    // Start is called before the first frame update
    void Start()
    {
        transform.parent = null;
        transform.rotation = Quaternion.Euler(0,0, Random.Range(0f, 360f));
        spr = GetComponent<SpriteRenderer>(); rb = GetComponent<Rigidbody2D>();
        spr.sprite = img[Random.Range(0, img.Length)];
        // Float Random.Range includes both ends. For example, forceY2 200 and forceY 400 give an
        // upward push between 200 and 400, and the bounce later uses half of that value.
        forceYFixed = Random.Range(forceY2, forceY);
        rb.AddForce(Vector2.up * forceYFixed);
        rb.AddForce(Vector2.right * Random.Range(-forceX, forceX));
        rotFixed = Random.Range(-speedRot, speedRot);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void FixedUpdate()
    {
        if (rot)
        {
            {
                // fix accumulates, so the piece turns by rotFixed degrees on each physics step at
                // a constant rate.
                fix += rotFixed;
                transform.localRotation = Quaternion.Euler(0, 0, fix);
            }                               
        }
        if (!rot)
        {
            // Once the piece has settled, velocity is zeroed on every step so nothing moves it.
            rb.velocity = new Vector2(0, 0);
        }
        if (tiimer)
        {
            timer++;
        }
        // agree opens 3 physics steps after the bounce, so a settling landing counts only after
        // that wait.
        if(timer >= 3)
        {

            agree = true;
            tiimer = false;
            timer = 0;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {

        // Both branches need the piece above the platform's pivot with playerS false, and they
        // ignore platforms whose parent has an enemy component.
        if (collision.gameObject.tag == "platform" && transform.position.y > collision.transform.position.y && otskok && !playerS && agree)
        {
            if(collision.transform.parent == null || collision.transform.parent != null && (!collision.transform.parent.GetComponent<enemy>()))
            {
                rb.velocity = new Vector2(0, 0);
                rb.gravityScale = 0;
                Destroy(gameObject, 20);
                rot = false;
                
            }
            
        }
        else if (collision.gameObject.tag == "platform" && transform.position.y > collision.transform.position.y && !otskok && !playerS)
        {
            if (collision.transform.parent == null || collision.transform.parent != null && (!collision.transform.parent.GetComponent<enemy>()))
            {
                rb.velocity = new Vector2(rb.velocity.x, 0);
                rb.AddForce(Vector2.up * (forceYFixed / 2));
                otskok = true;
                tiimer = true;
            }
            
        }
    }
    
   
}
