/*
 * Marks a collectible part whose collected state is stored in PlayerPrefs. World copies use the
 * object's name as the key; UI copies use name_. Start loads the state, Update shows the active or
 * unactive sprite every frame, and the first Player contact adds one to "zap" and stores the key.
 */
using UnityEngine;

public class detal_zap : MonoBehaviour
{
    public bool active_ = true;
	public Sprite active;
	public Sprite unactive;
	public bool ui;
    public string name_;
	void Start()
	{
        // A UI copy mirrors a world part only when name_ matches that part's object name.
        if (ui == false) {
            if (PlayerPrefs.GetInt(gameObject.name) == 1)
            {
                active_ = false;
                GetComponent<SpriteRenderer>().sprite = unactive;
            }
        }
        else
        {
            if (PlayerPrefs.GetInt(name_) == 1)
            {
                active_ = false;
                GetComponent<UnityEngine.UI.Image>().sprite = unactive;
            }
        }
    }

    void Update()
    {
        if (ui == false)
        {
            if (active_ == true)
            {
                GetComponent<SpriteRenderer>().sprite = active;
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = unactive;
            }
        }else
        {
            if (active_ == true)
            {
                GetComponent<UnityEngine.UI.Image>().sprite = active;
            }
            else
            {
                GetComponent<UnityEngine.UI.Image>().sprite = unactive;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            if (active_ == true)
            {
                if (GetComponent<AudioSource>())
                {
                    GetComponent<AudioSource>().Play();
                }
                // detal_com plays its cutscene only when this count is six or more.
                PlayerPrefs.SetInt("zap", PlayerPrefs.GetInt("zap") + 1);
                PlayerPrefs.SetInt(gameObject.name, 1);
                // Collection writes to a SpriteRenderer, so only world copies can be collected
                // this way.
                GetComponent<SpriteRenderer>().sprite = unactive;
                active_ = false;
            }
        }
    }
}
