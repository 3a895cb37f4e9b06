/*
 * Makes a projectile that costs the player one hit point on contact and vanishes on touching any
 * solid non-player collider; however it is removed, OnDestroy leaves a trail object at its last
 * position.
 */
using UnityEngine;

public class boss4_missle : MonoBehaviour
{
    public GameObject sled;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player" && collision.gameObject.GetComponent<player>())
        {
            collision.gameObject.GetComponent<player>().hp--;
            Destroy(gameObject);
        }

        if (!collision.gameObject.GetComponent<BoxCollider2D>().isTrigger && collision.gameObject.tag != "Player")
        {
            Destroy(gameObject);
        }
    }
    private void OnDestroy()
    {
        Instantiate(sled, transform.position, Quaternion.identity);
    }
}
