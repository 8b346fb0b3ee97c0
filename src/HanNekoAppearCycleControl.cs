/*
 * Places cats onto free slots of a per-map, per-branch position grid held in MainStatus, both on a
 * frame timer and to make up for time spent away. Start restores the count saved at quit and then
 * replays the elapsed wall-clock time. Update runs a timer whose period depends on the unlock
 * level and the fukitu mode flag. Every placement goes through HanNekoLotteryAction, which checks
 * the total cap, picks a free slot with AppearPosLottery, sets its flag and writes a weighted cat
 * ID. The current time is saved every frame, on pause and on quit, so StartUpLotteryAction can
 * measure the gap.
 */
using UnityEngine;
using System.Collections.Generic;

public class HanNekoAppearCycleControl : MonoBehaviour {


	private float timer;
	private int drawMapID;
	private int drawMapBranchID;
	private int drawHanNekoPosID;
	private int drawNekoID;

	/// <summary>
	/// Static, so InitHanNekoPosList runs once per process even if this component is created again.
	/// </summary>
	private static bool initFl = false;

	void Start () {
		if (!initFl) {
			MainStatus.InitHanNekoPosList ();
			initFl = true;
		}

		//資源解放してたらロック解除されたかもしれないので、
		//資源解放状況でユニット可視状況反映
		HanNekoControl.CheckUnlock ();

		//前回起動時のハンネコ数を配備
		int prev_count = PlayerPrefs.GetInt (SaveData.hanNekoCountKey);
		// Only the number is restored: the slots are drawn again at random and are still limited
		// by the current caps.
		HanNekoLotteryConsecutive (prev_count);

		//前回起動時からの経過時間分、配備を行う
		StartUpLotteryAction ();

		//不吉ゲージ読み込み
		MainStatus.fukituGauge = PlayerPrefs.GetFloat (SaveData.fukituGaugeKey);

		//初プレイ起動時にはトシデン地図に訪れるタイプを配置
		int firstTizu = PlayerPrefs.GetInt (SaveData.firstTizuKey);
		// An unset key reads as 0, so the first launch adds up to 10 more placements.
		if (firstTizu == 0) {
			HanNekoLotteryConsecutive(10);
		}

	}
	
	void Update () {
	
		//トシデンと部室が開いていない時は数値を進める
		if (!MainStatus.toshidenFl && !MainStatus.productionActive) {
			
			// The timer resets after firing even when the lottery fails on a cap, so the next try
			// waits a full period.
			if (MainStatus.fukituModeFl) {
				//不吉なゲージ状態	
				if (timer >= MainStatus.hanNekoAppearCycleFukitu [MainStatus.hanNekoUnlock]) {
					HanNekoLotteryAction ();
					timer = 0;
				} else {
					timer += Time.deltaTime;
				}
			} else {
				if (timer >= MainStatus.hanNekoAppearCycleNormal [MainStatus.hanNekoUnlock]) {
					HanNekoLotteryAction ();
					timer = 0;
				} else {
					timer += Time.deltaTime;
				}
			}
		}

		
		if (Input.GetKey (KeyCode.Home)) {
		}



		//常に現在時刻を保存しておく
		SaveNowTime();
	}

	/// <summary>
	/// The time is stored as six separate ints, which StartUpLotteryAction rebuilds into a
	/// DateTime. It is local time, so changing the device clock shifts the measured gap.
	/// </summary>
	private void SaveNowTime(){

		System.DateTime nowTime = System.DateTime.Now;
		PlayerPrefs.SetInt (SaveData.applicationQuitTimeYearKey, nowTime.Year);
		PlayerPrefs.SetInt (SaveData.applicationQuitTimeMonthKey, nowTime.Month);
		PlayerPrefs.SetInt (SaveData.applicationQuitTimeDayKey, nowTime.Day);
		PlayerPrefs.SetInt (SaveData.applicationQuitTimeHourKey, nowTime.Hour);
		PlayerPrefs.SetInt (SaveData.applicationQuitTimeMinuteKey, nowTime.Minute);
		PlayerPrefs.SetInt (SaveData.applicationQuitTimeSecondKey, nowTime.Second);

	}

