// Stand-in for the NGUI 2.x widgets and event components that src/ uses: widgets hold their
// state, checkboxes, button messages, button sounds and alpha tweens do their work; a host
// delivers NGUI's touch events (OnPress, OnClick) with SendMessage.
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UISprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled }
	public UIAtlas atlas;
	public string spriteName = "";
	public virtual Type type { get { return Type.Simple; } }
}

public class UISlicedSprite : UISprite
{
	public override Type type { get { return Type.Sliced; } }
}

public class UILabel : UIWidget
{
	public string text = "";
	// x: the longest line's length, y: the number of lines.
	public Vector2 relativeSize
	{
		get { var lines = text.Split('\n'); return new Vector2(lines.Max(l => l.Length), lines.Length); }
	}
}

public class UIAtlas : MonoBehaviour
{
	public UIAtlas replacement;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1;
}

public class UIRoot : MonoBehaviour
{
	public bool automatic = true;
	public int manualHeight = 720;
}

public class UICheckbox : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	public bool startsChecked = true;
	bool mChecked, mStarted;

	// Before its Start a checkbox only keeps the value; at Start it sends it once, then every change.
	public bool isChecked
	{
		get { return mStarted ? mChecked : startsChecked; }
		set
		{
			if (!mStarted) { startsChecked = value; return; }
			if (mChecked == value) return;
			mChecked = value;
			Send();
		}
	}

	void Start()
	{
		if (eventReceiver == null) eventReceiver = gameObject;
		mChecked = startsChecked;
		mStarted = true;
		Send();
	}

	void Send()
	{
		if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
			eventReceiver.SendMessage(functionName, mChecked, SendMessageOptions.DontRequireReceiver);
	}

	void OnClick() { if (enabled) isChecked = !isChecked; }
}

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick }
	public GameObject target;
	public string functionName = "";
	public Trigger trigger = Trigger.OnClick;

	void OnClick() { if (trigger == Trigger.OnClick) Send(); }
	void OnDoubleClick() { if (trigger == Trigger.OnDoubleClick) Send(); }
	void OnPress(bool isPressed)
	{
		if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)) Send();
	}

	void Send()
	{
		if (!enabled || string.IsNullOrEmpty(functionName)) return;
		(target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIButtonSound : MonoBehaviour
{
	public AudioClip audioClip;

	void OnClick()
	{
		if (!enabled || audioClip == null) return;
		// NGUI's UIButtonSound plays through NGUITools.PlaySound with PlayOneShot on an
		// AudioListener's object. This stub instead adds or reuses an AudioSource on the button
		// itself and replaces that source's clip.
		AudioSource source = GetComponent<AudioSource>() ?? gameObject.AddComponent<AudioSource>();
		source.clip = audioClip;
		source.Play();
	}
}

public class TweenAlpha : MonoBehaviour
{
	public float from = 1, to = 1, duration = 1;
	float factor;
	bool forward = true;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		tween.from = tween.Value;
		tween.to = alpha;
		tween.duration = duration;
		tween.Play(true);
		if (duration <= 0) tween.Value = alpha;
		return tween;
	}

	internal void Play(bool forward)
	{
		this.forward = forward;
		factor = forward ? 0 : 1;
		enabled = true;
	}

	float Value
	{
		get { var w = GetComponent<UIWidget>(); var p = GetComponent<UIPanel>(); return w != null ? w.alpha : p != null ? p.alpha : 1; }
		set { var w = GetComponent<UIWidget>(); var p = GetComponent<UIPanel>(); if (w != null) w.alpha = value; if (p != null) p.alpha = value; }
	}

	void Update()
	{
		factor += (forward ? 1 : -1) * (duration > 0 ? Time.deltaTime / duration : 1);
		factor = factor < 0 ? 0 : factor > 1 ? 1 : factor;
		Value = from + (to - from) * factor;
		if (factor == (forward ? 1 : 0)) enabled = false;
	}
}

public class UIButtonTween : MonoBehaviour
{
	public GameObject tweenTarget;

	void OnClick() { if (enabled) Play(true); }

	public void Play(bool forward)
	{
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		foreach (var tween in go.GetComponentsInChildren<TweenAlpha>()) tween.Play(forward);
	}
}

/// <summary>
/// NGUI's UICamera raycasts input and sends OnPress, OnClick and other events to the touched
/// object. This stub only holds the static fields and sends nothing.
/// </summary>
public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
		public GameObject current;
	}
	public static GameObject fallThrough;
	public static int currentTouchID = -1;
	public static MouseOrTouch currentTouch = new MouseOrTouch();
}
