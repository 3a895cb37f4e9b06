/*
 * Feeds one UI Slider with the hp of whichever boss this component is set up for, chosen by the
 * boss flags. For most bosses, the boss raises a flag (slider or fight). On the first frame that
 * flag is seen, the slider's animator plays its show state and maxValue takes the boss's current
 * hp; after that, sl.value follows hp every frame. started is shared by all branches, so maxValue
 * is captured only once per component. Bosses differ in which flag they raise, whether a key press
 * is needed, and whether the slider is looked up by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class boss_slider : MonoBehaviour
{
    public Canvas ui;
    GameObject ui_o;
    public GameObject sl_go;
    public Slider sl;
    public bool boss1, boss2, boss3_2, boss3, boss4, boss5, boss6, boss7, boss_m, boss8;
    public bool boss_last;
    public bool boss_final, big;
    public boss3_3 bos3;
    public boss3_2 bos3_2;
    public boss2 bos2;
    public boss boss;
    public boss4_2 bos4;
    public boss5 bos5;
    public boss6 bos6;
    public boss7 bos7;
    public boss8 bos8;
    public boss_scorp bos_scorp;
    public boss_final bos_final;
    public boss_monster bos_m;
    bool started;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The flags are checked independently, so if several are set, each one writes sl.value and
        // the last branch in this order wins. For boss1 and boss2, the bar appears only when Space
        // or JoystickButton3 is pressed while the boss's slider flag is up; the flag is then
        // cleared, so later presses do nothing.
        if (boss1)
        {
            if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.JoystickButton3))
            {
                if (boss.slider)
                {
                    if (!started)
                    {
                        sl_go.GetComponent<Animator>().Play("go");
                        // maxValue is the boss's hp at this moment; for example, 40 hp gives a
                        // full 40/40 bar that reads 25/40 once hp falls to 25.
                        sl.maxValue = boss.hp;
                        started = true;
                    }
                    sl_go.GetComponent<Animator>().Play("go");
                    boss.slider = false;
                }
            }
            // This runs every frame, even before the bar is shown; Slider clamps the value to its
            // minValue and maxValue.
            sl.value = boss.hp;
        }
        if (boss2)
        {

            if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.JoystickButton3))
            {
                if (bos2.slider)
                {
                    if (!started)
                    {
                        sl_go.GetComponent<Animator>().Play("go");
                        sl.maxValue = bos2.hp;
                        started = true;
                    }
                    sl_go.GetComponent<Animator>().Play("go");
                    bos2.slider = false;
                }
            }
            sl.value = bos2.hp;
        }
        if(boss3_2)
        {
            // Here the slider and canvas are looked up by name on every frame until the boss
            // raises its flag.
            if (!bos3_2.slider)
            {
                sl_go = GameObject.Find("Slider (2)");
                sl = sl_go.GetComponent<Slider>();
                ui_o = GameObject.Find("Canvas1");
                if (!started)
                {
                    sl_go.GetComponent<Animator>().Play("go");
                    sl.maxValue = bos3_2.hp;
                    started = true;
                }
            }
            sl.value = bos3_2.hp;
        }
        if(boss3)
        {
            if (bos3.slider)
            {
                if (!started)
                {
                    sl_go.GetComponent<Animator>().Play("go");
                    sl.maxValue = bos3.hp;
                    started = true;
                }
                sl_go.GetComponent<Animator>().Play("go");
                bos3.slider = false;
            }
            sl.value = bos3.hp;
        }
        if(boss4)
        {
            // boss4 looks up the slider by name every frame and shows it while bos4 is not
            // fighting and its timer is at least 39, replaying go on each such frame.
            sl_go = GameObject.Find("Slider (2)");
            sl = sl_go.GetComponent<Slider>();
            if (!bos4.fight && bos4.timer >= 39)
            {
                ui_o = GameObject.Find("Canvas1");
                if (!started)
                {
                    sl_go.GetComponent<Animator>().Play("go");
                    sl.maxValue = bos4.hp;
                    started = true;
                }
                sl_go.GetComponent<Animator>().Play("go");
            } 
            sl.value = bos4.hp;
        }
        if(boss5)
        {
            if (bos5.slider)
            {
                if (!started)
                {
                    sl_go.GetComponent<Animator>().Play("go");
                    sl.maxValue = bos5.hp;
                    started = true;
                }
                sl_go.GetComponent<Animator>().Play("go");
                bos5.slider = false;
            }
            sl.value = bos5.hp;
        }
        if(boss6)
        {
            // boss6 is shown once its fight flag is up; this branch clears create_slider instead
            // of a slider flag.
            if (bos6.fight)
            {
                if (!started)
                {
                    sl_go.GetComponent<Animator>().Play("go");
                    sl.maxValue = bos6.hp;
                    started = true;
                }
                bos6.create_slider = false;
            }
            sl.value = bos6.hp;
        }
        if(boss7)
        {
            if (bos7.slider)
            {
                if (!started)
                {
                    sl_go.GetComponent<Animator>().Play("go");
                    sl.maxValue = bos7.hp;
                    started = true;
                }
                sl_go.GetComponent<Animator>().Play("go");
                bos7.slider = false;
            }
            sl.value = bos7.hp;
        }
        if(boss8)
        {
            if (bos8.slider)
            {
                if (!started)
                {
                    sl_go.GetComponent<Animator>().Play("go");
                    sl.maxValue = bos8.hp;
                    started = true;
                }
                sl_go.GetComponent<Animator>().Play("go");
                bos8.slider = false;
            }
            sl.value = bos8.hp;
        }
        if(boss_last)
        {
            // bos_scorp.slider is raised by boss_scorp.start; this bar plays go only on its first
            // showing.
            if (bos_scorp.slider)
            {
                if (!started)
                {
                    sl_go.GetComponent<Animator>().Play("go");
                    sl.maxValue = bos_scorp.hp;
                    started = true;
                }
                bos_scorp.slider = false;
            }
            sl.value = bos_scorp.hp;
        }
        if(boss_final)
        {
            if (bos_final.slider)
            {
                if (!started)
                {
                    sl_go.GetComponent<Animator>().Play("go");
                    sl.maxValue = bos_final.hp;
                    started = true;
                }
                sl_go.GetComponent<Animator>().Play("go");
                bos_final.slider = false;
            }
            sl.value = bos_final.hp;
        }
        if (big)
        {
            // The boss_monster bar uses the stay_back state instead of go; its slider flag is
            // raised in go_fight.
            if (bos_m.slider)
            {
                if (!started)
                {
                    sl_go.GetComponent<Animator>().Play("stay_back");
                    sl.maxValue = bos_m.hp;
                    started = true;
                }
                sl_go.GetComponent<Animator>().Play("stay_back");
                bos_m.slider = false;
            }
            sl.value = bos_m.hp;
        }
    }
}
