/*
 * Once go sets startt, this boss copy turns every frame to face the player, which it finds by
 * name, and fires missiles from fire_pos. After a fixed number of shots it plays its exit
 * animation and destroys itself, and dead removes it at once. All timing is counted in Update
 * frames, not seconds.
 */
using UnityEngine;

public class boss8_clone : MonoBehaviour
{
    GameObject player;
    public GameObject missle;
    public GameObject yaz;
    public Transform yaz_pos;
    public Transform fire_pos;
    public Transform attack2_pos;
    public Transform attack2_pos1;

    int number_attack;

    bool a1;

    public bool attack1;
    public int attack1_cd;
    int attack1_collwo;

    bool yazb;
    private int yaz_timer;

    bool startt;

    private Animator anim;
    private Rigidbody2D rb;
    private AudioSource AS;
    private SpriteRenderer spriteRenderer;

    bool stay;
    int stay_timer;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        AS = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();

        a1 = true;
    }


    void Update()
    {
        // The player is found by name every frame, but Update reads player.transform only while
        // startt is set.
        player = GameObject.Find("player(Clone)");

        if (startt)
        {
            if (number_attack == 0)
            {
                Vector3 dif = player.transform.position - transform.position;
                dif.Normalize();
                float ang = Mathf.Atan2(dif.y, dif.x) * Mathf.Rad2Deg;

                if (a1)
                {
                    transform.rotation = Quaternion.Euler(0, 0, ang + 90);

                    if (attack1 == false)
                    {
                        // A shot fires on the frame attack1 turns true, and the cooldown counts on
                        // that same frame. With the 100 limit, attack1_cd runs from 1 to 100,
                        // resets, and the next frame fires again, so there are 100 frames between
                        // shots.
                        Instantiate(missle, fire_pos.position, Quaternion.Euler(0, 0, ang - 90));

                        attack1 = true;
                        attack1_collwo++;
                    }

                    if (attack1)
                    {
                        attack1_cd++;
                    }

                    if (attack1_cd >= 100)
                    {
                        attack1 = false;
                        attack1_cd = 0;
                    }

                    // The count is checked right after a shot, so the seventh missile starts the
                    // exit at once, about 600 frames after the first. Raising number_attack and
                    // clearing startt stop any further shots during the 0.55 s before Destroy.
                    if (attack1_collwo >= 7)
                    {
                        stay = true;
                        number_attack++;
                        startt = false;
                        attack1_collwo = 0;

                        anim.Play("tp1_clone");
                        Destroy(gameObject, 0.55f);
                    }
                }
            }
        }

        if(stay)
        {
            stay_timer++;
        }
        if(stay_timer >= 100)
        {
            stay = false;
            stay_timer = 0;
        }
    }

    private void go()
    {
        startt = true;
    }

    private void dead()
    {
        Destroy(gameObject);
    }
}
