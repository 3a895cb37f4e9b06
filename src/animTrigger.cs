/*
 * Plays an animation, a sound or an activation on animGo when the player enters the trigger. Lever
 * objects instead play their sound when the player presses E while inside. With restor clear this
 * happens only on the first entry and may also retune the camera. With restor set it repeats on
 * every entry without touching the camera. Update and OnTriggerStay2D share press to carry an E
 * press into the physics callback.
 */
using UnityEngine;

public class animTrigger : MonoBehaviour
{
    /// <summary>
    /// Camera presets applied on first entry; when both are set, lvl6II runs second and its values
    /// win.
    /// </summary>
    public bool lvl6II= false;
    public bool lvl6 = false;

    public float minY;
    public float minnY;
    public camera cam;
    public bool Activated = false;
    public string animName;
    public GameObject animGo;
    public bool restor = false;
    /// <summary>
    /// Set after the first player entry, which blocks repeats while restor is clear.
    /// </summary>
    bool agree = false;
    public AudioClip audioClip;
    public bool key = false;
    bool press;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The press is read every frame and kept for the next trigger stay, which only comes
        // with a physics step.
        if (Input.GetKeyDown(KeyCode.E)) press = true;
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Drops any E press made before entering, so only presses made inside count.
        if (collision.gameObject.tag == "Player") press = false;
        if (restor == false)
        {
            if (collision.gameObject.tag == "Player" && agree == false)
            {
                if (animGo.GetComponent<Animator>())
                {
                    animGo.GetComponent<Animator>().Play(animName);
                }


                // Objects with lift_key get their sound from the E press in OnTriggerStay2D
                // instead.
                if (animGo.GetComponent<AudioSource>() && !animGo.GetComponent<lift_key>())
                {
                
                    animGo.GetComponent<AudioSource>().PlayOneShot(audioClip);
                }
                if (Activated == true)
                {
                    animGo.active = true;
                }


                agree = true;

                //устанкока камеры
                if(lvl6 == true)
                {

                    cam.speed = 12;
                    cam.min_y = minY;
                    cam.lvl6 = false;
                }
                if (lvl6II == true)
                {

                    cam.speed = 100;
                    cam.lvl6 = true;
                    cam.min_y = minnY;

                }



            }

        }
       
        else
        {
            // Repeatable branch: the same effects as above on every entry, with the camera left
            // untouched.
            if (collision.gameObject.tag == "Player")
            {
                if (animGo.GetComponent<Animator>())
                {
                    animGo.GetComponent<Animator>().Play(animName);
                }
                if (animGo.GetComponent<AudioSource>() && !animGo.GetComponent<lift_key>())
                {
                    animGo.GetComponent<AudioSource>().PlayOneShot(audioClip);
                }
                if (Activated == true)
                {
                    animGo.active = true;
                }

            }
        }
    }

    void OnTriggerStay2D(Collider2D collision)
    {

        // A press made since the last stay plays the lever's sound.
        if(collision.gameObject.tag == "Player" && animGo.GetComponent<AudioSource>() && animGo.GetComponent<lift_key>() && press)
        {
            animGo.GetComponent<AudioSource>().PlayOneShot(audioClip);
        }
        if (collision.gameObject.tag == "Player") press = false;

    }
}
