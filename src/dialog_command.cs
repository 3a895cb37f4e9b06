/*
 * Opens a speech window when the Player enters and shows the speaker's name and portrait from
 * localized lists. One second later it starts typing dialog[number_dialog] into tht. Space or
 * joystick button 3 closes the window, stops the audio and clears the text three seconds later.
 * Non-first dialogs find "dialog_point1 (number)", open the window only if that one is closed, and
 * clear its right flag, which stops its typing and portrait updates.
 */
using UnityEngine;
using UnityEngine.UI;

public class dialog_command : MonoBehaviour
{

    langSystem lngg = new langSystem();
    public Image portret;
    public Sprite spr;
    public int number_dialog;
    public bool trigger;
    public bool active = true;
    public bool right = true;
    public GameObject window;
    public Text tht;
    public Text name_;
    public int numberName;
    public bool started;
    public string need_text;
    public bool text_go;
    bool cd_tht;
    int cd_tht_timer;
    int i;
    string number_text;
    public int number;
    public bool first;
    bool opened;
    bool speak;

    AudioSource AS;
    public AudioClip textAS;
    bool needAS;
    bool space;

    void Start()
    {
        AS = GetComponent<AudioSource>();
        lngg.LangLoad();
        need_text = lngg.lng.dialog[number_dialog];
        // For example, number 2 gives the name "dialog_point1 (2)", which must exist in the scene
        // for non-first dialogs.
        number_text = "dialog_point1 (" + number + ")";
    }

    void Update()
    {
        // The press is read every frame and kept for the next physics step, for frames that have none.
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.JoystickButton3)) space = true;
    }

    void FixedUpdate()
    {
        if(text_go == true && right == true)
        {
                if (cd_tht == false &&  need_text.Length > i)
                {
                    tht.text += need_text[i];
                    i = i + 1;
                    cd_tht = true;
                // needAS flips on every typed character, so textAS plays on every second character
                // while the window is open.
                if (needAS == true && opened == true)
                {
                    AS.PlayOneShot(textAS);
                    needAS = false;
                }
                else
                {
                    needAS = true;
                }
                }

            if (cd_tht == true)
            {
                    cd_tht_timer = cd_tht_timer + 1;
            }
            // Characters appear every second fixed step: type and count 1, then count 2 and reset.
            if (cd_tht_timer >= 2f)
            {
                    cd_tht_timer = 0;
                    cd_tht = false;
            }
         }
        // An empty need_text clears active on the first step, so that dialog can never open.
        if (need_text.Length <= i)
        {
            active = false;
            text_go = false;
        }
        if (opened == true && right == true)
        {
            portret.sprite = spr;
        }

        if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.JoystickButton3) || space)
        {
            if (opened == true)
            {
                window.GetComponent<Animator>().Play("window_back");
                Invoke("text_dis", 3f);
                opened = false;
                speak = true;
                AS.Stop();
            }
        }
        // Clearing the flag after each step means one press closes the window at most once.
        space = false;
    }
    /// <summary>
    /// Both blocks below have the same body. The first sets active false, so when trigger and first
    /// are both set, the second block is skipped.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Player")
        {
            if (active == true && trigger == true)
            {
                if (opened == false)
                {
                    name_.text = lngg.lng.names[numberName];
                    if (first == true)
                    {
                        window.GetComponent<Animator>().Play("window_go");
                        portret.sprite = spr;
                    }
                    else if (GameObject.Find(number_text).GetComponent<dialog_command>().opened == false)
                    {
                        window.GetComponent<Animator>().Play("window_go");
                        portret.sprite = spr;
                    }
                    if (first == false)
                    {
                        GameObject.Find(number_text).GetComponent<dialog_command>().right = false;
                        portret.sprite = spr;
                    }
                    if (tht.GetComponent<Text>().text != "")
                    {
                        tht.GetComponent<Text>().text = "";
                    }
                    // Invoke calls by method name, so renaming text_agree or text_dis stops them
                    // from running.
                    Invoke("text_agree", 1f);
                    active = false;
                    opened = true;
                    if (started == true)
                    {
                        // Dialogs marked started also play the "go" state on the object named
                        // "Ship_back".
                        GameObject.Find("Ship_back").GetComponent<Animator>().Play("go");
                    }
                }
            }
            if (active == true && first == true)
            {
                if (opened == false)
                {
                    name_.text = lngg.lng.names[numberName];
                    if (first == true)
                    {
                        window.GetComponent<Animator>().Play("window_go");
                        portret.sprite = spr;
                    }
                    else if (GameObject.Find(number_text).GetComponent<dialog_command>().opened == false)
                    {
                        window.GetComponent<Animator>().Play("window_go");
                        portret.sprite = spr;
                    }
                    if (first == false)
                    {
                        GameObject.Find(number_text).GetComponent<dialog_command>().right = false;
                        portret.sprite = spr;
                    }
                    if (tht.GetComponent<Text>().text != "")
                    {
                        tht.GetComponent<Text>().text = "";
                    }
                    Invoke("text_agree", 1f);
                    active = false;
                    opened = true;
                    if (started == true)
                    {
                        GameObject.Find("Ship_back").GetComponent<Animator>().Play("go");
                    }
                }
            }
        }
    }

    void text_agree()
    {
        text_go = true;
    }

    void text_dis()
    {
        tht.text = "";
    }
}
