/*
 * Pointer for choosing a chapter. While apply is true and ok is false, it moves toward first,
 * second or thr, depending on which horizontal band the mouse's world x falls in.
 */
using UnityEngine;

public class treug_glava : MonoBehaviour
{
    public bool apply;
    public Transform first;
    public Transform second;
    public Transform thr;
    private Vector3 mousePosition;
    public float speed;
    public bool ok;
    void Start()
    {
        
    }

    void Update()
    {
        // The mouse is converted through Camera.main every frame, even before apply is set.
        mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        if (apply == true && ok == false)
        {
            // Mouse x in the gaps between the bands, or outside -7 to 3.45, matches no band, and
            // the pointer stays where it is.
            if (mousePosition.x >= -7 && mousePosition.x <= -3.35f)
            {

                // speed is a distance per frame, since it isn't scaled by deltaTime.
                transform.position = Vector2.MoveTowards(transform.position, first.transform.position, speed);
            }

            if (mousePosition.x >= -3.195 && mousePosition.x <= 0.38)
            {
                transform.position = Vector2.MoveTowards(transform.position, second.transform.position, speed );
            }

            if (mousePosition.x >= 0.584 && mousePosition.x <= 3.45)
            {
                transform.position = Vector2.MoveTowards(transform.position, thr.transform.position, speed);
            }
        }
    }
}
