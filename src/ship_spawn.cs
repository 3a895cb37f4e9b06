/*
 * Ship spawner. Every physics step it picks a random prefab and moves pos to a random height
 * around the spawner, and each time timer reaches timerMax it creates that ship at pos and
 * restarts the count.
 */
using UnityEngine;

public class ship_spawn : MonoBehaviour
{
    public GameObject[] ships = new GameObject[3];
    public Transform pos;
    public int timerMax;
    public GameObject create;
    public int yMax;
    int y;
    public int timer;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        create = ships[Random.Range(0, ships.Length)];
        // The integer Random.Range excludes its maximum, so the offset runs from -yMax to yMax -
        // 1.
        pos.transform.position = new Vector3(pos.transform.position.x, transform.position.y + Random.Range(-yMax, yMax), pos.transform.position.z);
        timer++;
        // Example: with timerMax 100 at 50 physics steps per second, a ship appears every 2
        // seconds.
        if (timer >= timerMax)
        {
            Instantiate(create, pos.position, pos.transform.rotation);
            timer = 0;
        }
    }
}
