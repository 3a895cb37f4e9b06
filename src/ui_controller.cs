/*
 * On start, reads the saved hero id from PlayerPrefs and plays the matching UI animation for "1",
 * "2" or "3". Any other stored value leaves the animator as it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class ui_controller : MonoBehaviour
{
    public bool kot;
    public bool devka;
    public bool robot;
    public Image ui;
    private Animator anim;
    private string hero;
    void Start()
    {
        anim = GetComponent<Animator>();
        // Replaces whatever was assigned to ui with this object's own Image.
        ui = GetComponent<Image>();
        hero = PlayerPrefs.GetString("hero");
        if (hero == "1")
        {
            anim.Play("catUI");
        }
        if (hero == "2")
        {
            anim.Play("robotUI");
        }
        if (hero == "3")
        {
            anim.Play("devkaUI");
        }
    }
}
