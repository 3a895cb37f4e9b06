/*
 * Plays UI sounds through this object's AudioSource. Pointer hover plays navedenie unless canvas
 * is set, and each public method plays its own clip.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class sound_button : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public AudioClip navedenie;
    public AudioClip pres;
    public AudioClip player;
    public AudioClip player_back;
    public AudioClip table;
    public bool canvas;
    AudioSource AS;

    // Start is called before the first frame update
    void Start()
    {
        AS = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (canvas == false)
        {
            // PlayOneShot lets sounds overlap rather than cutting off one that is already playing.
            AS.PlayOneShot(navedenie);
        }
    }
    public void OnPointerExit(PointerEventData eventData)
    {

    }

    public void press()
    {
        AS.PlayOneShot(pres);
    }

    public void player_go()
    {
        AS.PlayOneShot(player);
    }

    public void player_b()
    {
        AS.PlayOneShot(player_back);
    }

    public void table_go()
    {
        AS.PlayOneShot(table);
    }

}
