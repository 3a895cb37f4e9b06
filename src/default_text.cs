/*
 * Each frame reloads the language data and writes UI string number_json into the attached Text.
 */
using UnityEngine.UI;
using UnityEngine;


public class default_text : MonoBehaviour {
   private langSystem lng = new langSystem();
   public int number_json;
   void Update () {
		lng.LangLoad();
     GetComponent<Text>().text = lng.lng.ui[number_json];
   }   
}
