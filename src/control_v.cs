using UnityEngine;

public class control_v : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Destroyed on touching any object tagged "platform".
	/// </summary>
	void OnCollisionEnter2D (Collision2D other) {
		if(other.gameObject.tag == "platform") {
			Destroy(gameObject);
		}
	}
}
