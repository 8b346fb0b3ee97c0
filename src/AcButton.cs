/*
 * Sends each EActionType name as a message to this GameObject when a press or release matches
 * trigger. Only OnPress and OnRelease ever fire, and a press within WaitTime seconds of the last
 * accepted one is dropped.
 */
using UnityEngine;

[RequireComponent(typeof(AcEventAction))]
[AddComponentMenu("Event/Button")]
public class AcButton : MonoBehaviour {
	public enum Trigger {
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
	}

	public Trigger trigger;

	public EACTION_TYPE[] EActionType;
	public float WaitTime = 0.18f;

	private float startTime;

	void OnPress (bool isPressed){
		if (enabled) {
			if ( (isPressed && trigger == Trigger.OnPress)
			    || (!isPressed && trigger == Trigger.OnRelease)) {

				// Example: with WaitTime 0.18 and a press accepted at 5.0s, a press at 5.1s
				// returns here without sending anything; the timer moves only on accepted presses.
				if ( (startTime + WaitTime ) < Time.time ) {
					startTime = Time.time;
				}else {
					return;
				}

				for(int i=0; i < EActionType.Length; ++i) {
					SendMessage(EActionType[i].ToString());
				}
			}
		}
	} // end OnPress
} // end AcButton
