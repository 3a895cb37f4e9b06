/*
 * While apply is set, spawns one drone on a random side when player hp drops below 5. It rearms
 * only after hp has been above 5 for 300 frames.
 */
using UnityEngine;

public class dronSpawner : MonoBehaviour
{
    public GameObject dronLeft;
    public GameObject dronRight;
    public Transform right;
    public Transform left;
    public bool apply;
    bool agree;
    int createDrone;
    GameObject player;
    player pl;
    int timer;

    void Start()
    {
        this.player = GameObject.Find("player(Clone)");
        pl = this.player.GetComponent<player>();
    }

    // Update is called once per frame
    void Update()
    {
        if(apply == true)
        {
            if(agree == false && pl.hp < 5)
            {
                // Range with integer bounds excludes the maximum, so this gives 0 or 1, left or
                // right with equal chance.
                createDrone = Random.Range(0, 2);
                if (createDrone == 0)
                {
                    Instantiate(dronLeft, left.position, Quaternion.identity);
                }else if(createDrone > 0)
                {
                    Instantiate(dronRight, right.position, Quaternion.identity);
                }
                agree = true;
            }
            // At hp exactly 5 the timer neither spawns nor counts, and it keeps its count while hp
            // is low rather than restarting.
            if (agree == true && pl.hp > 5)
            {
                timer++;
            }
            if(timer >= 300)
            {
                agree = false;
                timer = 0;
            }
        }
    }
}
