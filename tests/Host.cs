// Test host: resets the engine stand-in and the game's static state, builds objects as a scene
// or prefab would hold them, delivers NGUI touches and steps frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test calls Reset first. Tests share static game state, so the assembly attribute above
/// turns off parallel test runs.
/// </summary>
static class Host
{
	/// <summary>
	/// Holds the game assembly's static field values as captured on the first Reset, keyed by
	/// field. Later Resets write copies of them back.
	/// </summary>
	static Dictionary<FieldInfo, object> snapshot;

	// A clean start: no objects, time 0, no saved data, the game's statics as at load.
	public static void Reset()
	{
		// Player is reset first. Then logging is muted and the random seed is set to 1, so random
		// draws start from the same seed in each test.
		Player.Reset();
		UnityEngine.Debug.quiet = true;
		UnityEngine.Random.seed = 1;
		// The snapshot is taken only once. Each type without open generic parameters has its
		// static constructor forced to run so its initialisers have executed, and then its
		// declared static fields, minus const and readonly ones, are copied. Statics changed
		// before the first Reset would therefore be captured as the baseline.
		if (snapshot == null)
		{
			snapshot = new Dictionary<FieldInfo, object>();
			foreach (var t in typeof(MainStatus).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) snapshot[f] = Copy(f.GetValue(null));
			}
		}
		// Each restore writes a fresh copy, so a test that edits a restored list or array never
		// alters the snapshot.
		foreach (var p in snapshot) p.Key.SetValue(null, Copy(p.Value));
	}

	static object Copy(object v)
	{
		// Strings and value types come back as they are. A boxed struct is a copy, but any
		// references inside it stay shared.
		if (v == null || v is string || v.GetType().IsValueType) return v;
		// Unity objects are not carried across Resets; their fields restore to null.
		if (v is UnityEngine.Object) return null;
		if (v is Array a)
		{
			var n = (Array)a.Clone();
			// Arrays are cloned. Only a one-dimensional array of references also has each element
			// copied, so an int[,] is cloned as it stands.
			if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
				for (int i = 0; i < a.Length; i++) n.SetValue(Copy(a.GetValue(i)), i);
			return n;
		}
		if (v is IList l)
		{
			// Lists are rebuilt as a new instance of the same type with copied elements, so a
			// List<int[]> gets new inner arrays.
			var n = (IList)Activator.CreateInstance(v.GetType());
			foreach (var e in l) n.Add(Copy(e));
			return n;
		}
		// Any other object becomes a new instance from its parameterless constructor, public or
		// not, and its contents are dropped. A Dictionary, for example, comes back empty; a type
		// with no such constructor makes Activator throw.
		return Activator.CreateInstance(v.GetType(), true);
	}

	public static GameObject Make(string name, Transform parent = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		return go;
	}

	public static T Make<T>(string name, Transform parent = null) where T : Component
	{
		return Make(name, parent).AddComponent<T>();
	}

	// An object outside the scene that Instantiate copies, as a prefab.
	public static GameObject Prefab(string name, params Type[] components)
	{
		var go = Player.AsPrefab(Make(name));
		foreach (var c in components) go.AddComponent(c);
		return go;
	}

	/// <summary>
	/// Each step is given the same dt, so Frames(3) at the default advances three steps of 0.02.
	/// </summary>
	public static void Frames(int count = 1, float dt = 0.02f)
	{
		for (int i = 0; i < count; i++) Player.Step(dt);
	}

	/// <summary>
	/// The 1e-4 margin stops float drift from adding an extra step. At the default dt,
	/// Seconds(0.5f) runs ten steps and Seconds(0.35f) runs seven; Seconds(9.9f, 0.1f) runs 99.
	/// </summary>
	public static void Seconds(float seconds, float dt = 0.05f)
	{
		for (float t = 0; t < seconds - 1e-4f; t += dt) Player.Step(dt);
	}

	// A finger down and up on the object, as NGUI's UICamera sends it.
	public static void Tap(GameObject go)
	{
		// DontRequireReceiver lets a tap land on objects that lack some or all of these handlers.
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Wires a UIButtonMessage on go to call the named function on target.
	/// </summary>
	public static UIButtonMessage Button(GameObject go, GameObject target, string function)
	{
		var b = go.AddComponent<UIButtonMessage>();
		b.target = target;
		b.functionName = function;
		return b;
	}

	public static AudioClip Clip(string name, float length = 1) { return new AudioClip(name, length); }

	// The persistent sound object of level 1.
	public static SoundManager Sound()
	{
		var go = Make("Sound");
		go.AddComponent<AudioSource>();
		go.AddComponent<AudioListener>();
		return go.AddComponent<SoundManager>();
	}

	// The screen frame with its panels, sprites, labels and buttons, as the common prefab holds it.
	public static ScreenManager Screen(ESCENE_TYPE scene = ESCENE_TYPE.Title)
	{
		// The frame stays inactive until every field is set, so the manager is enabled only once
		// all its references are in place.
		var go = Make("Screen");
		go.SetActive(false);
		var sm = go.AddComponent<ScreenManager>();
		sm.ESceneType = scene;
		sm.messagePanel = Make<UIPanel>("MessagePanel", go.transform);
		sm.eventPanel = Make<UIPanel>("EventPanel", go.transform);
		sm.BgvSprite = Make<UISprite>("Bgv", go.transform);
		sm.BgvSprite.atlas = Make<UIAtlas>("BgvAtlas", go.transform);
		sm.InfoLeftMessage = Make<UILabel>("InfoLeft", go.transform);
		sm.InfoCenterMessage = Make<UILabel>("InfoCenter", go.transform);
		sm.InfoRightMessage = Make<UILabel>("InfoRight", go.transform);
		sm.SpriteHeader = Make<UISprite>("Header", go.transform);
		sm.SpriteInfo = Make<UISprite>("Info", go.transform);
		sm.SpriteFooter = Make<UISprite>("Footer", go.transform);
		// These fields are set by name through reflection. Each string must match a public
		// ScreenManager field, or GetField returns null and SetValue throws.
		foreach (var f in new[] { "ButtonHandy", "ButtonReturnMap", "ButtonReturn", "ButtonConfig", "ButtonMap", "ButtonPictorial", "ButtonGoHome" })
			typeof(ScreenManager).GetField(f).SetValue(sm, Make<UISprite>(f, go.transform).gameObject);
		sm.ButtonReturn.AddComponent<AcButton>();
		var catcher = Make("FallThrough", go.transform).AddComponent<NGUIFallThroughCatcher>();
		catcher.uiButtonTw = catcher.gameObject.AddComponent<UIButtonTween>();
		go.SetActive(true);
		return sm;
	}

	// The objects every game scene finds by name, and the state the persistent cycle controls set up.
	public static void GameScene()
	{
		Sound();
		Make("TutorialPanel");
		Make<NoiseEffect>("NoiseCamera").enabled = false;
		MainStatus.InitToshidenGroup();
		MainStatus.InitHanNekoPosList();
	}

	/// <summary>
	/// Makes a sprite object, and turns it into a button calling function on target only when a
	/// function is given.
	/// </summary>
	static GameObject Sprite(string name, Transform parent, GameObject target = null, string function = null)
	{
		var go = Make<UISprite>(name, parent).gameObject;
		if (function != null) Button(go, target, function);
		return go;
	}

	// The Adventure scene's "Production" object with the prefabs it loads from Resources.
	public static MainProductionAdventure Adventure()
	{
		GameScene();
		// Each prefab is fully wired with children and fields before RegisterAsset makes it
		// loadable under its path.
		var cat = Prefab("HanNeko", typeof(HanNekoControl));
		var catSprite = Sprite("Sprite", cat.transform, cat, "BreakActin");
		catSprite.AddComponent<UIButtonSound>();
		cat.GetComponent<HanNekoControl>().hanNekoSprite = catSprite.transform;
		cat.GetComponent<HanNekoControl>().pakaSound = new[] { Clip("paka") };
		Player.RegisterAsset("Prefab/HanNeko", cat);
		var hint = Prefab("HintObj", typeof(HitObjControl));
		hint.GetComponent<HitObjControl>().spriteObj = Sprite("Sprite", hint.transform).transform;
		hint.GetComponent<HitObjControl>().touchCheckObj = Sprite("Touch", hint.transform, hint, "OpenMessage").transform;
		Player.RegisterAsset("Prefab/HintObj", hint);
		var text = Prefab("HintTextObj", typeof(HintTextObjControl));
		Button(text, text, "Close");
		text.GetComponent<HintTextObjControl>().spriteObj = Sprite("Sprite", text.transform).transform;
		text.GetComponent<HintTextObjControl>().labelObj = Make<UILabel>("Label", text.transform).transform;
		Player.RegisterAsset("Prefab/HintTextObj", text);

		// Production stays inactive while its clips, child sprites, buttons and appear controls
		// are attached, and is activated once all are set.
		var go = Make("Production");
		go.SetActive(false);
		var adv = go.AddComponent<MainProductionAdventure>();
		adv.bgmNormal = Clip("normal"); adv.bgmFukitu = Clip("fukitu"); adv.bgmToshiden = Clip("toshiden");
		adv.hanNekoHelpPrefab = Prefab("Help");
		adv.backImgObj = Sprite("Back", go.transform).transform;
		adv.backButtonObj = Sprite("BackButton", go.transform, go, "BackMapScene").transform;
		adv.branchArea1 = Sprite("BranchB", go.transform, go, "BranchAreaB").transform;
		adv.branchArea2 = Sprite("BranchC", go.transform, go, "BranchAreaC").transform;
		adv.fukituEffectObj = Make("FukituEffect", go.transform).transform;
		// The two ColorCorrectionCurves cameras are separate root objects, not children of
		// Production.
		adv.bgCameraObj = Make<ColorCorrectionCurves>("BgCamera").transform;
		adv.headerCameraObj = Make<ColorCorrectionCurves>("HeaderCamera").transform;
		go.AddComponent<HanNekoAppearControl>().hanNekoSetObj = Make("Cats", go.transform).transform;
		go.AddComponent<ToshidenAppearControl>().toshidenSetObj = Make("Legend", go.transform).transform;
		var hints = go.AddComponent<HintObjAppearControl>();
		hints.hintObjSetObj = Make("Hints", go.transform).transform;
		hints.hintTextObjSetObj = Make("HintTexts", go.transform).transform;
		go.SetActive(true);
		return adv;
	}

	/// <summary>
	/// Lists a transform's direct children in index order.
	/// </summary>
	public static List<Transform> Kids(this Transform t) { return Enumerable.Range(0, t.childCount).Select(t.GetChild).ToList(); }

	// The persistent registry of level 1 and the fade panel every menu scene holds.
	public static AcFadeControll Menu()
	{
		Make<TestRegistryData>("Registry");
		var fade = Make<AcFadeControll>("Fade");
		fade.panel = Make<UIPanel>("FadePanel");
		fade.panel.gameObject.AddComponent<BoxCollider>();
		return fade;
	}

	public static AcEventAction Action(GameObject go, AcButton.Trigger trigger, params EACTION_TYPE[] actions)
	{
		// Adds an AcButton with the given trigger and actions, then returns the AcEventAction on
		// the object. That returns null unless the component already exists or comes with
		// AcButton.
		var button = go.AddComponent<AcButton>();
		button.trigger = trigger;
		button.EActionType = actions;
		return go.GetComponent<AcEventAction>();
	}
}
