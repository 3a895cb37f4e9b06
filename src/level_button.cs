/*
 * Level select button. It shows as unlocked when its number is at most the saved "max_lvl" or when
 * firstt is set. Pressing an unlocked button plays the gate closing on "vorota1", and 60 frames
 * later it loads the scene whose build index is number_button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class level_button : MonoBehaviour
{
    public UnityEngine.GameObject text;
    public int number_button;
    int last_lvl;
    Image spr;
    public Sprite first;
    public Sprite second;
    public bool firstt;
    public bool go;
    public int go_timer;

    void Start()
    {
        spr = GetComponent<Image>();
        // GetInt returns 0 when the key is missing, so with no saved progress only firstt buttons
        // or button 0 are unlocked.
        last_lvl = PlayerPrefs.GetInt("max_lvl");
       
        if (number_button <= last_lvl || firstt)
        { 
            spr.sprite = first;
            text.active = true;
        }
        else
        {
            spr.sprite = second;
        }
        print(PlayerPrefs.GetInt("max_lvl"));
    }

    // Update is called once per frame
    void Update()
    {
        if (go)
        {
            go_timer++;
        }
        // go_timer counts Update frames, which gives the gate animation time to play before the
        // scene changes.
        if(go_timer >= 60)
        {
            SceneManager.LoadScene(number_button);
        }
    }

    public void press()
    {
        if (number_button <= last_lvl || firstt)
        {
            UnityEngine.GameObject.Find("vorota1").GetComponent<Animator>().Play("close_voro");
            go = true;
        }
    }   
}