	/// <summary>
	/// Focus and unpause can both fire, but each catch-up saves the time afterwards, so a second
	/// call sees almost no gap and places nothing more.
	/// </summary>
	void OnApplicationFocus( bool focusStatus ){
		if (focusStatus) {
			StartUpLotteryAction ();
		}
	}

	void OnApplicationPause( bool pauseStatus ){
		if (pauseStatus) {
			//アプリケーション中断時(appdestory時は効かない)
			SaveNowTime();
		} else {
			StartUpLotteryAction ();

		}
	}

	//ゲーム終了時に、最大ハンネコ数を取得しておく
	void OnApplicationQuit(){

		//メソッドを利用して貯める
		SaveNowTime();

		// The number of set flags at quit is what Start passes to HanNekoLotteryConsecutive on the
		// next launch.
		PlayerPrefs.SetInt (SaveData.hanNekoCountKey, HanNekoMaxAppearCheck ());
   
	}


	private void StartUpLotteryAction(){
		//アプリ起動時に過去の時刻を取得する
		int aq_year =  PlayerPrefs.GetInt (SaveData.applicationQuitTimeYearKey);
		int aq_month =  PlayerPrefs.GetInt (SaveData.applicationQuitTimeMonthKey);
		int aq_day =  PlayerPrefs.GetInt (SaveData.applicationQuitTimeDayKey);
		int aq_hour =  PlayerPrefs.GetInt (SaveData.applicationQuitTimeHourKey);
		int aq_minute = PlayerPrefs.GetInt (SaveData.applicationQuitTimeMinuteKey);
		int aq_second =  PlayerPrefs.GetInt (SaveData.applicationQuitTimeSecondKey);

		//上記値が、０の時は何もしない
		if (aq_year == 0) {
			// Year 0 means no time was ever saved. Returning here also keeps the DateTime
			// constructor from being given year 0.
			return;
		}

		//過去の時刻を記録する
		System.DateTime startTime = new System.DateTime(aq_year, aq_month, aq_day, aq_hour, aq_minute, aq_second);

		//現在時刻を記録する
		System.DateTime nowTime = System.DateTime.Now;
		//差分を記録する
		System.TimeSpan diff = nowTime - startTime;

		//除算で出た答えを配置数としておく
		int before_close_times = (int)diff.TotalSeconds / (int)MainStatus.hanNekoAppearCycleNormal [MainStatus.hanNekoUnlock];

		//その数だけ、抽選を回す。
		for (int i = 0; i < before_close_times; i++) {
			// A failure means the cap is reached or no slot is free, and later attempts would fail
			// the same way.
			if (!HanNekoLotteryAction ()) {
				break;
			}
		}
		//配置した分の時刻を保存し、続けて呼ばれても二重に配置しない
		SaveNowTime();

	
	}



	//デバッグ用
	void OnGUI(){

		if (!MainStatus.debugGUI) {
			return;
		}

		// Shows the seconds left before the next timed attempt, using the same period choice as
		// Update.
		float timerInit = MainStatus.hanNekoAppearCycleNormal [MainStatus.hanNekoUnlock];
		if (MainStatus.fukituModeFl) {
			timerInit = MainStatus.hanNekoAppearCycleFukitu [MainStatus.hanNekoUnlock];
		}
		float timer_out = timerInit - timer;
		GUI.TextField(new Rect((Screen.width - 150), 5, 150, 20), "HanNekoTimer: " + (int)timer_out);
		GUI.TextField(new Rect((Screen.width - 150), 25, 150, 20), "Neko Num: " + HanNekoMaxAppearCheck() );
	}


