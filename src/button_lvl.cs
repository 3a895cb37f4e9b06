/*
 * staaart saves the chosen hero unless back is set, plays the "close_voro" animation on "vorota1",
 * then FixedUpdate counts 65 physics steps before loading scene lvll.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class button_lvl : MonoBehaviour {

	
	public string lvll;
	public string hero;
	public Animator vor;
	private bool go = false;
	private int go_timer = 0;
	public bool back;

	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate () {
		if (go) {
			go_timer++;
		}
		if (go_timer >= 65) {
			SceneManager.LoadScene(lvll);
		}
	}

	public void staaart () {
		if (!back) {
			PlayerPrefs.SetString("hero", hero);
		}
		GameObject.Find("vorota1").GetComponent<Animator>().Play("close_voro");
		go = true;
	}
}
