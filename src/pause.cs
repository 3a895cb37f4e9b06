using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Escape toggles the pause menu and stops time. The sliders set mixer volumes and save them.
/// </summary>
public class pause : MonoBehaviour
{
    float timer; //Объявление
    public bool ispuse; //Девление по паузации
    public GameObject menu; //Объявление основного меню

    public AudioMixer am; //Основной аудио миксер
    public Slider sl_sfx; //Основной ползунок 
    public Slider sl_music; //Основной ползунок 

    private void Start()
    {
        // GetFloat returns 0 when no value has been saved, so the first run starts both sliders at
        // 0.
        sl_sfx.value = PlayerPrefs.GetFloat("sfx"); //Берём значение ползунка с сохранения
        sl_music.value = PlayerPrefs.GetFloat("music"); //Берём значение ползунка с сохранения
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) //Если нажали кнопку ескейп, то 
        {
            if (ispuse == false) //Проверка пуза игрового мира, если выключена, то 
            {
                Cursor.visible = true; //Масля для крусора 
                menu.gameObject.SetActive(true); //Включение меню
                // A time scale of 0 also freezes the lift, which checks for it.
                Time.timeScale = 0; //Остановка времени
                ispuse = true; //Включение паузы
            }
            else
            {
                Cursor.visible = false; //Масля для крусора 
                menu.gameObject.SetActive(false); //Выключение меню
                Time.timeScale = 1; //Возобновление времени
                ispuse = false; //Выключение паузы
            }
        }
    }

    #region Volume
    public void scrSfx() //Скрипт для звуков 
    {
        // The mixer level is half the slider value, in decibels. For example, a slider at -20
        // gives -10 dB.
        if (sl_sfx.value > sl_sfx.minValue) //Минимум ползунка
        {
            am.SetFloat("sfx", sl_sfx.value / 2); //Звук зависит от ползунка 
            PlayerPrefs.SetFloat("sfx", sl_sfx.value); //Сохранение значения
        }
        else
        {
            // At the slider minimum, -80 dB mutes the group. The raw slider value is still saved.
            am.SetFloat("sfx", -80); //Убиваем звук 
            PlayerPrefs.SetFloat("sfx", sl_sfx.value); //Сохранение значения
        }
    }
    public void scrM() //Скрипт для музыки
    {
        if (sl_music.value > sl_music.minValue) //Минимум ползунка
        {
            am.SetFloat("music", sl_music.value / 2); //Звук зависит от ползунка 
            PlayerPrefs.SetFloat("music", sl_music.value); //Сохранение значения
        }
        else
        {
            am.SetFloat("music", -80); //Убиваем звук 
            PlayerPrefs.SetFloat("music", sl_music.value); //Сохранение значения
        }
    }
    #endregion
}
