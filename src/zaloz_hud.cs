/*
 * Shows one number in its Text each frame, chosen by flags. The number is the upgrade cost from
 * gr, the remaining hostages, the level coins, the total coins or the grenades of the gun on the
 * Pushka object.
 */
using UnityEngine;
using UnityEngine.UI;
public class zaloz_hud : MonoBehaviour
{
    public grade_slider gr;
    Text text;
    int collwo_zal;
    public bool coin;
    public bool grade;
    public bool gra;
    public bool coin_lvl;
    GameObject pushka;

    void Start()
    {
        text = GetComponent<Text>();
    }

    void Update()
    {

        if (grade == true)
        {
            collwo_zal = gr.cost;
            text.text = collwo_zal.ToString();
        }

        // The checks run in order and later ones overwrite the text; for example, coin_lvl alone
        // first shows zaloz_ost and then replaces it with coin.
        if(grade == false && coin == false && gra == false)
        {
            collwo_zal = PlayerPrefs.GetInt("zaloz_ost");
            text.text = collwo_zal.ToString();
        }

        if(coin_lvl == true)
        {
            collwo_zal = PlayerPrefs.GetInt("coin");
            text.text = collwo_zal.ToString();
        }

        if (coin == true)
        {
            collwo_zal = PlayerPrefs.GetInt("coins");
            text.text = collwo_zal.ToString();
        }

        if (gra == true)
        {
            pushka = GameObject.Find("Pushka");
            collwo_zal = pushka.GetComponent<gun>().granade;
            text.text = collwo_zal.ToString();
        }
    }
    /// <summary>
    /// Deleting coin on quit drops level coins that vorota has not yet banked into coins.
    /// </summary>
    private void OnApplicationQuit()
    {
        if(coin_lvl == true)
        {
            PlayerPrefs.DeleteKey("coin");
        }
    }
}
