/*
 * An enemy that plays "attack" when the player enters its trigger. deadZoneActive and
 * deadZoneUnactive switch the deadlyZone tag between "dead" and "Untagged", so the hazard is
 * tagged only between those calls. When hp reaches 0, Update plays "dead" once and retags the
 * enemy.
 */
using UnityEngine;

public class deadlyEnemy : MonoBehaviour {
	public int hp = 1;
	public GameObject deadlyZone;
	Animator anim;
	private bool life = true;
	AudioSource AS;
	public AudioClip vzriv;
	public AudioClip udar;
	// Use this for initialization
	void Start () {
		AS = GetComponent<AudioSource>();
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		if(hp <= 0 && life) {
			anim.Play("dead");
			gameObject.tag = "deadlyEnemy";
			life = false;
		}
	}
	void OnTriggerEnter2D(Collider2D collision) {
		if (collision.gameObject.tag == "Player" && life) {
			
			anim.Play("attack");
		}
	}

	public void deadZoneActive() {
		deadlyZone.gameObject.tag = "dead";
		if(udar != null) {
			AS.PlayOneShot(udar);
		}
	}

	public void deadZoneUnactive() {
		deadlyZone.gameObject.tag = "Untagged";
	}

	public void idle() {
		anim.Play("idle");
	}
}
