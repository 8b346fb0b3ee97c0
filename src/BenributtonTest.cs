/*
 * Shows handyObj on click and hides it on a later mouse release, with button tracking which state
 * applies. Each coroutine changes handyObj at once but flips button only after buttonWaitTimer
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class BenributtonTest : MonoBehaviour {
	
	public GameObject handyObj;
	public ButtonStatus button;
	private float buttonWaitTimer = 0.3f;
	
	void Update (){
		
		if(Input.GetMouseButtonUp(0) && button == ButtonStatus.SWITCH_ON)
		{
			StartCoroutine(CloseBenriButton());
		}
	}
	
	IEnumerator CloseBenriButton (){
		handyObj.SetActive(false);
		// Because of this wait, the mouse release that ends the opening click still sees
		// SWITCH_OFF in Update and does not close handyObj again.
		yield return new WaitForSeconds(buttonWaitTimer);
		button = ButtonStatus.SWITCH_OFF;
		Debug.Log(" on " + button);
	}
	
	void OnClick() {
		StartCoroutine(OpneBenriButton());
	}
	
	IEnumerator OpneBenriButton(){
		if(button == ButtonStatus.SWITCH_OFF)
		{
			handyObj.SetActive(true);
			yield return new WaitForSeconds(buttonWaitTimer);
			button = ButtonStatus.SWITCH_ON;
			Debug.Log(" off " + button);
		}
	}
}
