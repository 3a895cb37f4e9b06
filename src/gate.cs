/*
 * When the player enters this trigger, sets need on the vorota component of the object named
 * "Vorota", which is found by name in Start.
 */
using UnityEngine;

public class gate : MonoBehaviour
{
    private Animator anim;
    public GameObject door;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        door = GameObject.Find("Vorota");
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            door.GetComponent<vorota>().need = true;
        }
    }


}
