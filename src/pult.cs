/*
 * Menu button whose role is set by the glava, gallery, zap and back flags, with a two-step action.
 * pressed plays the button animations and locks this button and the three linked ones by clearing
 * their agree flags, then sets need. isActive later performs the role's effect once and clears
 * need. For glava that means showing the glav objects and hiding the buttons and the panel; for
 * gallery, creating the galary object under UI; for zap and back, hiding this button.
 */
using UnityEngine;

public class pult : MonoBehaviour
{
    /// <summary>
    /// Cleared in pressed on this button and on btn, btn1 and btn2, and no method in this class
    /// sets it back, so each set of buttons accepts one press.
    /// </summary>
    public bool agree = true;
    public treug_glava tg;
    public GameObject glav;
    public GameObject glav1;
    public GameObject glav2;
    public GameObject panel;
    public GameObject galary;
    public Transform galary_pos;
    public GameObject UI;
    public GameObject btn;
    public GameObject btn1;
    public GameObject btn2;
    public bool glava;
    public bool gallery;
    public bool zap;
    public bool back;
    private bool need;



    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void pressed()
    {
        if (agree == true)
        {
            if (glava == true)
            {
                // Setting apply on the treug_glava lets that object start following the mouse.
                tg.apply = true;
                GetComponent<Animator>().Play("button_pult");
                panel.GetComponent<Animator>().Play("panel_go");
                btn.GetComponent<Animator>().Play("button_pult");
                btn1.GetComponent<Animator>().Play("button_pult");
                btn2.GetComponent<Animator>().Play("button_pult");
                agree = false;
                btn.GetComponent<pult>().agree = false;
                btn1.GetComponent<pult>().agree = false;
                btn2.GetComponent<pult>().agree = false;
            }
            if (gallery == true)
            {
                GetComponent<Animator>().Play("button_pult");
                btn.GetComponent<Animator>().Play("button_pult");
                btn1.GetComponent<Animator>().Play("button_pult");
                btn2.GetComponent<Animator>().Play("button_pult");
                agree = false;
                btn.GetComponent<pult>().agree = false;
                btn1.GetComponent<pult>().agree = false;
                btn2.GetComponent<pult>().agree = false;
            }
            // need is set for any role while agree holds, including zap and back, which play no
            // animation in pressed.
            need = true;
        }
    }

    public void isActive()
    {
        // Each branch clears need. If several role flags were true, only the first matching branch
        // would act, for example glava over gallery, and calling isActive again without a new
        // press does nothing.
        if (glava == true && need == true)
        {
            glav.gameObject.active = true;
            glav1.gameObject.active = true;
            glav2.gameObject.active = true;
            btn.gameObject.active = false;
            btn1.gameObject.active = false;
            btn2.gameObject.active = false;
            gameObject.active = false;
            panel.gameObject.active = false;
            need = false;
        }

        if (gallery == true && need == true)
        {
                // The new object is parented to UI's transform at galary_pos, with this button's
                // rotation.
                Instantiate(galary, galary_pos.position, transform.rotation, UI.transform);
            need = false;
        }
        if (zap == true && need == true)
        {
            gameObject.active = false;
            need = false;
        }
        if (back == true && need == true)
        {
            gameObject.active = false;
            need = false;
        }
    }
}
