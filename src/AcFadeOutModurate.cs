/*
 * Fades the target UIPanel in, holds it, then fades it out and destroys itself, with Update
 * stepping a small state machine once per frame. Each phase measures time from startTime, and
 * startTime moves to the current time when a phase ends. So the three wait times are the lengths
 * of phases that run one after another: with the defaults the panel is fully visible at 0.5 s, the
 * hold ends at 3.5 s and the panel is gone at 4 s. When the hold ends, OnSoundEnd is called on the
 * AcOpenWindowWithAudio on this same object.
 */
using UnityEngine;

public class AcFadeOutModurate : MonoBehaviour {
	public UIPanel target;
	private enum E_FADE_STATE
	{
		Wait,
		Start,
		Roup,
		End
	};
	E_FADE_STATE fadeState;
	float startTime;
	float duration;
	public float waitTimeStart = 0.5f;
	public float waitTimeRoop = 3.0f;
	public float waitTimeEnd = 0.5f;

	void Start () {
		startTime = Time.time;
		fadeState = E_FADE_STATE.Start;
		target.alpha = 0.0f;
	}

	// Update is called once per frame
	void Update () {
		float endTime = Time.time;
		switch(fadeState)
		{
		case E_FADE_STATE.Wait:
			break;
		case E_FADE_STATE.Start:
			fadeState = RoutineStart( endTime, startTime + waitTimeStart, E_FADE_STATE.Roup);
			break;
		case E_FADE_STATE.Roup:
			fadeState = RoutineRoop( endTime, startTime + waitTimeRoop, E_FADE_STATE.End);
			break;
		case E_FADE_STATE.End:
			fadeState = RoutineEnd( endTime, startTime + waitTimeEnd, E_FADE_STATE.Wait);
			break;
		}
	}
	private E_FADE_STATE RoutineStart( float aNowTime, float aEndTime, E_FADE_STATE next)
	{
			duration = (aNowTime-startTime) / waitTimeStart;
			if( aNowTime >= aEndTime )
			{
				target.alpha = 1.0f;
				startTime = aNowTime;
				return next;
			} else {
				target.alpha = duration;
			}
			return fadeState;
	}
	private E_FADE_STATE RoutineRoop( float aNowTime, float aEndTime, E_FADE_STATE next)
	{
			duration = (aNowTime-startTime) / waitTimeRoop;
			if( aNowTime >= aEndTime )
			{
				startTime = aNowTime;

				AcOpenWindowWithAudio OpenWindow = GetComponent<AcOpenWindowWithAudio>();
				OpenWindow.OnSoundEnd();

				return next;
			}
		return fadeState;
	}
	private E_FADE_STATE RoutineEnd( float aNowTime, float aEndTime, E_FADE_STATE next)
	{
			float tmpDuration = (aNowTime-startTime) / waitTimeEnd;
			if( aNowTime >= aEndTime )
			{
				target.alpha = 0.0f;
				startTime = aNowTime;
				// Destroy takes effect after the current frame, and the returned Wait state keeps
				// Update idle until then.
				Destroy(gameObject);
				return next;
			} else {
				target.alpha = 1.0f - tmpDuration;
			}
			return fadeState;
	}
}
