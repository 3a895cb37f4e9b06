using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Plays the level and boss music through the camera's AudioSource and fades it in and out.
/// </summary>
public class music : MonoBehaviour
{
    public bool les;
    public float bossVol;
    public bool changeVol;

    public GameObject go;//Башня для звука первого боса 
    public GameObject go1;//Основная башня для музыки

    public AudioSource AS;//Компонент звуковоко соурса
    public camera cam;//Наш скрипт-камеры
    //Треки
    public AudioClip track;
    public AudioClip track2;
    public AudioClip track3;

    public bool prom;

    #region Second_lvl
    #endregion

    bool started;//Нащинали ли уже играть бос музыку 
    string level;//Переменная текущего уровня
    float start_vl;
    bool start_;
    Camera camComp;//Компонент камеры

    public void Awake()
    {
    }

    void Start()
    {
        camComp = GetComponent<Camera>();
        AS = GetComponent<AudioSource>();
        start_vl = AS.volume;
        //Проверяем на первый уровень
        if (les == false)
        {
            // If les is false, the music starts silent, and FixedUpdate raises it toward its
            // starting volume.
            AS.volume = 0f;
        }
        AS.PlayOneShot(track); //Старт воспроизведения первой музыки

        //Если мы второй раз прыгаем на главку, то звуки уничтожаются(для того, чтобы стартанула музыка первого уровня )
        if (PlayerPrefs.GetInt("check1") == 1)
        {
            Destroy(go);
            Destroy(go1);
        }
        if (prom == false)
        {
            // Only when the track above is not already playing, so it never plays twice over.
            if (cam.boss == false && AS.isPlaying == false)
            {
                AS.PlayOneShot(track);
            }
        }
    }

    void Update()
    {
        if (prom == false)
        {
            //Проверям на появление босса 
            if (cam.boss == true || cam.last == true || cam.boss2 == true || cam.boss4 == true)
            {
                // started makes the switch to boss music happen only once.
                if (started == false)//Если отсутствует музыка босса 
                {
                    AS.Stop();//уничтожим текущую музыку
                    if (cam.boss4 == false)
                    {
                        AS.PlayOneShot(track2);//Воспроизводим музыку босса
                        if (changeVol == true)
                        {
                            AS.volume = bossVol;
                        }
                    }
                    else
                    {
                        if (changeVol == true)
                        {
                            AS.volume = bossVol;
                        }
                        AS.PlayOneShot(track3);
                    }
                    started = true;//Закончили воспроизводить музыку босса и перешли к обычной 
                }

            }

            //Если босс появился, то переходим в последнюю секцию кода где проигрывается музыка
            //Если пы потеряли музыку босса, то идём дальше, иначе как всегда идём в цикл , чтобы не сломать логику 
            if (cam.boss == true || cam.last == true || cam.boss2 == true || cam.boss4 == true)
            {
                if (AS.isPlaying == false)//Потеря музыки 
                {
                    AS.Stop();//уничтожим препадший трек
                    if (cam.boss4 == false)
                    {
                        AS.PlayOneShot(track2);//Воспроизводим музыку босса
                        if (changeVol == true)
                        {
                            AS.volume = bossVol;
                        }
                    }
                    else
                    {
                        AS.PlayOneShot(track3);
                        if (changeVol == true)
                        {
                            AS.volume = bossVol;
                        }
                    }
                }
            }

            //Проичгрывание обычной музыки, если босса у нас нет 
            if (cam.boss == false)
            {
                if (AS.isPlaying == false)//Если обычный трек не играет, то мы развираем его заново 
                {
                    // Each restart sets the volume back to the fixed 0.0525.
                    AS.volume = 0.0525f;
                    AS.PlayOneShot(track);
                }
            }
            print(AS.isPlaying);
        }
        else
        {
            if (AS.isPlaying == false)//Если обычный трек не играет, то мы развираем его заново 
            {
                AS.volume = 0.0525f;
                AS.PlayOneShot(track);
            }
        }
    }

    void FixedUpdate()
    {
        if (start_ == false)
        {
            // The fade-in adds a twentieth of the starting volume each physics step. It finishes
            // one step after passing the start volume, a little over it.
            if (AS.volume <= start_vl)
            {
                AS.volume += start_vl / 20f;
            }
            else
            {
                start_ = true;
            }
        }

        if(prom == false)
        if(GameObject.Find("Vorota").GetComponent<vorota>().need == true ||
           GameObject.Find("Vorota").GetComponent<vorota>().need_prom == true)
        {
            // When the gate calls for it, the volume drops by the same step size the fade-in uses.
            AS.volume -= start_vl / 20f;
        }
    }
}
