/*
 * Runs the exploration screen for one map. Start releases a spent boost, picks the BGM, shows
 * first-time help, then sets the back button, background atlas and sprite, and the branch move
 * areas, turning on the noise camera when toshidenFl is set. Each frame Update sets camera
 * saturation and the boost effect from MainStatus flags, advances a three-state machine whose
 * LoadScene state loads the "Map" scene, and refreshes the branch areas. BranchAreaB, BranchAreaC
 * and BackMapScene change mapBranchID, redraw, and send HanNekoSet, ToshidenSet and HintObjSet to
 * this GameObject. All three do nothing while MainStatus.productionActive is set.
 */
using UnityEngine;

public class MainProductionAdventure : MonoBehaviour 
{
	public AudioClip bgmNormal;											//再生BGM
	public AudioClip bgmFukitu;											//再生BGMforBoost
	public AudioClip bgmToshiden;										//再生BGM
	
	public GameObject hanNekoHelpPrefab;								//はんたんネコの遊び方Prefab
	
	public Transform backImgObj;										//背景画像反映オブジェクト
	public Transform backButtonObj;										//戻るボタン
	
	/// <summary>
	/// Filled by LoadAtlas for the current map range; ChangeBgSprite uses A, B or C for branch 0, 1
	/// or 2.
	/// </summary>
	private UIAtlas bgAtlasA;											//背枠AアトラスA
	private UIAtlas bgAtlasB;											//背枠AアトラスB
	private UIAtlas bgAtlasC;											//背枠AアトラスC
	
	/// <summary>
	/// The two move areas appear only on branch 0 and only where the map's table gives them a
	/// nonzero size.
	/// </summary>
	public Transform branchArea1;										//枝で移動する場所1
	public Transform branchArea2;										//枝で移動する場所2
	
	public Transform fukituEffectObj;									//ブーストエフェクト表示先
	public Transform bgCameraObj;										//背景カメラ色変更用
	public Transform headerCameraObj;									//枠カメラ色変更用
	
	/// <summary>
	/// Fetched in Start, which runs before the first Update, where CameraColorSet uses them.
	/// </summary>
	private ColorCorrectionCurves bgCameraCol;							//背景カメラ色変更用
	private ColorCorrectionCurves headerCameraCol;						//枠カメラ色変更用
	
	/// <summary>
	/// Defaults to Start, becomes Playing on the first Update, and only BackMapScene sets
	/// LoadScene.
	/// </summary>
	private AdventureState state;										//状態
	private enum AdventureState
	{
		Start = 0,
		Playing = 1,
		LoadScene = 2,
	}
	
	void Start ()
	{
		// Runs first so SetBGM sees a cleared boost flag and picks the normal track.
		FukituForcedRelease();											//ブースト強制解除
		
		SetBGM();														//BGMセット
		CheckFirstUp(); 												//初回起動チェック
		ChangeBackButtonSprite();										//戻るボタンスプライト変更処理
		
		//アトラスをロード
		LoadAtlas();													//アトラスを読み込み
		// Needs the atlases from LoadAtlas just before.
		ChangeBgSprite();												//スプライトを変更
		UpdateBranchArea();												//枝で移動する場所を更新
		
		//カメラコンポーネント アクセス
		bgCameraCol = bgCameraObj.GetComponent< ColorCorrectionCurves >();			//背景カメラ アクセス
		headerCameraCol = headerCameraObj.GetComponent< ColorCorrectionCurves >();	//枠カメラ   アクセス
		
		// The end scene also turns on the NoiseEffect script on the object named "NoiseCamera".
		if ( MainStatus.toshidenFl )										//エンドフラグ
		{
			GameObject noiseEffect = GameObject.Find ( "NoiseCamera" );		//カメラオブジェクトアクセス
			NoiseEffect noiseScript = noiseEffect.GetComponent< NoiseEffect >( ); //エフェクト制御スクリプト アクセス
			
			noiseScript.enabled = true;										//エフェクト起動
		}
	}

	void Update ()
	{
		// Both run every frame, so flag changes made elsewhere show on the next frame.
		CameraColorSet();					//カメラ色変更処理
		CheckFukituMode();					//回転ブーストフラグチェック
		
		switch( state )
		{
		// Start lasts one frame before Playing, which does nothing and waits for BackMapScene.
		case AdventureState.Start:
			
				//スタート状態
				state = AdventureState.Playing;
			
			break;
		case AdventureState.Playing:
			
			break;
		case AdventureState.LoadScene:
			
				Application.LoadLevel( "Map" );		//マップシーンを呼び出し
			
			break;
		}
		
		//枝で移動する場所を更新
		UpdateBranchArea();
	}
	
