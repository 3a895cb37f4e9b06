/*
 * Runs one hostage. All hostages share the PlayerPrefs counter zaloz_ost, which each Start resets
 * to need, and each hostage stores its rescued state under its parent object's name. Touching the
 * player rescues the hostage and decrements the counter. When the counter reaches 0, the Vorota
 * gate's need is set.
 */
using UnityEngine;

public class zaloznik : MonoBehaviour
{
    public int need;
    bool ok;
    bool ok1;
    public AudioClip[] golos = new AudioClip[3];
    AudioSource AS;

    void Start()
    {
        GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.7f, 0.7f, 1);
        AS = GetComponent<AudioSource>();
        AS.volume = 0.2f;
        PlayerPrefs.SetInt("zaloz_ost", need);
        // A hostage rescued before a scene reload shows its empty state, and Update then subtracts
        // it once from the fresh counter: need 3 with one saved hostage gives 2.
        if(PlayerPrefs.GetInt(transform.parent.gameObject.name) == 1)
        {
            GetComponent<Animator>().Play("zero");
            ok = true;
        }
    }

    void Update()
    {
        if(PlayerPrefs.GetInt(transform.parent.gameObject.name) == 1)
        {
            if(ok == true && ok1 == false)
            {
                PlayerPrefs.SetInt("zaloz_ost", PlayerPrefs.GetInt("zaloz_ost") - 1);
                ok1 = true;
            }
        }

        // After zaloz_ost is deleted, GetInt returns 0, so this branch runs again every frame and
        // keeps need set.
        if(0 >= PlayerPrefs.GetInt("zaloz_ost"))
        {
            GameObject.Find("Vorota").GetComponent<vorota>().need = true;
            PlayerPrefs.DeleteKey(transform.parent.gameObject.name);
            PlayerPrefs.DeleteKey("zaloz_ost");
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            if (ok == false)
            {
                
                // Random.Range with ints excludes the upper bound, so any of the golos clips can
                // be picked.
                AS.PlayOneShot(golos[Random.Range(0,golos.Length)]);
                PlayerPrefs.SetInt("zaloz_ost", PlayerPrefs.GetInt("zaloz_ost") - 1);
                GetComponent<Animator>().Play("zaloz");
                PlayerPrefs.SetInt(transform.parent.gameObject.name, 1);
                // Setting ok1 stops Update from subtracting this rescue a second time.
                ok1 = true;
                ok = true;
            }
           
        }

    }
    public void destroy()
    {
        Destroy(this.gameObject);
    }
    private void OnApplicationQuit()
    {
        PlayerPrefs.DeleteKey(transform.parent.gameObject.name);
        PlayerPrefs.DeleteKey("zaloz_ost");
    }
    public void delete()
    {
        PlayerPrefs.DeleteKey(transform.parent.gameObject.name);
    }
}
