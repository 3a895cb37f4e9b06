/*
 * Foreground parallax. While the camera is within 20 units of this object horizontally, the object
 * moves opposite to the camera by the camera's movement divided by effect. Its movement is limited
 * to a band around the start position whose right edge is predelX.
 */
using UnityEngine;


public class scrollingPered : MonoBehaviour
{
    public float predelX;
    private GameObject camera_;
    public float effect;
    private float camLast;
    private float raznica;
    private float startPos;
    void Start()
    {
        camera_ = GameObject.Find("camera");
        startPos = transform.position.x;
        // Seeds the baseline for the first delta. camLast is only updated while the camera is in
        // range, so re-entering counts the whole jump since it last left.
        camLast = transform.position.x - 15;
        // Turns predelX from an offset into an absolute x.
        predelX = predelX + transform.position.x;
    }


    void Update()
    {


        if(camera_.transform.position.x > transform.position.x - 20 && camera_.transform.position.x < transform.position.x + 20)
        {
            
            
            // Example: with effect 4, a camera move of +2 gives raznica 0.5, so the object shifts
            // 0.5 to the left.
            raznica = (camera_.transform.position.x - camLast)/effect;
            camLast = camera_.transform.position.x;


            if (raznica > 0 && transform.position.x < predelX)
            {
                transform.position = new Vector2(transform.position.x - raznica, transform.position.y);
            }
            // predelX was offset by the start x, so the left limit is start minus the same range.
            if (raznica < 0 && transform.position.x > startPos - (predelX - startPos))
            {
                transform.position = new Vector2(transform.position.x - raznica, transform.position.y);
            }
            

        }
        
    }
}
