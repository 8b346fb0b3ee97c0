/*
 * While enabled, registers its object as NGUI's UICamera.fallThrough, so touch events that reach
 * no other widget arrive here. Awake sets it up as the singleton. OnActivateButton flips a flag.
 * While the flag is set, the next fall-through click clears it and calls uiButtonTw.Play(false).
 * Press and double-click events are only logged, and hover does nothing.
 */
using UnityEngine;

public class NGUIFallThroughCatcher : MonoBehaviour {
	private bool isActive = false;
	static private NGUIFallThroughCatcher _instance;
	public UIButtonTween uiButtonTw;

	public void OnActivateButton( )
	{
		isActive = !isActive;
	}

	public bool IsActivate()
	{
		return isActive;
	}

	static public NGUIFallThroughCatcher getInstance()
	{
		return _instance;
	}

	void Awake()
	{
		_instance = this;
	}

	void OnEnable() { UICamera.fallThrough = gameObject; }
	void OnDisable() { UICamera.fallThrough = null; }
	
	void OnHover (bool isOver) { }
	void OnPress (bool pressed)
	{
		Debug.Log("OnPress(" + UICamera.currentTouchID + ") : " + pressed);

		Debug.Log("Screen Position : " + UICamera.currentTouch.pos);
       
		if (!pressed && UICamera.currentTouch.current)
		{
			Debug.Log("PullHover : " + UICamera.currentTouch.current.name);
		}
	}
	void OnClick () { 
		if(isActive) {
			isActive = false;
			uiButtonTw.Play(false);
		}
		Debug.Log("OnClick(" + UICamera.currentTouchID + ") : "); 
	}
	void OnDoubleClick() { Debug.Log("OnDoubleClick(" + UICamera.currentTouchID + ") : "); }
}