	//count回実行する
	private void HanNekoLotteryConsecutive(int count){
		for (int i = 0; i < count; i++) {
			if (!HanNekoLotteryAction()) {
				break;
			}
		}
	}

	//ハンネコ系抽選と登録
	private bool HanNekoLotteryAction(){

		//通常の上限を超えていたら配置しない
		if( MainStatus.fukituModeFl ){
			// The cap is compared with the total over all maps and branches, not with any single
			// area.
			if( HanNekoMaxAppearCheck() >= MainStatus.hanNekoCountMaxFukitu [MainStatus.hanNekoUnlock] ){
				return false;
			}
		}else{
			if( HanNekoMaxAppearCheck() >= MainStatus.hanNekoCountMaxNormal [MainStatus.hanNekoUnlock] ){
				return false;
			}
		}
		
		//抽選
		if (!AppearPosLottery ()) {
			return false;
		}

		//成功したら出現フラグを立てる
		MainStatus.hanNekoAppearFl [drawMapID] [drawMapBranchID] [drawHanNekoPosID] = true;

		//ネコIDを決定
		drawNekoID = NekoIDLottery ();
		// Index 4 of the position entry holds the cat ID. drawMapID and the other draw fields are
		// set by AppearPosLottery, so it must succeed first.
		MainStatus.hanNekoPosList [drawMapID] [drawMapBranchID] [drawHanNekoPosID] [4] = drawNekoID;

		return true;
	}


	//現在のハンネコ数を確認
	private int HanNekoMaxAppearCheck(){
	
		int count = 0;

		// The structure is an array of maps, each holding a list of branches, each holding a list
		// of slot flags. Empty lists stand for maps or branches that are not open.
		for (int i = 0; i < MainStatus.hanNekoAppearFl.Length; i++) {

			if (MainStatus.hanNekoAppearFl [i].Count == 0) {
				continue;
			}

			for (int j = 0; j < MainStatus.hanNekoAppearFl [i].Count; j++) {

				if (MainStatus.hanNekoAppearFl [i][j].Count == 0) {
					continue;
				}

				for (int k = 0; k < MainStatus.hanNekoAppearFl [i] [j].Count; k++) {
					if (MainStatus.hanNekoAppearFl [i] [j] [k] ) {
						count++;
					}

				}
			}
		}
		
		return count;
	}

	//ハンネコの出現抽選　falseで上限超え
	private bool AppearPosLottery(){

		//最大指定数から、同じエリアに何体まで重複して出現できるか確認
		int maxSameArea = MaxAppearSameArea ();

		//未出現タイプを抽選するための処理
		//座標はフタバ市のマップ数と分岐数によって配列数が依存する
		List<int> mapID = new List<int>();
		List<int> mapBranchID = new List<int>();
		List<int> drawHanNekoPosID = new List<int>();


        for (int i = 0; i < MainStatus.hanNekoAppearFl.Length; i++) {

			//解放していないマップはcontinueではじいていく
			if (MainStatus.hanNekoAppearFl [i].Count == 0) {
				continue;
			}

			for (int j = 0; j < MainStatus.hanNekoAppearFl [i].Count; j++) {

				//同じく分岐も道路が繋がっていないなら飛ばしていく
				if (MainStatus.hanNekoAppearFl [i][j].Count == 0) {
					continue;
				}


				// This counts the occupied slots in the branch. With maxSameArea 2, flags
				// [true,true,false] give no candidates, while [true,false,false] give two.
				int count = MainStatus.hanNekoAppearFl [i] [j].FindAll (taken => taken).Count;
				for (int k = 0; k < MainStatus.hanNekoAppearFl [i] [j].Count; k++) {
					if ( MainStatus.hanNekoAppearFl [i] [j] [k] == false
					   && count < maxSameArea ) {
						mapID.Add (i);
						mapBranchID.Add (j);
						drawHanNekoPosID.Add (k);
					}
				}

			}
		}

		//リストの最大数が0の時は、認められない場合はfalse
		//上記でfor文回してエリア内での最大数を超えているならカットすると、
		//最大数になっているかどうか確認できないから
		if (mapID.Count <= 0) {
			return false;
		}
		
		//最終的に残ったリストから抽選を回す
		int drawIndex = UnityEngine.Random.Range(0, mapID.Count);
		drawMapID = mapID[drawIndex];
		drawMapBranchID = mapBranchID[drawIndex];
		// "this." is needed because the local list has the same name as the field.
		this.drawHanNekoPosID = drawHanNekoPosID [drawIndex];


		return true;
	}

