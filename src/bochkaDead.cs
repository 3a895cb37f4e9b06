/*
 * Links the parts of a breakable object to one main instance. When any part's bochka hp reaches
 * zero, or the part is destroyed, the parent's mainActive is set and every part is driven to zero
 * hp. The main instance then spawns dead at pos and plays its sound once.
 */
using UnityEngine;

public class bochkaDead : MonoBehaviour
{
    public GameObject dead;
    public Transform pos;
    public bool main = false;
    bool mainActive = false;
    bochkaDead paren;
    bochka boch;
    bool created = false;
    AudioSource  AS;
    // Start is called before the first frame update
    void Start()
    {
        // Parts need a parent that holds the main instance.
        if(!main)
        {
            paren = transform.parent.GetComponent<bochkaDead>();
            boch = GetComponent<bochka>();
            
        }

        if(main)
        {
            AS = GetComponent<AudioSource>();
        }
    }

    // Update is called once per frame
    void Update()
    {

        if(!main)
        {
            if(boch.hp <= 0||paren.mainActive)
            {
                paren.mainActive = true;
                boch.hp = 0;
            }
        }
        else
        {
            if(mainActive&&!created)
            {
                Instantiate(dead, pos.transform.position, Quaternion.identity);
                AS.Play();
                created = true;
            }
        }
    }


    void OnDestroy()
    {
        if (!main)
        {
            paren.mainActive = true;
            boch.hp = 0;
        }
    }
}
