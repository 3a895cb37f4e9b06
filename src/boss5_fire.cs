/*
 * Spins a fire emitter 10 degrees per frame and, until agree is set, fires a projectile along its
 * current rotation every 15 frames, so shots are 150 degrees apart. The sound plays only if an
 * AudioSource is attached.
 */
using UnityEngine;

public class boss5_fire : MonoBehaviour
{
    public GameObject fire;
    bool cd;
    int timer;

    AudioSource AS;
    public AudioClip shot;

    public bool agree;
    void Start()
    {
        if (GetComponent<AudioSource>())
        {
            AS = GetComponent<AudioSource>();
        }
        agree = false;

    }

    // Update is called once per frame
    void Update()
    {
        transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z - 10);
        if (!cd && !agree)
        {
            if (AS != null)
            {
                AS.PlayOneShot(shot);
            }

            Instantiate(fire, transform.position, transform.rotation);
            cd = true;
        }
        if (cd)
        { timer++; }
        if (timer >= 15)
        { cd = false; timer = 0; }
    }
}
