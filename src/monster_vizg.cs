/*
 * Plays a random clip from sound whenever the cooldown is off, then counts 100 frames before it
 * allows the next one, so sound needs at least one clip.
 */
using UnityEngine;

public class monster_vizg : MonoBehaviour
{
    public AudioClip[] sound = new AudioClip[] { };//Массив звуков 

    AudioSource AS;//Аудиосоурс
    AudioClip start;
    int cd_timer;//таймер
    bool cd;//звуковой cd

    void Start()
    {
        AS = GetComponent<AudioSource>();
    }

    void Update()
    {
        if (cd == false)
        {
            AS.PlayOneShot(sound[Random.Range(0, sound.Length)]); //Воспроизведение звуков из массива 
            cd = true;
        }

        if (cd == true)
        {
            cd_timer += 1;
        }

        if (cd_timer >= 100)
        {
            cd = false;
            cd_timer = 0;
        }

    }
}
