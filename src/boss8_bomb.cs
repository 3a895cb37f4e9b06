/*
 * Moves a bomb 0.2 units along its own x axis each physics step. It is destroyed on touching any
 * solid box collider except another bomb2(Clone), and it takes 1 hp from the player when that is
 * what it hit.
 */
using UnityEngine;

public class boss8_bomb : MonoBehaviour
{
    public GameObject shot;
    Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }


    private void FixedUpdate()
    {
        transform.Translate(0.2f, 0, 0);
    }


    void OnTriggerEnter2D(Collider2D collision)
    {
        // Trigger colliders and objects without a BoxCollider2D are passed through.
        if (collision.gameObject.GetComponent<BoxCollider2D>() && collision.gameObject.name != "bomb2(Clone)" && !collision.gameObject.GetComponent<BoxCollider2D>().isTrigger)
        {
            if (collision.gameObject.tag == "Player") { collision.gameObject.GetComponent<player>().hp--; }
            Destroy(gameObject);
        }
    }
}
