/*
 * Lets the player rebind six actions. A press handler arms a slot in Wait and blanks its label.
 * Each frame, Update calls selectButton for every armed slot. selectButton takes the next key or
 * mouse button, saves its name in PlayerPrefs under the action key and shows it in the matching
 * tht label. The shared second flag is set by selectButton and cleared by the handlers, so the
 * first handler call after a capture only clears the flag instead of arming a slot.
 */
using UnityEngine;
using UnityEngine.UI;
public class upravEditor : MonoBehaviour
{
    /// <summary>
    /// One flag per slot: 0 left, 1 right, 2 jump, 3 Fire1, 4 Fire2, 5 podkat.
    /// </summary>
    public bool[] Wait = new bool[8];
    public GameObject evvent;
    /// <summary>
    /// Labels showing each slot's binding, indexed like Wait.
    /// </summary>
    public Text[] tht = new Text[8];

    string button;
    KeyCode buttonSTR;
    bool second;

    /// <summary>
    /// Only left, right, jump and podkat get defaults: an empty saved string writes a, d, w or s to
    /// both the label and PlayerPrefs. The Fire1 and Fire2 labels keep whatever they already show.
    /// </summary>
    void Start()
    {
        if(PlayerPrefs.GetString("left").Length > 0)
        {
            tht[0].text = PlayerPrefs.GetString("left");
        }
        else
        {
            tht[0].text = "a";
            PlayerPrefs.SetString("left", "a");
        }

        if (PlayerPrefs.GetString("right").Length > 0)
        {
            tht[1].text = PlayerPrefs.GetString("right");
        }
        else
        {
            tht[1].text = "d";
            PlayerPrefs.SetString("right", "d");
        }

        if (PlayerPrefs.GetString("jump").Length > 0)
        {
            tht[2].text = PlayerPrefs.GetString("jump");
        }
        else
        {
            tht[2].text = "w";
            PlayerPrefs.SetString("jump", "w");
        }

        if (PlayerPrefs.GetString("podkat").Length > 0)
        {
            tht[5].text = PlayerPrefs.GetString("podkat");
        }
        else
        {
            tht[5].text = "s";
            PlayerPrefs.SetString("podkat", "s");
        }
    }
    /// <summary>
    /// Several slots can be armed at once; each armed slot then receives the same key press in the
    /// same frame.
    /// </summary>
    private void Update()
    {
        if (Wait[0]) selectButton(0, "left");
        if (Wait[1]) selectButton(1, "right");
        if (Wait[2]) selectButton(2, "jump");
        if (Wait[3]) selectButton(3, "Fire1");
        if (Wait[4]) selectButton(4, "Fire2");
        if (Wait[5]) selectButton(5, "podkat");
    }
    public void selectButton(int number, string key)
    {
        if (Input.anyKeyDown && Input.inputString.Length > 0)
        {
            // inputString is empty for mouse buttons and most non-character keys: those are taken
            // only by the dedicated KeyCode checks below, or the slot keeps waiting.
            button = Input.inputString;
            
            PlayerPrefs.SetString(key, button);
            tht[number].text = button;
            
            Wait[number] = false;
        }
        // These checks do not exclude the text branch. Space first stores " " from inputString and
        // is then overwritten with "space"; Tab likewise ends as "tab".
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            // Mouse bindings are saved as "mouse N", while only buttons 0 and 1 get the short
            // labels L.Mouse and R.Mouse.
            PlayerPrefs.SetString(key, "mouse 0");
            tht[number].text = "L.Mouse";
            
            Wait[number] = false;
            
        }
        if (Input.GetKeyDown(KeyCode.Mouse1))
        {
            PlayerPrefs.SetString(key, "mouse 1");
            tht[number].text = "R.Mouse";
            
            Wait[number] = false;
            
        }
        if (Input.GetKeyDown(KeyCode.Mouse2))
        {
            PlayerPrefs.SetString(key, "mouse 2");
            tht[number].text = "mouse 2";
            
            Wait[number] = false;
            
        }
        if (Input.GetKeyDown(KeyCode.Mouse3))
        {
            PlayerPrefs.SetString(key, "mouse 3");
            tht[number].text = "mouse 3";
            
            Wait[number] = false;
            
        }
        if (Input.GetKeyDown(KeyCode.Mouse4))
        {
            PlayerPrefs.SetString(key, "mouse 4");
            tht[number].text = "mouse 4";
            
            Wait[number] = false;
            
        }
        if (Input.GetKeyDown(KeyCode.Mouse5))
        {
            PlayerPrefs.SetString(key, "mouse 5");
            tht[number].text = "mouse 5";
            
            Wait[number] = false;
            
        }
        if (Input.GetKeyDown(KeyCode.Mouse6))
        {
            PlayerPrefs.SetString(key, "mouse 6");
            tht[number].text = "mouse 6";
            
            Wait[number] = false;
            
        }
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            PlayerPrefs.SetString(key, "tab");
            tht[number].text = "tab";
            
            Wait[number] = false;
            
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            PlayerPrefs.SetString(key, "space");
            tht[number].text = "space";
            
            Wait[number] = false;
            
        }
        // Set on every frame the slot waits, not just when a key is taken, so second is true
        // whenever a capture has been pending.
        second = true;
    }

    /// <summary>
    /// All six press handlers follow this pattern. An idle slot is armed and its label blanked,
    /// unless second is set; in that case the call only clears second. A press on a slot that is
    /// already waiting sets second and leaves the slot armed. Example: after a capture ends, second
    /// is true, so the next click on any idle slot's button only resets second, and a further click
    /// arms it.
    /// </summary>
    public void fire2Press()
    {
        if (Wait[4] == false)
        {
            if (second != true)
            {
                Wait[4] = true;
                tht[4].text = "";
            }
            else
            {
                second = false;
            }
        }
        else
        {
            second = true;
        }
    }

    /// <summary>
    /// Same handler pattern for slot 3, the Fire1 binding.
    /// </summary>
    public void firePress()
    {
        if (Wait[3] == false)
        {
            if (second != true)
            {
                Wait[3] = true;
                tht[3].text = "";
            }
            else
            {
                second = false;
            }
        }
        else
        {
            second = true;
        }
    }

    /// <summary>
    /// Same handler pattern for slot 2, jump.
    /// </summary>
    public void jumpPress()
    {
        if (Wait[2] == false)
        {
            if (second != true)
            {
                Wait[2] = true;
                tht[2].text = "";
            }
            else
            {
                second = false;
            }
        }
        else
        {
            second = true;
        }
    }
    /// <summary>
    /// Same handler pattern for slot 1, right.
    /// </summary>
    public void rightPress()
    {
        if (Wait[1] == false)
        {
            if (second != true)
            {
                Wait[1] = true;
                tht[1].text = "";
            }
            else
            {
                second = false;
            }
        }
        else
        {
            second = true;
        }
    }

    /// <summary>
    /// Same handler pattern for slot 0, left.
    /// </summary>
    public void leftPress()
    {
        if (Wait[0] == false)
        {
            if (second != true)
            {
                Wait[0] = true;
                tht[0].text = "";
            }
            else
            {
                second = false;
            }
        }
        else
        {
            second = true;
        }
    }

    /// <summary>
    /// Same handler pattern for slot 5, podkat.
    /// </summary>
    public void podkatPress()
    {
        if (Wait[5] == false)
        {
            if (second != true)
            {
                Wait[5] = true;
                tht[5].text = "";
            }
            else
            {
                second = false;
            }
        }
        else
        {
            second = true;
        }
    }
}
