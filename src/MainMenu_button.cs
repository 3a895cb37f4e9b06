/*
 * Handles menu and pause-screen buttons through press(), which acts on every flag that is set, in
 * the order they are written. new_game clears stored progress and plays "go_vor" on the "vorota"
 * Animator. It then sets menu, and Update counts 60 frames before loading the "menu" scene. cont
 * does the same but loads "glava". pause loads "glava" right away and clears checkpoint and door
 * keys. The other flags resume play, quit the application, or swap the active panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu_button : MonoBehaviour
{
    public GameObject second;

    public string loaded;

    public bool new_game;
    public bool exit;
    public bool cont;

    public bool pause;
    public bool pause_cont;
    public bool no;
    public bool exit1;

    /// <summary>
    /// These count Update calls, not seconds. At 60 frames per second the delay is about one
    /// second, and it keeps counting even when timeScale is 0.
    /// </summary>
    private bool menu; int timer_menu;
    private bool glava; int timer_glava;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (menu)
        {
            timer_menu++;
        }
        if(timer_menu >= 60)
        {
            SceneManager.LoadScene("menu");
        }

        if (glava)
        {
            timer_glava++;
        }
        if (timer_glava >= 60)
        {
            SceneManager.LoadScene("glava");
        }
    }

    public void press()
    {
        if(new_game)
        {
            // Removes saved progress, checkpoint, upgrade and body-part keys. Anything that reads
            // them afterwards gets PlayerPrefs defaults.
            PlayerPrefs.DeleteKey("gamepad");

            PlayerPrefs.DeleteKey("last_lvl");
            PlayerPrefs.DeleteKey("vorota_start");
            PlayerPrefs.DeleteKey("max_lvl");
            PlayerPrefs.DeleteKey("coin");
            PlayerPrefs.DeleteKey("coins");
            PlayerPrefs.DeleteKey("check");
            PlayerPrefs.DeleteKey("check0");
            PlayerPrefs.DeleteKey("check1");
            PlayerPrefs.DeleteKey("check2");
            PlayerPrefs.DeleteKey("check3");
            PlayerPrefs.DeleteKey("check4");
            PlayerPrefs.DeleteKey("check5");
            PlayerPrefs.DeleteKey("max_lvl");

            PlayerPrefs.DeleteKey("grad1");
            PlayerPrefs.DeleteKey("grad2");
            PlayerPrefs.DeleteKey("grad3");

            PlayerPrefs.DeleteKey("player_speed");
            PlayerPrefs.DeleteKey("player_ammo");
            PlayerPrefs.DeleteKey("player_hp_max");

            PlayerPrefs.DeleteKey("wasCreated");
            PlayerPrefs.DeleteKey("zap");

            PlayerPrefs.DeleteKey("glava");
            PlayerPrefs.DeleteKey("ruka1");
            PlayerPrefs.DeleteKey("ruka2");
            PlayerPrefs.DeleteKey("telo");
            PlayerPrefs.DeleteKey("golova");
            PlayerPrefs.DeleteKey("noga1");
            PlayerPrefs.DeleteKey("noga2");

            // The scene must contain an object named "vorota" with an Animator, otherwise Find
            // returns null and this line throws.
            GameObject.Find("vorota").GetComponent<Animator>().Play("go_vor");

            menu = true;
        }
        if (cont)
        {


            GameObject.Find("vorota").GetComponent<Animator>().Play("go_vor");

            glava = true;

            // Resets timeScale so that a paused game runs normally again when the next scene
            // opens.
            Time.timeScale = 1;
        }

        if (pause)
        {
            PlayerPrefs.DeleteKey("checkk");
            // timeScale is global and carries over into the loaded scene, so it is reset before
            // loading.
            Time.timeScale = 1;
            // LoadScene finishes only after this frame, so the deletions below still run.
            SceneManager.LoadScene("glava");

            PlayerPrefs.DeleteKey("check");
            PlayerPrefs.DeleteKey("check0");
            PlayerPrefs.DeleteKey("check1");
            PlayerPrefs.DeleteKey("check2");
            PlayerPrefs.DeleteKey("check3");
            PlayerPrefs.DeleteKey("check4");
            PlayerPrefs.DeleteKey("check5");
            PlayerPrefs.DeleteKey("zal (1)");
            PlayerPrefs.DeleteKey("zal (2)");
            PlayerPrefs.DeleteKey("zal (3)");
            PlayerPrefs.DeleteKey("zal (4)");
            PlayerPrefs.DeleteKey("zal (5)");
            PlayerPrefs.DeleteKey("zal (6)");
            PlayerPrefs.DeleteKey("wasCreated");

            PlayerPrefs.DeleteKey("coin");

            PlayerPrefs.DeleteKey("Dorr");
            PlayerPrefs.DeleteKey("Dorr (1)");
            PlayerPrefs.DeleteKey("Dorr (2)");
            PlayerPrefs.DeleteKey("Dorr (3)");
            
            PlayerPrefs.DeleteKey("Dorr 1");
            PlayerPrefs.DeleteKey("Dorr 1 (1)");
            PlayerPrefs.DeleteKey("Dorr 1 (2)");
            PlayerPrefs.DeleteKey("Dorr 1 (3)");
            
            PlayerPrefs.DeleteKey("Dorr Gl3");
            PlayerPrefs.DeleteKey("Dorr Gl3 (1)");
            PlayerPrefs.DeleteKey("Dorr Gl3 (2)");
            PlayerPrefs.DeleteKey("Dorr Gl3 (3)");

            PlayerPrefs.DeleteKey("gamepad");
        }

        if(pause_cont)
        {
            // Expects this button's grandparent to hold a `pause` component. It clears that flag,
            // restores time and hides this button's parent panel.
            transform.parent.transform.parent.GetComponent<pause>().ispuse = false;
            Time.timeScale = 1;
            transform.parent.gameObject.SetActive(false);
        }

        if(exit)
        {
            Time.timeScale = 1;
            Application.Quit();
        }

        // exit1 and no both do the same thing: show `second` and hide the panel holding this
        // button.
        if(exit1)
        {
            second.gameObject.active = true;
            transform.parent.gameObject.active = false;
        }

        if(no)
        {
            second.gameObject.active = true;
            transform.parent.gameObject.active = false;
        }

    }


    /// <summary>
    /// Loads the scene immediately, skipping the 60-frame delay that press uses.
    /// </summary>
    private void load_lvl_menu()
    {
        SceneManager.LoadScene("menu");
    }
    private void load_lvl_glava()
    {
        SceneManager.LoadScene("glava");
    }
}
