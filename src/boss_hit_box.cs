/*
 * Passes bullet hits to the linked boss while its fight flag is set. It spawns kuski turned 90
 * degrees from the bullet, lowers hp and starts the flash.
 */
using UnityEngine;

public class boss_hit_box : MonoBehaviour
{
    public boss bs;

    public GameObject kuski;

    void Start()
    {

    }

    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "bullet" && bs.fight == true)
        {
            Instantiate(kuski, other.transform.position, Quaternion.Euler(0, 0, other.transform.localRotation.eulerAngles.z + 90));

            bs.damage_tiimer = true;
            bs.hp--;
        }
    }
}
