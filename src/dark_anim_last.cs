using UnityEngine;

public class dark_anim_last : MonoBehaviour {
	public boss_final boss;
	public Transform arena;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Moves player and camera to the arena; the name suggests it is called from an animation
	/// event.
	/// </summary>
	void boss_ok () {
		boss.ok = false;
		GameObject.Find("player(Clone)").transform.position = new Vector2(arena.transform.position.x, arena.transform.position.y);
		GameObject.Find("camera").transform.position = new Vector2(arena.transform.position.x, arena.transform.position.y);
	}
}
