using UnityEngine;

public class poezd : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Plays the death animation and sound when an enemy bullet hits this object.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "enemy_bull")
        {
            GetComponent<Animator>().Play("dead");
            GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Expects an object named "Vorota" with a vorota component in the scene.
    /// </summary>
    public void next_lvl()
    {
        GameObject.Find("Vorota").GetComponent<vorota>().need = true;
    }
}
