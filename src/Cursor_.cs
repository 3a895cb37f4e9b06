/*
 * Moves this object to follow the mouse in world space, keeping the object's own z. The follow
 * runs in both FixedUpdate and LateUpdate. The system cursor is hidden when visiable1 is set and
 * shown otherwise. The sprite's alpha can also be tied inversely to the "comiks" UI Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cursor_ : MonoBehaviour
{
    Vector3 mousePosition;

    public bool visiable1;
    public bool menu2;
    public bool prom;

    GameObject comiks;
    Image comiksIMG;

    public SpriteRenderer spr;
    // Start is called before the first frame update
    void Start()
    {
        // If the scene has no "comiks" object, comiksIMG stays null and the fade branches below
        // are skipped.
        comiks = GameObject.Find("comiks");

        if(comiks != null)
        {
            comiksIMG = comiks.GetComponent<Image>();
        }

        if (visiable1)
        {
              Cursor.visible = false;
        }
        else
        {
            Cursor.visible = true;
        }

    }

    private void FixedUpdate()
    {
        mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3(mousePosition.x, mousePosition.y, transform.position.z);
        if (!prom)
        {
            // With menu2 and a found Image, the sprite's alpha is the complement of the Image's
            // alpha: comiks alpha 0.3 gives sprite alpha 0.7. Without prom, the colour is
            // otherwise written back unchanged.
            if (menu2 && comiksIMG != null) { spr.color = new Color(1, 1, 1, 1 - comiksIMG.color.a); }
            else { spr.color = new Color(spr.color.r, spr.color.g, spr.color.b, spr.color.a); }
        }
        else
        {
            if (menu2 && comiksIMG != null) { spr.color = new Color(1, 1, 1, 1 - comiksIMG.color.a); }
            else { spr.color = new Color(1,1,1,1); }
        }
        
        // Visibility is reapplied only while time runs, so at timeScale 0 this code leaves the
        // current cursor visibility alone.
        if (Time.timeScale > 0)
        {
            if (visiable1)
            {
                Cursor.visible = false;
            }
            else
            {
                Cursor.visible = true;
            }
        }
        
    }
    /// <summary>
    /// FixedUpdate need not run every rendered frame, so repeating the follow here keeps the sprite
    /// on the mouse each frame.
    /// </summary>
    private void LateUpdate()
    {
        mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3(mousePosition.x, mousePosition.y, transform.position.z);
    }
}
