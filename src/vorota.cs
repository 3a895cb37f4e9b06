/*
 * Controls a level's exit gate and an intermission screen. In a normal level the gate tracks
 * target and closes when the player's hp drops to 0. Once need is set (zaloznik sets it when no
 * hostages remain), the gate opens, clears checkpoint keys and banks the level's coins. Next_lvl
 * saves chapter and level progress, then opens a fixed web address and quits the application. With
 * prom set, the component instead fades img in FixedUpdate, and prom_load quits through prom_load2
 * two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class vorota : MonoBehaviour
{
    /// <summary>
    /// Role flags: glava skips the level bookkeeping, prom marks the intermission screen, and first
    /// and lastt change what Next_lvl does.
    /// </summary>
    public bool lastLvl;
    public int finalLvl;
    public Image img;
    public bool lastt;
    public bool last;
    public int glava_num;
    public bool glava;
    public bool prom;
    public bool first;
    GameObject pla;
    player player;
    Animator anim;
    bool load;
    public string lvl;
    public Transform target;
    bool ok;
    public bool need;
    public bool need_prom;
    int loaded_lvl;
    AudioSource AS;
    public AudioClip openAS;
    public AudioClip closeAS;

    void Start()
    {
        anim = GetComponent<Animator>();
        if (glava == false)
        {

            // The dark opening plays only while vorota_start is absent. The intermission, Next_lvl
            // and quitting all delete that key, so the opening plays again after any of them.
            if (PlayerPrefs.HasKey("vorota_start") == false)
            {
                anim.Play("open_dark");
            }
            PlayerPrefs.SetInt("vorota_start", 1);
            if (prom == true)
            {
                PlayerPrefs.DeleteKey("vorota_start");
            }
            // max_lvl keeps the highest build index reached.
            if (PlayerPrefs.GetInt("max_lvl") < Application.loadedLevel)
            {
                PlayerPrefs.SetInt("max_lvl", Application.loadedLevel);
            }
        }
        AS = GetComponent<AudioSource>();
    }

    void Update()
    {


        if (prom == false)
        {
            if (glava == false)
            {
                // Looks the player up by name every frame; the gate's x stays 4 units right of
                // target.
                pla = GameObject.Find("player(Clone)");
                player = pla.GetComponent<player>();

                transform.position = new Vector2(target.transform.position.x + 4, target.transform.position.y);
                // ok is shared with coin banking: if the gate closes on death first, ok is already
                // set, so that level's coins are not banked later.
                if (player.hp <= 0)
                {
                    if (ok == false)
                    {
                        anim.Play("vorota_close");
                        ok = true;
                    }
                }
            }

            if (need == true)
            {

                // Deletes check0 through check10, eleven keys, plus checkk on every pass.
                for (int i = 0; i <= 10; i++)
                {
                    PlayerPrefs.DeleteKey("check" + i.ToString());
                    PlayerPrefs.DeleteKey("checkk");
                }

                anim.Play("vorota1");
                if (ok == false)
                {
                    
                    // Adds the level's coin to the total coins once; for example, coin 12 and
                    // coins 40 become coins 52 and coin 0.
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coin") + PlayerPrefs.GetInt("coins"));
                    
                    ok = true;
                    PlayerPrefs.SetInt("coin", 0);
                }
            }
        }


        }


    /// <summary>
    /// Changes alpha by 0.012 per physics step; at Unity's default 0.02 s step a full fade takes
    /// about 1.7 s. The fade-in stops once alpha passes 1.
    /// </summary>
    public void FixedUpdate()
    {
        if (prom == true)
        {
            if (need_prom == true)
            {
                img.color = new Color(img.color.r, img.color.g, img.color.b, img.color.a - 0.012f);
                return;
            }
            if (img.color.a <= 1 && need_prom == false)
            {
                img.color = new Color(img.color.r, img.color.g, img.color.b, img.color.a + 0.012f);
            }
        }
    }

    public void Next_lvl()
    {
        if (first != true)
        {
            if (need == true && glava == false)
            {


                // glava is only raised: a stored value at or below glava_num is replaced, and a
                // higher one is kept.
                if (last == true && PlayerPrefs.GetInt("glava") <= glava_num)
                {
                    PlayerPrefs.SetInt("glava", glava_num);
                }


                // The lvl key marks this level as done, and last_lvl records its build index,
                // before the application quits below.
                PlayerPrefs.SetInt(lvl, 1);
                PlayerPrefs.SetInt("last_lvl", Application.loadedLevel);
                if (lastLvl == false)
                {
                    
                    Application.OpenURL ("https://store.steampowered.com/app/1246230/Boom_Blaster/");
                    Application.Quit();
                }
                else
                {
                    Application.OpenURL ("https://store.steampowered.com/app/1246230/Boom_Blaster/");
                    Application.Quit();

                }

                PlayerPrefs.DeleteKey("vorota_start");

            }
            if(lastt == true)
            {
                if(need == true)
                {
                    
                    Application.OpenURL ("https://store.steampowered.com/app/1246230/Boom_Blaster/");
                    Application.Quit();
                }
            }
            load = true;
        }
        else
        {
            
            Application.OpenURL ("https://store.steampowered.com/app/1246230/Boom_Blaster/");
            Application.Quit();
        }
    }

    public void prom_load()
    {
        if (glava == false)
        {
            // prom_load2 runs 2 s later, so Canvas_main's go_back animation has time to play.
            loaded_lvl = PlayerPrefs.GetInt("last_lvl");
            loaded_lvl++;
            GameObject.Find("Canvas_main").GetComponent<Animator>().Play("go_back");
            Invoke("prom_load2", 2);
        }
        // This is set for glava screens too; need_prom switches the FixedUpdate fade to fade-out.
        need_prom = true;
    }

    void prom_load2()
    {
        
        // Either branch opens the fixed web address and quits.
        if (PlayerPrefs.GetInt("last_lvl") != finalLvl)
        {
            Application.OpenURL ("https://store.steampowered.com/app/1246230/Boom_Blaster/");
            Application.Quit();
            return;
        }
        else
        {
            Application.OpenURL ("https://store.steampowered.com/app/1246230/Boom_Blaster/");
            Application.Quit();
        }

    }

    private void open_AS()
    {
        AS.PlayOneShot(openAS);
    }
    private void close_AS()
    {
        AS.PlayOneShot(closeAS);
    }
    public void stay()
    {
        anim.Play("stay-vor");

    }

    /// <summary>
    /// Clears vorota_start so the next launch plays the dark opening again.
    /// </summary>
    private void OnApplicationQuit()
    {
        PlayerPrefs.DeleteKey("vorota_start");
    }
}
