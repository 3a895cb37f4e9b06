using UnityEngine;

public class glava_button : MonoBehaviour

{

    public GameObject canvas;
    public GameObject levels;
    public GameObject treug;
    public GameObject dark;
    public Transform pos_lvl;
    public bool apply;
    bool pressed;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Only one chapter opening is allowed per button, and only if glava_locked has unlocked it.
    /// </summary>
    public void press()
    {
        if (!pressed && apply)
        {
            treug.GetComponent<treug_glava>().ok = true;
            Instantiate(levels, pos_lvl.position, this.transform.rotation, canvas.transform);
            dark.GetComponent<Animator>().Play("go");
            pressed = true;
        }
    }

}
