/*
 * Turns off this AudioListener at start when the saved sound setting is 0, which is also the value
 * if it was never saved.
 */
using UnityEngine;

public class ListenerControl : MonoBehaviour {
		void Start () {
		int soundOK = PlayerPrefs.GetInt (SaveData.soundOKKey);
		AudioListener tmp_audio = GetComponent<AudioListener>();

		//サウンドを切っている場合は、リスナーも切っておく
		if (soundOK == 0) {
			tmp_audio.enabled = false;
		}
	}
	
	void Update () {
		
	}


}
