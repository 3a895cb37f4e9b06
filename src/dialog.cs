/*
 * Types text into tht one character every third fixed step after agree starts the audio, and turns
 * off the audio's looping once all characters are shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class dialog : MonoBehaviour
{
    public Text tht;
    public string text;
    AudioSource AS;
    int i;
    bool ok;
    bool cd;
    int cd_timer;
    
    void Start()
    {
        AS = GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
       if (i < text.Length && ok == true && cd == false)
        {
            tht.text += text[i];
            i++;
            cd = true;
        }else if(i >= text.Length)
        {
            AS.loop = false;
        }
        if(cd == true)
        {
            cd_timer += 1;
        }
        // Type, then count 1, 2, 3 and reset, so the fourth step types the next character.
        if(cd_timer >= 3)
        {
            cd = false;
            cd_timer = 0;
        }
    }

    void agree()
    {
        AS.Play();
        ok = true;
    }
}
