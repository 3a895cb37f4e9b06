/*
 * Rope sensor. Entering a "kanat" trigger marks the player as on the rope, zeroes its z rotation
 * and opens the arm toward the side it faces. Leaving clears the flag and restores the rotation
 * freeze. The ok flag blocks a second entry until an exit.
 */
using UnityEngine;

public class kanat_box : MonoBehaviour
{
    public player pl;
    bool ok = true;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "kanat" && !pl.kanat && ok)
        {
            pl.kanat = true;
            // Angles are read from this object, not the player, and multiplying z by 0 sets z to
            // zero.
            pl.transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z * 0);
            if (pl.right)
            {
                pl.arm.open();
            }
            if (pl.left)
            {
                pl.arm.open1();
            }
            ok = false;
        }
    }


    private void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.tag == "kanat")
        {
            pl.kanat = false;
            pl.rb.constraints = RigidbodyConstraints2D.None;
            // Assigning FreezeRotation replaces all flags, so after leaving only rotation stays
            // frozen.
            pl.rb.constraints = RigidbodyConstraints2D.FreezeRotation;
            ok = true;
        }
    }
}
