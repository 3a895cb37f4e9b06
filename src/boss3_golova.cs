using UnityEngine;

public class boss3_golova : MonoBehaviour
{

    //MainObject
    public GameObject krov;
    private SpriteRenderer spriteRenderer;
    private Animator anim;

    //Damage_tiom
    private int damage_timer;
    private bool damage_tiimer;
    public int hp;
    public bool can_damage;

    private bool played_anim;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Flash and death only happen once can_damage is set by boss3_3 after both arms die.
        if (can_damage)
        {
            if (damage_tiimer)
            {
                damage_timer += 1;
                ReciveDamage();
            }
            if (damage_timer == 5)
            {
                Recive();
                damage_tiimer = false;
                damage_timer = 0;
            }

            if (hp <= 0 && played_anim == false)
            {
                anim.Play("dead");
                played_anim = true;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // The head takes bullets only while it has hp and both arms have hp at or below zero.
        if (collision.gameObject.tag == "bullet" && hp > 0 && transform.parent.GetComponent<boss3_3>().ruka.GetComponent<boss3_3_ruka>().hp <= 0 && transform.parent.GetComponent<boss3_3>().ruka2.GetComponent<boss3_3_ruka>().hp <= 0)
        {
            Instantiate(krov, collision.transform.position, Quaternion.identity);
            damage_tiimer = true;
            hp -= 1;
            transform.parent.GetComponent<boss3_3>().hp -= 1;
        }
    }
    void ReciveDamage()
    {
        spriteRenderer.color = new Color(1f, 0f, 0f, 1f);
    }

    void Recive()
    {
        spriteRenderer.color = new Color(100, 100, 100, 100);
    }
}
