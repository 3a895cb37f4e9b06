/*
 * Keeps this child of the player upright in a simple way: on each physics step it either counters
 * the parent's tilt on the z axis or, when the parent player's on_ert flag is true, resets to no
 * rotation at all.
 */
using UnityEngine;

public class player_components : MonoBehaviour
{
    private player pl;
    private GameObject pl_go;

    void Start()
    {
       pl_go = transform.parent.gameObject;
       pl = pl_go.GetComponent<player>();
    }


    void FixedUpdate()
    {
        if (pl.on_ert == false)
        {
            
            // The x and y angles are kept from this object's own rotation, and z comes from the
            // parent's quaternion z component, negated.
            transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, -transform.parent.transform.rotation.z);
        }
         else
        {
            transform.rotation = Quaternion.Euler(0,0,0);
        }
    }
}
