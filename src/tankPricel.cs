using UnityEngine;

/// <summary>
/// Turns this object each frame so its local x axis points at the player.
/// </summary>
public class tankPricel : MonoBehaviour
{
    GameObject player;
    float rotation_z;

    void Start()
    {
        player = GameObject.Find("player(Clone)");
    }

    void Update()
    {
        Vector3 difference = player.transform.position - transform.position;
        difference.Normalize();
        // This gives degrees from the x axis; a target straight above gives 90.
        rotation_z = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0, 0, rotation_z);
    }
}
