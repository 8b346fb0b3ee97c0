/*
 * Sends AnimationClipNumber to AnimationObject's AnimationClipSelect by message, with no error if
 * nothing receives it.
 */
using UnityEngine;

public class SendAnimationClipNum : MonoBehaviour {
	public GameObject AnimationObject;
	public int AnimationClipNumber;
	
	void SendAnimationClipNumTo() {
		if(AnimationObject != null) {
			AnimationObject.SendMessage("AnimationClipSelect", AnimationClipNumber, SendMessageOptions.DontRequireReceiver);
		}
	}
}
