using UnityEngine;



/// <summary>
/// Missile that moves forward along local x each physics step and is lifted once at spawn by
/// powerY.
/// </summary>
public class boss7_snaryad : MonoBehaviour
{

    public float speed;
    public GameObject boom;
    public float powerY;

    public bool big;

    private void FixedUpdate()
    {
        transform.Translate(speed, 0, 0);
    }


    void Start()
    {
        GetComponent<Rigidbody2D>().AddForce(Vector2.up * powerY);
    }

    // Update is called once per frame
    void Update()
    {
    }


    void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.gameObject.tag == "Player")
        {
            collision.gameObject.GetComponent<player>().hp--;
            Instantiate(boom, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }

        // Blows up on any solid non-trigger box collider except enemies, so missiles pass through
        // the boss and other enemies.
        if (collision.gameObject.GetComponent<BoxCollider2D>() && collision.gameObject.tag != "Player" && !collision.gameObject.GetComponent<BoxCollider2D>().isTrigger && !collision.gameObject.GetComponent<enemy>())
        {
            Instantiate(boom, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }

    }



    /// <summary>
    /// Big missiles shake the camera however they are destroyed, while the camera is still there
    /// (at scene unload it may be gone first).
    /// </summary>
    void OnDestroy()
    {
        if (big && GameObject.Find("Main Camera")) { GameObject.Find("Main Camera").GetComponent<Animator>().Play("shake"); }
    }

}
