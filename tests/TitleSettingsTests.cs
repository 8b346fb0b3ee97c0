/*
 * Runs xUnit checks on the title screen, the first-boot dialog, the settings screen and the sound
 * components, using the Host harness to build objects, advance frames or seconds, and tap buttons.
 * Every test starts with Host.Reset, sets PlayerPrefs or registry values, builds a scene and then
 * asserts on audio source state, active flags and saved PlayerPrefs. The static helpers Title,
 * Dialog, Toggle and Settings build the object trees that the tests step through.
 */
using UnityEngine;
using Xunit;

public class TitleSettingsTests
{
	/// <summary>
	/// Builds a title scene with a clip named "title" and a FirstBoot prefab. The "Start" object
	/// goes out through hidden so tests can check it is switched off while the panel shows.
	/// </summary>
	static SceneTitle Title(out GameObject hidden)
	{
		var title = Host.Make<SceneTitle>("Title");
		title.audioClip = Host.Clip("title");
		title.PrefabFirstBoot = Host.Prefab("FirstBoot", typeof(AcFadeOutTitle));
		hidden = Host.Make("Start");
		title.HideObj = new[] { hidden };
		return title;
	}

	[Fact]
	public void TitlePlaysLoopedAndShowsFirstBootPanelUntilItsWaitTime()
	{
		Host.Reset();
		var bgm = Host.Sound().linkAudioSourse;
		// FIRST_BOOT is set to 1 before the title is built, and this test expects the FirstBoot
		// panel to appear.
		RegistryData.getInstance().setIntData(1, RegistryData.eResumeIntKind.FIRST_BOOT);
		var title = Title(out var hidden);
		Host.Frames(1);
		Assert.True(bgm.isPlaying && bgm.loop && !bgm.mute);
		Assert.Equal("title", bgm.clip.name);
		var panel = title.transform.Find("FirstBoot(Clone)");
		// The panel is checked at (0, -50, -50) relative to the title transform.
		Assert.Equal(new Vector3(0, -50, -50), panel.localPosition);
		Assert.False(hidden.activeSelf);
		// After 2.1 seconds the hidden object must be active again and the panel clone gone.
		Host.Seconds(2.1f);
		Assert.True(hidden.activeSelf);
		Assert.Null(title.transform.Find("FirstBoot(Clone)"));
	}

	[Fact]
	public void TitleMutedWhenSoundOffAndNoPanelOnFirstBoot()
	{
		Host.Reset();
		var bgm = Host.Sound().linkAudioSourse;
		// With sound off the BGM still plays but muted. FIRST_BOOT is never set here, and no panel
		// is expected.
		PlayerPrefs.SetInt(SaveData.soundOKKey, 0);
		var title = Title(out var hidden);
		Host.Frames(1);
		Assert.True(bgm.isPlaying && bgm.mute);
		Assert.True(hidden.activeSelf);
		Assert.Null(title.transform.Find("FirstBoot(Clone)"));
	}

	[Fact]
	public void EscapeOnAndroidTitleSavesAndQuits()
	{
		Host.Reset();
		Host.Screen();
		// PlayCount is set only in memory. Finding 7 under "PlayCount" after Escape shows the data
		// was saved before the player stopped.
		PlayersData.getInstance().PlayCount = 7;
		Host.Frames(1);
		Assert.True(Player.Running);
		Player.SetKey(KeyCode.Escape, true);
		Host.Frames(1);
		Assert.False(Player.Running);
		Assert.Equal(7, PlayerPrefs.GetInt("PlayCount"));
	}

	[Fact]
	public void EscapeQuitsOnlyOnTheTitleAndOnAPhone()
	{
		Host.Reset();
		// First case: Escape in the Map scene must leave the player running.
		Host.Screen(ESCENE_TYPE.Map);
		Player.SetKey(KeyCode.Escape, true);
		Host.Frames(1);
		Assert.True(Player.Running);
		Host.Reset();
		Host.Screen();
		// Second case: the title scene again, but on WindowsEditor, where Escape must not quit
		// either.
		Application.platform = RuntimePlatform.WindowsEditor;
		Player.SetKey(KeyCode.Escape, true);
		Host.Frames(1);
		Assert.True(Player.Running);
	}

