/*
 * Fades its sprite in once the player first touches the trigger, adding 0.05 alpha each frame
 * until the alpha reaches 0.9.
 */
using UnityEngine;

public class gunHistory : MonoBehaviour
{
    private SpriteRenderer spr;
    private bool agree;
    private bool timer;
    private int timer_;
    // Start is called before the first frame update
    void Start()
    {
        spr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if(agree)
        {
            // Starting from alpha 0, the fade takes about 18 frames. The last step can overshoot
            // 0.9 slightly.
            if(spr.color.a < 0.9f)
            {
                spr.color = new Color(spr.color.r, spr.color.g, spr.color.b, spr.color.a + 0.05f);
            }
            
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            if(!agree)
            {
                agree = true;
            }

        }
    }
}
