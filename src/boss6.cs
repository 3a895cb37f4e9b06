/*
 * Runs a boss whose attacks are stepped by calls to end_patrul and attack_end. The second
 * end_patrul call of a patrol starts one of three attacks chosen by number_attack. attack_end then
 * returns the boss to its patrol and moves the index through 0, 1, 2 and back to 0. FixedUpdate
 * fires missiles while attack 1 is active, and Update times the five-frame red flash after bullet
 * hits.
 */
using System;
using UnityEngine;

public class boss6 : boss_class
{
    public Transform bombPos;
    public int hp;
    public GameObject krov;
    public GameObject exp;
    public Transform exp_pos;
    bool patrul;
    int patrul_collwo;
    int number_attack;
    bool cd;
    int cd_timer;

    public GameObject missle;
    public Transform missle_pos;

    public GameObject yaz;
    public Transform yaz_pos;

    public GameObject splat;
    public GameObject suicayd;

    bool attack1;
    bool attack2;
    bool apply_attack2;
    bool attack3;
    int attack3_collwo;

    public bool life = true;
    public bool fight;
    public bool create_slider;
    public AudioClip dead_AS;
    int damage_timer;
    public bool damage_tiimer;
    public GameObject vor;
    public GameObject camGO;
    camera cam;
    void Start()
    {
        ini();
        camGO = GameObject.Find("camera");
        cam = camGO.GetComponent<camera>();

    }
    public AudioClip rik;
    public AudioClip shot;
    private void FixedUpdate()
    {
        // Integer Random.Range excludes its maximum, so the explosion point sits from -3 to 2
        // units across and 3 to 5 units above the boss.
        exp_pos.transform.position = new Vector2(transform.position.x + UnityEngine.Random.Range(-3, 3), transform.position.y + UnityEngine.Random.Range(3, 6));

        if (fight && !cam.boss)
        { cam.boss = true; }

        if (attack1 && life)
        {
            // This fires one missile per 25 fixed steps. The first shot goes on step 0, the
            // counter reaches 25 on step 24, and the next shot goes on step 25.
            if (!cd)
            {
                // The lowered volume stays set on the AudioSource, so later sounds from it also
                // play at 0.35.
                AS.volume = 0.35f;
                AS.PlayOneShot(shot);
                Instantiate(missle, missle_pos.position, Quaternion.identity);
                cd = true;
            }
            if (cd)
            { cd_timer++; }
            if (cd_timer >= 25)
            { cd = false; cd_timer = 0; }

        }
    }




    void Update()
    {
        if (fight)
        {
            if (damage_tiimer) { damage_timer++; ReciveDamage(); }
            if (damage_timer == 5) { Recive(); damage_tiimer = false; damage_timer = 0; }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "bullet")
        {
            Instantiate(krov, collision.transform.position, Quaternion.identity);
            damage_tiimer = true;
            hp--;
        }

    }

    void start_fight()
    {
        AS.PlayOneShot(rik);
        fight = true;
        create_slider = true;
    }
    void ReciveDamage() { spriteRenderer.color = new Color(1, 0, 0, 1); }
    void Recive() { spriteRenderer.color = new Color(0.7f, 0.7f, 0.7f, 1); }
    public void end_patrul()
    {
        patrul_collwo++;
        // The first call in a patrol plays the cry and the second starts an attack. Later calls do
        // nothing until attack_end resets the count.
        if (patrul_collwo == 1)
        {
            rikAS();
        }
        if (patrul_collwo == 2)
        {
            if (number_attack == 0)
            {
                anim.Play("attack1");
                attack1 = true;
            }
            if (number_attack == 1)
            {
                anim.Play("attack2");
                attack2 = true;
            }
            if (number_attack == 2)
            {
                anim.Play("attack3");
                attack3 = true;
            }
        }
    }
    public void attack_end()
    {
        // At hp zero or below the attack flags are left as they are, the death clip is passed to
        // dead, and life is cleared.
        if (hp > 0)
        {
            anim.Play("patrul");
            patrul_collwo = 0;
            if (number_attack <= 1)
            {
                number_attack++;
            }
            else
            {
                number_attack = 0;
            }
            attack1 = false;
            attack2 = false;
            attack3 = false;
            apply_attack2 = false;
        }

        if (hp <= 0)
        {
            dead(dead_AS);
            life = false;
        }
    }
    public void apply_attack2f()
    {
        apply_attack2 = true;
    }
    public void yaz_create()
    {
        // The tongue is parented to yaz_pos, so it moves with that point.
        Instantiate(yaz, yaz_pos.position, yaz_pos.rotation, yaz_pos.transform);
    }
    void create()
    {
        Instantiate(splat, bombPos.position, Quaternion.identity);
        Instantiate(suicayd, bombPos.position, Quaternion.identity);
    }
    public void next_lvl()
    {
        GameObject.Find("Vorota").GetComponent<vorota>().need = true;
        Destroy(gameObject);
    }
    public void boom() { Instantiate(exp, exp_pos.position, transform.rotation); }
    public void rikAS()
    {
        AS.PlayOneShot(rik);
    }

}
