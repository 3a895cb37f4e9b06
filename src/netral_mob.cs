using UnityEngine;

/// <summary>
/// A neutral creature that patrols between two points, takes hits from bullets and dies when its hp
/// runs out.
/// </summary>
public class netral_mob : MonoBehaviour
{
    //Идентификаторы
    public bool flip;
    public bool gl2;
    public bool gl3;
    public bool les;//Лес

    public float speed;//Скорость движения
    public Transform pos1;//Первая позиция патруля 
    public Transform pos2;//Вторая позиция патруля 
    public GameObject dead_go;//Анимация смэрти
    public int hp;//Кол-во хп

    bool damage;//Идентификатор в определении нанесённого урона
    int damage_timer;//Таймер

    SpriteRenderer spriteRenderer;//Компонент спрайта 
    Animator anim;//Компонент аниматора
    AudioSource AS;//Аудиоссурс
    bool stay;//Идентификатор паузы 
    int stay_timer;//Таймер паузы

    bool life = true;

    GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();//Получение компонентов
        anim = GetComponent<Animator>();
        AS = GetComponent<AudioSource>();
        player = GameObject.Find("player(Clone)");
    }

    // Update is called once per frame
    void Update()
    {
        if (damage == true)//урон
        {
            damage_timer += 1;
            // Red lasts 5 frames after a hit and is then reset to white.
            spriteRenderer.color = new Color(1, 0, 0, 1f);
        }

        if (damage_timer >= 5)//Отката урона
        {
            spriteRenderer.color = new Color(1, 1, 1, 1f);
            damage_timer = 0;
            damage = false;
        }

        // In gl2 mode, flipY stores the heading. It turns at pos1 when x is at or past it and at
        // pos2 when x is at or below it. This assumes pos1 is to the right of pos2.
        if (gl2 == true)
        {
            if (spriteRenderer.flipY == false)//Движение в одну и другую сторону
            {
                transform.gameObject.transform.position =
                Vector2.MoveTowards(transform.position, pos1.position, speed * Time.deltaTime);
            }

            if (transform.position.x >= pos1.transform.position.x)//Поворот при позиции 1
            {
                spriteRenderer.flipY = true;
            }

            if (spriteRenderer.flipY == true)//Движение в одну и другую сторону
            {
                transform.gameObject.transform.position =
                Vector2.MoveTowards(transform.position, pos2.position, speed * Time.deltaTime);
            }

            if (transform.position.x <= pos2.transform.position.x)//Поворот при позиции 2
            {
                spriteRenderer.flipY = false;
            }
        }
        // gl3 does the same with flipX and also pauses, stopping while stay is set.
        if (gl3 == true)
        {
            if (spriteRenderer.flipX == false && stay == false)//Движение в одну и другую сторону
            {
                transform.gameObject.transform.position =
                Vector2.MoveTowards(transform.position, pos1.position, speed * Time.deltaTime);
            }

            if (transform.position.x >= pos1.transform.position.x)//Поворот при позиции 1
            {
                spriteRenderer.flipX = true;
            }

            if (spriteRenderer.flipX == true && stay == false)//Движение в одну и другую сторону
            {
                transform.gameObject.transform.position =
                Vector2.MoveTowards(transform.position, pos2.position, speed * Time.deltaTime);
            }

            if (transform.position.x <= pos2.transform.position.x)//Поворот при позиции 2
            {
                spriteRenderer.flipX = false;
            }

            // Unless flip is set, the creature stops after 100 walking frames and plays "work".
            // Only run() clears stay.
            if (flip == false)//Если рабочей блок 
            {
                if (stay == false)
                {
                    stay_timer += 1;
                }
                if (stay_timer >= 100)//Его пауза
                {
                    anim.Play("work");//С анимацией стука 
                    stay = true;
                }
            }
        }

        if (hp <= 0)//Если смэрти , то воспроизводим анимацию
        {
            // The life flag makes the death effect spawn once, even if hp stays at or below zero.
            if (life == true)
            {
                Instantiate(dead_go,
                transform.position,
                Quaternion.identity);
                life = false;
                Destroy(gameObject);
            }
        }


    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "bullet")//Получение урона от пули 
        {
            hp -= 1;
            if (les == true)
            {
                anim.Play("damage");
            }
            damage = true;
        }
    }

    /// <summary>
    /// Steps and calls play only when the player is within 15 units on both axes. The player is
    /// found as "player(Clone)" in Start.
    /// </summary>
    void shagAS()
    {
        if (player.transform.position.x > transform.position.x - 15 &&
            player.transform.position.x < transform.position.x + 15 &&
            player.transform.position.y > transform.position.y - 15 &&
            player.transform.position.y < transform.position.y + 15)
        {
            AS.PlayOneShot(shag);
        }
    }
    /// <summary>
    /// This resumes the patrol after a pause, and the "work" animation presumably calls it.
    /// </summary>
    void run()
    {
        stay = false;
        stay_timer = 0;
        anim.Play("walk");
    }

    void AS_()
    {
        if (player.transform.position.x > transform.position.x - 15 &&
            player.transform.position.x < transform.position.x + 15 &&
            player.transform.position.y > transform.position.y - 15 &&
            player.transform.position.y < transform.position.y + 15)
        {
            AS.Play();
        }
    }

    public AudioClip shag;

}
