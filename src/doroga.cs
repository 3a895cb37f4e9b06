/*
 * Moves the object left every frame at Speed units per second, scaled by frame time.
 */
using UnityEngine;

public class doroga : MonoBehaviour
{
    public float Speed;
    public Transform target;

    public bool tp;

    
    void Start()
    {
        
    }

    void Update()
    {
        if (tp == false)
        {
            tp = true;
        }
        // For example, Speed 2 moves it 2 units left per second along its own x axis.
        transform.Translate(-Speed * Time.deltaTime, 0, 0);
    }
}
