/*
 * Runs a timer that ramps from 0 to 1 or from 1 to 0 over endTime seconds, and other code reads it
 * through getDuration. When a ramp passes its end, looping mode restarts the clock and reverses
 * direction. Otherwise the timer disables the AcEffectTransform on this object and this component.
 */
using UnityEngine;

[RequireComponent(typeof(AcEffectTransform))]
[AddComponentMenu("Event/EffectControll")]
public class AcEffectControll : MonoBehaviour {
	
	private float startTime;
	private float endTime = 1.0f;
	private bool isLoop = true;	
	GameObject scriptCallTarget;

	public enum DURATION_TYPE {
		INCREASE,
		DECREASE,
	}
	
	DURATION_TYPE eDurationType;
	
	void Start () {
		scriptCallTarget = gameObject;
	}
		
	void Update() {
		if ( eDurationType == DURATION_TYPE.INCREASE ) {
			if(FadeIn() > 1.0f) {
				EndCall();
			}
		}
		else {
			if(FadeOut() < 0.0f) {
				EndCall();
			}
		}
	}
	
	public void FadeStart( DURATION_TYPE aType , float aStartTime , float aEndTime ) {
		
		// A positive aStartTime delays the ramp. With 0.5 and endTime 2, an INCREASE ramp reads
		// 0.5 at 1.5s after the call and reads negative before 0.5s.
		startTime = Time.time + aStartTime;
		endTime = aEndTime;
		eDurationType = aType;
	}
	
	public void FadeStart( DURATION_TYPE aType , float aStartTime , float aEndTime , bool aIsLoop ) {
		isLoop = aIsLoop;

		FadeStart (aType, aStartTime , aEndTime);
	}

	public float getDuration() {
		if( eDurationType == DURATION_TYPE.INCREASE) {
			return FadeIn();
		}else {
			return FadeOut();
		}
	}

	private void EndCall() {
		if(isLoop) {
			startTime = Time.time;
			if(eDurationType == DURATION_TYPE.INCREASE) {
				eDurationType = DURATION_TYPE.DECREASE;
			} else if (eDurationType == DURATION_TYPE.DECREASE) {
				eDurationType = DURATION_TYPE.INCREASE;
			}
		}
		else {
			scriptCallTarget.GetComponent<AcEffectTransform>().enabled = false;
			enabled = false;
		}
	}
		
	private float FadeIn() {
		return (Time.time - startTime ) / endTime;
	}
		
	private float FadeOut() {
		return 1.0f - (Time.time - startTime) / endTime;
	}
}
