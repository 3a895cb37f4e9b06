/*
 * A pickup that adds 3 grenades to the player's arm on first contact. It then hides its sprite,
 * disables itself so it cannot be collected twice, and is destroyed 2 seconds after its sound
 * starts.
 */
using UnityEngine;

public class granade_box : MonoBehaviour
{
    public int collwo;
    private AudioSource AS;
    private bool active = true;

    // Start is called before the first frame update
    void Start()
    {
        AS = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player" && active)
        {
            // The tag alone is not enough; the object must also carry a player component.
            if (collision.gameObject.GetComponent<player>())
            {
                AS.Play();
                collision.gameObject.GetComponent<player>().arm.granade += 3;
                GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
                active = false;
                Destroy(this.gameObject, 2);

            }
        }
    }
}
