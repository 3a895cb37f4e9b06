/*
 * Forwards bullet contacts to its yazikBig: each bullet entering costs one hp and starts the red
 * flash.
 */
using UnityEngine;

public class yazikHitBox : MonoBehaviour
{
    public yazikBig yb;

    void Start()
    {
    }

    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "bullet")
        {
            yb.hp--;
            yb.damag = true;
        }

    }
}
