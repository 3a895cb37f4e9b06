/*
 * Drives one upgrade slider: number_grade "1" is max hp, "2" is ammo and "3" is speed. Start makes
 * sure the stat key exists and loads the level from "grad"+number_grade. Update applies a starting
 * level of 3 for the matching hero and refreshes the slider and the price label. buy_grade spends
 * coins to raise the level by one, up to 20.
 */
using UnityEngine;
using UnityEngine.UI;

public class grade_slider : MonoBehaviour
{
    public int cost;
    public string number_grade;
    private int money;
    private int grades;
    private int hp;
    private int ammo;
    private float speed;
    public Text text;


    Slider sl;

    // Start is called before the first frame update
    void Start()
    {
        sl = GetComponent<Slider>();
        if (number_grade == "1")
        {
            if (!PlayerPrefs.HasKey("player_hp_max"))
            {
                PlayerPrefs.SetInt("player_hp_max", 0);
            }
            else
            {
                hp = PlayerPrefs.GetInt("player_hp_max");
            }

        }
        if (number_grade == "2")
        {
            if (!PlayerPrefs.HasKey("player_ammo"))
            {
                PlayerPrefs.SetFloat("player_ammo", 0);
            }
            else
            {
                ammo = PlayerPrefs.GetInt("player_ammo");
            }
        }
        if (number_grade == "3")
        {
            if (!PlayerPrefs.HasKey("player_speed"))
            {
                PlayerPrefs.SetInt("player_speed", 00);
            }
            else
            {
                speed = PlayerPrefs.GetFloat("player_speed");
            }
        }
        // Saved upgrade level, 0 when the key is missing.
        grades = PlayerPrefs.GetInt("grad" + number_grade);

    }

    // Update is called once per frame
    void Update()
    {
        // Each hero gets a free level 3 in one stat: hero 1 in hp, 2 in speed and 3 in ammo. This
        // only applies while the level is 0, and grades is not written back to the "grad" key
        // here.
        if(PlayerPrefs.GetString("hero")=="1" && grades == 0 && number_grade == "1")
        {
            grades = 3;
            hp = 3;
            PlayerPrefs.SetInt("player_hp_max", grades);

        }
        if(PlayerPrefs.GetString("hero")=="2" && grades == 0 && number_grade == "3")
        {
            grades = 3;
            speed = 0.5f;
            PlayerPrefs.SetFloat("player_speed", speed);

        }
        if(PlayerPrefs.GetString("hero")=="3" && grades == 0 && number_grade == "2")
        {
            grades = 3;
            ammo = 3;
            PlayerPrefs.SetInt("player_ammo", grades);
        }
        sl.value = grades;
        // Price is the saved level plus one. Example: at level 4 the next upgrade costs 5 coins.
        cost = PlayerPrefs.GetInt("grad" + number_grade) + 1;
        text.text = cost.ToString();

    }

    public void buy_grade()
    {
        if (number_grade == "1")
        {
            money = PlayerPrefs.GetInt("coins");
            print(money);
            // Purchases are refused when coins fall short of the price or the level is already 20.
            if (money >= cost && grades < 20)
            {
                money -= cost;
                cost += 1;
                PlayerPrefs.SetInt("coins", money);
                grades += 1;
                // Adds the new level, not 1. Example: going from level 2 to level 3 adds 3 to the
                // stored max hp.
                PlayerPrefs.SetInt("player_hp_max", PlayerPrefs.GetInt("player_hp_max") + grades); ;
                PlayerPrefs.SetInt("grad" + number_grade, grades);
                hp += 1;
            }

            print(cost);
        }
        if (number_grade == "2")
        {
            money = PlayerPrefs.GetInt("coins");
            print(money);
            if (money >= cost && grades < 20)
            {

                money -= cost;
                cost += 1;
                PlayerPrefs.SetInt("coins", money);
                grades += 1;
                PlayerPrefs.SetInt("player_ammo", PlayerPrefs.GetInt("player_ammo") + grades);
                PlayerPrefs.SetInt("grad" + number_grade, grades);
                ammo += 1;
            }
        }

        if (number_grade == "3")
        {
            money = PlayerPrefs.GetInt("coins");
            print(money);
            if (money >= cost && grades < 20)
            {

                money -= cost;
                cost += 1;
                PlayerPrefs.SetInt("coins", money);
                grades += 1;
                PlayerPrefs.SetInt("grad" + number_grade, grades);
                // Each speed level adds 0.15 to the stored speed.
                speed += 0.15f;
                PlayerPrefs.SetFloat("player_speed", speed);
            }
        }


    }
}
