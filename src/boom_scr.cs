/*
 * Each frame moves exp_pos to a random point around this object, and boom() spawns exp at that
 * point. If x_min and y_min are both 0, the offsets range over ±x and ±y. Otherwise they range
 * over [x_min, x] and [y_min, y]. For example, with x = 2 and x_min = 0, the x offset falls
 * anywhere from -2 to 2.
 */
using UnityEngine;

public class boom_scr : MonoBehaviour
{
    public GameObject exp;
    public Transform exp_pos;
    public float x;
    public float x_min;
    public float y;
    public float y_min;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(x_min == 0 && y_min == 0)
        {
            exp_pos.transform.position = new Vector2(transform.position.x + Random.Range(-x, x), transform.position.y + Random.Range(-y, y));
        }
        else
        {
            exp_pos.transform.position = new Vector2(transform.position.x + Random.Range(x_min, x), transform.position.y + Random.Range(y_min, y));
        }
    }

    public void boom()
    {
        Instantiate(exp, exp_pos.position, transform.rotation);
    }
}
