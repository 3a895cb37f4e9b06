/*
 * Starts a boss entrance. Once the player passes pos_player, it plays both audio sources, puts the
 * camera in boss mode and walks right at 5 units per second while holding the player in dialog. On
 * passing pos, it spawns second at second_pos and destroys itself.
 */
using UnityEngine;

public class boss4_1 : MonoBehaviour
{
    public GameObject main_camera;

    public Rigidbody2D second;
    public Transform second_pos;
    private Animator anim;

    private Rigidbody2D rb;

    public Transform pos;
    public Transform pos_player;

    private GameObject cam_ob;
    public camera cam;

    private bool go;

    private bool dialog;
    public GameObject player;

    public AudioSource AS;
    public AudioSource AS1;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
        cam_ob = GameObject.Find("camera");
        cam = cam_ob.GetComponent<camera>();
        player = GameObject.Find("player(Clone)");
    }

    // Update is called once per frame
    void Update()
    {
        // go and dialog make this trigger once. After it, go stays set until the object passes
        // pos.
        if (player.transform.position.x > pos_player.transform.position.x && dialog == false && go == false)
        {
            go = true;
            AS.Play();
            AS1.Play();
            cam.boss = true;
        }

        if (go == true && dialog == false)
        {
            player.GetComponent<player>().dialog = true;
            rb.velocity = new Vector2(5f, rb.velocity.y);
            anim.Play("FonGoBoss");
        }

        if (gameObject.transform.position.x > pos.transform.position.x && dialog == false && go == true)
        {
            go = false;
            Instantiate(second, second_pos.position, transform.rotation);
            dialog = true;
            Destroy(gameObject);
        }

        if (gameObject.transform.position.x > pos.transform.position.x && dialog == true && go == false)
        {
            AS.volume -= 0.1f;
        }
    }

    /// <summary>
    /// Plays the shake animation on main_camera.
    /// </summary>
    public void tryas()
    {
        main_camera.GetComponent<Animator>().Play("shake");
    }
}
