using UnityEngine;

/// <summary>
/// A chain of waves: each plays, then hands off to next; the last removes the whole group.
/// </summary>
public class boss3_wave : MonoBehaviour
{
    public boss3_wave next;
    public GameObject all;
    private Animator anim;

    public bool start;
    public bool last;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (start) {
            anim.Play("Volna");
        }
    }

    public void next_play()
    {
        if (last == false)
        {
            next.start = true;
            Destroy(gameObject);
        }
        else
        {
            Destroy(all);
        }
    }

    /// <summary>
    /// Retagging makes this wave count as a laser from then on.
    /// </summary>
    public void damage()
    {
        gameObject.tag = "laser";
    }
}