	void OnGUI()
	{
		//フラグチェック
		if ( !MainStatus.debugGUI ){	return;	}		//デバッグフラグOFF
		
		// Drawn only when MainStatus.debugGUI is on; shows the current map and branch.
		GUI.TextField( new Rect( 5, 5, 200, 20 ), "MapID: " + MainStatus.mapID );
		GUI.TextField( new Rect( 5, 25, 200, 20 ), "mapBranchID: " + MainStatus.mapBranchID );
	}
	
	void FukituForcedRelease()											//ブースト強制解除
	{
		// Clears both flags only when all three hold, e.g. gauge 0 with boost on but no production
		// running changes nothing.
		if ( MainStatus.fukituGauge <= 0f &&			//ブーストゲージが値ゼロ
		MainStatus.fukituModeFl &&						//ブーストフラグは ON 
		MainStatus.productionActive )					//演出進行中
		{	MainStatus.fukituModeFl = false;			//ブーストフラグ OFF
			MainStatus.productionActive = false;		//シーン移動を可能にする
		}
	}
	
	void CheckFirstUp()													//初回起動チェック
	{
		// GetInt returns 0 for a missing key, so the help appears on the first visit and the key
		// is then set to 1.
		int firstLoad = PlayerPrefs.GetInt( SaveData.firstTansakuKey );	//ゲーム起動チェック値
		
		//起動チェック
		if ( firstLoad == 0 )											//０で起動チェック値を１にする
		{
			GameObject hanNekoHelp = (GameObject)Instantiate ( hanNekoHelpPrefab );
			GameObject tutorialPanel = GameObject.Find( "TutorialPanel" );
			// Parenting keeps the world transform, so position and scale are reset locally right
			// after.
			hanNekoHelp.transform.parent = tutorialPanel.transform;
			hanNekoHelp.transform.localPosition = new Vector3 ( 0f, 0f, 0f );
			hanNekoHelp.transform.localScale = new Vector3 ( 1f, 1f, 1f );
			
			firstLoad = 1;												//起動チェック値 変更
			PlayerPrefs.SetInt( SaveData.firstTansakuKey, firstLoad );	//セーブデータ反映
		}
	}
	
	void SetBGM()														//BGMの設定
	{
		if ( MainStatus.toshidenFl )											//エンドフラグ
		{
			// The clip is swapped only when it differs, so re-entering the scene with the same
			// track does not restart it.
			if ( SoundManager.getInstance().linkAudioSourse.clip != bgmToshiden )	//BGMソースアクセス
			{	SoundManager.getInstance().AudioChange( bgmToshiden, true ); }		//再生BGM 書き換え
			
		}else
		if ( MainStatus.fukituModeFl )										//回転モードフラグ
		{	
			if ( SoundManager.getInstance().linkAudioSourse.clip != bgmFukitu )	//BGMソースアクセス
			{	SoundManager.getInstance().AudioChange( bgmFukitu, true );	}	//再生BGM 書き換え
			
		}else{

			if ( SoundManager.getInstance().linkAudioSourse.clip != bgmNormal )	//BGMソースアクセス
			{	SoundManager.getInstance().AudioChange( bgmNormal, true );	}	//再生BGM 書き換え
		}
		
		
		// Starts playback if the source is stopped, whether or not the clip was just changed.
		if ( !SoundManager.getInstance().linkAudioSourse.isPlaying )			//BGMソースアクセス
		{	SoundManager.getInstance().linkAudioSourse.Play(); }				//BGM 再生
	}
	
