/*
 * At Awake, shows UILabelForVibration and hides UILabelNotVibration on the listed iPhone
 * generations, iPhone 5 and earlier plus the unknown generation. Any other generation gets the
 * reverse.
 */
using UnityEngine;

public class LabelChangeInSetting : MonoBehaviour {
	
	public GameObject UILabelForVibration;
	public GameObject UILabelNotVibration;
	
	// Use this for initialization
	void Awake () {
		if( iPhone.generation == iPhoneGeneration.iPhone ||
			iPhone.generation == iPhoneGeneration.iPhone3G ||
			iPhone.generation == iPhoneGeneration.iPhone3GS ||
			iPhone.generation == iPhoneGeneration.iPhone4 ||
			iPhone.generation == iPhoneGeneration.iPhone4S ||
			iPhone.generation == iPhoneGeneration.iPhone5 ||
			iPhone.generation == iPhoneGeneration.iPhoneUnknown ) {
			
			UILabelForVibration.SetActive(true);
			UILabelNotVibration.SetActive(false);
		} else {
			UILabelForVibration.SetActive(false);
			UILabelNotVibration.SetActive(true);
		}
	}
}
