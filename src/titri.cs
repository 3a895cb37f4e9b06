/*
 * Exposes one method, l, that loads the MainMenu scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class titri : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    public void l()
    {
        Application.LoadLevel("MainMenu");
    }
}
