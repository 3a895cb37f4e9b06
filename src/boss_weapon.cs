/*
 * Turns this object every frame so its x axis points at the object named player(Clone); for
 * example, a player straight above gives atan2(1, 0) = 90 degrees.
 */
using UnityEngine;

public class boss_weapon : MonoBehaviour
{
    Vector3 player;
    public GameObject player_obj;
    public Transform pl;
    void Start()
    {

    }
    void Update()
    {
        player_obj = GameObject.Find("player(Clone)");
        pl = player_obj.GetComponent<Transform>();
        player = pl.transform.position;
        Vector3 diff = player - transform.position;
        diff.Normalize();
        float rot_z = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0f, 0f, rot_z);
    }
}
