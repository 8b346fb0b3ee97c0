/*
 * Component tests build small object setups through Host, then drive them with SendMessage, taps,
 * key and mouse states and stepped time. They assert on transforms, alphas, active flags,
 * PlayerPrefs and static game state. Each test starts with Host.Reset, so objects, time, saved
 * data and the game's static fields begin fresh. Helpers build objects inactive, set their fields
 * and activate them last, so every reference is in place before the components are enabled.
 * Reflection reads private ad fields to see which banner object is live.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DeviceTests
{
	/// <summary>
	/// Adds AcEffectControll and then expects GetComponent to find an AcEffectTransform on the same
	/// object. It sets a 10-to-20 range over one second starting at once, and activates the object
	/// last.
	/// </summary>
	static AcEffectControll Effect(AcEffectTransform.TRANSFORM_TYPE type, bool random, bool loop)
	{
		var go = Host.Make("Effect");
		go.SetActive(false);
		var control = go.AddComponent<AcEffectControll>();
		var t = go.GetComponent<AcEffectTransform>();
		t.eTransformType = type;
		t.Target = go;
		t.EffectManager = control;
		t.IsRandom = random;
		t.IsLoop = loop;
		t.MinValue = 10; t.MaxValue = 20; t.MaxTime = 1; t.MinTime = 1; t.StartTime = 0;
		go.SetActive(true);
		return control;
	}

	[Fact]
	public void TransformEffectsMoveBetweenTheirBounds()
	{
		Host.Reset();
		var move = Effect(AcEffectTransform.TRANSFORM_TYPE.POSITION, false, true);
		Host.Seconds(0.5f);
		// Half of the one-second span from 10 to 20 gives 15. One second later the looping effect
		// is one full cycle on and again at 15.
		Assert.Equal(15, move.transform.localPosition.x, 0);
		Host.Seconds(1);
		Assert.Equal(15, move.transform.localPosition.x, 0);
		// About 1.5 seconds have passed, yet getDuration must be at most 0.6, so it cannot be the
		// total elapsed time.
		Assert.True(move.getDuration() <= 0.6f);
		var once = Effect(AcEffectTransform.TRANSFORM_TYPE.SCALE_SIDE_X, false, false);
		// After its one second, a non-looping effect must disable both itself and its transform
		// component, and the scale read afterwards must stay fixed.
		Host.Seconds(1.2f);
		Assert.False(once.enabled);
		Assert.False(once.GetComponent<AcEffectTransform>().enabled);
		float x = once.transform.localScale.x;
		Host.Seconds(0.5f);
		Assert.Equal(x, once.transform.localScale.x);
		// Random mode is checked only against a range, so the drawn value itself is not pinned.
		var scale = Effect(AcEffectTransform.TRANSFORM_TYPE.SCALE, true, true);
		Host.Seconds(0.3f);
		Assert.InRange(scale.transform.localScale.x, 0, 20);
		var color = Effect(AcEffectTransform.TRANSFORM_TYPE.COLOR, false, true);
		// The colour target is swapped to a sprite after activation. Alpha between 14 and 16 shows
		// the mid-range value of 15 lands in UISprite.alpha as it is.
		color.GetComponent<AcEffectTransform>().Target = Host.Make<UISprite>("Sprite").gameObject;
		Host.Seconds(0.5f);
		Assert.InRange(color.GetComponent<AcEffectTransform>().Target.GetComponent<UISprite>().alpha, 14, 16);
	}

	[Fact]
	public void FadesTweenSpritesAndLabelsAndFlickerResets()
	{
		Host.Reset();
		var sprite = Host.Make<UISprite>("Sprite");
		var label = Host.Make<UILabel>("Label");
		label.alpha = 0.8f;
		var fader = Host.Make("Fader");
		// The fader stays inactive while three fade components get their shared sprite and label
		// lists, and one frame passes before any message is sent.
		fader.SetActive(false);
		fader.AddComponent<FadeInOut>().SpriteList = new[] { sprite.gameObject };
		fader.AddComponent<FadeAnimForUILabel>().LabelList = new[] { label.gameObject };
		fader.AddComponent<FadeAnimForUISprite>().SpriteList = new[] { sprite.gameObject };
		fader.SetActive(true);
		Host.Frames(1);
		// The sprite fades out from 1 while the label fades in toward its own 0.8. At half a
		// second these give about 0.5 and 0.4, inside the asserted ranges.
		fader.SendMessage("AnimFadeOutALL");
		fader.SendMessage("AnimFadeInAll_useLabelAlpha");
		Host.Seconds(0.5f);
		Assert.InRange(sprite.alpha, 0.4f, 0.6f);
		Assert.InRange(label.alpha, 0.3f, 0.5f);
		Host.Seconds(0.6f);
		Assert.Equal(0, sprite.alpha);
		// Compared to three decimal places, the label ends at its remembered 0.8, not at 1.
		Assert.Equal(0.8f, label.alpha, 3);
		// Index 0 picks the first entry of each list. The sprite fades in to 1 and the label fades
		// out to 0.
		fader.SendMessage("AnimFadeIn", 0);
		fader.SendMessage("AnimFadeOut_useLabelAlpha", 0);
		Host.Seconds(1.1f);
		Assert.Equal(1, sprite.alpha);
		Assert.Equal(0, label.alpha);
		fader.SendMessage("AnimFadeOutAll_useSpriteAlpha");
		Host.Seconds(1.1f);
		Assert.Equal(0, sprite.alpha);
		// While enabled, RandomSetAlpha keeps the listed sprite's alpha between 0.1 and 1. Once
		// disabled, the alpha must read 0.7 after a further 0.6 seconds, not a frozen random
		// value.
		var flicker = Host.Make<RandomSetAlpha>("Flicker");
		flicker.GameObjectList = new[] { sprite.gameObject };
		Host.Seconds(0.5f);
		Assert.InRange(sprite.alpha, 0.1f, 1);
		flicker.enabled = false;
		Host.Seconds(0.6f);
		Assert.Equal(0.7f, sprite.alpha);
	}

	[Fact]
	public void AnimationEventHelpersDoTheirWork()
	{
		Host.Reset();
		var go = Host.Make("Anim");
		// idle is the default clip; hit is added second, and clip number 1 below must reach it.
		var anim = go.AddComponent<Animation>();
		anim.clip = new AnimationClip("idle", 1);
		anim.clips.Add(new AnimationClip("hit", 1));
		var helper = go.AddComponent<AnimationComponent>();
		// The sprite is a child of the animated object, and SetSprite and SetAlpha act on it. The
		// target is a separate object reached only through GameObjectList index 0.
		var sprite = Host.Make<UISprite>("Sprite", go.transform);
		var target = Host.Make<UISprite>("Target");
		target.gameObject.AddComponent<TweenAlpha>();
		// The button message and noise effect start disabled and grayscale starts enabled, so each
		// Enable or Disable message below visibly flips one state.
		Host.Button(target.gameObject, go, "x").enabled = false;
		target.gameObject.AddComponent<NoiseEffect>().enabled = false;
		target.gameObject.AddComponent<GrayscaleEffect>();
		helper.GameObjectList = new[] { target.gameObject };
		go.SendMessage("SetSprite", "face");
		go.SendMessage("SetAlpha", 0.3f);
		Assert.Equal("face", sprite.spriteName);
		Assert.Equal(0.3f, sprite.alpha);
		// The loop frame value becomes the time of the current clip, idle.
		go.SendMessage("AnimationLoopFrameSet", 0.25f);
		Assert.Equal(0.25f, anim["idle"].time);
		go.SendMessage("GameObjectDisable", 0);
		Assert.False(target.gameObject.activeSelf);
		go.SendMessage("GameObjectEnable", 0);
		go.SendMessage("TweenAlphaDisable", 0);
		Assert.False(target.GetComponent<TweenAlpha>().enabled);
		go.SendMessage("TweenAlphaEnable", 0);
		go.SendMessage("ButtonMessageEnable", 0);
		go.SendMessage("CameraNoiseEnable", 0);
		go.SendMessage("CameraGrayScaleDisable", 0);
		Assert.True(target.gameObject.activeSelf && target.GetComponent<TweenAlpha>().enabled && target.GetComponent<UIButtonMessage>().enabled);
		Assert.True(target.GetComponent<NoiseEffect>().enabled);
		Assert.False(target.GetComponent<GrayscaleEffect>().enabled);
		// After 1.1 seconds, idle has run past its one-second length; sending clip number 1 must
		// start hit playing from time 0.
		var sender = Host.Make<SendAnimationClipNum>("Sender");
		sender.AnimationObject = go;
		sender.AnimationClipNumber = 1;
		Host.Seconds(1.1f);
		sender.SendMessage("SendAnimationClipNumTo");
		Assert.True(anim.isPlaying);
		Assert.Equal(0, anim["hit"].time);
		// The flag is a static on MainStatus; Host.Reset puts it back for other tests.
		go.AddComponent<SetMainStatusFlag>();
		go.SendMessage("SetFukituModeFlagOn");
		Assert.True(MainStatus.fukituModeFl);
		go.SendMessage("SetFukituModeFlagOff");
		Assert.False(MainStatus.fukituModeFl);
		var dialog = Host.Make<DialogSizeSet>("Dialog");
		dialog.UILabelName = Host.Make<UILabel>("Text").gameObject;
		dialog.UILabelName.GetComponent<UILabel>().text = "a\nb\nc";
		dialog.UILabelName.transform.localScale = new Vector3(20, 20, 1);
		// AwakeLL is sent by hand. With three text lines at a label scale of 20, the dialog's y
		// scale must become 61.
		dialog.SendMessage("AwakeLL");
		Assert.Equal(61, dialog.transform.localScale.y);
		var killer = Host.Make<DestroyObject>("Killer");
		killer.GameObjectName = target.gameObject;
		killer.SendMessage("DestroyGameObject");
		// A frame is stepped before the check because Unity destroys objects only after the
		// current frame. Assert.False uses Unity's bool conversion, which is false for a destroyed
		// object.
		Host.Frames(1);
		Assert.False(target);
	}

	/// <summary>
	/// Builds the back-key object inactive with an AudioSource and a pause dialog, activates it,
	/// and steps a frame so the first Escape arrives on a later frame.
	/// </summary>
	static AndroidBackKeyAction BackKey()
	{
		var go = Host.Make("BackKey");
		go.SetActive(false);
		go.AddComponent<AudioSource>();
		var back = go.AddComponent<AndroidBackKeyAction>();
		back.dialogObj = Host.Make("Pause");
		go.SetActive(true);
		Host.Frames(1);
		return back;
	}

	/// <summary>
	/// The key is held for one frame and released for one, so each call gives exactly one press and
	/// one release.
	/// </summary>
	static void Escape()
	{
		Player.SetKey(KeyCode.Escape, true);
		Host.Frames(1);
		Player.SetKey(KeyCode.Escape, false);
		Host.Frames(1);
	}

	[Fact]
	public void BackKeyPausesAndResumes()
	{
		Host.Reset();
		// With sound on, opening and closing set named clips; the silent test below leaves
		// soundOKKey unset and expects a null clip.
		PlayerPrefs.SetInt(SaveData.soundOKKey, 1);
		var back = BackKey();
		// The first press pauses: the dialog shows, timeScale becomes 0 and taps are blocked. The
		// second press undoes all three.
		Escape();
		Assert.True(back.dialogObj.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.False(MainStatus.tapActive);
		Assert.Equal("yam_27_se_TEXTBOX_OPEN", back.audio.clip.name);
		Escape();
		Assert.False(back.dialogObj.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.True(MainStatus.tapActive);
		Assert.Equal("yam_28_se_TEXTBOX_CLOSE", back.audio.clip.name);
		// A third press reopens the dialog, so CancelAction has something to close; it must also
		// restore timeScale. QuitAction must then stop the Player.
		Escape();
		back.CancelAction();
		Assert.False(back.dialogObj.activeSelf);
		Assert.Equal(1, Time.timeScale);
		back.QuitAction();
		Assert.False(Player.Running);
	}

	[Fact]
	public void BackKeyIsSilentWhenSoundIsOff()
	{
		Host.Reset();
		var back = BackKey();
		// One extra frame passes before the press. With no sound key saved, the dialog opens but
		// no clip is set.
		Host.Frames(1);
		Escape();
		Assert.True(back.dialogObj.activeSelf);
		Assert.Null(back.audio.clip);
	}

	[Fact]
	public void QuitMenuOpensOnAndroidAndItsButtonsAct()
	{
		Host.Reset();
		var menu = Host.Make("Menu");
		menu.SetActive(false);
		// AndroidControl holds the menu, and the No button shares it with type NO_BUTTON. Yes
		// keeps its default type, which the final tap must treat as quitting.
		Host.Make<AndroidControl>("Control").androidMenuObj = new[] { menu };
		var no = Host.Make<AndroidEscapeButton>("No");
		no.androidMenuObj = new[] { menu };
		no.buttonType = AndroidEscape.NO_BUTTON;
		var yes = Host.Make<AndroidEscapeButton>("Yes");
		// On the iPhone platform a held Escape opens nothing. Switching the platform to Android
		// with the key still held opens the menu on the next frame.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Player.SetKey(KeyCode.Escape, true);
		Host.Frames(1);
		Assert.False(menu.activeSelf);
		Application.platform = RuntimePlatform.Android;
		Host.Frames(1);
		Assert.True(menu.activeSelf);
		Player.SetKey(KeyCode.Escape, false);
		// Tapping No closes the menu; tapping Yes stops the Player.
		Host.Tap(no.gameObject);
		Assert.False(menu.activeSelf);
		Host.Tap(yes.gameObject);
		Assert.False(Player.Running);
	}

	[Fact]
	public void HandyButtonOpensAndClosesItsPanel()
	{
		Host.Reset();
		var b = Host.Make<BenributtonTest>("Handy");
		b.handyObj = Host.Make("HandyPanel");
		b.handyObj.SetActive(false);
		// A tap while SWITCH_OFF opens the panel at once, but the state reads SWITCH_ON only after
		// 0.35 seconds. A mouse press and release anywhere then closes the panel, and the state
		// returns to SWITCH_OFF after the same delay.
		b.button = ButtonStatus.SWITCH_OFF;
		Host.Tap(b.gameObject);
		Assert.True(b.handyObj.activeSelf);
		Host.Seconds(0.35f);
		Assert.Equal(ButtonStatus.SWITCH_ON, b.button);
		Player.SetMouse(true, Vector3.zero);
		Host.Frames(1);
		Player.SetMouse(false, Vector3.zero);
		Host.Frames(1);
		Assert.False(b.handyObj.activeSelf);
		Host.Seconds(0.35f);
		Assert.Equal(ButtonStatus.SWITCH_OFF, b.button);
	}

	[Fact]
	public void ScreenFittingAndTouchCatching()
	{
		Host.Reset();
		var root = Host.Make<UIRoot>("UIRoot");
		// After one frame the scalable root must have turned off automatic sizing and set a manual
		// height of 480.
		root.gameObject.AddComponent<NGUIUtilScalableUIRoot>();
		Host.Frames(1);
		Assert.False(root.automatic);
		Assert.Equal(480, root.manualHeight);
		// The camera's orthographic size of 300 spans 600 units on a 600-pixel-high, 400-wide
		// screen. x from -100 to 100 maps to 0.25 to 0.75, and y from -100 to 200 maps to 200/600
		// up to 500/600, giving the rect (0.25, 1/3, 0.5, 0.5).
		Screen.width = 400; Screen.height = 600;
		Host.Make<Camera>("Main Camera").orthographicSize = 300;
		var view = Host.Make<UIViewport>("Viewport");
		view.topLeft = Host.Make("TopLeft").transform;
		view.topLeft.localPosition = new Vector3(-100, 200, 0);
		view.bottomRight = Host.Make("BottomRight").transform;
		view.bottomRight.localPosition = new Vector3(100, -100, 0);
		Host.Frames(1);
		Assert.Equal(new Rect(0.25f, 200 / 600f, 0.5f, 0.5f), view.camera.rect);
		Assert.Equal(0.5f, view.camera.orthographicSize);
		Assert.Equal(UISprite.Type.Tiled, Host.Make<UITiledSprite>("Tiled").type);
		// Loading Map must keep the DontDestory object and drop the UIRoot made earlier.
		var keep = Host.Make<DontDestory>("Keep");
		Application.LoadLevel("Map");
		Host.Frames(1);
		Assert.True(keep);
		Assert.False(root);
		// The menu tween is disabled, runs from 0 over 0.2 seconds, and sits on a panel at alpha
		// 0. The Handy button tweens that menu and sends SendToggleState on release.
		var catcher = Host.Make<NGUIFallThroughCatcher>("Catcher");
		var menu = Host.Make<TweenAlpha>("Menu");
		menu.from = 0;
		menu.duration = 0.2f;
		menu.enabled = false;
		var panel = menu.gameObject.AddComponent<UIPanel>();
		panel.alpha = 0;
		var handy = Host.Make("Handy");
		catcher.uiButtonTw = handy.AddComponent<UIButtonTween>();
		catcher.uiButtonTw.tweenTarget = menu.gameObject;
		Host.Action(handy, AcButton.Trigger.OnRelease, EACTION_TYPE.SendToggleState);
		// After 0.3 seconds the catcher must have registered itself as UICamera.fallThrough.
		Host.Seconds(0.3f);
		Assert.Same(catcher.gameObject, UICamera.fallThrough);
		// Tapping Handy activates the catcher, which is also reachable through the static
		// getInstance, and the tween brings the panel alpha to 1. Tapping the catcher itself
		// deactivates it and fades the panel back to 0.
		Host.Tap(handy);
		Assert.True(NGUIFallThroughCatcher.getInstance().IsActivate());
		Host.Seconds(0.3f);
		Assert.Equal(1, panel.alpha);
		Host.Tap(catcher.gameObject);
		Assert.False(catcher.IsActivate());
		Host.Seconds(0.3f);
		Assert.Equal(0, panel.alpha);
		// Disabling the catcher must clear fallThrough.
		catcher.enabled = false;
		Assert.Null(UICamera.fallThrough);
	}

	/// <summary>
	/// controlMode is set while the object is inactive, so the manager is enabled already in that
	/// mode.
	/// </summary>
	static SmartphoneAdManager Ads(SmartphoneAdManager.Control mode)
	{
		var go = Host.Make("Ads");
		go.SetActive(false);
		var ads = go.AddComponent<SmartphoneAdManager>();
		ads.controlMode = mode;
		go.SetActive(true);
		return ads;
	}

	/// <summary>
	/// Reads the private iAd field and then its private banner field, so reference equality between
	/// calls shows whether a new banner was made.
	/// </summary>
	static ADBannerView Banner(SmartphoneAdManager ads)
	{
		var iAd = typeof(SmartphoneAdManager).GetField("iAd", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(ads);
		return (ADBannerView)iAd.GetType().GetField("banner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(iAd);
	}

	[Fact]
	public void AdManagerFollowsItsControlModeAndRetriesOncePerInterval()
	{
		Host.Reset();
		var ads = Ads(SmartphoneAdManager.Control.AutoDownloadAndShow);
		Host.Frames(1);
		var first = Banner(ads);
		Assert.True(first.visible);
		Assert.Equal(ADPosition.Top, first.autoPosition);
		// The first banner is made in the first frame and survives 9.9 seconds of 0.1-second
		// steps. 0.3 seconds more brings a second banner, which survives another 9.5 seconds, so a
		// replacement comes between 9.9 and 10.2 seconds, not every frame.
		Host.Seconds(9.9f, 0.1f);
		Assert.Same(first, Banner(ads));
		Host.Seconds(0.3f, 0.1f);
		var second = Banner(ads);
		Assert.NotSame(first, second);
		Host.Seconds(9.5f, 0.1f);
		Assert.Same(second, Banner(ads));
		// Hide hides the banner. Show followed at once by Disable leaves it hidden, drops the
		// banner and clears actionInProgress.
		ads.Hide();
		Assert.False(second.visible);
		ads.Show();
		ads.Disable();
		Assert.False(second.visible);
		Assert.Null(Banner(ads));
		Assert.False(ads.actionInProgress);
		// Each mode gets a fresh Reset. AutoDownload loads a banner without showing it; Manual
		// loads none, even after Show.
		Host.Reset();
		ads = Ads(SmartphoneAdManager.Control.AutoDownload);
		Host.Frames(1);
		Assert.False(Banner(ads).visible);
		Host.Reset();
		ads = Ads(SmartphoneAdManager.Control.Manual);
		Host.Frames(1);
		Assert.Null(Banner(ads));
		ads.Show();
		Assert.Null(Banner(ads));
	}

	[Fact]
	public void AdSdksStartFromTheirComponents()
	{
		Host.Reset();
		// The recording lists are cleared first, so the assertions count only this test's calls.
		AdBannerObserver.initialized.Clear();
		GFUnityPulugin.started.Clear();
		Host.Make<TestAd>("Banner");
		Host.Frames(1);
		// Exactly one initialisation must be recorded, with its arguments joined into this one
		// string.
		Assert.Equal("YOUR_MEDIA_ID 1 30", AdBannerObserver.initialized.Single());
		var wall = Host.Make<GameFeatObserver>("Wall");
		wall.trigger = GameFeatObserver.Trigger.OnRelease;
		Host.Tap(wall.gameObject);
		// A tap after disabling the component must not start the wall again, leaving a single
		// start.
		wall.enabled = false;
		Host.Tap(wall.gameObject);
		Assert.Single(GFUnityPulugin.started);
	}

	/// <summary>
	/// The other arguments set the timings; the state test below shows an object staying about five
	/// seconds and then hiding about three.
	/// </summary>
	static DataBaseCondition Condition(DataBaseCondition.E_PLAY_TIME time)
	{
		return new DataBaseCondition(time, 0, 0, 0, 1, 1, 5, 3, 0, 0, -1, 0, 0, 0, 0, 0);
	}

	[Fact]
	public void AppearConditionRunsThroughItsStates()
	{
		Host.Reset();
		var c = Condition(DataBaseCondition.E_PLAY_TIME.ALL);
		// Consecutive calls walk through OUTBREAK, EXIST, VANISH, HIDE and CHECK. EXIST still
		// holds at 4 seconds but gives way after 5.1, and HIDE holds at 2 seconds but gives way
		// after 3.1.
		Assert.Equal(DataBaseCondition.E_APPEAR_STATE.OUTBREAK, c.ChangeState());
		Assert.Equal(DataBaseCondition.E_APPEAR_STATE.EXIST, c.ChangeState());
		Host.Seconds(4);
		Assert.Equal(DataBaseCondition.E_APPEAR_STATE.EXIST, c.ChangeState());
		Host.Seconds(1.1f);
		Assert.Equal(DataBaseCondition.E_APPEAR_STATE.VANISH, c.ChangeState());
		Assert.Equal(DataBaseCondition.E_APPEAR_STATE.HIDE, c.ChangeState());
		Host.Seconds(2);
		Assert.Equal(DataBaseCondition.E_APPEAR_STATE.HIDE, c.ChangeState());
		Host.Seconds(1.1f);
		Assert.Equal(DataBaseCondition.E_APPEAR_STATE.CHECK, c.ChangeState());
		// A condition for a play time other than the current hour must stay in CHECK on its first
		// call. Hours 4 to 10 pick EVENING and all other hours pick MORNING.
		int hour = System.DateTime.Now.Hour;
		var other = hour >= 4 && hour < 11 ? DataBaseCondition.E_PLAY_TIME.EVENING : DataBaseCondition.E_PLAY_TIME.MORNING;
		Assert.Equal(DataBaseCondition.E_APPEAR_STATE.CHECK, Condition(other).ChangeState());
	}

	[Fact]
	public void RecordsAndHelpers()
	{
		Host.Reset();
		var album = new DataBaseAlbum();
		album.SetData("t", "1", "2", "3", "4", 4, 3, false, true, false, AcTextureRegistry.eTextureKind.pictorial_img_full_01_on, AcTextureRegistry.eTextureKind.pictorial_img_full_01_rare);
		Assert.Equal(2, album.getGossipNum());
		Assert.Equal(3, album.getGossipNum(25));
		Assert.Equal(0, album.getGossipNum(0));
		Assert.Equal(new Vector2(153, 52).x, DataBaseEvent.getSpriteSize(E_HALFCAT_STAGE.SLEEP, true).x);
		Assert.Equal(95, DataBaseEvent.getSpriteSize(E_HALFCAT_STAGE.WALK, false).x);
		var player = PlayersData.getInstance();
		// Pushing 1 to 11 leaves 2 at index 0 and 11 at index 9, so the root map keeps the last
		// ten values and drops the oldest.
		for (int i = 1; i <= 11; i++) player.PushRootMap(i);
		Assert.Equal(2, player.rootMap[0]);
		Assert.Equal(11, player.rootMap[9]);
		// ResumeData stores the limit of 3. Overwriting it with 0 and calling LoadData must bring
		// the 3 back.
		player.catchGoastLimit[4] = 3;
		player.ResumeData();
		player.catchGoastLimit[4] = 0;
		player.LoadData();
		Assert.Equal(3, player.catchGoastLimit[4]);
		// A freshly loaded registry reads CONFIG_SOUND as 1 and MAX as -1.
		var reg = RegistryData.getInstance();
		reg.LoadData();
		Assert.Equal(1, reg.getIntData(RegistryData.eResumeIntKind.CONFIG_SOUND));
		Assert.Equal(-1, reg.getIntData(RegistryData.eResumeIntKind.MAX));
		var test = Host.Make<TestRegistryData>("Registry");
		Assert.Equal(-1, test.getData(TestRegistryData.eSetIDKind.SELECT_MAP_ID));
		// setData with MAX must not throw. The out-parameter getData then returns true and gives 4
		// for ADJUST_TIME.
		test.setData(4, TestRegistryData.eSetIDKind.MAX);
		test.setData(4, TestRegistryData.eSetIDKind.ADJUST_TIME);
		Assert.True(test.getData(out int got, TestRegistryData.eSetIDKind.ADJUST_TIME) && got == 4);
		// SafeParse returns the given default for an unknown name, and Count is the number of
		// ESCENE_TYPE values, seven.
		Assert.Equal(ESCENE_TYPE.Map, Enum<ESCENE_TYPE>.SafeParse("Map", ESCENE_TYPE.Title));
		Assert.Equal(ESCENE_TYPE.Title, Enum<ESCENE_TYPE>.SafeParse("Nowhere", ESCENE_TYPE.Title));
		Assert.Equal(7, Enum<ESCENE_TYPE>.Count);
		// HANNEKO and BLACK both map to album 29, with rare and black suffixes. A plain kind uses
		// its number padded to two digits, so 7 gives 07.
		Assert.Equal("pictorial_img_full_29_rare", AssetsManager.getAlbumTexName(eAlbumKind.HANNEKO, false));
		Assert.Equal("pictorial_img_full_29_black", AssetsManager.getAlbumTexName(eAlbumKind.BLACK, false));
		Assert.Equal("pictorial_img_full_07_rare", AssetsManager.getAlbumTexName((eAlbumKind)7, true));
		Assert.Equal("img_surprise07_a", AssetsManager.getSurprizeTexName((eAlbumKind)7, false));
		Assert.Equal("toshidensetsu_07", AssetsManager.getSurprizeAtlas((eAlbumKind)7, false).name);
		// getCmnAtlas must hand back the same instance on every call.
		Assert.Same(AssetsManager.getCmnAtlas(), AssetsManager.getCmnAtlas());
		Assert.Equal("title_logo", AcTextureRegistry.getMenber(AcTextureRegistry.eTextureKind.title_logo).name);
		Assert.Equal("icon", AcTextureRegistry.getSprite(2));
		// RegisterAsset makes the atlas loadable under that path, and AtlasManager must return the
		// very same object.
		var atlas = Host.Make<UIAtlas>("HintAtlas");
		Player.RegisterAsset("Atlas/Hint", atlas);
		Assert.Same(atlas, AtlasManager.GetAtlas("Atlas/Hint"));
	}

	[Fact]
	public void ListTestLogsItsList()
	{
		Host.Reset();
		// Console output is captured and Debug logging is unmuted for one frame. The finally block
		// restores both, since Host.Reset leaves logging quiet for every other test. Carriage
		// returns are stripped so the comparison holds with either line ending.
		var output = new System.IO.StringWriter();
		var console = System.Console.Out;
		System.Console.SetOut(output);
		UnityEngine.Debug.quiet = false;
		try { Host.Make<ListTest>("List"); Host.Frames(1); }
		finally { System.Console.SetOut(console); UnityEngine.Debug.quiet = true; }
		Assert.Equal("Num: 100\nNum: 300\nNum: 400\nNum: 500\nListNum: 4\n", output.ToString().Replace("\r", ""));
	}

	[Fact]
	public void SavedHintSetComesBackAndFukituSetIsNotSaved()
	{
		Host.Reset();
		// InitHint must pick distinct hint objects. Its lists are copied before InitHintFukitu
		// replaces the lines with ids from 6 up to the end of hintSerif.
		MainStatus.InitHint();
		var objs = MainStatus.hitObjList.ToList();
		var lines = MainStatus.hintSerifIDList.ToList();
		Assert.Equal(objs.Count, objs.Distinct().Count());
		MainStatus.InitHintFukitu();
		Assert.All(MainStatus.hintSerifIDList, id => Assert.True(id >= 6 && id < MainStatus.hintSerif.Length));
		// LoadHint must restore the set from InitHint rather than the fukitu set, so the fukitu
		// set was not saved.
		MainStatus.LoadHint();
		Assert.Equal(objs, MainStatus.hitObjList);
		Assert.Equal(lines, MainStatus.hintSerifIDList);
		// After a Reset with nothing saved, LoadHint must store a count of 5. Every chosen
		// object's map number, from hintObjPosList row k column 0 and counted from 1, must be an
		// open map.
		Host.Reset();
		MainStatus.LoadHint();
		Assert.Equal(5, PlayerPrefs.GetInt(SaveData.hintListNumKey));
		Assert.All(MainStatus.hitObjList, k => Assert.True(MainStatus.mapOpenFl[MainStatus.hintObjPosList[k, 0] - 1]));
	}

	[Fact]
	public void GroupTableHoldsEachLegendOnceWithItsHiddenFlag()
	{
		Host.Reset();
		// Together the groups hold each legend number from 1 to 30 exactly once. Column 1 is 1 for
		// the numbers in hidden and 0 for all others, and legends 4 and 30 must sit in groups 1
		// and 6.
		MainStatus.InitToshidenGroup();
		var all = MainStatus.toshidenGroup.SelectMany(g => g).ToList();
		Assert.Equal(Enumerable.Range(1, 30), all.Select(e => e[0]).OrderBy(n => n));
		var hidden = new[] { 4, 6, 8, 11, 13, 15, 17, 19, 21, 23, 25, 27, 30 };
		Assert.All(all, e => Assert.Equal(hidden.Contains(e[0]) ? 1 : 0, e[1]));
		Assert.Contains(MainStatus.toshidenGroup[1], e => e[0] == 4);
		Assert.Contains(MainStatus.toshidenGroup[6], e => e[0] == 30);
	}
}
