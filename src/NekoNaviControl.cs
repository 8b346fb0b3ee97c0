/*
 * Holds the shared production flag while the navigation animation runs, and clears it once the
 * closing clip passes 80% of its length. Plays the closing sound once, when that clip's time first
 * moves past zero, and only if the AudioSource is enabled.
 */
using UnityEngine;

public class NekoNaviControl : MonoBehaviour {
	
	private bool playCloseSound;
	
	void Start () {
		MainStatus.productionActive = true;
	}
	
	void Update () {
		
		if(animation["cmn_neconavi_off"].time >= animation["cmn_neconavi_off"].length*0.8f)
			MainStatus.productionActive = false;
		
		if(animation["cmn_neconavi_off"].time > 0 && !playCloseSound){
			
			//SE
			AudioSource asSE = transform.GetComponent<AudioSource>();
			if(asSE.enabled){
				
				AudioClip sound = (AudioClip)Resources.Load("Sound/SE/yam_26_se_HANNEKO_TEXTBOX_CLOSE");
				asSE.clip = sound;
				asSE.Play();
				
			}
			
			playCloseSound = true;
		}
		
	}
	
}
