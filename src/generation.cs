/*
 * Spawns the reg prefab at pos the first time the player enters this trigger. The ok flag blocks
 * any later spawns.
 */
using UnityEngine;

public class generation : MonoBehaviour
{
    public Transform pos;
    public GameObject reg;
    private bool ok;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player" && !ok)
        {
            Instantiate(reg, pos.position, this.transform.rotation);
            ok = true;
        }


    }


}
