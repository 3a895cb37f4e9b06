/*
 * Language menu button. With select set, it stores its language code for langSystem to read;
 * otherwise it toggles the list object on and off. Awake sets the stored language to "EN" when
 * none is saved.
 */
using UnityEngine;

public class lang_button : MonoBehaviour
{
    public bool select;
    public GameObject list;
    public string language;
    bool agree;
    void Awake()
    {
        if (!PlayerPrefs.HasKey("lang"))
        {
            PlayerPrefs.SetString("lang", "EN");
        }
    }
    public void press()
    {
        if (select)
        {
            PlayerPrefs.SetString("lang", language);
        }
        else
        {
            if (!agree)
            {
                list.active = true;
                agree = true;
            }
            else
            {
                list.active = false;
                agree = false;
            }
        }
    }    
}
