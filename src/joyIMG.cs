/*
 * Plays a connect or disconnect animation for the first gamepad in Input.GetJoystickNames. The
 * PlayerPrefs key gamepad reads 0 when absent and makes the connect animation play once until the
 * key is deleted. Instances with conected set play the reverse animations and delete that key when
 * the gamepad is removed.
 */
using UnityEngine;
public class joyIMG : MonoBehaviour
{
    public bool conected = false;
    Animator anim;
    bool connected = false;
    bool isDisconnect = false;
    bool ok = false;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();

        // conected, set in the Inspector, picks the reverse mode; connected is this object's own
        // state.
        if(!conected)
        {
            if (joyName() == "")
            {
                anim.Play("unactive");
            }
            else
            {
                if (PlayerPrefs.GetInt("gamepad") == 0)
                {
                    anim.Play("goActive");
                    connected = true;
                    PlayerPrefs.SetInt("gamepad", 1);
                }
            }
        }

       

    }

    // Update is called once per frame
    void Update()
    {
        if (!conected)
        {
            if (connected == true)
            {
                if (joyName() == "")
                {
                    anim.Play("unactive");
                    connected = false;

                }
            }

            if (connected == false)
            {
                if (joyName() != "" && PlayerPrefs.GetInt("gamepad") == 0)
                {
                    PlayerPrefs.SetInt("gamepad", 1);
                    anim.Play("goActive");
                    connected = true;
                }

            }
        }

     if(conected)
        {

            if (joyName() != "")
            {
                anim.Play("unactive");
                connected = false;
                ok = true;
            }

            // ok requires the gamepad to have been seen once, so a gamepad missing at start does
            // not trigger this.
            if (connected == false && ok)
            {
                if (joyName() == "")
                {
                    anim.Play("goActive");
                    PlayerPrefs.DeleteKey("gamepad");
                    connected = true;
                }

            }
        }



    }

    string joyName() // имя первого геймпада или пустая строка
    {
        string[] names = Input.GetJoystickNames();
        // An empty first name also counts as no gamepad.
        return names.Length > 0 ? names[0] : "";
    }

    void OnApplicationQuit() // выход из игры
    {
        // Clears the flag so the next launch plays the connect animation again.
        PlayerPrefs.DeleteKey("gamepad");
    }
}
