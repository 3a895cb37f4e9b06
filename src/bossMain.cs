/*
 * Plays tp1 or tp2 on this Animator when the linked boss raises BossMain or fight, and clears or
 * sets its flags so each animation plays once.
 */
using UnityEngine;

public class bossMain : MonoBehaviour
{
    public boss fighter;

    Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();
    }


    void Update()
    {
        if(fighter.BossMain == true)
        {
            anim.Play("tp1");
            fighter.BossMain = false;
        }

        if(fighter.fight == true && fighter.agreeFight == false)
        {
            anim.Play("tp2");
            fighter.agreeFight = true;
        }
    }

    private void Destor()
    {
        Destroy(gameObject);
    }
}
