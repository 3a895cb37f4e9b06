/*
 * Boss that removes itself at Start if "organ" is stored as 1. The fight starts once the player's
 * x reaches 17 units left of the boss: this shows the slider, sets cam.boss and raises the wall.
 * While alive and fighting, the boss spawns `enemy` every maxTimer frames and flashes red for 10
 * frames after each hit. When hp reaches 0, it stores "organ" = 1, plays "daed", and fades out
 * with explosions before lowering the wall and removing itself. The stored key is cleared by
 * delete(), on application quit, and when scene index 0 loads.
 */
using UnityEngine;

public class organ : MonoBehaviour
{
    public GameObject boom;
    public Transform posBoom;
    public GameObject krov;
    public GameObject wall;
    public SpriteRenderer cockSucker;
    public GameObject slider;

    public GameObject enemy;

    public GameObject player;
    public camera cam;
    public int maxTimer;
    public float hp;

    public Animator anim;
    public SpriteRenderer spr;

    public bool fight;
    public int timer;

    private bool dmgTimer;
    private int damageTimer;
    public bool life = true;
    private int boomTimer;

    void Start()
    {
        anim = GetComponent<Animator>();
        spr = GetComponent<SpriteRenderer>();
        if(PlayerPrefs.GetInt("organ") == 1)
        {
            Destroy(gameObject);
        }
    }

    void Update()
    {
        // Picks a new random explosion point within 2 units on each axis every frame.
        posBoom.transform.position = new Vector2(Random.Range(transform.position.x - 2, transform.position.x + 2), Random.Range(transform.position.y - 2, transform.position.y + 2));

        if (player.transform.position.x >= transform.position.x - 17 && !slider.gameObject.active)
        {
            slider.gameObject.active = true;

            cam.boss = true;
            fight = true;
            wall.active = true;
        }

        if(!life)
        {
            // The alpha drops 0.01 per frame. Starting from 1, the fade takes about 100 frames and
            // spawns about 6 explosions, one every 15 frames.
            cockSucker.color = new Color(cockSucker.color.r, cockSucker.color.g, cockSucker.color.b, cockSucker.color.a - 0.01f);
            boomTimer++;
            if(boomTimer >= 15)
            {
                Instantiate(boom, posBoom.transform.position, Quaternion.identity);

                boomTimer = 0;
            }
            // The 0.005 threshold catches the fade even though repeated float subtraction may not
            // reach exactly 0.
            if(cockSucker.color.a <= 0.005f)
            {
                cam.boss = false;

                wall.active = false;

                Destroy(gameObject);
            }
        }

        // This runs every frame while hp is at or below 0, so the key is saved again and "daed"
        // replayed each time.
        if (hp <= 0)
        {
            slider.gameObject.active = false;

            PlayerPrefs.SetInt("organ", 1);
            anim.Play("daed");
            life = false;
            fight = false;
        }

        if (life && fight)
        {
            
            timer++;
            if (timer >= maxTimer)
            {
                Instantiate(enemy, transform.position, Quaternion.identity);

                timer = 0;
            }
            

            if (dmgTimer)
            {
                ColorGo();

                damageTimer++;

                if (damageTimer >= 10)
                {
                    dmgTimer = false;

                    colorRev();

                    damageTimer = 0;


                }
            }
        }

        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.gameObject.tag == "bullet" && life)
        {

            // hp == 1 means this hit kills. The colour is restored here because once life is
            // false, the flash logic in Update no longer runs to clear the red.
            if (hp == 1)
            {
                anim.Play("daed");
                colorRev();


            }

            hp--;

            dmgTimer = true;

            // Spawns krov where the bullet was.
            Instantiate(krov, collision.gameObject.transform.position, Quaternion.identity);
        }

    }

    private void ColorGo()
    {
        cockSucker.color = new Color(1, 0, 0);
    }

    private void colorRev()
    {
        cockSucker.color = new Color(0.8f, 0.8f, 0.8f);
    }

    
    public void delete()
    {
        PlayerPrefs.DeleteKey("organ");
    }

    public void OnApplicationQuit()
    {
        PlayerPrefs.DeleteKey("organ");
    }

    /// <summary>
    /// Build index 0 is the scene that clears the key, so the boss appears again after that scene
    /// loads.
    /// </summary>
    private void OnLevelWasLoaded(int level)
    {
        if(level == 0)
        {
            PlayerPrefs.DeleteKey("organ");
        }
    }

}