	void LoadAtlas()									//アトラスをロードする
	{
		// Maps come in groups of five: e.g. mapID 17 loads the "_4" atlas set for all three
		// branches; a mapID outside 1 to 30 loads nothing.
		string atlasPath = "Atlas/SearchBG/";			//アトラスパスを保存
		
		//マップID範囲でアトラスをロード
		if ( MainStatus.mapID >=  1 && MainStatus.mapID <=  5 )	
		{ 
			bgAtlasA = AtlasManager.GetAtlas( atlasPath + "search_bgv_1_Atlas" );		//枠Aアトラス
			bgAtlasB = AtlasManager.GetAtlas( atlasPath + "search_bgv_b_1_Atlas" );		//枠Bアトラス
			bgAtlasC = AtlasManager.GetAtlas( atlasPath + "search_bgv_c_1_Atlas" );		//枠Cアトラス
			
		}else
		if ( MainStatus.mapID >=  6 && MainStatus.mapID <= 10 )	
		{ 
			bgAtlasA = AtlasManager.GetAtlas( atlasPath + "search_bgv_2_Atlas" );		//枠Aアトラス
			bgAtlasB = AtlasManager.GetAtlas( atlasPath + "search_bgv_b_2_Atlas" );		//枠Bアトラス
			bgAtlasC = AtlasManager.GetAtlas( atlasPath + "search_bgv_c_2_Atlas" );		//枠Cアトラス
			
		}else
		if ( MainStatus.mapID >= 11 && MainStatus.mapID <= 15 ) 
		{ 
			bgAtlasA = AtlasManager.GetAtlas( atlasPath + "search_bgv_3_Atlas" );		//枠Aアトラス
			bgAtlasB = AtlasManager.GetAtlas( atlasPath + "search_bgv_b_3_Atlas" );		//枠Bアトラス
			bgAtlasC = AtlasManager.GetAtlas( atlasPath + "search_bgv_c_3_Atlas" );		//枠Cアトラス
			
		}else
		if ( MainStatus.mapID >= 16 && MainStatus.mapID <= 20 )	
		{ 
			bgAtlasA = AtlasManager.GetAtlas( atlasPath + "search_bgv_4_Atlas" );		//枠Aアトラス
			bgAtlasB = AtlasManager.GetAtlas( atlasPath + "search_bgv_b_4_Atlas" );		//枠Bアトラス
			bgAtlasC = AtlasManager.GetAtlas( atlasPath + "search_bgv_c_4_Atlas" );		//枠Cアトラス
			
		}else
		if ( MainStatus.mapID >= 21 && MainStatus.mapID <= 25 )	
		{ 
			bgAtlasA = AtlasManager.GetAtlas( atlasPath + "search_bgv_5_Atlas" );		//枠Aアトラス
			bgAtlasB = AtlasManager.GetAtlas( atlasPath + "search_bgv_b_5_Atlas" );		//枠Bアトラス
			bgAtlasC = AtlasManager.GetAtlas( atlasPath + "search_bgv_c_5_Atlas" );		//枠Cアトラス
			
		}else
		if ( MainStatus.mapID >= 26 && MainStatus.mapID <= 30 )	
		{ 
			bgAtlasA = AtlasManager.GetAtlas( atlasPath + "search_bgv_6_Atlas" );		//枠Aアトラス
			bgAtlasB = AtlasManager.GetAtlas( atlasPath + "search_bgv_b_6_Atlas" );		//枠Bアトラス
			bgAtlasC = AtlasManager.GetAtlas( atlasPath + "search_bgv_c_6_Atlas" );		//枠Cアトラス
		}
	}
	
	void ChangeBgSprite()								//背景枠画像をスプライトを変更する
	{
		// The sprite name tables are indexed by mapID - 1; a branch other than 0, 1 or 2 leaves
		// the background unchanged.
		UISprite backImgSprite = backImgObj.GetComponent< UISprite >();	//背景画像 アクセス
		
		//枝ＩＤ判定
		switch( MainStatus.mapBranchID )
		{
		case 0:																//枝０
					backImgSprite.atlas = bgAtlasA;							//アトラスを変更
					backImgSprite.spriteName = MainStatus.mapBgvTextureNameA[ MainStatus.mapID - 1 ];	//スプライトを変更
			
			break;
			
		case 1:																//枝１
					backImgSprite.atlas = bgAtlasB;							//アトラスを変更
					backImgSprite.spriteName = MainStatus.mapBgvTextureNameB[ MainStatus.mapID - 1 ];	//スプライトを変更
			
			break;
		case 2:																//枝２
					
					backImgSprite.atlas = bgAtlasC;							//アトラスを変更
					backImgSprite.spriteName = MainStatus.mapBgvTextureNameC[ MainStatus.mapID - 1 ];	//スプライトを変更
			break;
		}
	}
	
