/*
 * Hero selection screen. Each choice plays its select animation, stores the hero id "1", "2" or
 * "3" in bt.hero and shows two localized texts. It then locks further choices until ok_false is
 * called, and back plays the return animation matching bt.hero.
 */
using UnityEngine;
using UnityEngine.UI;

public class select_player : MonoBehaviour
{
    private Animator anim;
    public button_lvl bt;
    public Text txt;
    public Text txt2;
    private bool ok;
    /// <summary>
    /// Created with the object, but texts are only read after LangLoad runs in Start.
    /// </summary>
    private langSystem lng = new langSystem();

    void Start()
    {
        lng.LangLoad();
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        
    }

    public void cat()
    {
        if (ok == false)
        {
            anim.Play("cat_select");
            bt.hero = "1";
            // txt uses hero_pick entries 0 to 2 and txt2 uses entries 3 to 5, so the array needs
            // at least six entries.
            txt.text = lng.lng.hero_pick[0];
            txt2.text = lng.lng.hero_pick[3];
            ok = true;
        }
    }
    public void robot()
    {
        if (ok == false)
        {
            anim.Play("robot_select");
            bt.hero = "2";
            txt.text = lng.lng.hero_pick[1];
            txt2.text = lng.lng.hero_pick[4];
            ok = true;
        }
    }
    public void devka()
    {
        if (ok == false)
        {
            anim.Play("devka_select");
            bt.hero = "3";
            txt.text = lng.lng.hero_pick[2];
            txt2.text = lng.lng.hero_pick[5];
            ok = true;
        }
    }

    /// <summary>
    /// back doesn't clear ok, so a new choice also needs ok_false.
    /// </summary>
    public void back()
    {
        if (bt.hero == "1")
        {
            anim.Play("cat_back");
        }
        if (bt.hero == "2")
        {
            anim.Play("robot_back");
        }
        if (bt.hero == "3")
        {
            anim.Play("devka_back");
        }
    }

    public void ok_false()
    {
        ok = false;
    }
}
