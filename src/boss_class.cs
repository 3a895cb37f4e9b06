/*
 * Base for the bosses. ini caches the sprite, animator, audio and body components that derived
 * classes use. The helpers write text into the live dialog(Clone) object, remove that object,
 * enable the drone spawner, or play the death animation with a clip.
 */
using UnityEngine;

public class boss_class : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;
    public Animator anim;
    public AudioSource AS;
    public Rigidbody2D rb;

    public void ini()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        AS = GetComponent<AudioSource>();
        rb = GetComponent<Rigidbody2D>();
    }

    public void dron()
    {
        GameObject.Find("healSpawner").GetComponent<dronSpawner>().apply = true;
    }

    void Update()
    {
        
    }

    public void dialog(string text)
    {
        GameObject.Find("dialog(Clone)").GetComponent<dialog>().text = text;
    }

    public void destroy_dialog()
    {
        Destroy(GameObject.Find("dialog(Clone)"));
    }

    public void dead(AudioClip dead_AS)
    {
        anim.Play("dead");
        AS.Stop();

        AS.loop = true;
        AS.PlayOneShot(dead_AS);
    }
}
