/*
 * Aims and fires the player's weapon, throws grenades and tilts the head toward the aim.
 * FixedUpdate handles aiming, shooting, cooldown counting and the heat gauge. Update reads
 * gun-switch input, takes index_gun from inv, hides or shows the head and eases its tilt. The ammo
 * slider acts as the heat gauge: each shot raises its value, shooting stops once it reaches
 * max_ammo, and after an idle pause it drains back down. The flags fire, reg4, tiimer, timer and
 * reegen_ammo are shared by both loops and decide when draining starts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class gun : MonoBehaviour
{
    // Объявление переменных
    public GameObject head;
    SpriteRenderer headSpr;
    /// <summary>
    /// Cleared while the player moves on a rope (pl.kanat and pl.move), which blocks new shots. It
    /// is recomputed after the shot check, so a change takes effect on the next physics step.
    /// </summary>
    bool confrim_shot = true;
    /// <summary>
    /// Muzzle effects by weapon: 0 for the default, rocket and index 7 weapons, 1 for mass, 2 for
    /// double and 3 for sniper. They are spawned only while pl.on_ert is set.
    /// </summary>
    public GameObject[] sled = new GameObject[4];
    private bool cd_granade = false;
    public int max_ammo;
    public GameObject cam;
    /// <summary>
    /// Physics steps between shots, with index 7 using three fewer; at 40, a held trigger fires
    /// once every 40 steps.
    /// </summary>
    public int end_cooldown = 40;
    /// <summary>
    /// Rocket and sniper wait until cooldownr reaches this value plus 10, so 50 steps with the
    /// default.
    /// </summary>
    public int end_cooldownr = 40;
    public Rigidbody2D granad;
    /// <summary>
    /// Grenades left; each throw uses one, and none is thrown at zero.
    /// </summary>
    public int granade = 0;

   

    //флаги

  
    public bool defolt;
    public bool mass;
    
    
   

    public player pl;
    public Transform flime_pos;

//пули
    public Rigidbody2D missle_default;
    public Rigidbody2D missle_mass;
    public Rigidbody2D missle_double;
    public Rigidbody2D flime;
    public Rigidbody2D rocket;
    public Rigidbody2D sniper;
    GameObject flime_go;
    
   //позиция вылета пуль
    public Transform position;
    public Transform position2;
   
    public Transform pushka;

    // слайдер
    public Slider ammo_slider;
    GameObject slider_go;

    // кд
    float cooldown = 0f;
    float cooldownr = 0f;
    bool cd = false;
    bool cdr = false;
    SpriteRenderer spriteRenderer;
    
    public AudioClip[] shot = new AudioClip[6];
    public AudioSource AS;

    // доп флаги
    public bool fire = false;
    /// <summary>
    /// While timer is set, the slider drains by 0.15 each physics step; tiimer counts reegen_ammo
    /// up to 45 idle steps before timer starts.
    /// </summary>
    public bool timer = false;
    public int regen_ammo = 0;
    public bool tiimer = false;
    public int reegen_ammo = 0;

    // Курсор
    Vector3 mousePosition;




 public int number_gun = 0;
 public int[] inv = new int[7];

    /// <summary>
    /// Weapon id, taken from inv[number_gun] every frame. The shooting code handles ids 0, 2, 3, 4,
    /// 5 and 7, and other ids fire nothing.
    /// </summary>
    public int index_gun;  // индекс оружия
    public int collwo_gun;  // кол-во оружия
    /// <summary>
    /// Set when the slider is full and cleared once it is 1.5 or more below max_ammo. While it is
    /// set, holding fire neither marks a shot as heating nor resets the drain counters, so a full
    /// gauge keeps cooling under a held trigger. Example: with max_ammo 10 the value must fall to
    /// 8.5, which takes ten drain steps.
    /// </summary>
    bool reg4 = false;

 /// <summary>
 /// Latch so that one push of a switch input moves number_gun by one; it is released when Fire3
 /// returns to 0 or button 5 is let go.
 /// </summary>
 bool selected = false;

    /// <summary>
    /// Gamepad aim angle in degrees, kept from the last stick reading while joyX stays within
    /// ±0.01.
    /// </summary>
    float rot;

    bool ogon;


    /// <summary>
    /// Head tilt in degrees, moved 2 per frame and held between -18 and 24.
    /// </summary>
    float rotHead;
    float rotation_z;
    GameObject imgGO;
    gun_select img;
    public bool headRight;
    float rotY=0;

   GameObject steamWork;
    // Камепад
    float rotJoy;



    /// <summary>
    /// Key names passed to Input.GetKey, filled in by setUprav.
    /// </summary>
    string fire1;
    string fire2;
    string fire3;
    bool granade_press;

    // Start is called before the first frame update
    void Start()
    {
        // Looked up by name; the grenade counter is bumped only when this object exists.
        steamWork = GameObject.Find("SteamWork");
        AS = GetComponent<AudioSource>(); // получаем звук

        slider_go = GameObject.Find("Slider1");
        ammo_slider = slider_go.GetComponent<Slider>();
        //вызываем слайдер
        cam = GameObject.Find("Main Camera"); // 1 вызываем камеру
        // PlayerPrefs.GetInt returns 0 when player_ammo was never saved, which leaves the base
        // value.
        max_ammo += PlayerPrefs.GetInt("player_ammo");  // 2 прибовлям к макс патронам игрока

        ammo_slider.maxValue = max_ammo;   // 3 что бы слайдер работал правильно
        // The gauge starts empty, so the gun begins fully cooled.
        ammo_slider.value = 0;

        headSpr = head.GetComponent<SpriteRenderer>();

        imgGO = GameObject.Find("gun_s");
        img = imgGO.GetComponent<gun_select>();
        // Must run before the first FixedUpdate, because fire1 and fire2 are read there as key
        // names.
        setUprav();
    }
    private void FixedUpdate()
    {
        print(Input.GetAxis("Fire1"));
        // A positive y scale means flip has not mirrored the gun, so the head faces right. The two
        // checks below reset the head's y rotation to 0 or 180 when it no longer matches.
        if (transform.localScale.y > 0) { headRight = true;rotY = 0; }
        else { rotY = 180; headRight = false; }

        if (headRight && head.transform.rotation.eulerAngles.y > 100)
        {
            head.transform.rotation = Quaternion.Euler(0, 0, rotHead);
        }

        if (!headRight && head.transform.rotation.eulerAngles.y < 100)
        {
            head.transform.rotation = Quaternion.Euler(0, 180, rotHead);
        }
        // With no gamepad listed the gun aims at the mouse.
        if (Input.GetJoystickNames().Length == 0)
        {
            // Angle from the gun to the cursor in world space; for example, a cursor straight
            // above gives 90 degrees.
            mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector3 roto = mousePosition - transform.position;
            roto.Normalize();
            rotation_z = Mathf.Atan2(roto.y, roto.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(0f, 0f, rotation_z);
        }
        else
        {
            // Stick aim: right of centre gives rot = -900 * joyY, and left gives 180 + 900 * joyY,
            // so joyY 0.1 turns the gun to -90 or 270.
            if (Input.GetAxis("joyX") > 0.01f)
            {
                rot = -900 * Input.GetAxis("joyY");
            }
            if (Input.GetAxis("joyX") < -0.01f)
            {
                rot = 180 + (900 * Input.GetAxis("joyY"));
            }

            // rotation_z still follows the mouse here, and the head tilt in Update compares
            // against it.
            mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector3 roto = mousePosition - transform.position;
            roto.Normalize();
            rotation_z = Mathf.Atan2(roto.y, roto.x) * Mathf.Rad2Deg;


            transform.rotation = Quaternion.Euler(0f, 0f, rot);
        }

        // With no gamepad the remapped key is checked; with one, only a full Fire1 axis of 1
        // counts.
        if (Input.GetKey(fire1) && Input.GetJoystickNames().Length == 0 || Input.GetAxis("Fire1") == 1 && Input.GetJoystickNames().Length != 0)
        {
            if (cd == false && confrim_shot)
            {
                // While reg4 is clear, the shot counts as heating and the drain counters restart.
                if (reg4 == false)
                {
                    fire = true;
                }
                if (reg4 == false)
                {
                    tiimer = false;
                    reegen_ammo = 0;
                }



                // A full gauge blocks every weapon, but cd is still set below, so the cooldown
                // runs anyway.
                if (ammo_slider.value != max_ammo)
                {
                    // The recoil shake hor starts only when none of the other camera shakes is
                    // playing, so a stronger shake is not cut off.
                    if (!cam.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("shake"))
                    {
                        if (!cam.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("mini_shake"))
                        {
                            if (!cam.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("big_shake"))
                            {
                                if (!cam.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("liftShake"))
                                {
                                    cam.GetComponent<Animator>().Play("hor");
                                }
                            }
                        }
                    }
                    if(index_gun == 0)  // выпускаем снаряд и крепим его к позиции входа пуль  *
                    {
                        // When pl.on_ert is set the bullet leaves the muzzle point; otherwise it
                        // spawns at the player's position.
                        if (pl.on_ert == true)
                        {
                            Instantiate(missle_default, position.position, transform.rotation);
                        }
                        else
                        {

                            Instantiate(missle_default, new Vector2(pl.transform.position.x, pl.transform.position.y), transform.rotation);
                        }
                        AS.PlayOneShot(shot[0]); //кидаем звук
                        // Heat is added only when fire is set, which means reg4 was clear at this
                        // shot.
                        if (fire == true)
                            ammo_slider.value += 1;
                        if (pl.on_ert == true)
                        {
                            Instantiate(sled[0], position2.position, transform.rotation, pushka);

                        }
                    }
                    if (index_gun == 2)
                    {
                        if (pl.on_ert == true)
                        {
                            Instantiate(missle_mass, position.position, transform.rotation);
                        }
                        else
                        {

                            Instantiate(missle_mass, new Vector2(pl.transform.position.x, pl.transform.position.y), transform.rotation);
                        }
                        AS.PlayOneShot(shot[1]); 
                        if (fire == true)
                            ammo_slider.value += 1;
                        if (pl.on_ert == true)
                        {
                            Instantiate(sled[1], position2.position, transform.rotation, pushka);

                        }
                    }
                    if (index_gun == 3)
                    {
                        if (pl.on_ert == true)
                        {
                            Instantiate(missle_double, position.position, transform.rotation);
                        }
                        else
                        {

                            Instantiate(missle_double, new Vector2(pl.transform.position.x, pl.transform.position.y), transform.rotation);
                        }
                        AS.PlayOneShot(shot[2]);
                        if (fire == true)
                            ammo_slider.value += 1;
                        if (pl.on_ert == true)
                        {
                            Instantiate(sled[2], position2.position, transform.rotation, pushka);

                        }
                    }



                    // Rocket and sniper also wait on cdr and always add 4 heat, whether or not
                    // fire is set.
                    if (index_gun == 4 && cdr == false)
                    {
                        if (pl.on_ert == true)
                        {
                            Instantiate(rocket, position.position, transform.rotation);
                        }
                        else
                        {

                            Instantiate(rocket, new Vector2(pl.transform.position.x, pl.transform.position.y), transform.rotation);
                        }
                        if (pl.on_ert == true)
                        {
                            Instantiate(sled[0], position2.position, transform.rotation, pushka);

                        }
                        AS.PlayOneShot(shot[3]);
                        ammo_slider.value += 4;
                        cdr = true;
                   
                    }
                    if (index_gun == 5 && cdr == false)
                    {
                        if (pl.on_ert == true)
                        {
                            Instantiate(sniper, position.position, transform.rotation);
                        }
                        else
                        {

                            Instantiate(sniper, new Vector2(pl.transform.position.x, pl.transform.position.y), transform.rotation);
                        }
                        if (pl.on_ert == true)
                        {
                            Instantiate(sled[3], position2.position, transform.rotation, pushka);

                        }
                        AS.PlayOneShot(shot[4]);
                        ammo_slider.value += 4;
                        cdr = true;
                    }

                    if (index_gun == 7)   // Гиг
                    {
                        if (pl.on_ert == true)
                        {
                            Instantiate(flime, position.position, transform.rotation);
                        
                        }
                        else
                        {
                           
                            Instantiate(flime, new Vector2(pl.transform.position.x, pl.transform.position.y), transform.rotation);
                        }
                        if (fire == true)
                            ammo_slider.value += 1;
                        // The index 7 sound is not restarted while the source is still playing, so
                        // a held trigger does not stack it.
                        if(AS.isPlaying == false)
                        AS.PlayOneShot(shot[5]);

                        if (pl.on_ert == true)
                        {
                            Instantiate(sled[0], position2.position, transform.rotation, pushka);

                        }
                    }
                }
                cd = true;  // кд говорит нам что мы выпустили пулю и нам надо подождать
            }
        }
        
        if((pl.kanat && pl.move))
        {
            confrim_shot = false;
        }
        else
        { confrim_shot = true; }
        // The keyboard uses the press caught in Update, and a gamepad uses a full Fire2 axis.
        if (granade_press && Input.GetJoystickNames().Length == 0 || Input.GetAxis("Fire2") == 1 && Input.GetJoystickNames().Length != 0 ) //гранатит
        {
            // cd_granade is cleared only while the throw input is released, so each press throws
            // at most one grenade.
            if(granade  > 0)
            {
                if (!cd_granade)
                {
                    Instantiate(granad, transform.position, transform.rotation);
                    cd_granade = true;
                    granade -= 1;
                    // steamWork may be absent from the scene.
                    if(steamWork != null)
                    steamWork.GetComponent<steamAchiv>().granade += 1;

                }
            }
        }
        if (!Input.GetKey(fire2) && Input.GetJoystickNames().Length == 0 || Input.GetAxis("Fire2") == 0 && Input.GetJoystickNames().Length != 0)
        {
            cd_granade = false;
        }
        // Cleared each physics step, so one keydown gives at most one throw attempt.
        granade_press = false;
        if (cd ==true)
        {
            cooldown += 1;
        }
        if (cdr == true)
        {
            cooldownr += 1;
        }
        // Example: cd is set at a shot, cooldown reaches 40 on the 40th step and is reset, so with
        // the default the next shot comes 40 steps later.
        if (cooldown == end_cooldown&&index_gun!=7)
        {
            cd = false;
            cooldown = 0;
        }

        // Index 7 fires faster, resetting at end_cooldown - 3, so 37 steps with the default.
        if (index_gun == 7 && cooldown >= end_cooldown-3)
        {
            cd = false;
            cooldown = 0;
        }

        // cdr is released only while weapon 4 or 5 is selected. cooldownr keeps counting in the
        // meantime, so returning to either weapon after the wait frees it at once.
        if(index_gun == 4 || index_gun == 5)
        {
            if (cooldownr >= end_cooldownr+10)
            {
                cdr = false;
                cooldownr = 0;
            }
        }




            // Drain counting: each step with fire clear adds one to reegen_ammo, and at 45 it
            // starts timer, which removes 0.15 per step. Example: once draining begins, a gauge at
            // 6 reaches 0 after 40 steps.
            if (ammo_slider.value <= max_ammo && fire == false)    // перезадка 
        {
            if (fire == false)
            {

                tiimer = true; // тамер !!!!!!
               
            }
            if (tiimer == true)
            {
                reegen_ammo += 1;
                
            }
            if (reegen_ammo == 45)
            {
           
                tiimer = false;
                timer = true;
                reegen_ammo = 0;
            }
            if (timer == true)
            {
                // Slider clamps its value to its range, so draining stops at the minimum.
                ammo_slider.value -= 0.15f;
            }
            if(ammo_slider.value == max_ammo)
            {
                timer = false;
            }

        }









        if (ammo_slider.value == max_ammo)
        {
            reg4 = true;
        }
        if (max_ammo - ammo_slider.value >= 1.5f)
        {
            reg4 = false;
        }



        
        
    }

    // Update is called once per frame
    void Update()
    {
        // The grenade press is read every frame and kept for the next physics step.
        if (Input.GetKeyDown(fire2)) granade_press = true;
        
        // Shoulder button 4 or a Fire3 axis of -1 selects the previous slot. These two branches
        // keep number_gun within 0..collwo_gun, which must be a valid index into inv.
        if(Input.GetKeyDown(KeyCode.JoystickButton4) || Input.GetAxis("Fire3") == -1)
        {
            if (number_gun > 0  && !selected)
            {
                number_gun -= 1;
                // The icon update is delayed 0.05 s through Invoke, which finds SwithGun by name.
                Invoke("SwithGun", 0.05f);
                selected = true;
            }
        }
        if (Input.GetKeyDown(KeyCode.JoystickButton5) || Input.GetAxis("Fire3") == 1)
        {
            if (number_gun < collwo_gun  && !selected)
            {
                number_gun += 1;
                Invoke("SwithGun", 0.05f);
                selected = true;
            }
        }

      
        if(Input.GetAxis("Fire3")==0||Input.GetKeyUp(KeyCode.JoystickButton5))
        {
            selected = false;
        }

        // Read every frame, so a change to inv or number_gun takes effect at once.
        index_gun = inv[number_gun];   // тригер какая пушка

     // fire is cleared every frame the trigger is held, so it stays set only between a shot and
     // the next Update. Restarting reegen_ammo here is what holds off draining while the trigger
     // is down and reg4 is clear.
     if (Input.GetKey(fire1) && Input.GetJoystickNames().Length == 0 || Input.GetAxis("Fire1") == 1 && Input.GetJoystickNames().Length != 0)
        {
            fire = false;
            
                if (reg4 == false)
                {
                    timer = false;
                    reegen_ammo = 0;
                    tiimer = false;

                }
        }



        // The head shrinks to zero scale while sliding or on a rope.
        if (pl.podkat || pl.kanat)
        {
            head.transform.localScale = new Vector3(transform.localScale.x * 0, transform.localScale.y * 0, transform.localScale.z);
        }
        else
        {
            head.transform.localScale = new Vector3(1, 1, transform.localScale.z);
            

            
        }

        if(!headRight)
        {
            head.transform.rotation = Quaternion.Euler(0, 180, rotHead);

            // The head tilts only when rotation_z differs from rotHead by 2 degrees or more. The
            // direction comes from comparing the z components of the two rotation quaternions, and
            // the limits -16 and 22 checked before each 2-degree step keep rotHead between -18 and
            // 24.
            if(rotation_z - rotHead >= 2 || rotation_z - rotHead <= -2)
            {
                if (head.transform.rotation.z >= transform.rotation.z && rotHead >= -16)
                {
                    rotHead -= 2;
                    head.transform.rotation = Quaternion.Euler(0, 180, rotHead);
                }
                else if (head.transform.rotation.z <= transform.rotation.z && rotHead <= 22)
                {
                    rotHead += 2;
                    head.transform.rotation = Quaternion.Euler(0, 180, rotHead);
                }
            }
        }

       if(headRight)
        
        {
            head.transform.rotation = Quaternion.Euler(0, 0, rotHead);

            // Same stepping as the left-facing case, with the head at y rotation 0.
            if (rotation_z - rotHead >= 2 || rotation_z - rotHead <= -2)
            {
                if (head.transform.rotation.z >= transform.rotation.z && rotHead >= -16)
                {
                    rotHead -= 2;
                    head.transform.rotation = Quaternion.Euler(0, 0, rotHead);
                }
                else if (head.transform.rotation.z <= transform.rotation.z && rotHead <= 22)
                {
                    rotHead += 2;
                    head.transform.rotation = Quaternion.Euler(0, 0, rotHead);
                }
            }
        }


    }








    /// <summary>
    /// Mirrors the gun by negating y scale; FixedUpdate reads the sign of y to decide which way the
    /// head faces.
    /// </summary>
    public void flip()
    {
        
            transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y * -1, transform.localScale.z);
    }

    /// <summary>
    /// Hides the gun and head at zero scale until open or open1 brings them back.
    /// </summary>
    public void skr()
    {
        transform.localScale = new Vector3(transform.localScale.x * 0, transform.localScale.y * 0, transform.localScale.z);
        head.gameObject.active = false;
        head.transform.localScale = new Vector3(transform.localScale.x * 0, transform.localScale.y * 0, transform.localScale.z);
    }
    /// <summary>
    /// Restores only from the hidden state, to scale (1, 1). Head scale comes back only when
    /// neither pl.kanat nor pl.podkat is set, since Update keeps it at zero then.
    /// </summary>
    public void open()
    {
        if (transform.localScale.x == 0 && transform.localScale.y == 0)
        {
            head.gameObject.active = true;

            transform.localScale = new Vector3(transform.localScale.x + 1, transform.localScale.y + 1, transform.localScale.z);
            
            if (pl.kanat == false && pl.podkat == false)
            {
                head.transform.localScale = new Vector3(1, 1, transform.localScale.z);
            }
            head.transform.rotation = Quaternion.Euler(0, 0, 0);
        }
    }
    /// <summary>
    /// Same as open, but with y = -1, the mirrored left-facing state.
    /// </summary>
    public void open1()
    {
        if (transform.localScale.x == 0 && transform.localScale.y == 0)
        {
            head.gameObject.active = true;

            transform.localScale = new Vector3(transform.localScale.x + 1, transform.localScale.y - 1, transform.localScale.z);
           
            if (pl.kanat == false && pl.podkat == false)
            {
                head.transform.localScale = new Vector3(1, 1, transform.localScale.z);
            }
            head.transform.rotation = Quaternion.Euler(0, 0, 0);
        }
    }

    public void SwithGun()
    {
        img.swith_();
    }


    /// <summary>
    /// Reads key names saved under Fire1 and Fire2, falling back to the left and right mouse
    /// buttons when a name is empty or missing. Call it again after remapping to pick up new keys.
    /// </summary>
    public void setUprav()
    {
        if (PlayerPrefs.GetString("Fire1").Length > 0)
        {
            fire1 = PlayerPrefs.GetString("Fire1");
        }
        else
        {
            fire1 = "mouse 0";
        }
        if (PlayerPrefs.GetString("Fire2").Length > 0)
        {
            fire2 = PlayerPrefs.GetString("Fire2");
        }
        else
        {
            fire2 = "mouse 1";
        }

    }

    
}
