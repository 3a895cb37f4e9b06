using UnityEngine;


/// <summary>
/// Trigger that plays the boss's emerge animation the first time the player enters it.
/// </summary>
public class boss6_create : MonoBehaviour
{
    public GameObject bos6;
    public bool boss;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The boss flag makes sure the animation plays only once.
        if (collision.gameObject.tag == "Player" && boss != true)
        {
            boss = true;
            bos6.GetComponent<Animator>().Play("vilaziet");
        }
    }
}   
