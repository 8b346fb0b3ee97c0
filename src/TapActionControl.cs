/*
 * On each left click or touch while taps are allowed, spawns a tap effect under the panel at the
 * pointer position, choosing the prefab by the current mode.
 */
using UnityEngine;

public class TapActionControl : MonoBehaviour {
	
	public GameObject tapObjNormal;
	public GameObject tapObjFukitu;
	public GameObject tapObjToshiden;
	public Transform panelObj;
	
	private float scale = 1.0f;
	private float defHeight = 800.0f;
	
	void Start () {
	
		// Scale follows screen height against 800; e.g. a 1136-pixel-tall screen gives 1.42.
		scale = Screen.height / defHeight * 1.0f;
		
	}
	
	void Update () {
	
		if(Input.GetMouseButtonDown(0)){
			
			if(MainStatus.tapActive){
				TapAction();
			}
			
		}
		
	}
	
	public void TapAction(){
		
		Vector2 tapPos = Input.mousePosition;
		
		GameObject tapObj;
		
		// Toshiden mode takes priority over fukitu mode.
		if(MainStatus.toshidenFl){
			tapObj = tapObjToshiden;
		}else if(MainStatus.fukituModeFl){
			tapObj = tapObjFukitu;
		}else{
			tapObj = tapObjNormal;
		}
		
		GameObject tap = (GameObject)Instantiate(tapObj);
		tap.transform.parent = panelObj;
		tap.transform.localScale = new Vector3(scale,scale,scale);
		tap.transform.localPosition = new Vector3(tapPos.x,tapPos.y,1.0f);
		
	}
	
}
