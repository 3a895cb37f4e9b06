/*
 * Moves a projectile each physics step along its own x axis, or its y axis when v is set, and
 * layers optional behaviours chosen by flags: a player rocket that turns toward enemy, an enemy
 * rocket that turns toward the player's height, and a spinning fontan shot detached from its
 * parent enemy. Collisions, timers and clearing life end it through Destroy, and OnDestroy then
 * spawns follow-up objects and decrements the parent enemy's pushka_shot. Start needs an object
 * named "player(Clone)", and a fontan shot needs a parent carrying enemy.
 */
using UnityEngine;

public class bullet : MonoBehaviour {

	public bool boss4;
	public bool boss3;
	public bool sledAgree;
	public GameObject sled;
	public bool v;
	public bool sniperShot;
	public float speed;
	public bool boss;
	public bool player_rocket;
	public GameObject enemy;
	public bool enemy_bool;
	public bool rocket;
	public bool rocket_agree;
	public bool fontan;
	public bool boom;
	public GameObject missle;
	public Transform position;
	public GameObject pl;
	public Transform play;

	Vector3 target;
	private float a;
	public bool down_move;
	public bool r2;
	public int Damage = 1;
	public bool damaged = false;
	/// <summary>
	/// Setting this to false destroys the object on the next Update, after the explosion check
	/// there.
	/// </summary>
	public bool life = true;
	private GameObject fontanParent;
	public GameObject childFontan;
	public float speedR;
	/// <summary>
	/// Accumulated spin angle in degrees for the fontan child.
	/// </summary>
	private float fixedSpeed;
	
	
	private bool ushol = false;
	// Use this for initialization
	void Start () {
		// Ordinary bullets live 3 seconds; fontan shots take their lifetime from the parent,
		// rockets with boom live 4 seconds, and other rockets end only through collisions or life.
		if (!rocket && !fontan) {
			Destroy(gameObject, 3);
		}
		if (fontan) {
			// Turns the configured rate into a random signed rate, so 5 yields a spin between -5
			// and 5 degrees per physics step.
			speedR = Random.Range(-speedR, speedR);
			// The parent is kept, and its fontan_distance read, before detaching, because
			// OnDestroy still plays the parent's "Fontan" animation.
			fontanParent = transform.parent.gameObject;
			Destroy(gameObject, transform.parent.GetComponent<enemy>().fontan_distance);
			transform.parent = null;
		}
		if (rocket && boom) {
			Destroy(gameObject, 4f);
		}
		pl = GameObject.Find("player(Clone)");
		play = pl.GetComponent<Transform>();
	}
	
	void FixedUpdate () {

		// Translate works in local space, so the rotation set in Update steers the motion; speed
		// is distance per physics step.
		if (!v) {
			transform.Translate (speed, 0, 0);
		} else {
			transform.Translate (0, speed, 0);
		}
		if (fontan) {
			fixedSpeed += speedR;
			childFontan.transform.rotation = Quaternion.Euler(0, 0, fixedSpeed);
			
		}
		
	}
	void Update(){
		if (player_rocket &&  rocket_agree && life) {
			
			// Atan2 gives the heading toward enemy: a direction of (0, 1) becomes 90 degrees,
			// pointing the local x axis at it.
			Vector3 diff = enemy.transform.position - transform.position;
			diff.Normalize();
			float rot_z = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
			transform.rotation = Quaternion.Euler(0f, 0f, rot_z);
		}

		if(rocket && enemy_bool) {
			play.transform.position = pl.transform.position;
			if(play.transform.position.y != transform.position.y){
				// Turns 3 degrees per frame toward a point 0.7 above the player; with the player
				// at y 1 and the rocket at y 1.5, 1.7 is above, so the rocket turns +3.
				if(play.transform.position.y + 0.7f > transform.position.y) {
					transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z + 3);
				} 
				if(play.transform.position.y + 0.7f < transform.position.y) {
					transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z - 3);
				}	
			}
		}
		// Rockets are killed by clearing life, which lets the explosion spawn here before
		// destruction; an enemy rocket's comes from OnDestroy.
		if (life==false) {
			if (boom && (player_rocket || !rocket)) {
				Instantiate(missle, position.position, transform.rotation);
			}
			Destroy(gameObject);
		}
	}
	void OnTriggerEnter2D(Collider2D other) {
		// A player's plain bullet ends on any solid collider not tagged Player or jump, and on
		// enemy or destroy_bull tags even through triggers.
		if (!enemy_bool && !player_rocket) {
			if(!other.isTrigger && !rocket && other.gameObject.tag != "Player" && other.gameObject.tag != "jump"){
				if (boom) {
					Instantiate(missle, position.position, transform.rotation);
				}
				Destroy(gameObject);
			}
			if (other.gameObject.tag == "enemy") {
				Destroy(gameObject);
			}
			if (other.gameObject.tag == "destroy_bull") {
				Destroy(gameObject);
			}
			// Destroy takes effect at frame end, so a sniper shot still removes 4 hp from the
			// enemy or fly_bot it hit.
			if (sniperShot) {
				if(other.gameObject.GetComponent<enemy>()) {
					other.GetComponent<enemy>().hp -= 4;
				}
				if(other.gameObject.GetComponent<fly_bot>()) {
					other.GetComponent<fly_bot>().hp -= 4;
				}
			}
		}
		if (enemy_bool) {
			// && binds tighter than ||, so this is either a non-rocket, non-boss3 shot hitting the
			// Player, or a non-rocket shot without boss or boss4 hitting any solid collider not
			// tagged enemy1.
			if ( other.gameObject.tag == "Player" &&  other.gameObject.tag != "enemy" && 	!rocket && !boss3 ||
			     !other.isTrigger && other.gameObject.tag != "enemy1" && !rocket && !boss && !boss4) {
				
				if (boom) {
					Instantiate(missle, position.position, transform.rotation);
				}
				Destroy(gameObject);
			}
			if (rocket && other.gameObject.tag == "Player") {
				if (other.gameObject.GetComponent<player>()) {
					// An enemy rocket costs the player one hp and is removed on contact.
					other.GetComponent<player>().hp--;
					Destroy(gameObject);
				}
			}

		}
		// Any rocket touching a "bullet"-tagged collider is destroyed, so enemy rockets explode
		// through OnDestroy.
		if (other.gameObject.tag == "bullet" && rocket) {
			Destroy(gameObject);
		}
	}
	void OnDestroy() {
		// Enemy rockets explode on every kind of removal; unless r2, the parent's enemy component
		// has its pushka_shot count lowered, so the rocket must still be parented.
		if (rocket && !player_rocket) {
			if (!r2) {
				transform.parent.GetComponent<enemy>().pushka_shot--;
			}
			Instantiate(missle, position.position, transform.rotation);
		}
		// Player rockets and sledAgree shots leave a sled object at the position point unless
		// ushol is set.
		if (player_rocket || sledAgree) {
			if (!ushol) {
				Instantiate(sled, position.position, Quaternion.identity);
			}
		}
		if (fontan) {
			Instantiate(missle, transform.position, Quaternion.identity);
			fontanParent.GetComponent<Animator>().Play("Fontan");
		}
	}
	void OnBecameInvisible() {
		// Only objects tagged "bullet" are removed when no camera renders them any more.
		if (gameObject.tag == "bullet") {
			Destroy(gameObject);
		}
	}
}
