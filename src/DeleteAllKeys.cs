using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DeleteAllKeys : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Escape is polled with GetKey, so holding it deletes every saved PlayerPrefs key each
        // frame it is down.
        if (Input.GetKey(KeyCode.Escape))
        {
            PlayerPrefs.DeleteAll();
        }

    }
}
