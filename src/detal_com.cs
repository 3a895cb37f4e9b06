/*
 * Runs a cutscene of sprite frames with captions typed in letter by letter, shown only once six
 * parts ("zap") are collected. Start skips the scene when fewer parts exist, or when "wasCreated"
 * is set, in which case it places the player at pos_start and calls bat.gener2 directly.
 * FixedUpdate fades each frame in, types its caption, and after press() fades it out and moves to
 * the next sprite. After max_cadr it places the player, clears dialog, calls gener2 once, fades
 * the panel out and destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class detal_com : MonoBehaviour
{
    langSystem lng = new langSystem();
    public batary bat;
    public Transform pos_start;
    public int max_cadr;
    public Sprite[] spr = new Sprite[10];
    public string[] str = new string[10];
    public bool start;
    bool first = true;
    bool agree = true;
    bool agree_for_created;
    public Image img;
    public Text tht;
    Image cl;
    public int number;
    public int number_pic;
    int first_timer;
    bool fir;
    bool second;
    int i;
    bool cd_tht;
    int cd_tht_timer;
    bool ok;
    bool ok2;

    private void Start()
    {
        // player's dialog stays true for the whole scene; each exit path sets it back to false.
        GameObject.Find("player(Clone)").GetComponent<player>().dialog = true;
        if (PlayerPrefs.GetInt("zap") < 6)
        {
            GameObject.Find("player(Clone)").GetComponent<player>().dialog = false;
            // Destroy takes effect only after this frame, so the rest of Start still runs.
            Destroy(this.gameObject);
        }

        if (PlayerPrefs.GetInt("wasCreated") == 1)
        {
            if (PlayerPrefs.GetInt("zap") >= 6)
            {
                GameObject.Find("player(Clone)").transform.position = new Vector2(pos_start.transform.position.x, pos_start.transform.position.y);
                bat.gener2();
                GameObject.Find("player(Clone)").GetComponent<player>().dialog = false;
                Destroy(this.gameObject);
            }
        }
        // Only a run that plays the cutscene marks it, so a skipped run below six parts does not.
        if (PlayerPrefs.GetInt("zap") >= 6) PlayerPrefs.SetInt("wasCreated", 1);
        lng.LangLoad();
        cl = GetComponent<Image>();
        img.sprite = spr[number_pic];
    }
    void FixedUpdate()
    {
        if (agree == true)
        {
            if(first == true && img.color.a < 0.95f)
            {
                // At 0.01 alpha per fixed step, fading in from 0 to 0.95 takes about 95 steps.
                img.color = new Color(img.color.r, img.color.g, img.color.b, img.color.a + 0.01f);
                tht.color = new Color(tht.color.r, tht.color.g, tht.color.b, tht.color.a + 0.01f);
            }
            if (img.color.a >= 0.95f && first == true)
            {
                first_timer += 1;

                if(start == true)
                {
                    // With start set, captions come from the localized catscene5 list at index
                    // number and overwrite str on every step.
                    str[number] = lng.lng.catscene5[number];
                }

                // A character is typed when cd_tht is clear; the timer then counts 1 to 4 and
                // resets, so one character appears every fourth fixed step.
                if (i < str[number].Length && cd_tht == false)
                {
                    tht.text += str[number][i];
                    i++;
                    cd_tht = true;
                }

                if(cd_tht == true)
                {
                    cd_tht_timer++;
                }

                if(cd_tht_timer > 3)
                {
                    cd_tht = false;
                    cd_tht_timer = 0;
                }
            }
            if (second == true)
            {
                img.color = new Color(img.color.r, img.color.g, img.color.b, img.color.a - 0.01f);
                tht.color = new Color(tht.color.r, tht.color.g, tht.color.b, tht.color.a - 0.01f);
            }
            // For example, with max_cadr 3, frames 0, 1 and 2 each advance number and number_pic
            // together, and fading out frame 3 sets agree false.
            if (img.color.a <= 0.05 && second == true)
            {
                tht.text = "";
                i = 0;
                
                if (start == true)
                {
                    if (number_pic < max_cadr)
                    {
                        number++;
                        number_pic += 1;
                        // number_pic must stay below spr's length, which is 10 unless set in the
                        // Inspector.
                        img.sprite = spr[number_pic];
                        second = false;
                        first = true;
                    }
                    else
                    {
                        agree = false;
                    }
                }
            }
        }

        if (agree == false)
        {
            // ok2 ensures the player is moved and gener2 is called only once while the panel
            // fades.
            if(ok2 == false)
            {
                GameObject.Find("player(Clone)").transform.position = new Vector2(pos_start.transform.position.x, pos_start.transform.position.y);
                GameObject.Find("player(Clone)").GetComponent<player>().dialog = false;
                bat.gener2();
                ok2 = true;
            }
           
            cl.color = new Color(cl.color.r, cl.color.g, cl.color.b, cl.color.a - 0.01f);
            img.color = new Color(img.color.r, img.color.g, img.color.b, img.color.a - 0.01f);
            tht.color = new Color(tht.color.r, tht.color.g, tht.color.b, tht.color.a - 0.01f);
        }

        // cl is this panel's own Image. It must start above 0.05 alpha, or the panel is destroyed
        // on its first step.
        if(cl.color.a <= 0.05f)
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Stops typing and starts fading out the current frame; FixedUpdate then advances once alpha
    /// reaches 0.05.
    /// </summary>
    public void press()
    {
        first = false;
        second = true;
        fir = false;
        first_timer = 0;
    }

    private void OnApplicationQuit()
    {
        PlayerPrefs.DeleteKey("wasCreated");
    }
}
