/*
 * Video settings menu. Start builds a list of distinct screen resolutions that the slider indexes,
 * and Update refreshes the label and applies the vsync choice every frame. apply changes the
 * screen to the selected size. The lighting choice is saved in PlayerPrefs as the string form of a
 * bool.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class resolution_slider : MonoBehaviour
{
    private Slider sl;
    public Text tht;
    public Toggle tg;
    private string[] resStr;
    private Resolution[] resol;
    private Resolution[] res;
    public GameObject go;
    private int num;
    private bool v = true;
    void Start()
    {
        sl = GetComponent<Slider>();

        resol = Screen.resolutions;
        // Entries that differ in any field other than width and height stay in the list, so two
        // slider positions can show the same label.
        res = resol.Distinct().ToArray();    
        resStr = new string[res.Length];
        for (int i = 0; i < res.Length; i++)
        {
            resStr[i] = res[i].width + "x" + res[i].height;
            print(resStr[i]);
        }
        // With maxValue set to Length - 1, every slider position maps to a valid index.
        sl.maxValue = resStr.Length - 1;
        
        // bool.ToString yields "True" or "False", which is what light_ stores, so this comparison
        // restores the saved toggle.
        if (PlayerPrefs.GetString("light") == "True")
        {
            tg.isOn = true;
        }
        else
        {
            tg.isOn = false;
        }
        print(PlayerPrefs.GetString("light"));
    }

    // Update is called once per frame
    void Update()
    {
        // The cast truncates, so a slider that isn't set to whole numbers still indexes by its
        // integer part.
        tht.text = resStr[(int)sl.value];

        if (v == false)
        {
            QualitySettings.vSyncCount = 0;
        }
        else
        {
            // v starts true, so vsync is on until vSync is called.
            QualitySettings.vSyncCount = 1;
        }
    }

    public void apply()
    {
        Screen.SetResolution(res[(int)sl.value].width, res[(int)sl.value].height, Screen.fullScreen);
        print(res[(int)sl.value].width);
    }
    public void vSync()
    {
        if(v == false)
        {
            v = true;
        }
        else
        {
            v = false;
        }
        
    }

    public void fullScr(bool fullScreen)
    {
        Screen.fullScreen = fullScreen;
    }

    public void light_(bool active)
    {
        PlayerPrefs.SetString("light", active.ToString());
    }

}
