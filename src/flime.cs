using UnityEngine;

/// <summary>
/// Keeps this object pinned to the scene object named "flime_pos", copying only its x and y each
/// frame.
/// </summary>
public class flime : MonoBehaviour
{

    private GameObject flime_pos;
    private Transform pos;

    // Start is called before the first frame update
    void Start()
    {
        flime_pos = GameObject.Find("flime_pos");
    }

    // Update is called once per frame
    void Update()
    {
        pos = flime_pos.GetComponent<Transform>();
        transform.position = new Vector2(flime_pos.transform.position.x,flime_pos.transform.position.y);
    }

    void fire()
    {
        gameObject.tag = "fire";
    }
}
