/*
 * Destroys its parent the first time a Player-tagged collider enters; ok blocks any repeat.
 */
using UnityEngine;

public class destroy_generator : MonoBehaviour
{

    bool ok;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player" && ok == false)
        {
            Destroy(transform.parent.gameObject);
            ok = true;
        }
    }
}
