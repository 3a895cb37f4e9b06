/*
 * Effect played when an object spawns. It plays one of its clips at random if the player is near,
 * and unless ASb is set it starts one of two light animations, each with equal odds.
 */
using UnityEngine;

public class random_boom : MonoBehaviour
{
    private AudioSource AS;
    public AudioClip [] clip = new AudioClip[3];
    public bool fontan;
    public bool ASb;
    private Animator anim;
    private int random;
    private GameObject pl;

    // Start is called before the first frame update
    void Start()
    {
        AS = GetComponent<AudioSource>();
        // Assumes a player instance named player(Clone) exists when this object starts.
        pl = GameObject.Find("player(Clone)");
        // Near means within 15 units horizontally and 10 vertically of this object.
        if (pl.transform.position.x > transform.position.x - 15 && pl.transform.position.x < transform.position.x + 15 && pl.transform.position.y < transform.position.y + 10 && pl.transform.position.y > transform.position.y - 10)
        {
            AS.PlayOneShot(clip[Random.Range(0, clip.Length)]);
        }
        anim = GetComponent<Animator>();

        // The integer Random.Range excludes its upper bound, so random is 0 or 1.
        random = Random.Range(0, 2);
        if (ASb == false)
        {
            if (random == 0)
            {
                anim.Play("dead_robot_light2");
            }
            else
            {
                anim.Play("dead_robot_light");
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
