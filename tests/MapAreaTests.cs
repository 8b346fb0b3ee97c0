/*
 * Drives the map scene and the area ("Adventure") scene. It covers map cells and the cursor, the
 * fukitu map look, switching branches, the cat cycle and its save across a restart, cat placement
 * and taps, the gauge that enters and leaves fukitu mode and runs the legend countdown, the header
 * indicators, the tap effect and the cat guide. As in LegendTests, every test begins with
 * Host.Reset and sets MainStatus fields or PlayerPrefs keys before the component under test
 * starts, since those statics are shared across all components. Effect is public because
 * LegendTests also builds its capture effect prefabs with it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MapAreaTests
{
	static MainProductionMap Map()
	{
		Host.GameScene();
		// Each cell prefab sends "SetMapID" when clicked, and carries a TouchCheckObjAction whose
		// rumour-mark prefab is used on the fukitu map.
		var cell = Host.Prefab("Cell", typeof(UISprite), typeof(UIButtonSound), typeof(TouchCheckObjAction));
		cell.AddComponent<UIButtonMessage>().functionName = "SetMapID";
		cell.GetComponent<TouchCheckObjAction>().uwasaObjPrefab = Host.Prefab("Uwasa");
		var go = Host.Make("Production");
		go.SetActive(false);
		var map = go.AddComponent<MainProductionMap>();
		map.bgmNormal = Host.Clip("normal"); map.bgmFukitu = Host.Clip("fukitu"); map.bgmToshiden = Host.Clip("toshiden");
		map.hanNekoHelpPrefab = Host.Prefab("Help");
		map.moveChackObj = Host.Make("Cursor").transform;
		map.touchPosObj = cell;
		map.mainTouchPosObj = Host.Make("Cells").transform;
		map.mapSpriteObj = Host.Make<UISprite>("MapSprite").transform;
		map.fukituEffectObj = Host.Make("FukituEffect").transform;
		// The fukitu effect starts inactive so the tests can see the map turn it on in fukitu mode
		// and off again.
		map.fukituEffectObj.gameObject.SetActive(false);
		// ColorCorrectionCurves is added to both cameras because the fukitu map changes their
		// saturation.
		map.bgCameraObj = Host.Make<ColorCorrectionCurves>("BgCamera").transform;
		map.headerCameraObj = Host.Make<ColorCorrectionCurves>("HeaderCamera").transform;
		go.SetActive(true);
		return map;
	}

	static TouchCheckObjAction[] Cells(MainProductionMap map)
	{
		return map.mainTouchPosObj.GetComponentsInChildren<TouchCheckObjAction>();
	}

	[Fact]
	public void MapCellsMoveTheCursorAndOpenTheArea()
	{
		Host.Reset();
		var map = Map();
		Host.Frames(2);
		var cells = Cells(map);
		// The map builds 30 cells. Their localMapID is the index plus one, so cell 6 has ID 7 and
		// sits at (-128, 150, -20).
		Assert.Equal(30, cells.Length);
		Assert.Equal(new Vector3(-128, 150, -20), cells[6].transform.localPosition);
		Assert.Equal(7, cells[6].localMapID);
		// The cursor starts on cell 0. On a first visit one tutorial object appears and
		// firstTizuKey is saved as 1.
		Assert.Equal(cells[0].transform.localPosition, map.moveChackObj.localPosition);
		Assert.Single(GameObject.Find("TutorialPanel").transform.Kids());
		Assert.Equal(1, PlayerPrefs.GetInt(SaveData.firstTizuKey));
		// The first tap on a cell only selects it and moves the cursor there. A second tap on the
		// same cell loads "Adventure" within two frames.
		Host.Tap(cells[6].gameObject);
		Assert.Equal(7, MainStatus.mapID);
		Assert.Equal(cells[6].transform.localPosition, map.moveChackObj.localPosition);
		Host.Tap(cells[6].gameObject);
		Host.Frames(2);
		Assert.Equal("Adventure", Application.loadedLevelName);
	}

	[Fact]
	public void LockedCellsAndBusyMapIgnoreTaps()
	{
		Host.Reset();
		// With firstTizuKey already set, no tutorial is shown.
		PlayerPrefs.SetInt(SaveData.firstTizuKey, 1);
		var map = Map();
		Host.Frames(2);
		var cells = Cells(map);
		Assert.Empty(GameObject.Find("TutorialPanel").transform.Kids());
		// Cell 29 is locked: tapping it leaves mapID at its default of 1, and its sprite stays
		// enabled.
		Host.Tap(cells[29].gameObject);
		Assert.Equal(1, MainStatus.mapID);
		Assert.True(cells[29].GetComponent<UISprite>().enabled);
		// While productionActive is set, even unlocked cell 3 ignores taps.
		MainStatus.productionActive = true;
		Host.Tap(cells[3].gameObject);
		Assert.Equal(1, MainStatus.mapID);
	}

	[Fact]
	public void FukituMapShowsEffectAndRumourMarks()
	{
		Host.Reset();
		MainStatus.fukituModeFl = true;
		// Hit object 4 puts exactly one rumour mark on the map, at cell 4's local position.
		MainStatus.hitObjList.Add(4);
		var map = Map();
		Host.Frames(3);
		Assert.True(map.fukituEffectObj.gameObject.activeSelf);
		Assert.Equal("YAM_02_map_matrix_dsk_640x720", map.mapSpriteObj.GetComponent<UISprite>().spriteName);
		// Fukitu mode shows the "_dsk" map sprite, enables the effect and sets the background
		// camera's saturation to 0.5. One frame after the mode ends, the effect and normal sprite
		// are back.
		Assert.Equal(0.5f, map.bgCameraObj.GetComponent<ColorCorrectionCurves>().saturation);
		var marks = map.mainTouchPosObj.GetComponentsInChildren<Transform>().Where(t => t.name == "Uwasa(Clone)").ToList();
		Assert.Single(marks);
		Assert.Equal(Cells(map)[4].transform.localPosition, marks[0].localPosition);
		MainStatus.fukituModeFl = false;
		Host.Frames(1);
		Assert.False(map.fukituEffectObj.gameObject.activeSelf);
		Assert.Equal("YAM_02_map_matrix_640x720", map.mapSpriteObj.GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void AreaShowsBackgroundAndSwitchesBranches()
	{
		Host.Reset();
		var adv = Host.Adventure();
		Host.Frames(1);
		var back = adv.backImgObj.GetComponent<UISprite>();
		// With the default map ID, the area shows "search_bgv_map_01" and a map-return button, and
		// only branchArea1 is offered, at (-200, 0, 0).
		Assert.Equal("search_bgv_map_01", back.spriteName);
		Assert.Equal("search_bgv_1_Atlas", back.atlas.name);
		Assert.Equal("search_btn_map", adv.backButtonObj.GetComponent<UISprite>().spriteName);
		Assert.True(adv.branchArea1.gameObject.activeSelf);
		Assert.Equal(new Vector3(-200, 0, 0), adv.branchArea1.localPosition);
		Assert.False(adv.branchArea2.gameObject.activeSelf);
		Assert.Single(GameObject.Find("TutorialPanel").transform.Kids());
		// One cat is flagged in branch 1 of area 0, so switching to that branch should place it.
		MainStatus.hanNekoAppearFl[0][1][0] = true;
		// Entering branch 1 switches to the "in_01a" background and a return button, hides the
		// branch button and places the cat.
		Host.Tap(adv.branchArea1.gameObject);
		Assert.Equal(1, MainStatus.mapBranchID);
		Assert.Equal("search_bgv_map_in_01a", back.spriteName);
		Assert.Equal("common_btn_return", adv.backButtonObj.GetComponent<UISprite>().spriteName);
		Assert.False(adv.branchArea1.gameObject.activeSelf);
		Assert.Single(adv.GetComponent<HanNekoAppearControl>().hanNekoSetObj.Kids());
		// The first back tap returns to branch 0, and the cat is removed on the next frame. Only
		// the second back tap loads "Map".
		Host.Tap(adv.backButtonObj.gameObject);
		Assert.Equal(0, MainStatus.mapBranchID);
		Host.Frames(1);
		Assert.Empty(adv.GetComponent<HanNekoAppearControl>().hanNekoSetObj.Kids());
		Host.Tap(adv.backButtonObj.gameObject);
		Host.Frames(2);
		Assert.Equal("Map", Application.loadedLevelName);
	}

	[Fact]
	public void AreaIgnoresButtonsWhileBusyAndOpensBranchC()
	{
		Host.Reset();
		MainStatus.mapID = 3;
		var adv = Host.Adventure();
		Host.Frames(1);
		Assert.True(adv.branchArea2.gameObject.activeSelf);
		MainStatus.productionActive = true;
		// While productionActive is set, neither the branch tap nor the back tap has any effect,
		// even after two frames.
		Host.Tap(adv.branchArea2.gameObject);
		Host.Tap(adv.backButtonObj.gameObject);
		Host.Frames(2);
		Assert.Equal(0, MainStatus.mapBranchID);
		Assert.NotEqual("Map", Application.loadedLevelName);
		MainStatus.productionActive = false;
		// Once the area is no longer busy, branchArea2 sets mapBranchID 2. The background becomes
		// "in_03b", built from map 3 and the letter for branch 2.
		Host.Tap(adv.branchArea2.gameObject);
		Assert.Equal(2, MainStatus.mapBranchID);
		Assert.Equal("search_bgv_map_in_03b", adv.backImgObj.GetComponent<UISprite>().spriteName);
	}

	static int CatCount()
	{
		// Counts every true flag across the three levels of hanNekoAppearFl, skipping null
		// top-level entries.
		return MainStatus.hanNekoAppearFl.Where(m => m != null).SelectMany(m => m).SelectMany(b => b).Count(f => f);
	}

	// The persistent cat cycle as the map scene starts it, after the saved state is in place.
	static void StartCycle()
	{
		// The legend group is set up before the cycle exists, and one frame lets the cycle run its
		// start.
		MainStatus.InitToshidenGroup();
		Host.Make<HanNekoAppearCycleControl>("Cycle");
		Host.Frames(1);
	}

	[Fact]
	public void CatsAppearOverTimeUpToTheCap()
	{
		Host.Reset();
		StartCycle();
		// On a first visit (firstTizuKey unset) the cycle starts with 10 cats, and about 60
		// seconds later there is one more.
		Assert.Equal(10, CatCount());
		Host.Seconds(60.5f, 0.5f);
		Assert.Equal(11, CatCount());
		// While a legend is out, 61 seconds add no cat.
		MainStatus.toshidenFl = true;
		Host.Seconds(61, 0.5f);
		Assert.Equal(11, CatCount());
		MainStatus.toshidenFl = false;
		// In fukitu mode, 200 seconds fill the map to hanNekoCountMaxFukitu[0], and no innermost
		// list ever holds more than three cats.
		MainStatus.fukituModeFl = true;
		Host.Seconds(200, 0.5f);
		Assert.Equal(MainStatus.hanNekoCountMaxFukitu[0], CatCount());
		Assert.All(MainStatus.hanNekoAppearFl.Where(m => m != null).SelectMany(m => m), b => Assert.True(b.Count(f => f) <= 3));
	}

	[Fact]
	public void NoNewCatGoesIntoAFullAreaWhoseFirstRowIsFree()
	{
		Host.Reset();
		PlayerPrefs.SetInt(SaveData.firstTizuKey, 1);
		StartCycle();
		// Only innermost lists with slots are kept. Lists from the eighth on are emptied so they
		// cannot take cats, and the first six get slots 1 and 2 filled with slot 0 left free,
		// which gives 12 cats.
		var areas = MainStatus.hanNekoAppearFl.Where(m => m != null).SelectMany(m => m).Where(b => b.Count > 0).ToList();
		foreach (var b in areas.Skip(7)) b.Clear();
		foreach (var b in areas.Take(6)) b[1] = b[2] = true;
		Host.Seconds(181, 0.5f);
		// The expected 14 means two new cats. With no list above two, the six seeded lists do not
		// receive their free slot 0, and only the untouched seventh list can take them.
		Assert.Equal(14, CatCount());
		Assert.All(areas, b => Assert.True(b.Count(f => f) <= 2));
	}

	[Fact]
	public void CatCountAndQuitTimeCarryOverARestart()
	{
		Host.Reset();
		PlayerPrefs.SetInt(SaveData.firstTizuKey, 1);
		StartCycle();
		// Without a first visit the cycle starts with no cats. Two cats in 121 seconds are saved
		// as the count when the application quits.
		Assert.Equal(0, CatCount());
		Host.Seconds(121, 0.5f);
		Application.Quit();
		Assert.Equal(2, PlayerPrefs.GetInt(SaveData.hanNekoCountKey));
		// Writes a quit time 125 seconds before now into the six quit-time keys. It is called
		// twice because the restart and the resume each measure from it.
		void SaveQuitTime125SecondsAgo()
		{
			var earlier = System.DateTime.Now.AddSeconds(-125);
			PlayerPrefs.SetInt(SaveData.applicationQuitTimeYearKey, earlier.Year);
			PlayerPrefs.SetInt(SaveData.applicationQuitTimeMonthKey, earlier.Month);
			PlayerPrefs.SetInt(SaveData.applicationQuitTimeDayKey, earlier.Day);
			PlayerPrefs.SetInt(SaveData.applicationQuitTimeHourKey, earlier.Hour);
			PlayerPrefs.SetInt(SaveData.applicationQuitTimeMinuteKey, earlier.Minute);
			PlayerPrefs.SetInt(SaveData.applicationQuitTimeSecondKey, earlier.Second);
		}
		SaveQuitTime125SecondsAgo();
		var saved = PlayerPrefsCopy();
		Host.Reset();
		Restore(saved);
		StartCycle();
		// Two saved cats plus two for the 125 seconds away give 4 after the restart.
		Assert.Equal(4, CatCount());
		// Back from the background: the engine sends both the unpause and the focus message.
		SaveQuitTime125SecondsAgo();
		var cycle = GameObject.Find("Cycle");
		cycle.SendMessage("OnApplicationPause", false);
		cycle.SendMessage("OnApplicationFocus", true);
		// Both messages arrive for a single resume, yet the count rises only by the two cats for
		// 125 seconds, from 4 to 6.
		Assert.Equal(6, CatCount());
	}

	static (string, int)[] PlayerPrefsCopy()
	{
		// Host.Reset runs between saving and restoring, so these eight keys are copied out as
		// name-value pairs and written back afterwards.
		var keys = new[] { SaveData.firstTizuKey, SaveData.hanNekoCountKey, SaveData.applicationQuitTimeYearKey, SaveData.applicationQuitTimeMonthKey,
			SaveData.applicationQuitTimeDayKey, SaveData.applicationQuitTimeHourKey, SaveData.applicationQuitTimeMinuteKey, SaveData.applicationQuitTimeSecondKey };
		return keys.Select(k => (k, PlayerPrefs.GetInt(k))).ToArray();
	}

	static void Restore((string, int)[] saved) { foreach (var (k, v) in saved) PlayerPrefs.SetInt(k, v); }

	[Fact]
	public void CatKindsFollowTheUnlockLevel()
	{
		Host.Reset();
		// Reaching the unlock condition of cat kind 1 raises hanNekoUnlock to 2. Every position
		// row's kind (element 4) then lies in 0–2, and at least one is kind 1.
		PlayerPrefs.SetInt(SaveData.hanNekoGetCountKey + 1, MainStatus.hanNekoUnlockCondition[1]);
		StartCycle();
		Assert.Equal(2, MainStatus.hanNekoUnlock);
		var kinds = MainStatus.hanNekoPosList.Where(m => m != null).SelectMany(m => m).SelectMany(b => b).Select(r => (int)r[4]).ToList();
		Assert.Contains(kinds, k => k == 1);
		Assert.All(kinds, k => Assert.InRange(k, 0, 2));
		// Kind 5 at its condition makes CheckUnlock give 6, so the level is the highest reached
		// kind plus one.
		PlayerPrefs.SetInt(SaveData.hanNekoGetCountKey + 5, MainStatus.hanNekoUnlockCondition[5]);
		HanNekoControl.CheckUnlock();
		Assert.Equal(6, MainStatus.hanNekoUnlock);
	}

	[Fact]
	public void CatsOfTheAreaArePlacedFromTheirRows()
	{
		Host.Reset();
		var adv = Host.Adventure();
		MainStatus.hanNekoAppearFl[0][0][0] = true;
		MainStatus.hanNekoAppearFl[0][0][2] = true;
		// In row 2 of area 0, element 3 sets the scale to 0.5 and element 4 sets the kind to 3.
		MainStatus.hanNekoPosList[0][0][2][3] = 0.5f;
		MainStatus.hanNekoPosList[0][0][2][4] = 3;
		Host.Frames(1);
		var cats = adv.GetComponent<HanNekoAppearControl>().hanNekoSetObj.GetComponentsInChildren<HanNekoControl>();
		// Two cats are placed. The second comes from slot 2 and takes that row's values: position
		// (150, -200, -20), scale 0.5, nekoID 3 and nekoListID 2. Its pose is 0 or 2 and its
		// direction is 0 or 1.
		Assert.Equal(2, cats.Length);
		Assert.Equal(new Vector3(150, -200, -20), cats[1].transform.localPosition);
		Assert.Equal(new Vector3(0.5f, 0.5f, 1), cats[1].transform.localScale);
		Assert.Equal(3, cats[1].nekoID);
		Assert.Equal(2, cats[1].nekoListID);
		Assert.Contains(cats[1].poseID, new[] { 0, 2 });
		Assert.InRange(cats[1].direction, 0, 1);
		// With a legend out, HanNekoSet removes every placed cat.
		MainStatus.toshidenFl = true;
		adv.SendMessage("HanNekoSet");
		Host.Frames(1);
		Assert.Empty(adv.GetComponent<HanNekoAppearControl>().hanNekoSetObj.Kids());
	}

	static HanNekoControl OneCat()
	{
		var adv = Host.Adventure();
		// Slot 1 of area 0 gets the single cat the tests tap.
		MainStatus.hanNekoAppearFl[0][0][1] = true;
		Host.Frames(2);
		return adv.GetComponent<HanNekoAppearControl>().hanNekoSetObj.GetComponentInChildren<HanNekoControl>();
	}

	[Fact]
	public void TappingACatFillsTheGaugeAndCountsIt()
	{
		Host.Reset();
		var cat = OneCat();
		var sprite = cat.hanNekoSprite.GetComponent<UISprite>();
		Assert.Equal("search_mrk_neko_sleep_blk_0", sprite.spriteName);
		// A tap switches the sprite to frame 1, clears the cat's flag, adds fukituGaugeUp to the
		// gauge, saves a capture count of 1 and plays "paka".
		Host.Tap(cat.hanNekoSprite.gameObject);
		Assert.Equal("search_mrk_neko_sleep_blk_1", sprite.spriteName);
		Assert.False(MainStatus.hanNekoAppearFl[0][0][1]);
		Assert.Equal(MainStatus.fukituGaugeUp, MainStatus.fukituGauge);
		Assert.Equal(1, PlayerPrefs.GetInt(SaveData.hanNekoGetCountKey + 0));
		Assert.Equal("paka", cat.hanNekoSprite.GetComponent<AudioSource>().clip.name);
		// A second tap adds nothing and the button sound is disabled. The cat is destroyed within
		// 1.1 seconds.
		Host.Tap(cat.hanNekoSprite.gameObject);
		Assert.Equal(MainStatus.fukituGaugeUp, MainStatus.fukituGauge);
		Assert.False(cat.hanNekoSprite.GetComponent<UIButtonSound>().enabled);
		Host.Seconds(1.1f);
		Assert.False(cat);
	}

	[Fact]
	public void CatGaugeRulesInEachMode()
	{
		Host.Reset();
		var cat = OneCat();
		// Starting from 95, one tap leaves the gauge at 100, not above. One capture short of kind
		// 0's condition, the same tap raises hanNekoUnlock to 1.
		MainStatus.fukituGauge = 95;
		PlayerPrefs.SetInt(SaveData.hanNekoGetCountKey + 0, MainStatus.hanNekoUnlockCondition[0] - 1);
		Host.Tap(cat.hanNekoSprite.gameObject);
		Assert.Equal(100, MainStatus.fukituGauge);
		Assert.Equal(1, MainStatus.hanNekoUnlock);
		Host.Reset();
		cat = OneCat();
		// In fukitu mode a tap takes the gauge from 50 to 52 and raises the lottery boost to 1.
		MainStatus.fukituModeFl = true;
		MainStatus.fukituGauge = 50;
		Host.Tap(cat.hanNekoSprite.gameObject);
		Assert.Equal(52, MainStatus.fukituGauge);
		Assert.Equal(1, MainStatus.toshidenLotteryBoost);
	}

	static FukituGaugeControl Gauge()
	{
		var go = Host.Make("Gauge");
		go.SetActive(false);
		var countdown = go.AddComponent<AudioSource>();
		countdown.playOnAwake = false;
		// The countdown clip is 10 seconds long and does not play on awake. The legend timer test
		// counts how often it starts.
		countdown.clip = Host.Clip("count", 10);
		var g = go.AddComponent<FukituGaugeControl>();
		g.normalBGM = Host.Clip("normal");
		g.fukituBGM = Host.Clip("fukitu");
		g.hanNekoHelpPrefab = Host.Prefab("Help");
		g.gaugeSpriteObj = Host.Make<UISprite>("Bar", go.transform).transform;
		g.gaugeObj = Host.Make("BarScale", go.transform).transform;
		g.gaugeWakuObj = Host.Make<UISprite>("Frame", go.transform).transform;
		g.fukituEfSetObj = Host.Make("Effects").transform;
		g.fukituStartPrefab = Effect("Start");
		g.fukituEndPrefab = Effect("End");
		go.SetActive(true);
		return g;
	}

	public static GameObject Effect(string name)
	{
		var effect = Host.Prefab(name, typeof(Animation));
		// Every effect prefab gets a one-second animation clip, which the tests wait past with
		// Host.Seconds(1.1f).
		effect.GetComponent<Animation>().clip = new AnimationClip(name, 1);
		return effect;
	}

	[Fact]
	public void FullGaugeStartsFukituModeAndEmptyGaugeEndsIt()
	{
		Host.Reset();
		Host.GameScene();
		var bgm = SoundManager.getInstance().linkAudioSourse;
		var g = Gauge();
		MainStatus.fukituGauge = 30;
		Host.Frames(1);
		// The bar's x-scale is the gauge divided by 100, so 30 gives 0.3.
		Assert.Equal(0.3f, g.gaugeObj.localScale.x, 3);
		Assert.Equal("common_gge_bar_nml", g.gaugeSpriteObj.GetComponent<UISprite>().spriteName);
		// A full gauge spawns the start effect, switches to the fukitu music and sets
		// productionActive. It moves every hint line ID to 6 or more.
		MainStatus.fukituGauge = 100;
		Host.Frames(1);
		Assert.Equal("Start(Clone)", g.fukituEfSetObj.Kids()[0].name);
		Assert.Equal("fukitu", bgm.clip.name);
		Assert.True(MainStatus.productionActive);
		Assert.All(MainStatus.hintSerifIDList, id => Assert.True(id >= 6));
		// After the start effect's second, the mode is on, productionActive is clear, a tutorial
		// appears and the bar uses its "_dsk" sprite.
		Host.Seconds(1.1f);
		Assert.True(MainStatus.fukituModeFl);
		Assert.False(MainStatus.productionActive);
		Assert.Single(GameObject.Find("TutorialPanel").transform.Kids());
		Assert.Equal("common_gge_bar_dsk", g.gaugeSpriteObj.GetComponent<UISprite>().spriteName);
		float before = MainStatus.fukituGauge;
		Host.Seconds(1);
		// In fukitu mode the gauge drains about 5 per second.
		Assert.Equal(before - 5, MainStatus.fukituGauge, 1);
		MainStatus.hanNekoAppearFl[0][0][0] = true;
		// At 0, the end effect and normal music return and hint IDs fall below 6. A second later
		// the mode is off and the flagged cat is cleared. A gauge of 0 is then saved on quit.
		MainStatus.fukituGauge = 0;
		Host.Frames(1);
		Assert.Equal("End(Clone)", g.fukituEfSetObj.Kids().Last().name);
		Assert.Equal("normal", bgm.clip.name);
		Assert.All(MainStatus.hintSerifIDList, id => Assert.True(id < 6));
		Host.Seconds(1.1f);
		Assert.False(MainStatus.fukituModeFl);
		Assert.False(MainStatus.hanNekoAppearFl[0][0][0]);
		Application.Quit();
		Assert.Equal(0, PlayerPrefs.GetFloat(SaveData.fukituGaugeKey));
	}

	[Fact]
	public void LegendTimerCountsDownBlinksAndEnds()
	{
		Host.Reset();
		Host.GameScene();
		var g = Gauge();
		MainStatus.toshidenFl = true;
		MainStatus.toshidenTimer = 3.5f;
		Host.Frames(1);
		Assert.Equal("common_gge_bar_tds", g.gaugeSpriteObj.GetComponent<UISprite>().spriteName);
		// During a legend the bar uses the "tds" sprite and its scale is the timer over 20: 3.5
		// gives 0.175.
		Assert.Equal(3.5f / 20, g.gaugeObj.localScale.x, 2);
		int plays = 0;
		var frame = g.gaugeWakuObj.GetComponent<UISprite>();
		bool blinked = false, was = false;
		float last = 0;
		// The loop runs in 0.05-second frames for at most five seconds and stops as soon as the
		// legend ends.
		for (int i = 0; i < 100 && MainStatus.toshidenFl; i++)
		{
			Host.Frames(1, 0.05f);
			// A play is counted when the clip starts or when its time jumps backwards, which is a
			// restart.
			if (g.audio.isPlaying && (!was || g.audio.time < last)) plays++;
			was = g.audio.isPlaying;
			last = g.audio.time;
			blinked |= frame.spriteName == "common_gge_frame_white";
		}
		// The countdown sound is expected to start three times. The frame turns white at least
		// once, the legend ends, and countDownTime is left at 3.
		Assert.Equal(3, plays);
		Assert.True(blinked);
		Assert.False(MainStatus.toshidenFl);
		Assert.Equal(3, MainStatus.countDownTime);
		MainStatus.fukituGauge = 40;
		// On this quit the gauge of 40 is saved as it is.
		Application.Quit();
		Assert.Equal(40, PlayerPrefs.GetFloat(SaveData.fukituGaugeKey));
	}

	[Fact]
	public void HeaderLabelsAndIndicatorsFollowTheMode()
	{
		Host.Reset();
		MainStatus.InitHanNekoPosList();
		MainStatus.hanNekoAppearFl[1][0][0] = true;
		MainStatus.mapID = 2;
		HeaderFooterControl hf = null; UILabel info = null; HanNekoCount count = null; SyutugentyuObjControl syu = null;
		// Building the scene's header objects inside the level-2 "Map" loader lets them run as
		// part of that level's start.
		Player.RegisterLevel(2, "Map", () =>
		{
			hf = Host.Make<HeaderFooterControl>("HeaderFooter");
			hf.headerObj1 = Host.Make<UISprite>("Header").transform;
			hf.footerObj1 = Host.Make<UISprite>("Footer").transform;
			info = Host.Make<UILabel>("Info");
			info.gameObject.AddComponent<InfoLabelControl>();
			count = Host.Make<HanNekoCount>("Count");
			count.hanNekoIconObj = Host.Make("Icon").transform;
			count.labelObj = Host.Make<UILabel>("CountLabel").transform;
			syu = Host.Make<SyutugentyuObjControl>("Syutugentyu");
			syu.spriteObj = Host.Make<UISprite>("SyuSprite").transform;
		});
		// Because the checker is kept across loads, loading "Pictorial" later still leaves
		// nowGameSceneName at "Map".
		Object.DontDestroyOnLoad(Host.Make<GameSceneChecker>("Checker"));
		Application.LoadLevel("Map");
		Host.Frames(2);
		Assert.Equal("common_bgv_header_nml", hf.headerObj1.GetComponent<UISprite>().spriteName);
		Assert.Equal("エリア02", info.text);
		// The single flagged cat sits in index 1, which belongs to mapID 2, and the counter shows
		// "001".
		Assert.Equal("001", count.labelObj.GetComponent<UILabel>().text);
		Assert.False(syu.spriteObj.gameObject.activeSelf);
		Assert.Equal("Map", MainStatus.nowGameSceneName);
		MainStatus.fukituModeFl = true;
		Host.Frames(1);
		Assert.Equal("common_bgv_footer_dsk", hf.footerObj1.GetComponent<UISprite>().spriteName);
		// The fukitu indicator shows "weak". It changes to "strong" once three lotteries have
		// missed, and to "come" once the boost is 40.
		Assert.Equal("dsk_eff_txt_weak", syu.spriteObj.GetComponent<UISprite>().spriteName);
		MainStatus.toshidenLotteryCount = 3;
		Host.Frames(1);
		Assert.Equal("dsk_eff_txt_strong", syu.spriteObj.GetComponent<UISprite>().spriteName);
		MainStatus.toshidenLotteryBoost = 40;
		Host.Frames(1);
		Assert.Equal("dsk_eff_txt_come", syu.spriteObj.GetComponent<UISprite>().spriteName);
		// A legend switches the header to "tds" and hides the cat counter and indicator. After 3.1
		// seconds the indicator reappears with the "appear" sprite.
		MainStatus.toshidenFl = true;
		Host.Frames(1);
		Assert.Equal("common_bgv_header_tds", hf.headerObj1.GetComponent<UISprite>().spriteName);
		Assert.False(count.labelObj.gameObject.activeSelf);
		Assert.False(syu.spriteObj.gameObject.activeSelf);
		Host.Seconds(3.1f);
		Assert.True(syu.spriteObj.gameObject.activeSelf);
		Assert.Equal("tds_eff_txt_appear", syu.spriteObj.GetComponent<UISprite>().spriteName);
		Application.LoadLevel("Pictorial");
		Host.Frames(2);
		Assert.Equal("Map", MainStatus.nowGameSceneName);
	}

	[Fact]
	public void TapSpawnsTheModesEffectAtThePointer()
	{
		Host.Reset();
		var tap = Host.Make<TapActionControl>("Tap");
		tap.tapObjNormal = Host.Prefab("Normal");
		tap.tapObjFukitu = Host.Prefab("Fukitu");
		tap.tapObjToshiden = Host.Prefab("Toshiden");
		tap.panelObj = Host.Make("Panel").transform;
		Host.Frames(1);
		MainStatus.fukituModeFl = true;
		// A press spawns the current mode's effect at the pointer with z set to 1, scaled by
		// 960/800, which is 1.2.
		Player.SetMouse(true, new Vector3(100, 200, 0));
		Host.Frames(1);
		var effect = tap.panelObj.Kids().Single();
		Assert.Equal("Fukitu(Clone)", effect.name);
		Assert.Equal(new Vector3(100, 200, 1), effect.localPosition);
		Assert.Equal(960f / 800, effect.localScale.x, 3);
		Player.SetMouse(false, Vector3.zero);
		Host.Frames(1);
		// With tapActive false, a new press spawns nothing more.
		MainStatus.tapActive = false;
		Player.SetMouse(true, Vector3.zero);
		Host.Frames(1);
		Assert.Single(tap.panelObj.Kids());
	}

	static NekoNaviControl Navi(bool soundOn)
	{
		var go = Host.Make("Navi");
		go.SetActive(false);
		// Whether the guide's AudioSource is enabled decides whether the close sound is ever
		// assigned.
		go.AddComponent<AudioSource>().enabled = soundOn;
		go.AddComponent<Animation>().clip = new AnimationClip("cmn_neconavi_off", 1);
		var navi = go.AddComponent<NekoNaviControl>();
		go.SetActive(true);
		return navi;
	}

	[Fact]
	public void CatGuideBlocksInputUntilItsCloseAnimationEnds()
	{
		Host.Reset();
		var navi = Navi(true);
		Host.Frames(1);
		// The guide keeps productionActive set after half a second, while its close sound is
		// assigned. Once its close animation ends, the flag is cleared.
		Assert.True(MainStatus.productionActive);
		Host.Seconds(0.5f);
		Assert.True(MainStatus.productionActive);
		Assert.Equal("yam_26_se_HANNEKO_TEXTBOX_CLOSE", navi.audio.clip.name);
		// The clip is cleared here so the test can see it is not assigned a second time.
		navi.audio.clip = null;
		Host.Seconds(0.4f);
		Assert.False(MainStatus.productionActive);
		Assert.Null(navi.audio.clip);
		Host.Reset();
		// With the AudioSource disabled, no clip is assigned at all.
		navi = Navi(false);
		Host.Seconds(0.5f);
		Assert.Null(navi.audio.clip);
	}
}