	//同エリア内の最大出現数
	private int MaxAppearSameArea(){
			// The starting value of 2 is always replaced by one of the two branches.
			int max = 2;
			if (MainStatus.fukituModeFl) {
				max = MainStatus.hanNekoSameAreaMaxFukitu [MainStatus.hanNekoUnlock];
			} else {
				max = MainStatus.hanNekoSameAreaMaxNormal [MainStatus.hanNekoUnlock];
			}

		return max;
	}

	//ネコの抽選
	private int NekoIDLottery(){

		int returnID = 0;

		//0~6のIDがあるが、ハンネコ開放数によって出現確率を変える
		//乱数を0~99で取得して条件を分けていく
		int ranNum = UnityEngine.Random.Range(0, 100);
		switch( MainStatus.hanNekoUnlock ){
		// This covers unlock 0 and any value above 6, which always give ID 0.
		default:
			returnID = 0;
			break;
		case 1:
			if( ranNum >= 0 && ranNum < 60 ){
				returnID = 0;
			}else{
				returnID = 1;
			}
			break;
		case 2:
			if( ranNum >= 0 && ranNum < 50 ){
				returnID = 0;
			}else if( ranNum >= 50 && ranNum < 80 ){
				returnID = 1;
			}else{
				returnID = 2;
			}
			break;
		case 3:
			if( ranNum >= 0 && ranNum < 40 ){
				returnID = 0;
			}else if( ranNum >= 40 && ranNum < 65 ){
				returnID = 1;
			}else if( ranNum >= 65 && ranNum < 85 ){
				returnID = 2;
			}else{
				returnID = 3;
			}
			break;
		case 4:
			if( ranNum >= 0 && ranNum < 30 ){
				returnID = 0;
			}else if( ranNum >= 30 && ranNum < 55 ){
				returnID = 1;
			}else if( ranNum >= 55 && ranNum < 75 ){
				returnID = 2;
			}else if( ranNum >= 75 && ranNum < 90 ){
				returnID = 3;
			}else{
				returnID = 4;
			}
			break;
		case 5:
			if( ranNum >= 0 && ranNum < 25 ){
				returnID = 0;
			}else if( ranNum >= 25 && ranNum < 50 ){
				returnID = 1;
			}else if( ranNum >= 50 && ranNum < 70 ){
				returnID = 2;
			}else if( ranNum >= 70 && ranNum < 85 ){
				returnID = 3;
			}else if( ranNum >= 85 && ranNum < 95 ){
				returnID = 4;
			}else{
				returnID = 5;
			}
			break;
		case 6:
			if( ranNum >= 0 && ranNum < 25 ){
				returnID = 0;
			}else if( ranNum >= 25 && ranNum < 50 ){
				returnID = 1;
			}else if( ranNum >= 50 && ranNum < 70 ){
				returnID = 2;
			}else if( ranNum >= 70 && ranNum < 85 ){
				returnID = 3;
			}else if( ranNum >= 85 && ranNum < 95 ){
				returnID = 4;
			}else if( ranNum >= 95 && ranNum < 99 ){
				returnID = 5;
			}else{
				returnID = 6;
			}
			break;
		}


		return returnID;
	}
	

}
