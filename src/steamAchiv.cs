/*
 * Keeps lifetime counters for deaths, hits taken, grenades and heals in PlayerPrefs and unlocks
 * Steam achievements through SteamUserStats when a counter reaches its threshold or a set of flags
 * is complete. Start loads the counters. Each frame, Update polls the player object by name, folds
 * its one-shot dead and damagedACH flags into the counters and writes the counters back to
 * PlayerPrefs. Each private *_ok flag limits an achievement call to once per component lifetime.
 * Hero choices are saved as "1" strings, so the triple achievement can combine heroes picked in
 * separate sessions.
 */
using UnityEngine;
using Steamworks;

public class steamAchiv : MonoBehaviour
{
    /// <summary>
    /// Filled from SteamUtils in Start; no member of this class reads it afterwards.
    /// </summary>
    public CGameID m_GameID;
    public AppId_t appID;
    public int death; 
    public int damage;
    public int granade;
    public int heal;
    GameObject playerGo;
    /// <summary>
    /// Cached player component; Update dereferences it only inside checks that playerGo is
    /// non-null.
    /// </summary>
    player pl;
    /// <summary>
    /// Per-achievement latches: each turns true once its achievement is set, so the Steam calls do
    /// not repeat every frame.
    /// </summary>
    bool dead_ok;
    bool triple_ok;
    bool first_ok;
    bool last_ok;
    bool enginer_ok;
    bool damage_ok;
    bool granade_ok;
    bool heal_ok;

    /// <summary>
    /// Which heroes have been played; set from PlayerPrefs each frame and never cleared here.
    /// </summary>
    public bool cat;
    public bool robot;
    public bool devka;

    /// <summary>
    /// Public triggers for the first and last achievements; this class only reads them.
    /// </summary>
    public bool first_ACH;
    public bool last_ACH;
    

    void Start()
    {
        // The player may not exist yet at Start; Update finds it once it is there.
        playerGo = GameObject.Find("player(Clone)");
        if (playerGo != null) pl = playerGo.GetComponent<player>();
        appID = SteamUtils.GetAppID();
        m_GameID = new CGameID(SteamUtils.GetAppID());
        death = PlayerPrefs.GetInt("death");
        damage = PlayerPrefs.GetInt("damage");
        heal = PlayerPrefs.GetInt("heal");
        granade = PlayerPrefs.GetInt("granade");
        
    }

    void Update()
    {
        
        

        // Retries the lookup each frame until the spawned player exists, then caches its
        // component.
        if(playerGo == null)
        {
            playerGo = GameObject.Find("player(Clone)");
            if(playerGo != null)
            {
                 pl = playerGo.GetComponent<player>();
            }
        }
        
        if(playerGo != null)
        {
            // Consumes the player's death flag: clearing it makes one death event add one to the
            // count.
            if (pl.dead == true)
            {
                death += 1;
                pl.dead = false;
            }
            if (death >= 100 && dead_ok == false)
            {
                // The stored value still holds last frame's count, because the write-back comes
                // after this check. So the achievement fires on the crossing frame: stored 99,
                // death 100. A save that is already at 100 or more skips it.
                if (PlayerPrefs.GetInt("death") < 100)
                {
                    print("получено");
                    SteamUserStats.SetAchievement("dead_man_ACH");
                    SteamUserStats.StoreStats();
                    dead_ok = true;
                }
            }

            PlayerPrefs.SetInt("death", death);
        }
        
        

        // granade and heal are not incremented in this class; they are only compared against 100
        // and 50 and saved every frame.
        if (granade >= 100 && granade_ok == false)
        {
            print("получено7");
            SteamUserStats.SetAchievement("bomb_ACH");
            SteamUserStats.StoreStats();
            granade_ok = true;
        }

        PlayerPrefs.SetInt("granade", granade);


        if(heal >= 50 && heal_ok == false)
        {
            print("получено10");
            SteamUserStats.SetAchievement("heal_ACH");
            SteamUserStats.StoreStats();
            heal_ok = true;
        }

        PlayerPrefs.SetInt("heal", heal);


        if (playerGo != null)
        {


            // Same consume-and-count pattern as deaths; 500 hits unlock the tank achievement, with
            // no stored-value check.
            if (pl.damagedACH == true)
            {
                damage += 1;
                pl.damagedACH = false;
            }
            if (damage >= 500 && damage_ok == false)
            {
                print("получено5");
                SteamUserStats.SetAchievement("tank_ACH");
                SteamUserStats.StoreStats();
                damage_ok = true;
            }

            PlayerPrefs.SetInt("damage", damage);

        }

        // Restore previously played heroes from their saved markers.
        if (PlayerPrefs.GetString("cat_hero_ACH") == "1")
        {
            cat = true;
        }
        if (PlayerPrefs.GetString("robot_hero_ACH") == "1")
        {
            robot = true;
        }
        if (PlayerPrefs.GetString("devka_hero_ACH") == "1")
        {
            devka = true;
        }
        // The current hero selection, "1" to "3", marks that hero and saves its marker for later
        // sessions.
        if (PlayerPrefs.GetString("hero") == "1")
        {
            cat = true;
            PlayerPrefs.SetString("cat_hero_ACH", "1");
        }
        if (PlayerPrefs.GetString("hero") == "2")
        {
            robot = true;
            PlayerPrefs.SetString("robot_hero_ACH", "1");
        }
        if (PlayerPrefs.GetString("hero") == "3")
        {
            devka = true;
            PlayerPrefs.SetString("devka_hero_ACH", "1");
        }
        // The three markers, possibly gathered across sessions, unlock the triple achievement
        // once.
        if (cat == true && robot == true && devka == true && triple_ok == false)
        {
            print("получено1");
            SteamUserStats.SetAchievement("triple_ACH");
            SteamUserStats.StoreStats();
            triple_ok = true;
        }





        if (first_ACH == true && first_ok == false)
        {
            first_ok = true;
            SteamUserStats.SetAchievement("first_ACH");
            SteamUserStats.StoreStats();
            print("получено2");
        }

        if (last_ACH == true && last_ok == false)
        {
            last_ok = true;
            SteamUserStats.SetAchievement("last_ACH");
            SteamUserStats.StoreStats();
            print("получено3");
        }






        // All six PlayerPrefs part flags must equal 1 at the same time for the engineer
        // achievement.
        if (PlayerPrefs.GetInt("ruka1") == 1 && PlayerPrefs.GetInt("ruka2") == 1 && PlayerPrefs.GetInt("noga1") == 1 && PlayerPrefs.GetInt("noga2") == 1 && PlayerPrefs.GetInt("golova") == 1 && PlayerPrefs.GetInt("telo") == 1 && enginer_ok == false)
        {
            enginer_ok = true;
            SteamUserStats.SetAchievement("engineer_ACH");
            SteamUserStats.StoreStats();
            print("получено4");
        }
    }

}
