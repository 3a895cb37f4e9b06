/*
 * When the player enters the trigger, it puts AC in place of the track on the music component and
 * stops its source, once. music then starts the new track itself, because it replays track
 * whenever the source is idle.
 */
using UnityEngine;

public class musicControl : MonoBehaviour
{
    public dialog_command dialog;
    public music cam;//Получение компонента камеры
    public AudioClip AC;
    public bool unmain;
    public musicControl mC;
    public bool started;
    bool collider_;

    void Start()
    {
        
    }

    void Update()
    {
        if (collider_ == true)
        {
            if (started == false)
            {
                if (unmain == false)
                {
                    cam.track = AC;//Новый звуковой источник
                    cam.AS.Stop();//Стоп звука 
                    started = true;
                }
                else
                {
                    // With unmain set, the swap happens only while mC has not swapped yet. Once
                    // mC.started is true, this control never swaps.
                    if (mC.started == false)
                    {
                        cam.track = AC;//Новый звуковой источник
                        cam.AS.Stop();//Стоп звука 
                        started = true;
                    }
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            collider_ = true;
        }
    }
}
