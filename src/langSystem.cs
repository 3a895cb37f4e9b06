/*
 * Loads the UI text for the language stored in PlayerPrefs "lang" from a JSON file under
 * StreamingAssets and parses it into lng in Awake, so scripts reading lng in Start see the loaded
 * text. The lang class holds one string array per text group, and each field is filled from the
 * JSON key with the same name.
 */
using UnityEngine;
using System.IO;
public class langSystem : MonoBehaviour
{
    public lang lng = new lang();
    public string json;
    void Awake()
    {
        LangLoad();
    }
    public void LangLoad()
    {
        // A stored code shorter than two characters, including a missing key, falls back to
        // English. A longer code matching none of the cases leaves json unchanged before parsing.
        if(PlayerPrefs.GetString("lang").Length > 1)
        {
            if (PlayerPrefs.GetString("lang") == "RU")
            {
                // File.ReadAllText reads the file synchronously and throws if the file is missing.
                json = System.IO.File.ReadAllText(Application.streamingAssetsPath + "/language/ru-RU.json");
            }
            if (PlayerPrefs.GetString("lang") == "EN")
            {
                json = System.IO.File.ReadAllText(Application.streamingAssetsPath + "/language/en-EN.json");
            }
            if (PlayerPrefs.GetString("lang") == "CH")
            {
                json = System.IO.File.ReadAllText(Application.streamingAssetsPath + "/language/ch-CH.json");
            }
            if (PlayerPrefs.GetString("lang") == "JP")
            {
                json = System.IO.File.ReadAllText(Application.streamingAssetsPath + "/language/jp-JP.json");
            }
            if (PlayerPrefs.GetString("lang") == "ES")
            {
                json = System.IO.File.ReadAllText(Application.streamingAssetsPath + "/language/es-ES.json");
            }
            if (PlayerPrefs.GetString("lang") == "GR")
            {
                json = System.IO.File.ReadAllText(Application.streamingAssetsPath + "/language/gr-GR.json");
            }
            if (PlayerPrefs.GetString("lang") == "FR")
            {
                json = System.IO.File.ReadAllText(Application.streamingAssetsPath + "/language/fr-FR.json");
            }
        }
        else
        {
            json = System.IO.File.ReadAllText(Application.streamingAssetsPath + "/language/en-EN.json");
        }
      
        // FromJson builds a new lang and replaces the one in lng, so any reference to the old
        // object keeps the old text.
        lng = JsonUtility.FromJson<lang>(json); 
    }
}
public class lang
{
    public string[] catscene1 = new string[1];
    public string[] catscene2 = new string[1];
    public string[] catscene3 = new string[1];
    public string[] catscene4 = new string[1];
    public string[] catscene5 = new string[1];
    public string[] ui = new string[1];
    public string[] hero_pick = new string[1];
    public string[] boss_dialog = new string[1];
    public string[] dialog = new string[1];
    public string[] names = new string[1];
}
