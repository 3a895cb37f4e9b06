/*
 * swith_ sets the UI image to the sprite for the current weapon index 0 to 7.
 */
using UnityEngine;
using UnityEngine.UI;


public class gun_select : MonoBehaviour
{
    public Sprite spr1;
    public Sprite spr2;
    public Sprite spr3;
    public Sprite spr4;
    public Sprite spr5;
    public Sprite spr6;
    public Sprite spr7;
    public Sprite spr8;
    public gun weapon;

    private Image img;
    // Start is called before the first frame update
    void Start()
    {
        img = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void swith_()
    {

        // Indexes 1 and 5 both show spr2, and spr4 is not used by any index. Any other index keeps
        // the previous sprite.
        if (weapon.index_gun == 0)
        {
            img.sprite = spr6;
        }
        if (weapon.index_gun == 1)
        {
            img.sprite = spr2;
        }
        if (weapon.index_gun == 2)
        {
            img.sprite = spr1;
        }
        if (weapon.index_gun == 3)
        {
            img.sprite = spr3;
        }
        if (weapon.index_gun == 4)
        {
            img.sprite = spr5;
        }
        if (weapon.index_gun == 5)
        {
            img.sprite = spr2;
        }
        if (weapon.index_gun == 6)
        {
            img.sprite = spr7;
        }
        if (weapon.index_gun == 7)
        {
            img.sprite = spr8;
        }



    }
}
