/*
 * Toggles the Text object on pointer hover through the EventSystem: normally shown while the
 * pointer is over the control and hidden on exit, with slider inverting both cases.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class button_grade : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {

    public GameObject Text;
    public bool slider;

	// Use this for initialization
	void Start () 
	{
	}
		
	// Update is called once per frame
	void Update () 
	{
		
	}

    public void OnPointerEnter(PointerEventData eventData)
    {
		if(!slider){
			Text.SetActive(true);
		} else {
      		Text.SetActive(false);
		}
    }
	public void OnPointerExit(PointerEventData eventData)
    {
		if(!slider){
			Text.SetActive(false);
		} else {
      		Text.SetActive(true);
		}
    }
}
