/*
 * Plays a comic cutscene. Start picks a chapter by matching PlayerPrefs "last_lvl" against levels,
 * or uses the opening when start is set, and destroys the object when nothing matches. Each
 * physics step fades the panel and text in to 0.8 alpha and types the localized line one character
 * at a time. press begins the fade-out, after which the next panel follows until the chapter's
 * max_cadr. The ending fades the overlay and the "jail" music, restarts the "Main Camera" audio,
 * plays titri and destroys the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class comiks_scr : MonoBehaviour {

	private langSystem lng = new langSystem();
	public Animator titri;
	public bool second_gl;
	public bool thr_gl;
	public bool last_gl;
	/// <summary>
	/// levels holds the last_lvl values that select chapters; max_cadr holds the final panel index
	/// for the opening and the three chapters.
	/// </summary>
	public int[] levels = new int[4];
	public int[] max_cadr = new int[4];
	/// <summary>
	/// spr is indexed by number_pic across all chapters, while str is indexed by number, the line
	/// within the chapter.
	/// </summary>
	public Sprite[] spr = new Sprite[10]; 
	public string[] str = new string[10];
	public bool start = false;
	private bool first = true;
	private bool agree = true;
	private bool agree_for_created = false;
	public Image img;
	public Text tht;
	Image cl;
	public int number = 0;
	public int number_pic = 0;
	private int first_timer = 0;
	private bool fir;
	private bool second;
	private int i;
	private bool cd_tht = false;
	private int cd_tht_timer = 0;
	private bool ok = false;
	AudioSource AS;
	public AudioClip pressAS;
	void Start () {
		AS = GetComponent<AudioSource>();
		lng.LangLoad();
        cl = GetComponent<Image>();

		// The loop runs one past the end: reaching index levels.Length means no match, so the
		// music is switched and the object destroyed at frame end.
		for(int a = 0; a <= levels.Length; a++) {
			if (a != levels.Length) {
				if(PlayerPrefs.GetInt("last_lvl") == levels[a] || start) {
					agree_for_created = true;
					break;
				} 
			} else {
				GameObject.Find("Main Camera").GetComponent<AudioSource>().Play();
				GameObject.Find("jail").GetComponent<AudioSource>().Stop();
				Destroy(gameObject);
			}
		}
		// Chapter start panels: levels[0] starts at panel 4, levels[1] at 6 and levels[2] at 8,
		// and each chapter also stores gallery_num 1 to 3; the opening starts at 0.
		if (PlayerPrefs.GetInt("last_lvl") == levels[0] && !start) {
			second_gl = true;
			number_pic = 4;
			PlayerPrefs.SetInt("gallery_num", 1);
		} 
		if(PlayerPrefs.GetInt("last_lvl") == levels[1] && !start) {
			thr_gl = true;
			number_pic = 6;
			PlayerPrefs.SetInt("gallery_num", 2);
		}
		if(PlayerPrefs.GetInt("last_lvl") == levels[2] && !start) {
			last_gl = true;
			number_pic = 8;
			PlayerPrefs.SetInt("gallery_num", 3);
		}
		img.sprite = spr[number_pic];
	}

	void FixedUpdate () {
		if(agree) {
			if(first) {
				if (img.color.a < 0.8f) {
					// Rising 0.01 per step, alpha goes from 0 to 0.8 in 80 steps.
					img.color = new Color(img.color.r, img.color.g, img.color.b, img.color.a + 0.01f);
					tht.color = new Color(tht.color.r, tht.color.g, tht.color.b, tht.color.a + 0.01f);
				}
			}
			if(img.color.a >= 0.8f && first) {
				first_timer++;
				if(start) {
					// The line is re-read from the language data every step, indexed by number,
					// the line within the chapter, not by number_pic.
					str[number] = lng.lng.catscene1[number];
				}
				
				if(second_gl && !start) {
					str[number] = lng.lng.catscene2[number];
				}
				if(thr_gl && !start) {
					str[number] = lng.lng.catscene3[number];
				}
				if(last_gl && !start) {
					str[number] = lng.lng.catscene4[number];
				}
				// i is the next character to type; it goes back to 0 when the panel changes.
				if (i < str[number].Length) {
					if (!cd_tht) {
						tht.text += str[number][i];
						i++;
						cd_tht = true;
						AS.PlayOneShot(pressAS);
					}
				}
				if (cd_tht) {
					cd_tht_timer++;
				}
				// One character every 4 fixed steps (timer counts 1..4 then resets), with a
				// key-click sound each.
				if(cd_tht_timer > 3) {
					cd_tht = false;
					cd_tht_timer = 0;
				}
			}

			if(second) {
				img.color = new Color(img.color.r, img.color.g, img.color.b, img.color.a - 0.01f);
				tht.color = new Color(tht.color.r, tht.color.g, tht.color.b, tht.color.a - 0.01f);
			}

			// Once faded out, the text is cleared and the chapter advances a panel and a line
			// while number_pic is below its max_cadr; otherwise agree is cleared, which starts the
			// ending.
			if(img.color.a <= 0.05 && second) {
				tht.text = "";
				i = 0;
				if(start) {
					if(number_pic < max_cadr[0]) {
						number++;
						number_pic++;
						img.sprite = spr[number_pic];
						second = false;
						first = true;
					} else {
						agree = false;
					}
				}
				if(second_gl) {
					if(number_pic < max_cadr[1]) {
						number++;
						number_pic++;
						img.sprite = spr[number_pic];
						second = false;
						first = true;
					} else {
						agree = false;
					}
				}
				if(thr_gl) {
					if(number_pic < max_cadr[2]) {
						number++;
						number_pic++;
						img.sprite = spr[number_pic];
						second = false;
						first = true;
					} else {
						agree = false;
					}
				}
				if(last_gl) {
					if(number_pic < max_cadr[3]) {
						number++;
						number_pic++;
						img.sprite = spr[number_pic];
						second = false;
						first = true;
					} else {
						agree = false;
					}
				}
			}
		}
	
		if (!agree) {
			
			cl.color = new Color(cl.color.r, cl.color.g, cl.color.b, cl.color.a - 0.01f);	
			img.color = new Color(img.color.r, img.color.g, img.color.b, img.color.a - 0.01f);
			tht.color = new Color(tht.color.r, tht.color.g, tht.color.b, tht.color.a - 0.01f);
			// The jail music volume drops 0.0004 per step during the ending fade.
			GameObject.Find("jail").GetComponent<AudioSource>().volume -= 0.0004f;
		}
		// When the overlay is nearly transparent, "jail" is disabled, the main music starts, and
		// the credits animator plays if set.
		if (cl.color.a <= 0.05f) {
			GameObject.Find("jail").active = false;
			GameObject.Find("Main Camera").GetComponent<AudioSource>().Play();
			if(titri!=null){
				titri.Play("go");
			}
			Destroy(gameObject);
		}
	}
	/// <summary>
	/// Ends typing immediately, even mid-line, and starts the fade-out.
	/// </summary>
	public void press () {
		first = false;
		second = true;
		fir = false;
		first_timer = 0;
	}
	
}
