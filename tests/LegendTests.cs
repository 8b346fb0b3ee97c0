/*
 * Drives the legend features through simulated Unity scenes. It covers the cycle control that runs
 * the appearance lottery, the unlock rules, in-area placement, tapping a legend down to capture
 * it, the capture and unlock-text screens, the surprise effect and the area hint objects. Each
 * test calls Host.Reset, then writes MainStatus fields or PlayerPrefs keys before building
 * components, because those components read this shared static state when they start. Time moves
 * only through Host.Frames and Host.Seconds, so each assertion checks state at a chosen simulated
 * moment.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LegendTests
{
	// The persistent cycle control, in the Map level.
	static ToshidenAppearCycleControl Cycle(string level = "Map")
	{
		// The object stays inactive while its clip, prefabs and effect parent are assigned. Unity
		// defers a component's startup on an inactive object until activation, so the cycle never
		// starts half wired.
		Host.GameScene();
		var go = Host.Make("Cycle");
		go.SetActive(false);
		var cycle = go.AddComponent<ToshidenAppearCycleControl>();
		cycle.toshidenBGM = Host.Clip("toshiden");
		cycle.hanNekoHelpPrefab = Host.Prefab("Help");
		cycle.toshidenEfCameraPrefab = Host.Prefab("EffectCamera");
		cycle.toshidenEfTextPrefab = Host.Prefab("EffectText");
		cycle.toshidenEfSetObj = Host.Make("EffectSet").transform;
		// The effect parent, the cycle itself and the three scene objects found by name are marked
		// to survive Application.LoadLevel, because the tests look them up again after the level
		// changes.
		Object.DontDestroyOnLoad(cycle.toshidenEfSetObj.gameObject);
		foreach (var keep in new[] { "Sound", "TutorialPanel", "NoiseCamera" }) Object.DontDestroyOnLoad(GameObject.Find(keep));
		Object.DontDestroyOnLoad(go);
		go.SetActive(true);
		// The level is loaded last, so the cycle meets the new scene fully wired. Passing
		// "Pictorial" instead of the default "Map" is how one test checks that nothing appears
		// outside the map.
		Application.LoadLevel(level);
		return cycle;
	}

	[Fact]
	public void LotteryHitStartsALegendAndItsEndRestoresTheMap()
	{
		Host.Reset();
		// A first hit-table entry of 100 makes the first lottery hit, so the test knows a legend
		// must be out by the time checked below.
		MainStatus.toshidenHitTable[0] = 100;
		var cycle = Cycle();
		Host.Seconds(31.1f, 0.5f);
		Assert.True(MainStatus.toshidenFl);
		Assert.Equal(0, MainStatus.toshidenID);
		// The legend timer starts at 20 seconds. The gauge test in MapAreaTests scales its bar
		// against the same 20.
		Assert.Equal(20, MainStatus.toshidenTimer);
		Assert.Equal(new Vector3(100, 0, 0), GameObject.Find("EffectCamera(Clone)").transform.position);
		Assert.Single(cycle.toshidenEfSetObj.Kids());
		Assert.True(GameObject.Find("NoiseCamera").GetComponent<NoiseEffect>().enabled);
		Assert.Equal("toshiden", SoundManager.getInstance().linkAudioSourse.clip.name);
		// A hit resets the lottery boost to 0 and raises the drawn legend's ban count to 1. The
		// draw test shows that a ban count of 1 keeps a legend out of the next draw.
		Assert.Equal(0, MainStatus.toshidenLotteryBoost);
		Assert.Equal(1, MainStatus.toshidenBanCountIndividual[0]);
		// Four more seconds are enough for the effect camera to be removed and for one help object
		// to be added under TutorialPanel.
		Host.Seconds(4, 0.5f);
		Assert.Null(GameObject.Find("EffectCamera(Clone)"));
		Assert.Single(GameObject.Find("TutorialPanel").transform.Kids());
		// Clearing toshidenFl ends the legend. One frame later the cycle has put back the map
		// music and disabled NoiseEffect.
		MainStatus.toshidenFl = false;
		Host.Frames(1);
		Assert.Equal("yam_01_bgm_CHIZU-TANSAKU", SoundManager.getInstance().linkAudioSourse.clip.name);
		Assert.False(GameObject.Find("NoiseCamera").GetComponent<NoiseEffect>().enabled);
	}

	[Fact]
	public void LegendsUnlockByLevelAndTvDate()
	{
		Host.Reset();
		// With hanNekoUnlock at 2 and the date array set far in the future, the expected open set
		// among the first 30 indices is 0–6, 8 and 9; index 7 is the only gap.
		MainStatus.hanNekoUnlock = 2;
		MainStatus.openToshiden8 = new[] { 2999, 1, 1, 0, 0, 0 };
		Cycle();
		Host.Frames(1);
		var open = Enumerable.Range(0, 30).Where(i => MainStatus.toshidenUnlockIndividual[i]).ToArray();
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 8, 9 }, open);
	}

	[Fact]
	public void MissesRaiseTheChanceAndTheLimitCapsIt()
	{
		Host.Reset();
		// Every table entry is 0, so no draw can hit. After 90 seconds the test expects one miss
		// recorded in toshidenLotteryCount.
		MainStatus.toshidenHitTable = new[] { 0, 0 };
		Cycle();
		Host.Seconds(90.1f, 0.5f);
		Assert.False(MainStatus.toshidenFl);
		Assert.Equal(1, MainStatus.toshidenLotteryCount);
		Host.Reset();
		MainStatus.toshidenHitTable[0] = 100;
		// A lottery limit of 0 stops the appearance even though the table entry of 100 would
		// otherwise hit.
		MainStatus.toshidenLotteryLimit = 0;
		Cycle();
		Host.Seconds(31.1f, 0.5f);
		Assert.False(MainStatus.toshidenFl);
	}

	[Fact]
	public void DrawSkipsBannedAndUnplacedAndPrefersUncaught()
	{
		Host.Reset();
		MainStatus.toshidenHitTable[0] = 100;
		// Legend 0 is banned, the first column of row 1 of toshidenPosList is zeroed, and legend 2
		// already has one capture. Of indices 0–2, legend 2 is the one the draw is expected to
		// land on.
		MainStatus.toshidenBanCountIndividual[0] = 1;
		MainStatus.toshidenPosList[1, 0] = 0;
		PlayerPrefs.SetInt(SaveData.toshidenGetCountKey + 2, 1);
		Cycle();
		Host.Seconds(31.1f, 0.5f);
		Assert.True(MainStatus.toshidenFl);
		Assert.Equal(2, MainStatus.toshidenID);
		// The draw that skipped legend 0 also brings its ban count back down from 1 to 0.
		Assert.Equal(0, MainStatus.toshidenBanCountIndividual[0]);
	}

	[Fact]
	public void RareOnlyAfterTenCapturesAndNotStuck()
	{
		Host.Reset();
		MainStatus.toshidenHitTable[0] = 100;
		MainStatus.toshidenRareFl = true;
		// With nine captures each on legends 0–2, a draw clears toshidenRareFl even though the
		// test set it beforehand.
		for (int i = 0; i < 3; i++) PlayerPrefs.SetInt(SaveData.toshidenGetCountKey + i, 9);
		Cycle();
		Host.Seconds(31.1f, 0.5f);
		Assert.False(MainStatus.toshidenRareFl);
		bool rare = false, plainAfterRare = false;
		// At ten captures each, rare draws become possible. Every round clears toshidenFl and all
		// 30 ban counts so the next lottery can draw again.
		for (int i = 0; i < 3; i++) PlayerPrefs.SetInt(SaveData.toshidenGetCountKey + i, 10);
		for (int n = 0; n < 40; n++)
		{
			MainStatus.toshidenFl = false;
			MainStatus.toshidenBanCountIndividual = new int[30];
			Host.Seconds(31.5f, 0.5f);
			// The test passes only if some round after a rare draw is plain, showing the rare flag
			// does not stay set once it has appeared.
			plainAfterRare |= rare && !MainStatus.toshidenRareFl;
			rare |= MainStatus.toshidenRareFl;
		}
		Assert.True(plainAfterRare);
	}

	[Fact]
	public void NoAppearanceOutsideMapAndAdventureOrWhileBusy()
	{
		Host.Reset();
		MainStatus.toshidenHitTable[0] = 100;
		// In the "Pictorial" level, the 31 seconds that would bring a hit in "Map" produce no
		// legend.
		Cycle("Pictorial");
		Host.Seconds(31.1f, 0.5f);
		// While productionActive is set, entering "Map" still shows no legend. One frame after the
		// flag clears, the legend is out without waiting for another lottery.
		MainStatus.productionActive = true;
		Application.LoadLevel("Map");
		Host.Seconds(1, 0.5f);
		Assert.False(MainStatus.toshidenFl);
		MainStatus.productionActive = false;
		Host.Frames(1);
		Assert.True(MainStatus.toshidenFl);
	}

	[Fact]
	public void ForcedDateOpensItsLegendOnce()
	{
		Host.Reset();
		var now = System.DateTime.Now;
		// The forcing array is the current date and time followed by 5 and 2, which the assertions
		// expect back as toshidenID and toshidenGroupID.
		MainStatus.forcingAppearToshiden6 = new[] { now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, 5, 2 };
		Cycle();
		Host.Frames(3);
		Assert.True(MainStatus.toshidenFl);
		Assert.Equal(5, MainStatus.toshidenID);
		Assert.Equal(2, MainStatus.toshidenGroupID);
		Assert.Equal(1, PlayerPrefs.GetInt(SaveData.toshidenFirstOpenKey + 5));
		// After the flag and ID are cleared, three more frames at the same forced time do not open
		// the legend again. The first-open key for legend 5, now 1, is saved.
		MainStatus.toshidenFl = false;
		MainStatus.toshidenID = 0;
		Host.Frames(3);
		Assert.False(MainStatus.toshidenFl);
	}

	[Fact]
	public void LegendIsPlacedOnlyInItsArea()
	{
		Host.Reset();
		Player.RegisterAsset("Prefab/Toshidensetu", Host.Prefab("Toshidensetu"));
		var set = Host.Make("LegendSet").transform;
		var control = Host.Make<ToshidenAppearControl>("Production");
		control.toshidenSetObj = set;
		MainStatus.toshidenFl = true;
		// Legend 24 with mapBranchID at its default is placed under the set at (0, 50, -20).
		MainStatus.toshidenID = 24;
		Host.Frames(1);
		Assert.Equal(new Vector3(0, 50, -20), set.Kids().Single().localPosition);
		// Calling ToshidenSet again with mapBranchID 1 leaves the set empty, so the earlier
		// instance is removed and none is placed for this branch.
		MainStatus.mapBranchID = 1;
		control.ToshidenSet();
		Host.Frames(1);
		Assert.Empty(set.Kids());
	}

	static ToshidenControl Legend()
	{
		Host.GameScene();
		// The collider is expected to be enabled during the capture sequence and disabled after
		// it.
		Host.Make<BoxCollider>("NoTouchAreaToshiden");
		Host.Make("ToshidenGetObjMain");
		foreach (var kind in new[] { "first", "done", "rare" })
			Player.RegisterAsset("Prefab/tds_eff_" + kind + "_last", MapAreaTests.Effect("tds_eff_" + kind + "_last"));
		// The same three looks, First, Done and Rare, are built for each legend. Each one's button
		// sends "Damage" to the legend and carries a one-second normal clip and a 0.3-second
		// damage clip.
		var legend = Host.Prefab("Toshidensetu", typeof(AudioSource), typeof(ToshidenControl));
		var control = legend.GetComponent<ToshidenControl>();
		control.toshidenBGM = Host.Clip("toshiden");
		control.damageSE = new[] { Host.Clip("hit") };
		control.todomeSE = Host.Clip("last");
		control.escapeSE = Host.Clip("escape");
		control.surpriseObj = Host.Prefab("Surprise");
		control.toshidenGetObj = Host.Prefab("GetObj");
		foreach (var look in new[] { "First", "Done", "Rare" })
		{
			var obj = Host.Make<UISprite>(look, legend.transform).gameObject;
			obj.SetActive(false);
			Host.Button(obj, legend, "Damage");
			obj.AddComponent<UIButtonSound>();
			var anim = obj.AddComponent<Animation>();
			var normal = new AnimationClip(look + "Normal", 1);
			var damage = new AnimationClip(look + "Damage", 0.3f);
			anim.clips.Add(normal);
			anim.clips.Add(damage);
			// Fields are set by reflection from the look name, so the names toshidenObj,
			// normalAnim and damageAnim followed by First, Done or Rare must stay exactly as they
			// are.
			typeof(ToshidenControl).GetField("toshidenObj" + look).SetValue(control, obj.transform);
			typeof(ToshidenControl).GetField("normalAnim" + look).SetValue(control, normal);
			typeof(ToshidenControl).GetField("damageAnim" + look).SetValue(control, damage);
		}
		// The flag and ID are set before instantiation because the control chooses its look and
		// music from them when it starts.
		MainStatus.toshidenFl = true;
		MainStatus.toshidenID = 0;
		var go = (GameObject)Object.Instantiate(legend);
		go.transform.parent = Host.Make("LegendSet").transform;
		Host.Frames(2);
		return go.GetComponent<ToshidenControl>();
	}

	[Fact]
	public void TappingTheLegendDownCapturesIt()
	{
		Host.Reset();
		var legend = Legend();
		var first = legend.toshidenObjFirst.gameObject;
		Assert.True(first.activeSelf);
		// With no captures, the First look is shown at x-scale 0.28, and one tap shrinks it to
		// 0.272.
		Assert.Equal(0.28f, legend.transform.localScale.x, 3);
		Assert.Equal("toshiden", SoundManager.getInstance().linkAudioSourse.clip.name);
		Host.Tap(first);
		Assert.Equal(0.272f, legend.transform.localScale.x, 3);
		Assert.Equal("hit", first.GetComponent<AudioSource>().clip.name);
		for (int i = 0; i < 9; i++) Host.Tap(first);
		Assert.Equal("last", first.GetComponent<AudioSource>().clip.name);
		Host.Frames(1);
		Assert.False(first.activeSelf);
		Assert.NotNull(GameObject.Find("tds_eff_first_last(Clone)"));
		Assert.True(MainStatus.productionActive);
		Assert.True(GameObject.Find("NoTouchAreaToshiden").GetComponent<BoxCollider>().enabled);
		// About 3.2 seconds after the last tap, the legend is destroyed and the surprise and one
		// capture object have spawned. The music is muted, the capture count is saved as 1 and the
		// no-touch collider is off again.
		Host.Seconds(3.2f, 0.1f);
		Assert.False(legend);
		Assert.NotNull(GameObject.Find("Surprise(Clone)"));
		Assert.Single(GameObject.Find("ToshidenGetObjMain").transform.Kids());
		Assert.Equal(0, SoundManager.getInstance().linkAudioSourse.volume);
		Assert.Equal(1, PlayerPrefs.GetInt(SaveData.toshidenGetCountKey + 0));
		Assert.False(GameObject.Find("NoTouchAreaToshiden").GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void LegendLooksAndEscape()
	{
		Host.Reset();
		// One earlier capture switches the legend to its Done look.
		PlayerPrefs.SetInt(SaveData.toshidenGetCountKey + 0, 1);
		var legend = Legend();
		Assert.True(legend.toshidenObjDone.gameObject.activeSelf);
		// Clearing toshidenFl makes the legend escape: it plays escapeSE and the map music
		// returns. A tap during the escape adds no AudioSource to the look, and the legend is gone
		// within 1.1 seconds.
		MainStatus.toshidenFl = false;
		Host.Frames(1);
		Assert.Equal("escape", legend.audio.clip.name);
		Assert.Equal("yam_01_bgm_CHIZU-TANSAKU", SoundManager.getInstance().linkAudioSourse.clip.name);
		Host.Tap(legend.toshidenObjDone.gameObject);
		Assert.Null(legend.toshidenObjDone.GetComponent<AudioSource>());
		Host.Seconds(1.1f);
		Assert.False(legend);
		Host.Reset();
		// With toshidenRareFl set, the Rare look is shown. Ten taps capture it, and the rare key
		// for legend 0 is set to 1.
		MainStatus.toshidenRareFl = true;
		legend = Legend();
		Assert.True(legend.toshidenObjRare.gameObject.activeSelf);
		Host.Seconds(0.5f);
		for (int i = 0; i < 10; i++) Host.Tap(legend.toshidenObjRare.gameObject);
		Host.Seconds(3.5f, 0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt(SaveData.toshidenGetRareKey + 0));
	}

	static ToshidenGetObjControl Capture()
	{
		Host.GameScene();
		Host.Make("HintTextObjMain");
		// The unlock-text prefab is registered under its resource path so the capture screen can
		// load it, and its own button sends "Close".
		var text = Host.Prefab("ToshidenOpenRareTextObj", typeof(ToshidenOpenRareTextObjControl));
		Host.Button(text, text, "Close");
		text.GetComponent<ToshidenOpenRareTextObjControl>().labelObjApp = Host.Make<UILabel>("App", text.transform).transform;
		text.GetComponent<ToshidenOpenRareTextObjControl>().labelObjTV = Host.Make<UILabel>("TV", text.transform).transform;
		Player.RegisterAsset("Prefab/ToshidenOpenRareTextObj", text);
		var go = Host.Make("GetObj");
		go.SetActive(false);
		var get = go.AddComponent<ToshidenGetObjControl>();
		Host.Button(go, go, "Close");
		get.normalBGM = Host.Clip("normal");
		get.fukituBGM = Host.Clip("fukitu");
		get.spriteObj = Host.Make<UISprite>("Sprite", go.transform).transform;
		get.textObj = Host.Make<UILabel>("Text", go.transform).transform;
		// The toshiden music is at volume 0 with productionActive set, which matches the state the
		// capture test above leaves behind.
		SoundManager.getInstance().AudioChange(Host.Clip("toshiden"), true);
		SoundManager.getInstance().linkAudioSourse.volume = 0;
		MainStatus.productionActive = true;
		go.SetActive(true);
		return get;
	}

	[Fact]
	public void CaptureScreenShowsTheLegendAndClosesAfterTheMusicReturns()
	{
		Host.Reset();
		MainStatus.toshidenID = 3;
		var get = Capture();
		Host.Frames(1);
		// The sprite and atlas names use the legend ID plus one as two digits: ID 3 gives "04".
		Assert.Equal("pictorial_img_full_04_on", get.spriteObj.GetComponent<UISprite>().spriteName);
		Assert.Equal("toshidensetsu_04", get.spriteObj.GetComponent<UISprite>().atlas.name);
		Assert.Contains("符文女", get.textObj.GetComponent<UILabel>().text);
		// A tap after two seconds does not close the screen. It switches the music to normalBGM,
		// whose volume is back to 1 about two seconds later, and the next tap then closes the
		// screen and clears productionActive.
		Host.Seconds(2);
		Host.Tap(get.gameObject);
		Host.Frames(1);
		Assert.True(get);
		Assert.Equal("normal", SoundManager.getInstance().linkAudioSourse.clip.name);
		Host.Seconds(2.1f);
		Assert.Equal(1, SoundManager.getInstance().linkAudioSourse.volume);
		Host.Tap(get.gameObject);
		Host.Frames(1);
		Assert.False(get);
		Assert.False(MainStatus.productionActive);
	}

	[Fact]
	public void TenthCaptureShowsTheUnlockTextOnce()
	{
		Host.Reset();
		MainStatus.toshidenGroupID = 1;
		MainStatus.toshidenID = 3;
		// In group 1 with 20 saved captures, closing the capture screen opens the unlock text in
		// pattern 1 with its TV label shown.
		PlayerPrefs.SetInt(SaveData.toshidenGetCountKey + 3, 20);
		var get = Capture();
		Host.Seconds(4.1f);
		Host.Tap(get.gameObject);
		Host.Frames(2);
		var text = GameObject.Find("ToshidenOpenRareTextObj(Clone)").GetComponent<ToshidenOpenRareTextObjControl>();
		Assert.Equal(1, text.textPattern);
		Assert.True(text.labelObjTV.gameObject.activeSelf);
		Assert.True(MainStatus.productionActive);
		// A tap right after it opens is ignored. After 1.6 seconds a tap closes it and clears
		// productionActive.
		Host.Tap(text.gameObject);
		Host.Frames(1);
		Assert.True(text);
		Host.Seconds(1.6f);
		Host.Tap(text.gameObject);
		Host.Frames(1);
		Assert.False(text);
		Assert.False(MainStatus.productionActive);
		// A second capture under the same saved state opens no unlock text, so it is shown once.
		get = Capture();
		Host.Seconds(4.1f);
		Host.Tap(get.gameObject);
		Host.Frames(2);
		Assert.Null(GameObject.Find("ToshidenOpenRareTextObj(Clone)"));
	}

	static BikkuriControl Surprise()
	{
		var go = Host.Make("Surprise");
		go.SetActive(false);
		go.AddComponent<AudioSource>();
		var b = go.AddComponent<BikkuriControl>();
		b.se = new[] { Host.Clip("gasp") };
		b.spriteObj = Host.Make<UISprite>("Sprite", go.transform).transform;
		go.SetActive(true);
		return b;
	}

	[Fact]
	public void SurpriseShowsVibratesFadesAndClearsTheLegend()
	{
		Host.Reset();
		MainStatus.toshidenID = 11;
		MainStatus.toshidenRareFl = true;
		MainStatus.toshidenFl = true;
		PlayerPrefs.SetInt(SaveData.vibrationOKKey, 1);
		var b = Surprise();
		Host.Frames(1);
		Assert.True(b.audio.isPlaying);
		// The sprite is named from ID plus one, with "_b" for a rare legend: ID 11 with the rare
		// flag gives "img_surprise12_b", and ID 2 without it gives "img_surprise03_a".
		Assert.Equal("img_surprise12_b", b.spriteObj.GetComponent<UISprite>().spriteName);
		Assert.Equal("toshidensetsu_12", b.spriteObj.GetComponent<UISprite>().atlas.name);
		Host.Seconds(2.05f);
		// With the vibration key set to 1, about two seconds produce 40 to 42 vibrations. A frame
		// later toshidenFl is cleared, and the surprise is destroyed within another 1.2 seconds.
		Assert.InRange(Handheld.vibrations, 40, 42);
		Host.Frames(1);
		Assert.False(MainStatus.toshidenFl);
		Host.Seconds(1.2f);
		Assert.False(b);
		Host.Reset();
		MainStatus.toshidenID = 2;
		b = Surprise();
		Host.Seconds(1);
		// Without the vibration key, no vibration happens at all.
		Assert.Equal(0, Handheld.vibrations);
		Assert.Equal("img_surprise03_a", b.spriteObj.GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void HintsOfTheAreaOpenTheirLinesAndClose()
	{
		Host.Reset();
		var adv = Host.Adventure();
		// The two lists are read in pairs: hit object 0 goes with line ID 2, and 5 goes with 1.
		// Only one hint object is expected in this area.
		MainStatus.hitObjList.AddRange(new[] { 0, 5 });
		MainStatus.hintSerifIDList.AddRange(new[] { 2, 1 });
		Host.Frames(2);
		var hints = adv.GetComponent<HintObjAppearControl>();
		var hint = hints.hintObjSetObj.Kids().Single().GetComponent<HitObjControl>();
		Assert.Equal("hint_obj_01", hint.spriteObj.GetComponent<UISprite>().spriteName);
		Assert.Equal("hint_obj_a_1_Atlas", hint.spriteObj.GetComponent<UISprite>().atlas.name);
		// The sprite and its touch area share the same (100, 100, 1) scale.
		Assert.Equal(new Vector3(100, 100, 1), hint.spriteObj.localScale);
		Assert.Equal(new Vector3(100, 100, 1), hint.touchCheckObj.localScale);
		Host.Tap(hint.touchCheckObj.gameObject);
		Host.Frames(1);
		var text = hints.hintTextObjSetObj.Kids().Single().GetComponent<HintTextObjControl>();
		var label = text.labelObj.GetComponent<UILabel>();
		// Tapping the hint opens a text showing hintSerif[2], the line paired with it. Its alpha
		// starts near 0 and is part way up after 0.3 seconds.
		Assert.Equal(MainStatus.hintSerif[2], label.text);
		Assert.InRange(label.alpha, 0, 0.1f);
		Host.Seconds(0.3f);
		Assert.InRange(label.alpha, 0.1f, 0.9f);
		Host.Seconds(0.3f);
		// A tap 0.6 seconds after opening does not close the text. One about 1.4 seconds after
		// opening does, and the text is destroyed within 0.6 seconds.
		Host.Tap(text.gameObject);
		Host.Frames(1);
		Assert.True(text);
		Host.Seconds(0.8f);
		Host.Tap(text.gameObject);
		Host.Seconds(0.6f);
		Assert.False(text);
		// With a legend out, HintObjSet removes the hint objects.
		MainStatus.toshidenFl = true;
		adv.SendMessage("HintObjSet");
		Host.Frames(1);
		Assert.Empty(hints.hintObjSetObj.Kids());
	}
}
