/*
 * Looping parallax layer. Each physics step moves it horizontally by effect times how far target
 * moved since the last step, or by a constant effect when poezd is set. y is held at target2's y
 * plus plus_y in every update callback. Once target gets create_pos away on either side, the layer
 * clones itself at target2's x and destroys the original.
 */
using UnityEngine;

public class scrolling : MonoBehaviour
{
    public bool poezd;
    public float plus_y;
    float y;
    float starpos;
    public GameObject target;
    public GameObject target2;
    public float effect;
    public float create_pos;
    float dist;
    float go;
    // Start is called before the first frame update
    void Start()
    {
        starpos = transform.position.x;
        dist = target.transform.position.x;
    }


    void FixedUpdate()
    {
        y = target2.transform.position.y + plus_y;

        // Example: with effect 0.5, if target moved from x 10 to 12 since the last step, go is 1
        // and the layer moves 1 unit right.
        go = effect * (target.transform.position.x - dist);

        if (poezd == false)
        {
            transform.position = new Vector3(transform.position.x + go, y, transform.position.z);
        }
        else
        {
            transform.position = new Vector3(transform.position.x + effect, y, transform.position.z);
        }

        // dist is updated after use, so the next step measures only new movement.
        dist = target.transform.position.x;



        if (target.transform.position.x >= transform.position.x + create_pos)
        {
            // The clone keeps this object's y and rotation, and Update then puts its y back on
            // target2.
            Instantiate(gameObject, new Vector3(target2.transform.position.x, transform.position.y, transform.position.z), transform.rotation);
            Destroy(gameObject);
        }
        if (target.transform.position.x <= transform.position.x - create_pos)
        {
            Instantiate(gameObject, new Vector3(target2.transform.position.x, transform.position.y, transform.position.z), transform.rotation);
            Destroy(gameObject);
        }
    }

    void LateUpdate()
    {
        y = target2.transform.position.y + plus_y;
        transform.position = new Vector3(transform.position.x, y, transform.position.z);
    }

    void Update()
    {
        y = target2.transform.position.y + plus_y;
        transform.position = new Vector3(transform.position.x, y, transform.position.z);
    }
    
}
