/*
 * Unlocks a chapter button when the saved "glava" value reaches glava_num and then removes this
 * lock overlay. It also sets the main image to one of three sprites for saved values 0, 1 and 2;
 * any other value leaves the image unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class glava_locked : MonoBehaviour
{
    public glava_button gl;
    public int glava_num;
    public Sprite spr;
    public Sprite spr1;
    public Sprite spr2;
    public Image main;


    // Start is called before the first frame update
    void Start()
    {
        if(PlayerPrefs.GetInt("glava") >= glava_num)
        {
            gl.apply = true;
            // Destroy is deferred to the end of the frame, so the sprite selection below still
            // runs.
            Destroy(this.gameObject);
        }


        if (PlayerPrefs.GetInt("glava") == 0)
        {
            main.sprite = spr;
        }
        if (PlayerPrefs.GetInt("glava") == 1)
        {
            main.sprite = spr1;
        }
        if (PlayerPrefs.GetInt("glava") == 2)
        {
            main.sprite = spr2;
        }
    }
}
