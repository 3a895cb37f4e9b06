/*
 * Health bar that sets its x scale to the owning enemy's current hp divided by the hp it had at
 * Start. The enemy or fly_bot component is taken from two parents up, chosen by fly.
 */
using UnityEngine;
using UnityEngine.UI;

public class hp_enemy : MonoBehaviour
{
    enemy en;
    fly_bot enf;
    float hp;

    public bool fly;
    void Start()
    {
        if (!fly)
        {
            en = transform.parent.transform.parent.GetComponent<enemy>();
            hp = en.hp;
        }
        else
        {
            enf = transform.parent.transform.parent.GetComponent<fly_bot>();
            hp = enf.hp;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!fly)
        {
            // For example, a starting hp of 20 and a current hp of 5 give an x scale of 0.25. The
            // check below forces 0, so hp below zero never draws a reversed bar.
            transform.localScale = new Vector2(en.hp / hp, transform.localScale.y);
            if (en.hp <= 0)
            {
                transform.localScale = new Vector2(0f, transform.localScale.y);
            }
        }
        else
        {
            transform.localScale = new Vector2(enf.hp / hp, transform.localScale.y);
            if(enf.hp <= 0)
            {
                transform.localScale = new Vector2(0f, transform.localScale.y);
            }
        }
    }
}
