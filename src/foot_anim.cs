/*
 * Turns the legs to face the horizontal input and shows the dead animation when life is cleared.
 * skr, open and open1 hide the legs and show them again. The legs also detach the player from a
 * moving platform when they leave it.
 */
using UnityEngine;

public class foot_anim : MonoBehaviour
{
    public bool life = true;
    public Animator anim;
    /// <summary>
    /// left and right record the last direction pressed, and flip runs only when it changes.
    /// Example: starting with right set, pushing left flips and clears right, holding left does
    /// nothing more, and pushing right flips back.
    /// </summary>
    public bool left = false;
    public bool right = true;
    public bool move = false;
    public player pl;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetAxisRaw("Horizontal") < 0) // игрок смотрит влево
        {
            if (life==true)
            {//небольшой костыль
                if (right==true)
                {
                    flip();
                    right = false;

                }
               

            }

            // While dead, any horizontal input plays dead, and the direction flags are still
            // updated.
            if (life == false)
            {
                anim.Play("dead");
            }

            left = true;
        }
        if (Input.GetAxisRaw("Horizontal") > 0)  // игрок смотрит вправо совсем другие анимации на спине
        {
            if (life )
            {
                if (left == true)
                {
                    flip();
                    left = false;
                    //небольшой костыль
                }
                
            }
            if (life == false)
            {
                anim.Play("dead");
            }

            right = true;
        }






    }

    public void flip()
    {

        transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
    }

    public void skr()  // анимация вылезания из бочки
    {
        transform.localScale = new Vector3(transform.localScale.x * 0, transform.localScale.y * 0, transform.localScale.z);
    }
    public void open()
    {
        if (transform.localScale.x == 0 && transform.localScale.y == 0)
            transform.localScale = new Vector3(transform.localScale.x + 1, transform.localScale.y + 1, transform.localScale.z);
    }
    /// <summary>
    /// Restores from the hidden state with x = -1, the mirrored direction; y becomes 1.15 when
    /// PlayerPrefs hero is "2" and 1 otherwise.
    /// </summary>
    public void open1()
    {
        if (transform.localScale.x == 0 && transform.localScale.y == 0)
        {



            if (PlayerPrefs.GetString("hero") != "2")
                transform.localScale = new Vector3(transform.localScale.x - 1, transform.localScale.y + 1, transform.localScale.z);
            else transform.localScale = new Vector3(transform.localScale.x - 1, transform.localScale.y + 1.15f, transform.localScale.z);
        }
    }

    void OnCollisionExit2D(Collision2D other)


    {

        // Clears the player's platform state so it stops moving with the platform.
        if (other.transform.tag == "moving_platform")
        {
            pl.transform.parent = null;
            pl.moving_platform = false;
            pl.ok = false;
        }

    }
}
