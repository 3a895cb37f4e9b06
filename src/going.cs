using UnityEngine;

public class going : MonoBehaviour
{
    public Transform pl;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Copies only x and y, leaving this object's own z unchanged.
        transform.position = new Vector2(pl.transform.position.x, pl.transform.position.y);
    }
}
