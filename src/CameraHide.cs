/*
 * Shows or hides an effect depending on how close the object named "camera" is to this object. The
 * flags pick the mode: main switches this object's particle emission, light_ switches its Light,
 * and with no flag set the `part` object is toggled. Start puts every mode in its off state first.
 * Start can also delete a light from the scene based on the saved "light" setting. Update then
 * turns each effect on only while the camera is inside a square around this object, 15 units each
 * way for `part` and 20 units for emission and light.
 */
using UnityEngine;

public class CameraHide : MonoBehaviour
{
    GameObject Camera;

    public GameObject part;
    public bool main;
    public bool light_;
    public bool dir;

    ParticleSystem PS;
    Light LT;
    void Start()
    {

        Camera = GameObject.Find("camera");

        if(main)
        {
            PS = GetComponent<ParticleSystem>();
        }

        if(light_ || dir)
        {
            LT = GetComponent<Light>();
        }

        // Any object without main or light_ starts with part hidden, including one that has only
        // dir set, so part must be assigned in that case too.
        if(!main && !light_)
        {
            part.gameObject.active = false;
        }

        if (main)
        {
            PS.enableEmission = false;
        }

        if(light_)
        {
            LT.enabled = false;

            // With light_ set, a saved "light" value of "False" removes this whole object. Any
            // other value keeps it, and if dir is also set, the scene object named "Directional
            // Light" is removed instead.
            if(PlayerPrefs.GetString("light") == "False")
            {
                Destroy(gameObject);
            }
            else if(dir)
            {
                Destroy(GameObject.Find("Directional Light"));
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
        // With only dir set, neither this branch nor the else branch does anything, so such an
        // object keeps the state Start gave it.
        if(!main && !light_ && !dir)
        {
            // Both x and y must be within 15 units inclusive. For example, with this object at
            // (100, 0), a camera at (114, -3) shows part, but one at (116, 0) hides it.
            if (Camera.transform.position.x <= transform.position.x + 15 && Camera.transform.position.x >= transform.position.x - 15 &&
        Camera.transform.position.y <= transform.position.y + 15 && Camera.transform.position.y >= transform.position.y - 15)
            {
                part.gameObject.active = true;
            }
            else
            {
                part.gameObject.active = false;
            }
        }
        else
        {
            // If main and light_ are both set, only the particle emission is switched and the
            // light stays as Start left it.
            if(main)
            {
                if (Camera.transform.position.x <= transform.position.x + 20 && Camera.transform.position.x >= transform.position.x - 20 &&
        Camera.transform.position.y <= transform.position.y + 20 && Camera.transform.position.y >= transform.position.y - 20)
                {
                    PS.enableEmission = true;
                }
                else
                {
                    PS.enableEmission = false;
                }
            }
            else if(light_)
            {
                if (Camera.transform.position.x <= transform.position.x + 20 && Camera.transform.position.x >= transform.position.x - 20 &&
        Camera.transform.position.y <= transform.position.y + 20 && Camera.transform.position.y >= transform.position.y - 20)
                {
                    LT.enabled = true;
                }
                else
                {
                    LT.enabled = false;

                }
            }
            
        }
    }
}
