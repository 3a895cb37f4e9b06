using UnityEngine;

/// <summary>
/// Scales this bar on X by the boss's current hp as a fraction of its starting hp.
/// </summary>
public class organHud : MonoBehaviour
{
    organ organ;

    float maxHp;
    // Start is called before the first frame update
    void Start()
    {
        // The boss must be the grandparent of this object.
        organ = transform.parent.transform.parent.gameObject.GetComponent<organ>();

        // Starting hp is taken as the maximum, so 10 hp left of 20 gives a scale of 0.5.
        maxHp = organ.hp;
    }

    // Update is called once per frame
    void Update()
    {

        transform.localScale = new Vector2(organ.hp / maxHp, transform.localScale.y);

        print(organ.hp / maxHp);
    }
}
