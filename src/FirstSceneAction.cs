/*
 * On first launch, when the missing key reads 0, saves the started flag and turns sound and
 * vibration on; then always loads scene 1.
 */
using UnityEngine;

public class FirstSceneAction : MonoBehaviour {
	
	void Start () {
	
	    int firstUp = PlayerPrefs.GetInt(SaveData.firstUpKey);
	
	    //初回だったら通知ONにする
	    if(firstUp==0){
	        PlayerPrefs.SetInt(SaveData.firstUpKey,1);
			
	        PlayerPrefs.SetInt(SaveData.soundOKKey,1);
	        PlayerPrefs.SetInt(SaveData.vibrationOKKey,1);
	    }
		
		Application.LoadLevel(1);
		
	}
	
	void Update () {
	
	}
}
