/*
 * Follows the object named "helper_point", easing toward it each frame, turns to face the side it
 * trails from, and fires a missile on a frame-counted cooldown. Start has to find the point before
 * Update runs, because Update reads point every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class helper : MonoBehaviour
{
    public GameObject point_obj;
    public Transform point;
    private void Start()
    {
        point_obj = GameObject.Find("helper_point");
        point = point_obj.GetComponent<Transform>();
    }
    public int end_cooldown = 40;
    public float speed = 3;
    bool right = true;
    public Rigidbody2D missle;
    public Transform fire_point;
    int cooldown;
    bool cd;
    public bool fliper;
    void Update()
    {
        // Lerp by deltaTime*speed covers a fraction of the remaining gap each frame, so the helper
        // slows as it nears the point. With speed 3 at 60 fps, each frame covers 5% of the gap.
        transform.position = Vector2.Lerp(transform.position, point.transform.position, Time.deltaTime * speed);
        // The 0.3 margin on each side keeps the helper from flipping back and forth while it
        // hovers near the point's x.
        if(transform.position.x > point.transform.position.x + 0.3f && right)
        {
            right = false;
            flip();
        }
        if(transform.position.x < point.transform.position.x - 0.3f && !right)
        {
            right = true;
            flip();
        }
        if(transform.position.x == point.transform.position.x)
        {
            fliper = false;
        }
        // Counts Update frames, not seconds. With end_cooldown 40, a shot sets cd and cooldown
        // reaches 40 forty frames later, so shots come 40 frames apart.
        if (!cd)
        {
            
            Instantiate(missle, fire_point.position, transform.rotation);
            cd = true;
        }
        if (cd)
        {
            cooldown++;
        }
        if(cooldown == end_cooldown)
        {
            cd = false;
            cooldown = 0;
        }
    }
    void flip()
    {
        // Adds 180 degrees around y, which mirrors the sprite and its fire_point horizontally.
        transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y + 180, transform.rotation.eulerAngles.z);
    }
}