	/// <summary>
	/// Hides both areas while the toshiden is at the current map and branch, unless toshidenDebugFl
	/// is set. Otherwise reads mapBranchAreaPos[mapID - 1, area, column] with columns X, Y, width
	/// and height. An area is shown only on branch 0 with a nonzero width and height, so a zero
	/// size marks a map with no such area.
	/// </summary>
	void UpdateBranchArea()							//枝で移動する場所を更新
	{
		//俊伝処理
		if ( MainStatus.toshidenFl &&
		MainStatus.mapID == (int)MainStatus.toshidenPosList[ MainStatus.toshidenID, 0 ] && 
		MainStatus.mapBranchID == (int)MainStatus.toshidenPosList[ MainStatus.toshidenID, 1 ] &&
		!MainStatus.toshidenDebugFl )
		{
			branchArea1.gameObject.SetActive( false );			//枝で移動する場所1 
			branchArea2.gameObject.SetActive( false );			//枝で移動する場所2
			
			return;												//処理終了
		}
		
		//枝で移動する場所1を更新
		float px1 = MainStatus.mapBranchAreaPos[ MainStatus.mapID - 1, 0, 0 ];				//設定地点取得Ｘ
		float py1 = MainStatus.mapBranchAreaPos[ MainStatus.mapID - 1, 0, 1 ];				//設定地点取得Ｙ
		float sx1 = MainStatus.mapBranchAreaPos[ MainStatus.mapID - 1, 0, 2 ];				//大きさ取得　Ｘ
		float sy1 = MainStatus.mapBranchAreaPos[ MainStatus.mapID - 1, 0, 3 ];				//大きさ取得　Ｙ
		
		//設置判定
		if ( sx1 != 0f && sy1 != 0f &&	MainStatus.mapBranchID == 0 )						//０以外
		{	
			branchArea1.gameObject.SetActive( true );										//設置表示
			
			//位置と大きさを反映させる
			branchArea1.localPosition = new Vector3( px1, py1, branchArea1.localPosition.z );	//位置
			// Z of the existing position and scale is kept so draw depth is not changed.
			branchArea1.localScale    = new Vector3( sx1, sy1, branchArea1.localScale.z );		//大きさ
			
		}else{																				//それ以外
			
			branchArea1.gameObject.SetActive( false );										//設置表示ＯＦＦ
		}
		
		
		//枝で移動する場所2を更新
		float px2 = MainStatus.mapBranchAreaPos[ MainStatus.mapID - 1, 1, 0 ];				//設定地点取得Ｘ
		float py2 = MainStatus.mapBranchAreaPos[ MainStatus.mapID - 1, 1, 1 ];				//設定地点取得Ｙ
		float sx2 = MainStatus.mapBranchAreaPos[ MainStatus.mapID - 1, 1, 2 ];				//大きさ取得　Ｘ
		float sy2 = MainStatus.mapBranchAreaPos[ MainStatus.mapID - 1, 1, 3 ];				//大きさ取得　Ｙ
		
		//設置判定
		if ( sx2 != 0f && sy2 != 0f &&	MainStatus.mapBranchID == 0 )						//０以外
		{	
			branchArea2.gameObject.SetActive( true );										//設置表示
			
			//位置と大きさを反映させる
			branchArea2.localPosition = new Vector3( px2, py2, branchArea2.localPosition.z );	//位置
			branchArea2.localScale    = new Vector3( sx2, sy2, branchArea2.localScale.z );		//大きさ
			
		}else{																				//それ以外
			
			branchArea2.gameObject.SetActive( false );										//設置表示ＯＦＦ
		}
	}
	
	void ChangeBackButtonSprite()						//戻るボタンのスプライト変更処理
	{
		UISprite backButtonSprite = backButtonObj.GetComponent< UISprite >();	//ボタンスプライトアクセス
		
		//枝ＩＤで書き換え
		if ( MainStatus.mapBranchID != 0 )				//枝ＩＤが らんたんでは無い場合
		{
			backButtonSprite.spriteName = "common_btn_return"; 	//スプライト書き換え
			
		}else{											//それ以外
		
			backButtonSprite.spriteName = "search_btn_map"; 	//スプライト書き換え
		}
	}
	
	/// <summary>
	/// The boost effect is shown only in boost mode outside the end scene; SetActive is called only
	/// when the state has to change.
	/// </summary>
	void CheckFukituMode()								//回転ブーストフラグチェック処理
	{
		//フラグチェック
		if ( MainStatus.fukituModeFl &&					//ブーストフラグON
		!MainStatus.toshidenFl )						//俊伝フラグ    OFF
		{
			//エフェクト表示中か判定
			if ( !fukituEffectObj.gameObject.activeSelf )
			{	fukituEffectObj.gameObject.SetActive( true );	}	//エフェクト表示を起動
			
		}else{											//それ以外
		
			//エフェクト表示中か判定
			if ( fukituEffectObj.gameObject.activeSelf )		
			{	fukituEffectObj.gameObject.SetActive( false );	}	//エフェクト表示を停止
		}
	}
	
