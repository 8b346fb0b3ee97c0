/*
 * Every frame, in the editor as well, keeps the NGUI UIRoot in manual mode with a height that
 * preserves the design width.
 */
using UnityEngine;

[ExecuteInEditMode]
public class NGUIUtilScalableUIRoot : MonoBehaviour {
	
	private UIRoot uiRoot_;
	public int manualWidth = 320;
	public int manualHeight = 240;
	
	private void  Awake(){
		uiRoot_=base.GetComponent<UIRoot>();
	}
	
	private void  Start(){
		SetScale();
	}
	
	private void  Update(){
		SetScale();
	}
	
	private void  SetScale(){
		
		if(!uiRoot_ || manualWidth<=0 || manualHeight<=0){
			return;
		}
		
		int h = manualHeight;
		// E.g. a 640x1136 screen with 320x240 gives a shift of about 2.37, so the height becomes
		// 568; screens no taller than 4:3 keep 240.
		float shift = (Screen.height*manualWidth) / (float)(Screen.width*manualHeight);
		
		if(shift>1.0f){
			h = (int)(h*shift);
		}
		
		if(uiRoot_.automatic){
			uiRoot_.automatic=false;
		}
		
		if(uiRoot_.manualHeight!=h){
			uiRoot_.manualHeight=h;
		}
		
	}
}
