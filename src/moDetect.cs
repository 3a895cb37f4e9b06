using UnityEngine;

public class moDetect : MonoBehaviour
{
    public mouseMain mm;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            // Only sets go; mouseMain does the flying.
            mm.go = true;
        }
    }
}
