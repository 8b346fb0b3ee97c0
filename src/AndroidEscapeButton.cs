/*
 * A menu button whose buttonType decides its click: YES_BUTTON quits the application, NO_BUTTON
 * deactivates every object in androidMenuObj.
 */
using UnityEngine;

public class AndroidEscapeButton : MonoBehaviour {

	public GameObject[] androidMenuObj;
	public AndroidEscape buttonType;
	
	void OnClick(){
		switch(buttonType)
		{
		case AndroidEscape.YES_BUTTON:
			Application.Quit();
			break;
			
		case AndroidEscape.NO_BUTTON:
			foreach(GameObject obj in androidMenuObj)
			{
				obj.SetActive(false);
			}
			break;
		}
	}
}