	/// <summary>
	/// Builds Panel &gt; Dialog &gt; Yes button. The Message prefab gets a UILabel child so the
	/// shown text can be read back.
	/// </summary>
	static GameObject Dialog(AcButtonDialog.EMyState answer, out GameObject panel)
	{
		panel = Host.Make("Panel");
		var dialog = Host.Make("Dialog", panel.transform);
		var button = Host.Make<AcButtonDialog>("Yes", dialog.transform);
		button.trigger = AcButtonDialog.Trigger.OnRelease;
		button.eMyState = answer;
		button.messageText = "thanks";
		button.Prefab = Host.Prefab("Message");
		Host.Make<UILabel>("Text", button.Prefab.transform);
		return button.gameObject;
	}

	[Fact]
	public void FirstBootAnswerSavesSurpriseAndCountsBoot()
	{
		Host.Reset();
		var yes = Dialog(AcButtonDialog.EMyState.YES, out var panel);
		Host.Tap(yes);
		Host.Frames(1);
		// A YES answer must store 0 under zigenOffKey and 1 under FIRST_BOOT. The message clone
		// carries "thanks", and the Dialog child is removed.
		Assert.Equal(0, PlayerPrefs.GetInt(SaveData.zigenOffKey, -1));
		Assert.Equal(1, PlayerPrefs.GetInt("FIRST_BOOT"));
		Assert.Equal("thanks", panel.transform.Find("Message(Clone)").GetComponentInChildren<UILabel>().text);
		Assert.Null(panel.transform.Find("Dialog"));
		// A second dialog answered NO stores 1 under zigenOffKey and raises FIRST_BOOT from 1 to
		// 2. These asserts run with no frame step after the tap.
		var no = Dialog(AcButtonDialog.EMyState.NO, out panel);
		Host.Tap(no);
		Assert.Equal(1, PlayerPrefs.GetInt(SaveData.zigenOffKey));
		Assert.Equal(2, PlayerPrefs.GetInt("FIRST_BOOT"));
	}

	static GameObject Toggle(string name, RegistryData.eResumeIntKind kind, Transform parent)
	{
		var toggle = Host.Make(name, parent);
		var box = Host.Make<UICheckbox>("Checkbox", toggle.transform);
		// Each checkbox gets an AcAccessorRegistData for its registry kind, and
		// "SendDataForRegistry" is the function name the checkbox is given.
		box.gameObject.AddComponent<AcAccessorRegistData>().mKind = kind;
		box.functionName = "SendDataForRegistry";
		return toggle;
	}

	static SceneConfig Settings()
	{
		Host.Screen(ESCENE_TYPE.Setting);
		var go = Host.Make("Config");
		// The Config object stays inactive until every field is assigned, then is switched on.
		go.SetActive(false);
		var config = go.AddComponent<SceneConfig>();
		config.Atlas = Host.Make<UIAtlas>("ConfigAtlas");
		config.toggleSound = Toggle("Sound", RegistryData.eResumeIntKind.CONFIG_SOUND, go.transform);
		config.toggleVibration = Toggle("Vibration", RegistryData.eResumeIntKind.CONFIG_VIBRATION, go.transform);
		config.toggleSurprise = Toggle("Surprise", RegistryData.eResumeIntKind.CONFIG_SURPRISED, go.transform);
		var labels = go.AddComponent<LabelChangeInSetting>();
		labels.UILabelForVibration = Host.Make("ForVibration", go.transform);
		labels.UILabelNotVibration = Host.Make("NotVibration", go.transform);
		go.SetActive(true);
		return config;
	}

