using UnityEngine;

/// <summary>
/// An empty component with no behavior of its own.
/// </summary>
public class on_groun_controller : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
