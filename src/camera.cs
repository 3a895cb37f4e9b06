/*
 * Positions the camera each physics step according to mode flags: normal follow of the "cam"
 * point, or "cam4" during podkat; train mode, which tracks the target's x at poezd_pos's height;
 * boss modes gliding to fixed points at depth -27; and a constant scroll when last is set. While
 * check_door is set, a door pan takes over and returns to the target before the modes resume.
 * Start needs "player(Clone)", "cam" and "cam4" to exist.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class camera : MonoBehaviour {
	public bool lvl6;
	public GameObject door;
	public bool check_door;
	private int timer_door = 0;
	public bool last;
	public float min_y = 1.6f;
	public Transform target;
	bool move = true;
	public GameObject target_go;
	public GameObject target_go1;
	public Transform second;
	public Transform boss_point;
	public float speed = 10;
	public float x;
	public float y;
	public GameObject poezd_pos;
	public bool poezd;
	public bool boss;
	public AudioSource AS;
	private bool play = false;
	private bool go = false;
	public bool boss2;
	public bool boss3;
	public bool boss4;
	public Transform boss_pos2;
	private GameObject prised_pos;
	private bool prised = false;
	private int cd_prised_timer = 0;
	private bool cd_prised = false;
	private GameObject player_;
	private player pl;
	// Use this for initialization
	void Start () {
		player_ = GameObject.Find("player(Clone)");
		pl = player_.GetComponent<player>();
		prised_pos = GameObject.Find("prised_pos");
		target_go = GameObject.Find("cam");
		target_go1 = GameObject.Find("cam4");
		target = target_go.GetComponent<Transform>();
		transform.position = new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z);
	}
	void Update() {
		// On level 6 the camera is also pinned every frame to boss_point at depth -27.
		if (lvl6) {
			transform.position = new Vector3(boss_point.transform.position.x, boss_point.transform.position.y, -27f);
		}
	}
	void FixedUpdate () {
		if (!check_door) {
			if (!boss && !last && !boss2 && !boss3 && !lvl6) {
				if (transform.position.y >= min_y) {
					
					// While the player sits outside train mode, neither branch runs and the camera
					// holds still.
					if (!poezd && !pl.sit_) {
						if (!pl.podkat) {
							// Inside FixedUpdate, Time.deltaTime is the fixed step, so with 0.02
							// and speed 10 the camera closes 20% of the gap each step.
							transform.position = Vector3.Lerp(transform.position, target.transform.position, Time.deltaTime * speed);
						} else {
							transform.position = Vector3.Lerp(transform.position, target_go1.transform.position, Time.deltaTime * speed);
						}

						
					} else if(poezd) {
						// poezd_pos takes the target's x but keeps its own y and z, so height
						// stays fixed on the train.
						poezd_pos.transform.position = new Vector3(target.transform.position.x, poezd_pos.transform.position.y, poezd_pos.transform.position.z);
						transform.position = Vector3.Lerp(transform.position, poezd_pos.transform.position, Time.deltaTime * speed);
					}
				}
				if (transform.position.y <= min_y) {
					
					// Snaps the height to min_y, so the follow mode does not drop below that
					// floor.
					transform.localPosition = new Vector3(transform.position.x, min_y, transform.position.z);
				}
				if (!poezd) {
					if(cd_prised) {
					cd_prised_timer++;
					}
					if(cd_prised_timer >= 20) {
						cd_prised_timer = 0;
						cd_prised = false;
					}
				}
				
			} else if(boss || boss4) {
				// MoveTowards moves 8 units per second; assigning the Vector2 result sets z to 0,
				// so the next line restores depth -27.
				transform.position = Vector2.MoveTowards(transform.position, boss_point.transform.position, Time.deltaTime * 8);
				transform.position = new Vector3(transform.position.x, transform.position.y, -27f);
			} else if(lvl6) {
				transform.position = new Vector3(boss_point.transform.position.x, boss_point.transform.position.y, -27f);
			} else if(boss2) {
				transform.position = Vector2.MoveTowards(transform.position, boss_pos2.transform.position, Time.deltaTime * 8);
				transform.position = new Vector3(transform.position.x, transform.position.y, -27f);
			} else if(boss3) {
				transform.position = Vector2.MoveTowards(transform.position, boss_point.transform.position, Time.deltaTime * 8);
				transform.position = new Vector3(transform.position.x, transform.position.y, -27f);
			} else if(last) {
				
				if (Time.timeScale != 0) {
					// The last level scrolls 0.05 units right per physics step while the game is
					// not paused.
					transform.position = new Vector3(transform.position.x + 0.05f, transform.position.y, transform.position.z);
				}
			}
		}
		// Door pan: the camera moves to the door, holds for 80 fixed steps within ±0.5 on x, then
		// returns to the target. The camera keeps its own depth on the way to the door.
		if (check_door && timer_door < 80) {
			// The pan uses a faster blend factor than normal following (speed + 2.5).
			transform.position = Vector3.Lerp(transform.position, new Vector3(door.transform.position.x, door.transform.position.y, transform.position.z), Time.deltaTime * (speed + 2.5f));
			go = true;
		}
		if (go) {
			// The hold timer counts only steps in which the camera is within 0.5 of the door on x.
			if (transform.position.x >= door.transform.position.x - 0.5f && transform.position.x <= door.transform.position.x + 0.5f && check_door) {
				timer_door++;
			}
		}
		if (timer_door >= 80) {
			transform.position = Vector3.Lerp(transform.position, target.transform.position, Time.deltaTime * (speed + 2.5f));
			// Returning ends once within 0.5 of the target on both x and y; the camera then snaps
			// exactly, and clearing check_door hands control back to the modes above.
			if (transform.position.x > target.transform.position.x - 0.5f && transform.position.x < target.transform.position.x + 0.5f 
			    && transform.position.y > target.transform.position.y - 0.5f && transform.position.y < target.transform.position.y + 0.5f) {
				check_door = false;
				timer_door = 0;
				transform.position = target.transform.position;
			}
			go = false;
		}

	}

}
