/*
 * Picks which of the other two characters this NPC shows, and which portrait and name the dialog
 * uses, from the hero saved under the "hero" key. Start turns the saved string into one of three
 * flags. Update then applies first, second and last every frame, writing spr and numberName on
 * dialog_command. Hero 1 gets devka on first and robot on second, hero 2 gets cat then devka, and
 * hero 3 gets cat then robot. In every branch, numberName 3, 4 and 5 go with cat_spr, robor_spr
 * and devka_spr.
 */
using UnityEngine;

public class npc_hero : MonoBehaviour
{
    public SpriteRenderer golova;
    public dialog_command sprite;//Доступ к скрипту диалогов на сцене 
    public Sprite cat_spr;//Спрайт кота
    public Sprite devka_spr;
    public Sprite robor_spr;
    public bool first;//Идентификаторы текущего диалога 
    public bool second;
    public bool last;
    bool robot;//Идентификаторы определения перса 
    bool devka;
    bool cat;
    string hero_number;//номер текущего игрока
    Animator anim;//Аниматор

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        hero_number = PlayerPrefs.GetString("hero");
        // Any other saved value leaves all three flags false, so Update changes nothing.
        if (hero_number == "1")
        {
            cat = true;
        }
        if (hero_number == "2")
        {
            robot = true;
        }
        if (hero_number == "3")
        {
            devka = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Each block overwrites spr and numberName, so when flags overlap the block that runs last
        // wins. For this hero, first is checked after second.
        if (cat == true)
        {
            if (second == true)
            {
                anim.Play("robot_npc");
                sprite.spr = robor_spr;
                sprite.numberName = 4;
            }

            if (first == true)
            {
                anim.Play("devka_npc");
                sprite.spr = devka_spr;
                sprite.numberName = 5;
                // golova is optional. sortingOrder 2 goes with devka and 1 with cat, while showing
                // robot leaves it unchanged.
                if (golova != null)
                {
                    golova.sortingOrder = 2;
                }
            }

            // last plays no animation and only sets the dialog back to the sprite and name
            // matching the saved hero.
            if(last == true)
            {
                sprite.spr = cat_spr;
                sprite.numberName = 3;
            }
        }

        if (robot == true)
        {
            if (first == true)
            {
                if (golova != null)
                {
                    golova.sortingOrder = 1;
                }
                anim.Play("cat_npc");
                sprite.spr = cat_spr;
                sprite.numberName = 3;
            }

            if (second == true)
            {
                if (golova != null)
                {
                    golova.sortingOrder = 2;
                }
                anim.Play("devka_npc");
                sprite.spr = devka_spr;
                sprite.numberName = 5;
            }

            if (last == true)
            {
                sprite.spr = robor_spr;
                sprite.numberName = 4;
            }
        }

        if (devka == true)
        {
            if (first == true)
            {
                if (golova != null)
                {
                    golova.sortingOrder = 1;
                }
                anim.Play("cat_npc");
                sprite.spr = cat_spr;
                sprite.numberName = 3;
            }

            if (second == true)
            {
                anim.Play("robot_npc");
                sprite.spr = robor_spr;
                sprite.numberName = 4;
            }

            if (last == true)
            {
                sprite.spr = devka_spr;
                sprite.numberName = 5;
            }
        }
    }
}
