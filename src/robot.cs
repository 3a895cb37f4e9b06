using UnityEngine;

/// <summary>
/// Robot enemy whose whole per-frame behaviour is a call to the inherited patrul_robot.
/// </summary>
public class robot : enemy
{
    void Update()
    {
        patrul_robot();
    }

}
