/*
 * Scenario tests for the picture-book list and detail pages, the screen frame, dialog buttons,
 * rotating messages, the gauge and a window with sound, all driven through the stub player. Each
 * test calls Host.Reset first, seeds saved counts in PlayerPrefs or values in the TestRegistryData
 * and TestDataBase singletons, builds the scene by hand with Host.Make, Host.Action and
 * reflection, and only then advances time with Host.Frames or Host.Seconds so that Start, Update
 * and coroutines run. The builders Album and Detail create their root inactive and activate it
 * only after every field is assigned. Throughout, a legend ID is one more than the suffix of its
 * save keys: legend 4 reads keys ending in 3 and shows image 04.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AlbumScreenTests
{
	/// <summary>
	/// Builds one list entry under parent. It makes three plain children, three children with a
	/// UISprite and three with a UILabel, and puts them into AcListItem's public fields by
	/// reflection. It also gives an Open child an action that stores into SELECT_LEGEND_ID and
	/// changes scene on release.
	/// </summary>
	static AcListItem Item(Transform parent, int n)
	{
		var item = Host.Make<AcListItem>("Item" + n, parent);
		// The strings must match AcListItem's public field names exactly, because GetField gives
		// null for an unknown name and the SetValue call on it then throws.
		foreach (var f in new[] { "IsNew", "IsRare", "SymbolIsCheck" })
			typeof(AcListItem).GetField(f).SetValue(item, Host.Make(f, item.transform));
		foreach (var f in new[] { "Thumbnail", "SymbolIsMovie", "TextBack" })
			typeof(AcListItem).GetField(f).SetValue(item, Host.Make<UISprite>(f, item.transform).gameObject);
		foreach (var f in new[] { "TitleNamePlate", "GetNumPlate", "GossipNumPlate" })
			typeof(AcListItem).GetField(f).SetValue(item, Host.Make<UILabel>(f, item.transform).gameObject);
		Host.Action(Host.Make("Open", item.transform), AcButton.Trigger.OnRelease, EACTION_TYPE.Storage, EACTION_TYPE.Transition).eKind = TestRegistryData.eSetIDKind.SELECT_LEGEND_ID;
		return item;
	}

	/// <summary>
	/// Builds a ScenePictorial for the page number written to the registry under SELECT_PAGE_NUM.
	/// Both arrows store into SELECT_PAGE_NUM and change to PictureBook on release, and four
	/// entries fill ListItem.
	/// </summary>
	static ScenePictorial Album(int page)
	{
		// The frame and menu come first because the page writes its info text into ScreenManager,
		// which the first test reads.
		Host.Screen(ESCENE_TYPE.PictureBook);
		Host.Menu();
		TestRegistryData.getInstance().setData(page, TestRegistryData.eSetIDKind.SELECT_PAGE_NUM);
		var go = Host.Make("Album");
		// Stays inactive until ListItem and both arrows are assigned.
		go.SetActive(false);
		var album = go.AddComponent<ScenePictorial>();
		album.ButtonRight = Host.Make("Right", go.transform);
		album.ButtonLeft = Host.Make("Left", go.transform);
		foreach (var arrow in new[] { album.ButtonRight, album.ButtonLeft })
		{
			var action = Host.Action(arrow, AcButton.Trigger.OnRelease, EACTION_TYPE.Storage, EACTION_TYPE.Transition);
			action.eKind = TestRegistryData.eSetIDKind.SELECT_PAGE_NUM;
			action.ESceneType = ESCENE_TYPE.PictureBook;
		}
		album.ListItem = Enumerable.Range(0, 4).Select(i => Item(go.transform, i).gameObject).ToArray();
		go.SetActive(true);
		return album;
	}

	/// <summary>
	/// Throws if the object has no UILabel, since GetComponent then gives null.
	/// </summary>
	static string Text(GameObject go) { return go.GetComponent<UILabel>().text; }

	/// <summary>
	/// On page 1 the four entries read keys 4 to 7. Key 4 has three catches and no first-open flag,
	/// so entry 0 is expected new and checked. Key 5 is opened and rare, so entry 1 shows rare art
	/// and the movie symbol. Key 6 has no catches, so entry 2 is expected to show the unknown art
	/// and a grey title.
	/// </summary>
	[Fact]
	public void AlbumPageListsCaughtUncaughtRareAndMovieEntries()
	{
		Host.Reset();
		PlayerPrefs.SetInt(SaveData.toshidenGetCountKey + 4, 3);
		PlayerPrefs.SetInt(SaveData.toshidenGetCountKey + 5, 1);
		PlayerPrefs.SetInt(SaveData.toshidenFirstOpenKey + 5, 1);
		PlayerPrefs.SetInt(SaveData.toshidenGetRareKey + 5, 1);
		var album = Album(1);
		var badge = Host.Make<UISprite>("Badge");
		badge.gameObject.AddComponent<AcAlbumIsNew>();
		// One frame runs Start on the page and the badge. The badge is expected to be enabled
		// because key 4 is caught but never opened.
		Host.Frames(1);
		Assert.True(badge.enabled);
		var items = album.ListItem.Select(i => i.GetComponent<AcListItem>()).ToArray();
		Assert.Equal("pictorial_img_full_05_on", items[0].Thumbnail.GetComponent<UISprite>().spriteName);
		Assert.Equal("toshidensetsu_05", items[0].Thumbnail.GetComponent<UISprite>().atlas.name);
		Assert.Equal("镜子", Text(items[0].TitleNamePlate));
		Assert.Equal("2/5", Text(items[0].GossipNumPlate));
		Assert.True(items[0].IsNew.activeSelf && items[0].SymbolIsCheck.activeSelf && !items[0].IsRare.activeSelf);
		Assert.False(items[0].SymbolIsMovie.activeSelf);
		// Titles carry a colour tag: white with the database name for a caught entry, grey
		// question marks for one never caught.
		Assert.Equal("[FFFFFF]" + TestDataBase.getInstance().AlbumData[6].TitleName, Text(items[1].TitleNamePlate));
		Assert.Equal("pictorial_img_full_06_rare", items[1].Thumbnail.GetComponent<UISprite>().spriteName);
		Assert.True(items[1].IsRare.activeSelf && !items[1].IsNew.activeSelf);
		Assert.Equal("pictorial_bgv_full_text_1", items[1].TextBack.GetComponent<UISprite>().spriteName);
		Assert.Equal("pictorial_btn_full_movie", items[1].SymbolIsMovie.GetComponent<UISprite>().spriteName);
		Assert.Equal("[909090]？？？", Text(items[2].TitleNamePlate));
		Assert.Equal("pictorial_img_full_unKnown", items[2].Thumbnail.GetComponent<UISprite>().spriteName);
		Assert.Equal("pictorial_icn_full_lock", items[3].SymbolIsMovie.GetComponent<UISprite>().spriteName);
		// A middle page keeps both arrows.
		Assert.True(album.ButtonLeft.activeSelf && album.ButtonRight.activeSelf);
		Assert.Equal("2", ScreenManager.getInstance().InfoLeftMessage.text);
		Host.Frames(10);
		// Tapping Open on entry 0 stores legend ID 5, and the right arrow moves the stored page
		// from 1 to 2.
		Host.Tap(items[0].transform.Find("Open").gameObject);
		Assert.Equal(5, TestRegistryData.getInstance().getData(TestRegistryData.eSetIDKind.SELECT_LEGEND_ID));
		Host.Tap(album.ButtonRight);
		Assert.Equal(2, TestRegistryData.getInstance().getData(TestRegistryData.eSetIDKind.SELECT_PAGE_NUM));
	}

	/// <summary>
	/// Page 0 is expected to hide the left arrow. Page 7 is expected to be the last: it hides the
	/// right arrow and its third entry, which leaves keys 28 and 29 as the final legends.
	/// </summary>
	[Fact]
	public void AlbumArrowsHideAtTheEndsAndTheBadgeSeesTheLastLegend()
	{
		Host.Reset();
		var album = Album(0);
		Host.Frames(1);
		Assert.False(album.ButtonLeft.activeSelf);
		Host.Reset();
		PlayerPrefs.SetInt(SaveData.toshidenGetCountKey + 29, 1);
		album = Album(7);
		var badge = Host.Make<UISprite>("Badge");
		badge.gameObject.AddComponent<AcAlbumIsNew>();
		Host.Frames(1);
		Assert.False(album.ButtonRight.activeSelf);
		Assert.False(album.ListItem[2].activeSelf);
		Assert.True(badge.enabled);
		// A new badge is made after key 29 gets its first-open flag, and after its first frame it
		// is expected to be disabled.
		PlayerPrefs.SetInt(SaveData.toshidenFirstOpenKey + 29, 1);
		var second = Host.Make<UISprite>("Badge2");
		second.gameObject.AddComponent<AcAlbumIsNew>();
		Host.Frames(1);
		Assert.False(second.enabled);
	}

	/// <summary>
	/// Builds a ScenePitorialDetail for the legend ID stored under SELECT_LEGEND_ID. Its movie
	/// sprite stores on release, and an AcCardChange with a BoxCollider flips the card on release.
	/// </summary>
	static ScenePitorialDetail Detail(int album)
	{
		Host.Screen(ESCENE_TYPE.PictureDetail);
		Host.Menu();
		TestRegistryData.getInstance().setData(album, TestRegistryData.eSetIDKind.SELECT_LEGEND_ID);
		var go = Host.Make("Detail");
		go.SetActive(false);
		var d = go.AddComponent<ScenePitorialDetail>();
		d.IsNew = Host.Make("New", go.transform);
		d.IsRare = Host.Make("Rare", go.transform);
		d.IsMovieObj = Host.Make<UISprite>("Movie", go.transform).gameObject;
		Host.Action(d.IsMovieObj, AcButton.Trigger.OnRelease, EACTION_TYPE.Storage);
		d.DetailText = Host.Make<UILabel>("Detail", go.transform).gameObject;
		d.ItemBgv = Host.Make<UISprite>("Item", go.transform).gameObject;
		d.CaptureNumText = Host.Make<UILabel>("Count", go.transform).gameObject;
		d.TextBack = Host.Make<UISprite>("TextBack", go.transform).gameObject;
		var card = Host.Make<AcCardState>("Card", go.transform);
		// The card's sprite sits on a child, so the flip test reads it through
		// GetComponentInChildren.
		Host.Make<UISprite>("CardSprite", card.transform);
		var flip = Host.Make<AcCardChange>("Flip", go.transform);
		flip.gameObject.AddComponent<BoxCollider>();
		flip.target = card.gameObject;
		flip.trigger = AcCardChange.Trigger.OnRelease;
		go.SetActive(true);
		return d;
	}

	/// <summary>
	/// Legend 4 reads key 3, which has three catches and no first-open flag. After one frame the
	/// page is expected to show as new and to write 1 to that flag. The text is expected to split
	/// on blank lines into three rumours: the second unlocked in black, the third still grey.
	/// </summary>
	[Fact]
	public void AlbumPageShowsUnlockedRumoursAndMarksItOpened()
	{
		Host.Reset();
		PlayerPrefs.SetInt(SaveData.toshidenGetCountKey + 3, 3);
		var d = Detail(4);
		Host.Frames(1);
		Assert.True(d.IsNew.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt(SaveData.toshidenFirstOpenKey + 3));
		var lines = Text(d.DetailText).Split("\n\n", System.StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(3, lines.Length);
		Assert.Equal("[000000]噂2：符文女のうわさ2", lines[1]);
		Assert.StartsWith("[909090]噂3：？？？", lines[2]);
		Assert.Equal("pictorial_img_full_04_on", d.ItemBgv.GetComponent<UISprite>().spriteName);
		Assert.Equal("符文女", ScreenManager.getInstance().InfoCenterMessage.text);
		Assert.Equal("pictorial_icn_full_lock", d.IsMovieObj.GetComponent<UISprite>().spriteName);
		// The return button is expected to lead back to the list page.
		Assert.Equal(ESCENE_TYPE.PictureBook, ScreenManager.getInstance().ButtonReturn.GetComponent<AcEventAction>().ESceneType);
		// Legend 5 has no catches in this case, so the page is not new, the title shows question
		// marks and the movie button is hidden.
		Host.Reset();
		d = Detail(5);
		Host.Frames(1);
		Assert.False(d.IsNew.activeSelf);
		Assert.Equal("？？？", ScreenManager.getInstance().InfoCenterMessage.text);
		Assert.False(d.IsMovieObj.activeSelf);
	}

	/// <summary>
	/// Twenty catches, the rare flag and an unlocked AlbumData[4] are expected to give rare art and
	/// five white-tagged text parts, and tapping the movie button opens a URL.
	/// </summary>
	[Fact]
	public void RareAlbumPageFlipsTheCardAndOpensTheMovie()
	{
		Host.Reset();
		PlayerPrefs.SetInt(SaveData.toshidenGetCountKey + 3, 20);
		PlayerPrefs.SetInt(SaveData.toshidenGetRareKey + 3, 1);
		TestDataBase.getInstance().AlbumData[4].IsLock = false;
		var d = Detail(4);
		Host.Frames(1);
		Assert.True(d.IsRare.activeSelf);
		Assert.Equal("pictorial_img_full_04_rare", d.ItemBgv.GetComponent<UISprite>().spriteName);
		Assert.Equal(5, Text(d.DetailText).Split("[FFFFFF]", System.StringSplitOptions.RemoveEmptyEntries).Length);
		Host.Frames(10);
		Host.Tap(d.IsMovieObj);
		// Single also checks that the tap opened exactly one URL.
		Assert.Contains("43825", Application.OpenedUrls.Single());
		var flip = d.GetComponentInChildren<AcCardChange>();
		var card = flip.target.GetComponentInChildren<UISprite>();
		// While the flip runs, its collider is off so taps are ignored. Half a second later the
		// card is expected to show the normal art, the collider is back on and the x scale is back
		// to 1.
		Host.Tap(flip.gameObject);
		Assert.False(flip.collider.enabled);
		Host.Seconds(0.5f);
		Assert.Equal("pictorial_img_full_04_on", card.spriteName);
		Assert.True(flip.collider.enabled);
		Assert.Equal(1, flip.target.transform.localScale.x);
		// For legend 29, seven flips are expected to land on the rare art and the eighth on the
		// black image.
		Host.Reset();
		PlayerPrefs.SetInt(SaveData.toshidenGetCountKey + 28, 1);
		PlayerPrefs.SetInt(SaveData.toshidenGetRareKey + 28, 1);
		d = Detail(29);
		Host.Frames(1);
		flip = d.GetComponentInChildren<AcCardChange>();
		for (int i = 0; i < 7; i++) { Host.Tap(flip.gameObject); Host.Seconds(0.5f); }
		Assert.Equal("pictorial_img_full_29_rare", flip.target.GetComponentInChildren<UISprite>().spriteName);
		Host.Tap(flip.gameObject); Host.Seconds(0.5f);
		Assert.Equal("pictorial_img_full_29_black", flip.target.GetComponentInChildren<UISprite>().spriteName);
	}

	/// <summary>
	/// An action that stores an ID and changes scene. Half a second lets the menu's opening fade
	/// reach alpha 0 before the tap.
	/// </summary>
	[Fact]
	public void ButtonStoresFadesInAndLoadsTheScene()
	{
		Host.Reset();
		var fade = Host.Menu();
		var button = Host.Make("Button");
		var action = Host.Action(button, AcButton.Trigger.OnRelease, EACTION_TYPE.Storage, EACTION_TYPE.Transition);
		action.eKind = TestRegistryData.eSetIDKind.SELECT_LEGEND_ID;
		action.serialID = 5;
		action.ESceneType = ESCENE_TYPE.PictureDetail;
		Host.Seconds(0.5f);
		Assert.Equal(0, fade.panel.alpha, 3);
		Host.Tap(button);
		Assert.Equal(5, TestRegistryData.getInstance().getData(TestRegistryData.eSetIDKind.SELECT_LEGEND_ID));
		// The tap turns on the fade panel's collider. A second tap, even with serialID changed to
		// 6, is expected to leave the stored 5.
		Assert.True(fade.panel.GetComponent<BoxCollider>().enabled);
		action.serialID = 6;
		Host.Tap(button);
		Assert.Equal(5, TestRegistryData.getInstance().getData(TestRegistryData.eSetIDKind.SELECT_LEGEND_ID));
		// The fade is about halfway after 0.2 s. By 0.5 s the level named after ESceneType is
		// loaded, which the stub does at the end of a Step.
		Host.Seconds(0.2f);
		Assert.InRange(fade.panel.alpha, 0.3f, 0.7f);
		Host.Seconds(0.3f);
		Assert.Equal("PictureDetail", Application.loadedLevelName);
	}

	/// <summary>
	/// WebAccess is expected to open urlCode at once on press. BackScene then loads the level named
	/// in MainStatus.nowGameSceneName after the fade.
	/// </summary>
	[Fact]
	public void BackSceneReturnsToTheGameSceneAndWebAccessOpensTheAddress()
	{
		Host.Reset();
		Host.Menu();
		MainStatus.nowGameSceneName = "Adventure";
		var back = Host.Action(Host.Make("Back"), AcButton.Trigger.OnPress, EACTION_TYPE.BackScene, EACTION_TYPE.WebAccess);
		back.urlCode = "http://localhost/movie";
		Host.Seconds(0.5f);
		Host.Tap(back.gameObject);
		Assert.Equal("http://localhost/movie", Application.OpenedUrls.Single());
		Host.Seconds(0.5f);
		Assert.Equal("Adventure", Application.loadedLevelName);
	}

	/// <summary>
	/// setSceneInit is called directly to check which frame buttons each scene shows and where it
	/// moves them. Map lifts the pictorial button to y 75, PictureBook lifts the home button to y
	/// 150 and Setting puts the map button at the origin.
	/// </summary>
	[Fact]
	public void ScreenFrameLaysOutEachScene()
	{
		Host.Reset();
		var sm = Host.Screen(ESCENE_TYPE.Map);
		Assert.False(sm.ButtonHandy.activeSelf);
		sm.setSceneInit(ESCENE_TYPE.Map);
		Assert.False(sm.ButtonMap.activeSelf);
		Assert.Equal(new Vector3(0, 75, 0), sm.ButtonPictorial.transform.localPosition);
		sm.setSceneInit(ESCENE_TYPE.Adventure);
		Assert.True(sm.ButtonConfig.activeSelf && !sm.ButtonMap.activeSelf);
		sm.setSceneInit(ESCENE_TYPE.PictureBook);
		Assert.True(sm.ButtonMap.activeSelf && !sm.ButtonPictorial.activeSelf);
		Assert.Equal(new Vector3(0, 150, 0), sm.ButtonGoHome.transform.localPosition);
		sm.setSceneInit(ESCENE_TYPE.Setting);
		Assert.False(sm.ButtonConfig.activeSelf);
		Assert.Equal(new Vector3(0, 0, 0), sm.ButtonMap.transform.localPosition);
		// setButton shows or hides a single button, whatever the scene set.
		sm.setButton(ScreenManager.EButtounType.HANDY, true);
		sm.setButton(ScreenManager.EButtounType.RETURN, false);
		Assert.True(sm.ButtonHandy.activeSelf && !sm.ButtonReturn.activeSelf);
		sm.setBgv("bg2");
		sm.setText("left", ScreenManager.ETextPlace.INFO_LEFT);
		sm.setText("right", ScreenManager.ETextPlace.INFO_RIGHT);
		Assert.Equal("bg2", sm.BgvSprite.spriteName);
		Assert.Equal("right", sm.InfoRightMessage.text);
		// setEffect true is expected to switch the header to its dusk sprite, and false to set the
		// footer sprite.
		sm.setEffect(true);
		Assert.Equal("common_bgv_header_dsk", sm.SpriteHeader.spriteName);
		sm.setEffect(false);
		Assert.Equal("common_bgv_footer", sm.SpriteFooter.spriteName);
		sm.setButton(ScreenManager.EButtounType.RETURNMAP, true);
		sm.setButton(ScreenManager.EButtounType.RETURN, true);
		// ChangeColorButton is expected to write its value into the red channel of the handy
		// button's sprite colour.
		sm.ChangeColorButton(0.5f);
		Assert.Equal(0.5f, sm.ButtonHandy.GetComponent<UISprite>().color.r);
	}

	/// <summary>
	/// Makes a button with a BoxCollider and a sprite under the event panel. Its action has the
	/// given serialID and three prefabs: a search-failed window, a gossip dialog with two TextMesh
	/// fields, and a fading window, which a legend dialog replaces for InstantiateLegend.
	/// </summary>
	static AcEventAction DialogButton(int serialID, EACTION_TYPE action)
	{
		var button = Host.Make<BoxCollider>("Event", ScreenManager.getInstance().eventPanel.transform).gameObject;
		Host.Make<UISprite>("Sprite", button.transform);
		var a = Host.Action(button, AcButton.Trigger.OnRelease, action);
		a.serialID = serialID;
		a.TargetPrefab3 = Host.Prefab("MessageWindowSearchFailed");
		var gossip = Host.Prefab("Gossip", typeof(AcDialogGossip), typeof(AcEventAction));
		gossip.GetComponent<AcDialogGossip>().TitleNamePlate = Host.Make<TextMesh>("Title", gossip.transform);
		gossip.GetComponent<AcDialogGossip>().DetailTextPlate = Host.Make<TextMesh>("Detail", gossip.transform);
		a.TargetPrefab2 = gossip;
		a.TargetPrefab = Host.Prefab("Window", typeof(AcFadeOut));
		if (action == EACTION_TYPE.InstantiateLegend)
		{
			a.TargetPrefab = Host.Prefab("Legend", typeof(AcDialogLegend));
			a.TargetPrefab.GetComponent<AcDialogLegend>().ItemImage = Host.Make<UISprite>("Image", a.TargetPrefab.transform).gameObject;
			a.TargetPrefab.GetComponent<AcDialogLegend>().DetailTextPlate = Host.Make<TextMesh>("Detail", a.TargetPrefab.transform);
			// The leading space matters: the legend test expects the legend name followed by this
			// text.
			a.TargetPrefab.GetComponent<AcDialogLegend>().DetailTextDefault = " found";
		}
		return a;
	}

	/// <summary>
	/// Half a second passes so that the menu's opening fade is done before any tap, as
	/// ButtonStoresFadesInAndLoadsTheScene shows.
	/// </summary>
	static void DialogScene()
	{
		Host.Screen(ESCENE_TYPE.Map);
		Host.Menu();
		Host.Make<AcGageControll>("Gage");
		Host.Seconds(0.5f);
	}

	static Transform Messages() { return ScreenManager.getInstance().messagePanel.transform; }

	/// <summary>
	/// Gossip 3 is expected to open a single dialog under the message panel at z -100. The same tap
	/// counts the gossip, pushes the event panel to x 1200 and records dialog kind 2.
	/// </summary>
	[Fact]
	public void RumourAndLegendDialogsOpenUnderTheMessagePanel()
	{
		Host.Reset();
		DialogScene();
		var gossip = DialogButton(3, EACTION_TYPE.Instantiate);
		Host.Tap(gossip.gameObject);
		var dialog = Messages().Kids().Single();
		Assert.Equal("うわさ3", dialog.GetComponent<AcDialogGossip>().DetailTextPlate.text);
		Assert.Equal(3, dialog.GetComponent<AcEventAction>().serialID);
		Assert.Equal(new Vector3(0, 0, -100), dialog.localPosition);
		Assert.Equal(1, PlayersData.getInstance().catchGosipLimit[3]);
		Assert.Equal(1200, ScreenManager.getInstance().eventPanel.transform.localPosition.x);
		Assert.Equal(2, TestRegistryData.getInstance().getData(TestRegistryData.eSetIDKind.DISPLAYED_DIALOG_KIND));
		Host.Frames(1);
		// Assert.False on the button relies on Object's bool conversion: the tapped button is
		// expected to be destroyed by the end of the next frame.
		Assert.False(gossip);
		// A CloseWindow action is added to the dialog by hand. Closing it empties the panel,
		// brings the event panel back to x 0 and resets the dialog kind to 0.
		Host.Action(dialog.gameObject, AcButton.Trigger.OnRelease, EACTION_TYPE.CloseWindow);
		Host.Tap(dialog.gameObject);
		Host.Frames(1);
		Assert.Empty(Messages().Kids());
		Assert.Equal(0, ScreenManager.getInstance().eventPanel.transform.localPosition.x);
		Assert.Equal(0, TestRegistryData.getInstance().getData(TestRegistryData.eSetIDKind.DISPLAYED_DIALOG_KIND));
		// Legend 4 opens the legend dialog with its image and is marked discovered and counted.
		var legend = DialogButton(4, EACTION_TYPE.InstantiateLegend);
		Host.Tap(legend.gameObject);
		var plate = Messages().Kids().Single().GetComponent<AcDialogLegend>();
		Assert.Equal("符文女 found", plate.DetailTextPlate.text);
		Assert.Equal("pictorial_img_full_04_on", plate.ItemImage.GetComponent<UISprite>().spriteName);
		Assert.True(TestDataBase.getInstance().eventLegendData[4].IsDiscover);
		Assert.Equal(1, PlayersData.getInstance().catchGoastLimit[4]);
	}

	/// <summary>
	/// With serialID 0 the search-failed window opens at y -180, and a second tap 0.3 s later is
	/// expected not to add another.
	/// </summary>
	[Fact]
	public void SearchFailedWindowOpensOnceAndAutoWindowReenablesItsButton()
	{
		Host.Reset();
		DialogScene();
		var miss = DialogButton(0, EACTION_TYPE.Instantiate);
		Host.Tap(miss.gameObject);
		Host.Seconds(0.3f);
		Host.Tap(miss.gameObject);
		Assert.Equal(new Vector3(0, -180, -1), Messages().Kids().Single().localPosition);
		Host.Reset();
		DialogScene();
		// InstantiateEX turns off its own collider while its window is up. After 2 s the window is
		// gone, the collider is back on and the dialog kind is 0.
		var auto = DialogButton(0, EACTION_TYPE.InstantiateEX);
		Host.Tap(auto.gameObject);
		Assert.False(auto.collider.enabled);
		Assert.Single(Messages().Kids());
		Host.Seconds(0.3f);
		Host.Tap(auto.gameObject);
		Assert.Single(Messages().Kids());
		Host.Seconds(2);
		Assert.Empty(Messages().Kids());
		Assert.True(auto.collider.enabled);
		Assert.Equal(0, TestRegistryData.getInstance().getData(TestRegistryData.eSetIDKind.DISPLAYED_DIALOG_KIND));
		// InstantiateSimple places its window at z -1 with no offset.
		var simple = DialogButton(0, EACTION_TYPE.InstantiateSimple);
		Host.Tap(simple.gameObject);
		Assert.Equal(new Vector3(0, 0, -1), Messages().Kids().Single().localPosition);
	}

	/// <summary>
	/// The first tap on a dims its sprite to alpha 0.5, and tapping b selects b. Tapping a again is
	/// expected to push it and store map ID 2. A further tap releases it, and the Adventure level
	/// follows half a second later.
	/// </summary>
	[Fact]
	public void DoubleClickSelectsThenOpens()
	{
		Host.Reset();
		DialogScene();
		var a = DialogButton(2, EACTION_TYPE.ClickDouble);
		var b = DialogButton(3, EACTION_TYPE.ClickDouble);
		a.ESceneType = b.ESceneType = ESCENE_TYPE.Adventure;
		Host.Tap(a.gameObject);
		Assert.Equal(0.5f, a.GetComponentInChildren<UISprite>().alpha);
		Host.Tap(b.gameObject);
		Host.Seconds(0.3f);
		Host.Tap(a.gameObject);
		Assert.True(a.IsPushed());
		Assert.Equal(2, TestRegistryData.getInstance().getData(TestRegistryData.eSetIDKind.SELECT_MAP_ID));
		Host.Seconds(0.3f);
		Host.Tap(a.gameObject);
		Assert.False(a.IsPushed());
		Host.Seconds(0.5f);
		Assert.Equal("Adventure", Application.loadedLevelName);
	}

	/// <summary>
	/// With display kinds GO_ENTER and TAP, the copies are expected to show Enter at about 2 s,
	/// nothing at about 4 s and Tap at about 6 s. Copies carry the (Clone) suffix from Instantiate.
	/// </summary>
	[Fact]
	public void RotatingMessagesTakeTurnsAndGiveWayToDialogs()
	{
		Host.Reset();
		Host.Screen(ESCENE_TYPE.Map);
		Host.Menu();
		var go = Host.Make("Rotation");
		go.SetActive(false);
		var rot = go.AddComponent<AcPeriodicalChange>();
		rot.eDisplayKind = new[] { AcPeriodicalChange.ESTATE_DISPLAY.GO_ENTER, AcPeriodicalChange.ESTATE_DISPLAY.TAP };
		rot.prefabDisplay = new[] { "Enter", "Map", "Camera", "Judge", "Tap" }.Select(n => Host.Prefab(n)).ToArray();
		go.SetActive(true);
		Host.Seconds(2.1f);
		Assert.Equal("Enter(Clone)", Messages().Kids().Single().name);
		Assert.Equal(new Vector3(0, -192, -1), Messages().Kids().Single().localPosition);
		Host.Seconds(2.1f);
		Assert.Empty(Messages().Kids());
		Host.Seconds(2.1f);
		Assert.Equal("Tap(Clone)", Messages().Kids().Single().name);
		// Once the registry reports an open dialog, the rotating message is expected to be removed
		// within two frames.
		TestRegistryData.getInstance().setData(1, TestRegistryData.eSetIDKind.DISPLAYED_DIALOG_KIND);
		Host.Frames(2);
		Assert.Empty(Messages().Kids());
	}

	/// <summary>
	/// Ten events, each followed by 1.05 s, are expected to fill the bar to an x scale of 159,
	/// switch it to the dusk sprite and put the gauge into DEL_MODE. One more event and 50 s drain
	/// it to about 80, and after another 51 s it is back in ADD_MODE.
	/// </summary>
	[Fact]
	public void OldGaugeFillsDrainsAndShowsItsMode()
	{
		Host.Reset();
		var gage = Host.Make<AcGageControll>("Gage");
		var debug = gage.gameObject.AddComponent<DebugMode>();
		Host.Frames(1);
		var view = Host.Make<AcGageView>("View");
		view.TransGage = Host.Make("Bar").transform;
		view.SpriteGageBack = Host.Make<UISprite>("Back");
		view.SpriteGageFlame = Host.Make<UISprite>("Frame");
		view.SpriteGageBar = Host.Make<UISprite>("BarSprite");
		Host.Frames(1);
		Assert.Equal("common_gge_bar_nml", view.SpriteGageBar.spriteName);
		for (int i = 0; i < 10; i++) { gage.AddState(AcGageControll.ECHENGE_PARAM_STATE.GET_EVENT); Host.Seconds(1.05f); }
		// The precision argument 0 compares after rounding to whole numbers.
		Assert.Equal(159, view.TransGage.localScale.x, 0);
		Assert.Equal("common_gge_bar_dsk", view.SpriteGageBar.spriteName);
		Assert.Equal(AcGageControll.EMODE_STATE.DEL_MODE, gage.GetState());
		gage.AddState(AcGageControll.ECHENGE_PARAM_STATE.GET_EVENT);
		Host.Seconds(50);
		Assert.InRange(view.TransGage.localScale.x, 75, 85);
		Host.Seconds(51);
		Assert.Equal(AcGageControll.EMODE_STATE.ADD_MODE, gage.GetState());
		Assert.Equal("common_gge_bar_nml", view.SpriteGageBar.spriteName);
		// ClickGUIButton makes GUI.Button with that text return true once, during the next frame's
		// OnGUI. The stub clears unused clicks after OnGUI, so each click is followed by its own
		// frame.
		Player.ClickGUIButton("DEBUG");
		Host.Frames(1);
		Assert.False(gage.IsChangeParam());
		gage.SendMessage("QUIT");
		Player.ClickGUIButton("DEBUG");
		Host.Frames(1);
		Player.ClickGUIButton("AddGage");
		Host.Frames(1);
		Assert.True(gage.IsChangeParam());
	}

	[Fact]
	public void WindowWithSoundFadesInHoldsStopsItsSoundAndGoes()
	{
		// playOnAwake is off, so the sound that plays at 0.25 s must have been started by
		// AcOpenWindowWithAudio.
		Host.Reset();
		var go = Host.Make("Window");
		go.SetActive(false);
		var source = go.AddComponent<AudioSource>();
		source.playOnAwake = false;
		source.clip = Host.Clip("open", 10);
		go.AddComponent<AcOpenWindowWithAudio>();
		var fade = go.AddComponent<AcFadeOutModurate>();
		fade.target = Host.Make<UIPanel>("Panel", go.transform);
		go.SetActive(true);
		Host.Seconds(0.25f);
		Assert.True(source.isPlaying);
		Assert.InRange(fade.target.alpha, 0.3f, 0.6f);
		// At 2.25 s the fade is complete and the sound still plays; by 3.75 s the window has
		// stopped it.
		Host.Seconds(2);
		Assert.Equal(1, fade.target.alpha);
		Assert.True(source.isPlaying);
		Host.Seconds(1.5f);
		Assert.False(source.isPlaying);
		// The fade-out is expected to be part way at 4.05 s and, by 4.35 s, the window itself is
		// destroyed, which Assert.False checks through Object's bool conversion.
		Host.Seconds(0.3f);
		Assert.InRange(fade.target.alpha, 0.1f, 0.9f);
		Host.Seconds(0.3f);
		Assert.False(go);
	}
}
