/*
 * Target finder for a rocket. The first enemy-like object that enters hands itself to the bullet
 * as its target, and then this detector destroys itself.
 */
using UnityEngine;

public class rocket_detect : MonoBehaviour
{
    public bullet rt;
    void Start()
    {
    }

    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "enemy" || collision.tag == "enemy1" || collision.gameObject.GetComponent<enemy>())
        {
            rt.rocket_agree = true;
            rt.enemy = collision.gameObject;
            // Destroying the detector stops it from later replacing the first target.
            Destroy(gameObject);
            
        }
    }
}
