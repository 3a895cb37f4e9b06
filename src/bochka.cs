/*
 * Destructible barrel. It breaks after `hp` bullet hits, 3 by default, or, when Deadly is set, on
 * touching an object tagged "deadlyEnemy". Breaking spawns missle at `position` and removes the
 * barrel. A Deadly hit also sets that enemy's hp to 0 and, if the parent has a verevka component,
 * clears its life2.
 */
using UnityEngine;

public class bochka : MonoBehaviour
{
    public GameObject missle;
    public Transform position;

    public int hp = 3;

    public bool Deadly;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (hp <= 0)
        {
            Destroy();
        }
    }

    /// <summary>
    /// This parameterless Destroy hides the inherited name. The call with gameObject below still
    /// resolves to Unity's Object.Destroy.
    /// </summary>
    void Destroy()
    {
        Instantiate(missle, position.position, transform.rotation);
        Destroy(gameObject);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "bullet")
        {
            hp--;
        }

        if(other.gameObject.tag == "deadlyEnemy" && Deadly)
        {
            // Reads transform.parent, so a barrel with Deadly set needs a parent transform.
            if (transform.parent.GetComponent<verevka>())
            {
                transform.parent.GetComponent<verevka>().life2 = false;
            }
            other.GetComponent<deadlyEnemy>().hp = 0;
            Destroy();
        }
    }
}
