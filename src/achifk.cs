/*
 * Walks back and forth between two points, flipping the sprite to face the direction of travel.
 * Each bullet hit costs one hp and starts a 5-frame red flash. At zero hp the object spawns one
 * random prefab from obj, spawns dead_go at `position`, and removes itself. With heal set, the
 * object also removes itself 25 seconds after Start.
 */
using UnityEngine;

public class achifk : MonoBehaviour
{
    public GameObject[] obj = new GameObject[7];
    public bool heal;
    GameObject create;

    public GameObject dead_go;
    public int hp = 2;
    public bool life = true;
    public float Speed = 1.0f;
    public Transform first_point;
    public Transform second_point;
    public bool go_first = true;
    public bool go_second;
    public Rigidbody2D buff;
    public Transform position;

    Animator anim;

    int damage_timer;
    bool damage_tiimer;

    SpriteRenderer spriteRenderer;

    bool created;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();

        if(heal)
        {
            Destroy(gameObject, 25);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A new random entry is picked each frame. The int overload excludes the upper bound, so
        // the index runs from 0 to Length - 1, and an empty array would throw.
        create = obj[Random.RandomRange(0, obj.Length)];

        if(life)
        {
            // The hit sets the flag but does not reset the counter, so a second hit during a flash
            // just continues the same 5-frame count.
            if(damage_tiimer)
            {
                damage_timer++;

                ReciveDamage();
            }
            if(damage_timer == 5)
            {
                Recive();

                damage_tiimer = false;

                damage_timer = 0;
            }

            if (go_first)
            {
                transform.position = Vector3.MoveTowards(transform.position, first_point.transform.position, Time.deltaTime * Speed);

                spriteRenderer.flipX = false;
            }

            // MoveTowards places the object exactly on the target when it arrives, so the exact x
            // comparison catches arrival and the direction flips.
            if (transform.position.x == first_point.transform.position.x)
            {
                go_first = false;
                go_second = true;
            }

            if (go_second)
            {
                transform.position = Vector3.MoveTowards(transform.position, second_point.transform.position, Time.deltaTime * Speed);

                spriteRenderer.flipX = true;
            }

            if (transform.position.x == second_point.transform.position.x)
            {
                go_second = false;
                go_first = true;
            }
        }
        

        // This check runs even when life is false. created guards against a second drop before
        // Destroy takes effect at the end of the frame.
        if (hp <= 0)
        {
            if (!created)
            {
                Instantiate(create, position.position, transform.rotation);

                created = true;
            }

            Recive();
            Instantiate(dead_go, position.position, transform.rotation);

            life = false;

            Destroy(gameObject);

        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // With the default hp of 2, the second bullet kills.
        if(other.tag == "bullet")
        {
            hp--;
            damage_tiimer = true;
        }
    }

    void ReciveDamage()
    {
        spriteRenderer.color = new Color(1, 0, 0);
    }

    void Recive()
    {
        spriteRenderer.color = new Color(100, 100, 100, 100);
    }
}