	/// <summary>
	/// Saturation pairs (background, header): end scene 0 and 0, boost 0.5 and 1, otherwise 1 and
	/// 1.
	/// </summary>
	void CameraColorSet()								//カメラの色変更処理
	{
		if ( MainStatus.toshidenFl )			//俊伝エンドシーン
		{
			bgCameraCol.saturation  = 0f;		//彩度を下げる
			headerCameraCol.saturation = 0f;	//彩度を下げる
			
		}else
		if ( MainStatus.fukituModeFl )			//ブーストフラグ ON
		{
			bgCameraCol.saturation  = 0.5f;		//彩度を下げる
			headerCameraCol.saturation = 1f;	//彩度をもとに戻す
			
		}else{
			
			bgCameraCol.saturation  = 1f;		//彩度をもとに戻す
			headerCameraCol.saturation = 1f;	//彩度をもとに戻す
		}
	}
	
	/// <summary>
	/// Switches only from branch 0 to 1; on another branch the ID stays, but the view is still
	/// redrawn and the messages sent.
	/// </summary>
	public void BranchAreaB()							//枝で移動する場所【Ｂ】へ移動
	{
		if ( MainStatus.productionActive ) return;	//演出進行中なら不可能
		
		
		if ( MainStatus.mapBranchID == 0 )				//枝ＩＤ が ０
		{	MainStatus.mapBranchID = 1;		}			//１に切り替わる
		
		ChangeBgSprite();								//背景画像枠スプライトを変更する
		UpdateBranchArea();								//枝で移動する場所を更新
		
		// transform.SendMessage reaches the components on this GameObject; with the default
		// options Unity logs an error if no method by that name is found.
		transform.SendMessage( "HanNekoSet" );			//はんたんネコ設置処理
		transform.SendMessage( "ToshidenSet" );			//俊伝設置処理
		transform.SendMessage( "HintObjSet" );			//あたり判定オブジェクトを設置する
		
		ChangeBackButtonSprite();						//戻るボタンスプライト変更処理
	}
	
	/// <summary>
	/// Same flow as BranchAreaB but switches branch 0 to branch 2.
	/// </summary>
	public void BranchAreaC()							//枝で移動する場所【Ｃ】へ移動
	{
		if ( MainStatus.productionActive ) return;	//演出進行中なら不可能
		
		
		if ( MainStatus.mapBranchID == 0 )				//枝ＩＤ が ０
		{	MainStatus.mapBranchID = 2;		}			//２に切り替わる
		
		ChangeBgSprite();								//背景画像枠スプライトを変更する
		UpdateBranchArea();								//枝で移動する場所を更新
		
		transform.SendMessage( "HanNekoSet" );			//はんたんネコ設置処理
		transform.SendMessage( "ToshidenSet" );			//俊伝設置処理
		transform.SendMessage( "HintObjSet" );			//あたり判定オブジェクトを設置する
		
		ChangeBackButtonSprite();						//戻るボタンスプライト変更処理
	}
	
	/// <summary>
	/// From branch 0 the state machine loads the Map scene on the next Update; from any other
	/// branch this returns to branch 0 and redraws it.
	/// </summary>
	public void BackMapScene()							//マップシーン移動用
	{
		if ( MainStatus.productionActive ) return;	//演出進行中なら不可能
		
		if ( MainStatus.mapBranchID == 0 )						//枝ＩＤが らんたんの場合
		{	state = AdventureState.LoadScene;					//シーン移動
			
		}else{													//それ以外の場合
			
			MainStatus.mapBranchID = 0;							//枝ＩＤ を らんたんに移行
			
			ChangeBgSprite();									//背景画像枠スプライトを変更する
			UpdateBranchArea();									//枝で移動する場所を更新
			
			transform.SendMessage( "HanNekoSet" );				//はんたんネコ設置処理
			transform.SendMessage( "ToshidenSet" );				//俊伝設置処理
			transform.SendMessage( "HintObjSet" );				//あたり判定オブジェクトを設置する
			
			ChangeBackButtonSprite();							//戻るボタンスプライト変更処理
		}
	}
}
