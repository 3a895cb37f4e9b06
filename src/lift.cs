using UnityEngine;

/// <summary>
/// Carries the player up on a lift before a boss fight. The ride starts after a 100-step delay so
/// the entry sound can play first.
/// </summary>
public class lift : MonoBehaviour
{
    public bool monster;
    public GameObject bos6;
    public bool boss;
    public GameObject main;//платформа в которую внедряем скрипты
    public GameObject mainCamera;//камера через которую мы будем подыматься на лифте

    GameObject cam;
    camera cam1;//Основной скрипт на камере
    bool up;//Переменная въездного подъёмника 
    float volume;//Начальная громкость камеры 
    bool timerBool;//Стартуем таймер - разрешение его работы
    int timer;//таймер 
    public AudioSource AS;//Аудиосоурс-лифта
    public AudioSource camAS;//Аудиосоурс-камеры

    void Start()
    {
        cam = GameObject.Find("camera");
        cam1 = cam.GetComponent<camera>();
        volume = mainCamera.GetComponent<AudioSource>().volume;
        camAS = mainCamera.GetComponent<AudioSource>();
        AS = GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        // While the camera's boss flag is set, this runs on every physics step. The lift sound
        // fades by 0.0025 per step, and the camera source is started again, at a fixed low volume,
        // whenever it has stopped.
        if (cam1.boss == true)//Если есть босс 
        {
            AS.volume -= 0.0025f;
            if (!camAS.isPlaying) camAS.Play();
            camAS.volume = 0.025f;
        }

        // Checking the time scale stops the lift from climbing while the game is paused.
        if (up == true && Time.timeScale != 0)//Если лифт разрешён подниматься и игра не стоит на паузе
        {
            // The climb is a fixed 0.085 units per physics step. It does not depend on the frame
            // rate.
            main.transform.Translate(0, 0.085f, 0);
        }

        if (timerBool == true)//Стартуем таймер
        {
            timer += 1;
        }
        // The timer counts physics steps. At the default 50 steps a second, 100 steps is about two
        // seconds.
        if (timer >= 100)//Когда звук входа прорабатывает 
        {
            up = true;//Наш лифт разрешён для подъёма
            timerBool = false;//Выключаем таймер
            timer = 0;
            mainCamera.GetComponent<Animator>().Play("liftShake");//Делаем шейк анимацию на камере 
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // It only triggers once, before the lift rises and while no countdown is running. That
        // keeps the entry sound and timer from restarting.
        if (collision.tag == "Player" && boss == true && up == false && timerBool == false)
        {
            // Only an object without a parent is attached. An object that already has one stays
            // where it is.
            if (collision.transform.parent == null)
            {
                collision.transform.parent = transform;
            }
            timerBool = true;
            AS.Play();
            if (monster == false)
            {
                camAS.volume = 0;
            }
            // This sets a flag on the camera script, which decides how the boss sequence goes on.
            cam1.boss3 = true;
        }

        // Enemies are attached to the lift so they ride up with it.
        if (collision.gameObject.tag == "enemy")
        {
            if (collision.transform.parent == null)
            {
                collision.transform.parent = transform;
            }
        }
    }
}
