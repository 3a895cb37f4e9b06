using UnityEngine;

/// <summary>
/// Moves this object upward by a fixed 0.005 units every frame.
/// </summary>
public class move_top : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(0, 0.005f, 0);
    }
}
