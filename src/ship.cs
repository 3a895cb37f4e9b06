/*
 * Moves a decorative ship sideways at a random speed: rightward when right is false, leftward when
 * it is true. The ship destroys itself after 50 seconds.
 */
using UnityEngine;

public class ship : MonoBehaviour
{
    public bool right;
    float scale;
    float speed;

    void Start()
    {
        // Speed is a distance per call, not per second.
        speed = Random.Range(0.025f, 0.05f);
        Destroy(gameObject, 50);
    }

    /// <summary>
    /// The same step runs in FixedUpdate, Update and LateUpdate, so the real speed depends on frame
    /// rate. For example, speed 0.03 at 60 frames and 50 physics steps per second gives 0.03 × (60
    /// + 60 + 50) = 5.1 units per second.
    /// </summary>
    private void FixedUpdate()
    {
        if (right == false)
        {
            transform.position = new Vector3(transform.position.x + speed, transform.position.y, transform.position.z);
        }
        else
        {
            transform.position = new Vector3(transform.position.x - speed, transform.position.y, transform.position.z);
        }
    }

    private void LateUpdate()
    {
        if (right == false)
        {
            transform.position = new Vector3(transform.position.x + speed, transform.position.y, transform.position.z);
        }
        else
        {
            transform.position = new Vector3(transform.position.x - speed, transform.position.y, transform.position.z);
        }
    }
    private void Update()
    {
        if (right == false)
        {
            transform.position = new Vector3(transform.position.x + speed, transform.position.y, transform.position.z);
        }
        else
        {
            transform.position = new Vector3(transform.position.x - speed, transform.position.y, transform.position.z);
        }
    }


}
