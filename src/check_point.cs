/*
 * Stores checkpoint progress in PlayerPrefs: "check" plus numper_point_str marks this point as
 * reached, and "checkk" holds the highest number_of_point reached. Touching the point writes both;
 * each Update reads them back and, if this point qualifies and no teleport has happened, moves the
 * player and camera here. The vorota need flag, delete and quitting erase both keys.
 */
using UnityEngine;

public class check_point : MonoBehaviour {
	public GameObject vor;
	public Sprite active1;
	public Sprite unActive;
    public SpriteRenderer spriteRenderer;
	private Transform pl_pos;
	public Transform second;
	private GameObject pl_go;
	public bool teleported;
	private int check = 0;
	public int number_of_point;
	public string numper_point_str;
	private int number = 0;
	public bool huy;
	public AudioSource AS;
	private bool active = false;
	private int lvl;
	public GameObject checkImage;
	public Animator checkImg;
	public GameObject camera;
	// Use this for initialization
	void Start () {
		camera = GameObject.Find("camera");
		checkImage = GameObject.Find("checkImage");
		checkImg = checkImage.GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = unActive;
		vor = GameObject.Find("Vorota");
		AS = GetComponent<AudioSource>();
		lvl = Application.loadedLevel;
	}

	void Update() {
		pl_go = GameObject.Find("player(Clone)");
		pl_pos = pl_go.GetComponent<Transform>();
		// GetInt returns 0 for a missing key, so an unreached point reads 0.
		check = PlayerPrefs.GetInt("check" + numper_point_str);
		number = PlayerPrefs.GetInt("checkk");
		// While the gate's need flag is set, the keys are erased every frame, which blocks
		// respawning.
		if (vor.GetComponent<vorota>().need) {
			PlayerPrefs.DeleteKey("check" + numper_point_str);
			PlayerPrefs.DeleteKey("checkk");
		}
		if (check == 1) {
			spriteRenderer.sprite = active1;
			// Only a point at least as high as the stored number respawns the player: with checkk
			// 3, point 3 qualifies and point 2 does not.
			if (!teleported && number <= number_of_point) {
				if(!vor.GetComponent<vorota>().need) {
					if (!huy) {
						// Done once: moves second to 10 units left of this checkpoint.
						second.transform.localPosition = new Vector2(transform.position.x - 10, second.transform.localPosition.y);
						huy = true;
					}
					// Camera and player both start 0.5 above the checkpoint; the camera keeps its depth.
					camera.transform.position = new Vector3(transform.position.x, transform.position.y + 0.5f, camera.transform.position.z);
					pl_pos.transform.position = new Vector2(transform.position.x, transform.position.y + 0.5f);
					teleported = true;
				}
			}
		}
	}
	void OnTriggerEnter2D(Collider2D collision) {
		if (collision.tag == "Player") {
			// Marking teleported on touch keeps the Update branch from pulling the player back
			// here.
			teleported = true;
			PlayerPrefs.SetInt("check" + numper_point_str, 1);
			if (PlayerPrefs.HasKey("checkk")) {
				number = PlayerPrefs.GetInt("checkk");
			}
			// checkk only rises: reaching point 2 after point 3 leaves 3.
			if (number <= number_of_point) PlayerPrefs.SetInt("checkk", number_of_point);
			number = PlayerPrefs.GetInt("checkk");
			// The open animation and sound play once per point, and only if it is now the highest.
			if (!active && number <= number_of_point) {
				checkImg.Play("goOpen");
				AS.Play();
				active = true;
			}
		}
	}
	
	public void delete() {
		PlayerPrefs.DeleteKey("check" + numper_point_str);
		PlayerPrefs.DeleteKey("checkk");
	}
	public void OnApplicationQuit() {
		PlayerPrefs.DeleteKey("check" + numper_point_str);
		PlayerPrefs.DeleteKey("checkk");
	}
}
