/*
 * Shows a hero-specific video with a matching voice clip, then restores the camera's music and
 * player control. Start mutes the camera AudioSource and picks the clip from the PlayerPrefs hero
 * value, "1" to "3". Update waits 15 frames and then 100 more before starting the video and the
 * dead animations. It then calls endVP, which resets the audio, clears the player's dialog flag
 * and destroys this object.
 */
using UnityEngine;
using UnityEngine.Video;
public class videoController : MonoBehaviour
{
    public Animator second;
    public player pl;
    public AudioSource asCam;
    AudioSource AS;
    float camVol;
    public GameObject videoGO;
    Animator videoAnim;
    VideoPlayer videoVP;

    public VideoClip catVC;
    public VideoClip devkaVC;
    public VideoClip robotVC;

    /// <summary>
    /// Any value other than "1" to "3" keeps the inspector clip and plays no voice.
    /// </summary>
    string hero_number;

    int timer;
    bool timerBool;

    [Header("звуки")]
    public AudioClip catAS;
    public AudioClip robotAS;
    public AudioClip devkaAS;
    bool volMinus;
    bool played;
    bool wait;
    int waitTimer;

    void Start()
    {
        camVol = asCam.volume;
        asCam.volume = 0;
        AS = GetComponent<AudioSource>();
        videoAnim = videoGO.GetComponent<Animator>();
        videoVP = videoGO.GetComponent<VideoPlayer>();

        hero_number = PlayerPrefs.GetString("hero");
        if (hero_number == "1")
        {
            videoVP.clip = catVC;
        }
        if (hero_number == "2")
        {
            videoVP.clip = robotVC;
        }
        if (hero_number == "3")
        {
            videoVP.clip = devkaVC;
        }
    }

    void Update()
    {
        
        // Both delays count frames, not seconds: at 60 fps the 15-frame and 100-frame waits last
        // about 0.25 s and 1.7 s.
        if (timerBool == true)
        {
            if (videoVP.isPlaying == false && wait == true)
            {
                if (played == false)
                {
                    second.Play("go");
                    played = true;
                }
                videoAnim.Play("dead");
                videoVP.Play();
                endVP();
            }
            // The voice starts only while the video plays, this AudioSource is silent and
            // volMinus_ has not been called.
            if(videoVP.isPlaying == true && AS.isPlaying == false && volMinus == false)
            {
                if (hero_number == "1")
                {
                    AS.PlayOneShot(catAS);
                }
                if (hero_number == "2")
                {
                    AS.PlayOneShot(robotAS);
                }
                if (hero_number == "3")
                {
                    AS.PlayOneShot(devkaAS);
                }
            }
            if(wait == false)
            {
                waitTimer++;
            }
            if(waitTimer >= 100)
            {
                wait = true;
                waitTimer = 0;
            }
        }
        else
        {
            timer++;
        }
        
        
        if (timer >= 15)
        {
            timerBool = true;
        }
    }
    void volMinus_()
    {
        volMinus = true;
    }
    void endVP()
    {
        asCam.Stop();
        // The camera music comes back at a fixed 0.025 volume, not the value saved in camVol.
        asCam.volume = 0.025f;
        asCam.Play();
        AS.Stop();
        pl.dialog = false;
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Repeats the restore so music and player control come back however this object is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        pl.dialog = false;
        asCam.Stop();
        asCam.volume = 0.025f;
        asCam.Play();
    }
}