	[Fact]
	public void SettingsTogglesReadAndSaveTheSettings()
	{
		Host.Reset();
		var bgm = Host.Sound().linkAudioSourse;
		PlayerPrefs.SetInt(SaveData.soundOKKey, 1);
		PlayerPrefs.SetInt(SaveData.vibrationOKKey, 0);
		PlayerPrefs.SetInt(SaveData.zigenOffKey, 1);
		// The generation is set to iPhone5, and this test expects the vibration toggle and its
		// label to be shown. The next test leaves it unset and expects them hidden.
		iPhone.generation = iPhoneGeneration.iPhone5;
		var config = Settings();
		Host.Frames(1);
		var sm = ScreenManager.getInstance();
		Assert.Equal("config_bgv", sm.BgvSprite.spriteName);
		Assert.Same(config.Atlas, sm.BgvSprite.atlas.replacement);
		Assert.False(sm.ButtonConfig.activeSelf);
		Assert.True(sm.ButtonReturn.activeSelf);
		var sound = config.toggleSound.GetComponentInChildren<UICheckbox>();
		var vibration = config.toggleVibration.GetComponentInChildren<UICheckbox>();
		var surprise = config.toggleSurprise.GetComponentInChildren<UICheckbox>();
		Assert.True(sound.isChecked);
		Assert.False(vibration.isChecked);
		Assert.False(surprise.isChecked);
		Assert.True(config.toggleVibration.activeSelf);
		Assert.True(config.GetComponent<LabelChangeInSetting>().UILabelForVibration.activeSelf);
		// The first tap mutes the BGM, disables the listener and saves 0. The second tap undoes
		// all three and saves 1.
		Host.Tap(sound.gameObject);
		Assert.True(bgm.mute);
		Assert.False(bgm.GetComponent<AudioListener>().enabled);
		Assert.Equal(0, PlayerPrefs.GetInt(SaveData.soundOKKey));
		Host.Tap(sound.gameObject);
		Assert.False(bgm.mute);
		Assert.True(bgm.GetComponent<AudioListener>().enabled);
		Assert.Equal(1, PlayerPrefs.GetInt(SaveData.soundOKKey));
		Host.Tap(vibration.gameObject);
		// Turning vibration on fires one vibration and saves 1.
		Assert.Equal(1, Handheld.vibrations);
		Assert.Equal(1, PlayerPrefs.GetInt(SaveData.vibrationOKKey));
		Host.Tap(surprise.gameObject);
		Assert.Equal(0, PlayerPrefs.GetInt(SaveData.zigenOffKey));
	}

	[Fact]
	public void VibrationToggleAndLabelHiddenOffTheListedPhones()
	{
		Host.Reset();
		Host.Sound();
		var config = Settings();
		var labels = config.GetComponent<LabelChangeInSetting>();
		Host.Frames(1);
		Assert.False(config.toggleVibration.activeSelf);
		Assert.False(labels.UILabelForVibration.activeSelf);
		Assert.True(labels.UILabelNotVibration.activeSelf);
	}

	[Fact]
	public void SoundChangesOnlyForAnotherClipAndMutesWithListener()
	{
		Host.Reset();
		var sm = Host.Sound();
		// The clip is made with 10 as its second argument, so ten frames of play can move time
		// past zero.
		var a = Host.Clip("a", 10);
		sm.AudioChange(a, true);
		Host.Frames(10);
		float played = sm.linkAudioSourse.time;
		// Asking again for the clip already playing must not restart it, so the time stays the
		// same. A different clip restarts at time 0, looped.
		sm.AudioChange(a, true);
		Assert.Equal(played, sm.linkAudioSourse.time);
		sm.AudioChange(Host.Clip("b", 10), true);
		Assert.True(sm.linkAudioSourse.isPlaying && sm.linkAudioSourse.loop);
		Assert.Equal("b", sm.linkAudioSourse.clip.name);
		Assert.Equal(0, sm.linkAudioSourse.time);
		sm.AudioOff();
		Assert.True(sm.linkAudioSourse.mute);
		Assert.False(sm.GetComponent<AudioListener>().enabled);
		sm.AudioOn();
		Assert.False(sm.linkAudioSourse.mute);
		Assert.True(sm.GetComponent<AudioListener>().enabled);
	}

	[Fact]
	public void SoundOffSwitchesEffectSourceAndListenerOff()
	{
		Host.Reset();
		// Sound is switched off before the SE source and camera listener are built, and after one
		// frame both must be disabled.
		PlayerPrefs.SetInt(SaveData.soundOKKey, 0);
		var se = Host.Make<AudioSource>("SE");
		se.gameObject.AddComponent<SoundActiveControl>();
		var listener = Host.Make<AudioListener>("Camera");
		listener.gameObject.AddComponent<ListenerControl>();
		Host.Frames(1);
		Assert.False(se.enabled);
		Assert.False(listener.enabled);
	}
}
