/*
 * Runs a stationary boss fight. The boss wakes when the player comes within ten units on its left,
 * fades in, and then loops through three attacks on Invoke timers. attack1 makes six yaz parts
 * strike one by one, attack2 fires the two gun parts three times each, and attack3 spawns a laser,
 * opens the eye and restarts attack1. The boss takes bullet damage only while close is false, and
 * close_ keeps the eye shut as long as any gun or yaz part is alive. Each part is a
 * boss_monster_gun, and its life flag decides which attacks still run.
 */
using UnityEngine;
using UnityEngine.UI;

public class boss_monster : boss_class
{
    public GameObject krov;
    public int hp;
    public GameObject[] yaz = new GameObject[6];
    public GameObject laser;
    public Transform laser_pos;
    GameObject pl;
    /// <summary>
    /// These are the two missile parts used by attack2, which indexes them with attack2_number, so
    /// only indexes 0 and 1 are ever used.
    /// </summary>
    public boss_monster_gun[] gun = new boss_monster_gun[2];
    string text;
    public bool fight, go;
    public bool slider;
    public bool moving;
    int attack1_number;
    /// <summary>
    /// attack2_number picks the gun that fires, and attack2_collwo counts the shots in the current
    /// volley, from 1 to 6.
    /// </summary>
    int attack2_number, attack2_collwo;
    langSystem lng = new langSystem();
    bool life = true;
    bool damag;
    int damage_timer;
    /// <summary>
    /// While true, OnTriggerEnter2D ignores bullets; open clears it and close_ sets it.
    /// </summary>
    public bool close;
    public AudioClip yazAS, laserAS;
    AudioSource AS;
    void Start()
    {
        ini();
        lng.LangLoad();
        text = lng.lng.boss_dialog[0];
        pl = GameObject.Find("player(Clone)");
        // The boss stays faint, at alpha 0.1, until go_fight makes it opaque.
        spriteRenderer.color = new Color(1, 1, 1, 0.1f);
        AS = GetComponent<AudioSource>();
    }
    void Update()
    {
        // Wakes once the player is no more than 10 units to the left or anywhere to the right; for
        // example, a boss at x 50 wakes when the player reaches x 40.
        if (pl.transform.position.x >= transform.position.x - 10 && !go && !fight)
        {
            go = true;
            dron();
            GameObject.Find("camera").GetComponent<camera>().boss = true;
        }
        if (go && !fight && life)
        {
            // go_fight sets fight and clears go through a(), which ends this window; close_ then
            // shuts the eye 10 s later.
            Invoke("go_fight", 1f);
            Invoke("close_", 10f);
        }
        // This check is repeated at the end of Update. Since the first check to pass clears life,
        // dead plays only once.
        if (hp <= 0 && life)
        {
            anim.Play("dead");
            life = false;
        }
        // Damage flash: red for five frames after a hit, then plain white at full alpha.
        if (damag)
        {
            spriteRenderer.color = new Color(1, 0, 0);
            damage_timer++;
        }
        if (damage_timer >= 5)
        {
            damag = false;
            spriteRenderer.color = new Color(1, 1, 1);
            damage_timer = 0;
        }
        if (hp <= 0 && life)
        {
            life = false;
            anim.Play("dead");
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "bullet" && life && !close)
        {
            // Spawns krov where the bullet hit; each hit removes 1 hp.
            Instantiate(krov, other.transform.position, Quaternion.identity);
            hp -= 1;
            damag = true;
        }
    }
    void attack1()
    {
        if (life)
        {
            // When all six yaz parts are dead, the boss enters its moving state (moving plays only
            // on the first pass), and from then on attack1 only hands over to attack3.
            if (!yaz[0].GetComponent<boss_monster_gun>().life && !yaz[1].GetComponent<boss_monster_gun>().life && !yaz[2].GetComponent<boss_monster_gun>().life && !yaz[3].GetComponent<boss_monster_gun>().life && !yaz[4].GetComponent<boss_monster_gun>().life && !yaz[5].GetComponent<boss_monster_gun>().life)
            {
                if (!moving)
                {
                    anim.Play("moving");
                }
                moving = true;
            }
            if (!moving)
            {
                // Steps through yaz in its current order every 0.5 s. Dead parts are skipped but
                // still counted, and after index 5 the order is reshuffled and attack2 follows.
                if (yaz[attack1_number].GetComponent<boss_monster_gun>().life)
                {
                    AS.PlayOneShot(yazAS);
                    yaz[attack1_number].GetComponent<Animator>().Play("attack");
                }
                attack1_number++;
                if (attack1_number < 6)
                {
                    Invoke("attack1", 0.5f);
                }
                if (attack1_number == 6)
                {
                    attack1_number = 0;
                    mash(yaz, 6);
                    if (life)
                    {
                        Invoke("attack2", 1f);   
                    }
                }
            }
            else
            {
                Invoke("attack3", 1f);
            }
        }
    }
    void attack2()
    {
        if (life)
        {
            // Volley trace: attack2_collwo values 1 and 2 fire gun 0 with 1.5 s gaps. Value 3
            // fires gun 0 again, then switches to gun 1 and waits 3 s. Values 4 to 6 fire gun 1,
            // and at 6 both counters reset and attack3 follows. Dead guns are skipped but still
            // counted.
            if (gun[0].GetComponent<boss_monster_gun>().life || gun[1].GetComponent<boss_monster_gun>().life)
            {
                if (gun[attack2_number].life)
                {
                    gun[attack2_number].lets_fire();
                }
                attack2_collwo++;
                if (attack2_collwo == 3)
                {
                    attack2_number++;
                }
                if (attack2_collwo < 6 && attack2_collwo != 3 && life)
                {
                    Invoke("attack2", 1.5f);
                }
                if (attack2_collwo == 3 && life)
                {
                    Invoke("attack2", 3);
                }
                if (attack2_collwo == 6 && life)
                {
                    Invoke("attack3", 1);
                    attack2_number = 0;
                    attack2_collwo = 0;
                }
            }
            else
            {
                // With both guns dead, attack2 passes straight to attack3.
                if (!gun[0].GetComponent<boss_monster_gun>().life && !gun[1].GetComponent<boss_monster_gun>().life)
                {
                    Invoke("attack3", 1);
                }
            }
        }
    }
    void attack3()
    {
        if (life)
        {
            AS.PlayOneShot(laserAS);
            // The laser is parented to the boss, so it moves with it.
            Instantiate(laser, laser_pos.position, transform.rotation, transform);
            open();
            Invoke("attack1", 2);
        }
    }
    void go_fight()
    {
        anim.Play("go_fight");
        a();
        spriteRenderer.color = new Color(1, 1, 1, 1);
        slider = true;
    }
    /// <summary>
    /// Starts the attack cycle: attack1, then attack2, then attack3, then back to attack1.
    /// </summary>
    void lets_fight()
    {
        attack1();
    }
    void a()
    {
        fight = true;
        go = false;
    }
    /// <summary>
    /// Fisher–Yates shuffle of the first N entries. For N = 6, i runs from 5 down to 1 and swaps
    /// arr[i] with a random index from 0 to i; Random.Range's int upper bound is exclusive, hence i
    /// + 1.
    /// </summary>
    void mash(GameObject[] arr, int N)
    {
        for (int i = N - 1; i >= 1; i--)
        {
            int j = Random.Range(0, i + 1);
            GameObject temp = arr[j];
            arr[j] = arr[i];
            arr[i] = temp;
        }
    }
    /// <summary>
    /// Opens the eye for 3 s, the only window in which bullets hurt the boss while parts remain;
    /// the open animation is skipped once the boss is moving.
    /// </summary>
    void open()
    {
        if (life)
        {
            if (!moving)
            {
                anim.Play("open_glaz");
            }
            close = false;
            Invoke("close_", 3);
        }
    }
    void close_()
    {
        if (life)
        {
            // Once every gun and yaz part is dead, the eye stays open for good.
            if (gun[0].GetComponent<boss_monster_gun>().life || gun[1].GetComponent<boss_monster_gun>().life || yaz[0].GetComponent<boss_monster_gun>().life || yaz[1].GetComponent<boss_monster_gun>().life || yaz[2].GetComponent<boss_monster_gun>().life || yaz[3].GetComponent<boss_monster_gun>().life || yaz[4].GetComponent<boss_monster_gun>().life || yaz[5].GetComponent<boss_monster_gun>().life)
            {
                anim.Play("close_glaz");
                close = true;

            }
        }
    }
    /// <summary>
    /// Sets need on the vorota component of the object named Vorota.
    /// </summary>
    public void next_lvl()
    {
        GameObject ui_o = GameObject.Find("Vorota");
        vorota slid = ui_o.GetComponent<vorota>();
        slid.need = true;
    }
}
