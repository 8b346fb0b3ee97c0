/*
 * Singleton full-screen fade that drives a UIPanel's alpha over fadeTime, which is 0.4 s.
 * FadeStart enables this component and the panel's BoxCollider, which catches input during the
 * fade, and records the start time and an optional target and method name. Update sends that
 * method name to the target once the fade passes its end. FadeEndCall then disables the collider
 * and this component, sets the panel alpha and restores the default callback. Start registers the
 * instance and runs a fade-out on itself, so getInstance returns null until that Start has run.
 */
using UnityEngine;

public class AcFadeControll : MonoBehaviour {
	// どの値を変化させるか.
	public enum FADE_TYPE {
		FADE_IN,	// 白→表示
		FADE_OUT	// 表示→白
	}
	/// <summary>
	/// Progress of the current fade, written by FadeIn and FadeOut; the local variable of the same
	/// name in Update hides it.
	/// </summary>
	public float duration { get; private set; }
	private float fadeTime = 0.4f;	// 変化が完了する時間
	private float startTime;
	private GameObject scriptCallTarget;
	private string endScript = "FadeEndCall";

	public UIPanel panel;
	private FADE_TYPE eFadeType;
	static private AcFadeControll _instance;

	static public AcFadeControll getInstance()
	{
		return _instance;
	}

	// Use this for initialization
	void Start () {
		_instance = this;
		scriptCallTarget = gameObject;
		duration = 0.0f;
		FadeStart( FADE_TYPE.FADE_OUT );
	}
	
	// Update is called once per frame
	void Update () {
		float duration = 0.0f;
		if( eFadeType == FADE_TYPE.FADE_IN )
		{
			duration = FadeIn();
			// Fade-in ends once progress passes 1: 0.45 s after the start gives 0.45 / 0.4 =
			// 1.125. The callback goes out through SendMessage with its default options, which
			// expect a receiver.
			if( duration > 1.0f ) {
				panel.alpha = duration;
				scriptCallTarget.SendMessage(endScript);
				FadeEndCall();
			}
			panel.alpha = duration;
		} else {
			duration = FadeOut();
			if( duration < 0.0f ) {
				panel.alpha = 0.0f;
				scriptCallTarget.SendMessage(endScript);
				FadeEndCall();
			}
			panel.alpha = duration;
		}
	}
	public void FadeStart( FADE_TYPE aType )
	{
		BoxCollider boxCollider = panel.gameObject.GetComponent<BoxCollider>();
		boxCollider.enabled = true;
		this.enabled = true;
		startTime = Time.time;
		eFadeType = aType;
	}

	public void FadeStart( FADE_TYPE aType, GameObject aScriptCallTarget, string aEndScript )
	{
		BoxCollider boxCollider = panel.gameObject.GetComponent<BoxCollider>();
		boxCollider.enabled = true;
		this.enabled = true;
		startTime = Time.time;
		eFadeType = aType;
		scriptCallTarget = aScriptCallTarget;
		endScript = aEndScript;
	}

	public void FadeStart( FADE_TYPE aType, GameObject aScriptCallTarget, string aEndScript, bool IsFullHeight )
	{
		// Full height doubles the panel's y scale; otherwise y is set back to 1, so an earlier
		// full-height fade does not carry over.
		if(IsFullHeight)
			panel.transform.localScale = new Vector3(1.0f, 2.0f, 1.0f);
		else
			panel.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		FadeStart( aType, aScriptCallTarget, aEndScript );
	}
	private void FadeEndCall()
	{
		BoxCollider boxCollider = panel.gameObject.GetComponent<BoxCollider>();
		boxCollider.enabled = false;

		if( eFadeType == FADE_TYPE.FADE_IN )	panel.alpha = 0;
		if( eFadeType == FADE_TYPE.FADE_OUT )	panel.alpha = 1.0f;

		// Disabling the component stops Update until the next FadeStart turns it back on.
		this.enabled = false;
		scriptCallTarget = gameObject;
		endScript = "FadeEndCall";
	}
	private float FadeIn()
	{
		return duration = (Time.time - startTime) / fadeTime;
	}
	private float FadeOut()
	{
		// Counts down from 1 and drops below 0 after fadeTime, e.g. 0.5 s gives 1 - 1.25 = -0.25.
		return duration = 1.0f - (Time.time - startTime) / fadeTime;
	}

}
