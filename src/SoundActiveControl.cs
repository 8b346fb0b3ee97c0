/*
 * Disables this object's AudioSource when the saved sound setting is 0, muting it from scene
 * start.
 */
using UnityEngine;

public class SoundActiveControl : MonoBehaviour {

	void Start () {
	
		int soundOK = PlayerPrefs.GetInt(SaveData.soundOKKey);
		
		//SE
		AudioSource audio = GetComponent<AudioSource>();
		
		if(audio==null) return;
		
		if( soundOK==0 ){
			
			audio.enabled = false;
			
		}
		
	}
	
	void Update () {
	
	}
}
