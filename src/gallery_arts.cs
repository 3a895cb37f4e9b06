/*
 * Drives one gallery thumbnail and the shared gallery panel. Thumbnails numbered above the saved
 * "gallery_num" hide themselves. Pressing an enabled thumbnail copies its sprite into MainArt and
 * plays the parent's "galary_go" animation. The remaining public methods switch the thumbnails in
 * the buttons array on or off, and pultActive shows and animates the four "pult" objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class gallery_arts : MonoBehaviour
{
    // Start is called before the first frame update
    public int num_gallery;
    public Image MainArt;

    private Image img;
    public GameObject[] buttons = new GameObject[10];
    /// <summary>
    /// Per-thumbnail press gate. activeFalse and isActive set it across the buttons array.
    /// </summary>
    private bool active = true;

    string a;
    private int lastPick;
    public GameObject btn1;
    public GameObject btn2;
    public GameObject btn3;
    public GameObject btn4;

    void Start()
    {
        img = this.gameObject.GetComponent<Image>();
        // Highest unlocked art index. A missing key reads as 0, so only thumbnails with
        // num_gallery 0 or lower stay visible.
        lastPick = PlayerPrefs.GetInt("gallery_num");
        print(lastPick);
    }

    private void Update()
    {
        if (num_gallery > lastPick)
            this.gameObject.active = false;

        // The four pult objects are looked up by name every frame. GameObject.Find only returns
        // active objects.
        btn1 = GameObject.Find("pult0");
        btn2 = GameObject.Find("pult1");
        btn3 = GameObject.Find("pult2");
        btn4 = GameObject.Find("pult3");
    }

    public void press()
    {
        if(active)
        {
            MainArt.sprite = img.sprite;
            transform.parent.GetComponent<Animator>().Play("galary_go");
        }
           
    }

    public void back()
    {
        transform.parent.GetComponent<Animator>().Play("galary_back");
        
 
    }

    public void galaryEnd()
    {
        transform.parent.GetComponent<Animator>().Play("galary_end");
    }


    public void isActive()
    {
        // Re-enables pressing on every thumbnail, then hides every thumbnail object.
        for(int i = 0; i< buttons.Length; i++)
        {
            buttons[i].GetComponent<gallery_arts>().active = true;
        }
        for(int i = 0; i< buttons.Length; i++)
        {
            buttons[i].active = false;
        }
    }

    public void activeFalse()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].GetComponent<gallery_arts>().active = false;
        }
    }

    public void activeTrue()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].active = true;
        }
    }

    public void pultActive()
    {
        btn1.active = true;
        btn2.active = true;
        btn3.active = true;
        btn4.active = true;

        btn1.GetComponent<Animator>().Play("pult_go");
        btn2.GetComponent<Animator>().Play("pult_go");
        btn3.GetComponent<Animator>().Play("pult_go");
        btn4.GetComponent<Animator>().Play("pult_go");

        // agree is set on each pult component after its animation starts.
        btn1.GetComponent<pult>().agree = true;
        btn2.GetComponent<pult>().agree = true;
        btn3.GetComponent<pult>().agree = true;
        btn4.GetComponent<pult>().agree = true;




    }
}
