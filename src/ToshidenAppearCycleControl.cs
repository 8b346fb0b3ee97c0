/*
 * Runs the timed lottery that decides when a toshiden individual appears, then plays its entry
 * effect. Start unlocks individuals by unlock level and by TV open times. Update then steps a
 * state machine from Lottery through AppearEffect to Appear and back again. A draw rolls the hit
 * odds, picks a group weighted by unlock level, picks an eligible individual, preferring ones
 * never gotten, rolls for rare, and bans the winner for later selections. Fixed two-minute windows
 * can force an appearance instead, and all results are stored in MainStatus statics.
 */
using UnityEngine;
using System.Collections.Generic;

public class ToshidenAppearCycleControl : MonoBehaviour {
	
	/// <summary>
	/// Static, so InitToshidenGroup runs once per app run even when later instances start; the
	/// unlock steps in Start still repeat each time.
	/// </summary>
	private static bool initFl = false;
	
	public AudioClip toshidenBGM;
	
	public GameObject hanNekoHelpPrefab;
	
	public GameObject toshidenEfCameraPrefab;
	public GameObject toshidenEfTextPrefab;
	public Transform toshidenEfSetObj;
	
	private GameObject effectCamera;
	private GameObject effectText;
	
	private float effectTimer;
	
	private float effectTime = 3.15f;
	
	/// <summary>
	/// Lottery cool-down in seconds, kept per instance. Each draw resets it to 0; a forced
	/// appearance leaves it as it is.
	/// </summary>
	private float timer;
	
	/// <summary>
	/// Set by a winning draw, a forced appearance or the debug flag. The appearance waits in
	/// Lottery until no production is active and Map or Adventure is loaded.
	/// </summary>
	private bool toshidenAppearFl = false;
	
	private ToshidenState state = ToshidenState.Start;
	private enum ToshidenState
	{
		Start,
		Lottery,
		AppearEffect,
		Appear,
		EscapeEffect,
	}
	
	void Start () {
		
		if(!initFl){
			
			//基本データをセットする
			MainStatus.InitToshidenGroup ();
			
			initFl = true;
		}
		
		// Unlocks must be in place before the first draw in Update, because ToshidenIDLottery
		// skips locked individuals.
		ToshidenOpen();
		
		ToshidenOpenTV();
		
		//ヒント情報を処理する
		MainStatus.InitHint ();
		
	}
	
	void Update () {
		
		switch(state){
			
		case ToshidenState.Start:
			
			state = ToshidenState.Lottery;
			
			break;
		
		case ToshidenState.Lottery:
			
			//デバッグ抽選
			if(MainStatus.toshidenDebugFl){
				toshidenAppearFl = true;
			}
			
			//テレビ対話追加
			if(toshidenAppearFl){
				
				//対話中
				if(MainStatus.productionActive) break;
				
				//演出開始
				//地図画面か冒険画面であれば抽選に当選する
				if(Application.loadedLevelName == "Map" || Application.loadedLevelName == "Adventure"){
					
					//歳時記クールを当選したのでリセット
					MainStatus.toshidenTimer = MainStatus.toshidenTimeLimit[MainStatus.toshidenGroupID];
					toshidenAppearFl = false;
					
					//エフェクトカメラ生成
					effectCamera = (GameObject)Instantiate(toshidenEfCameraPrefab);
					effectCamera.transform.position = new Vector3(100,0,0);
					
					//演出位置を確認、原点位置は(100,0,0)として生成
					effectText = (GameObject)Instantiate(toshidenEfTextPrefab);
					
					//テキスト参照
					effectText.transform.parent = toshidenEfSetObj;
					effectText.transform.localPosition = new Vector3(0,0,0);
					effectText.transform.localScale = new Vector3(1,1,1);
					
					//NoiseCamera参照
					GameObject noiseCamera = GameObject.Find("NoiseCamera");
					NoiseEffect noiseEffectScript = noiseCamera.GetComponent<NoiseEffect>();
					noiseEffectScript.enabled = true;
					
					//MainStaus
					MainStatus.toshidenFl = true;
					
					//歳時記BGM
					SoundManager.getInstance().AudioChange(toshidenBGM,true);
					
					//抽選ブースト量を初期に戻す
					MainStatus.toshidenLotteryBoost = 0;
					
					state = ToshidenState.AppearEffect;
					
				}
				
				// Also reached outside Map and Adventure. A pending appearance holds here and
				// retries each frame, with no new draws or forced checks until it is shown.
				break;
			}
			
			//強制抽選チェック
			if(ForcingDrawAction()){
				
				// A forced hit skips HitLottery, GroupLottery, RareLottery and banning;
				// CheckForcingAppearTimeIndividual has already stored the ID and the group.
				toshidenAppearFl = true;
				
			}else{
				
				//対話中
				if(MainStatus.productionActive) break;
				
				//通常（ふきつモードでない）
				if(!MainStatus.fukituModeFl){
					
					// Normal mode: the cool-down grows in every scene. When it reaches the cycle
					// for the current unlock level, a draw runs and the timer restarts, win or
					// lose.
					if( timer >= MainStatus.toshidenLotteryCycleNormal[MainStatus.hanNekoUnlock] ){
						
						timer = 0;
						//抽選トライ
						toshidenAppearFl = TosidenLotteryAction();
						
					}else{
						
						//クールタイム追加
						timer += Time.deltaTime;
						
					}
					
				}else{
					//ふきつモード
					
					//地図画面か冒険画面であれば抽選に当選する
					if(timer >= MainStatus.toshidenLotteryCycleFukitu[MainStatus.hanNekoUnlock]){
						
						// In fukitu mode the cool-down only grows while Map or Adventure is
						// loaded, but a draw that is already due still runs in any scene.
						timer = 0;
						//抽選トライ
						toshidenAppearFl = TosidenLotteryAction();
							
					}else if(Application.loadedLevelName == "Map" || Application.loadedLevelName == "Adventure"){
						
						//クールタイム追加
						timer += Time.deltaTime;
						
					}
						
				}
			}
		
			break;
		
		case ToshidenState.AppearEffect:
			
			// Time is summed from deltaTime and checked before adding, so the effect ends one
			// frame after the total reaches effectTime.
			if(effectTimer>=effectTime){
				
				Destroy(effectCamera);
				Destroy(effectText);
				
				effectTimer = 0;
				
				//演出が完了した際に出現する厄介者がいた場合はメッセージを表示する。
				CheckFirstUp();
				
				state = ToshidenState.Appear;
				
			}else{
				
				effectTimer += Time.deltaTime;
				
			}
			
			break;
		
		case ToshidenState.Appear:
			
			// Nothing in this class clears toshidenFl. Appear waits until it is cleared, then
			// restores the BGM for the current mode, turns the noise off and resumes the lottery.
			if(!MainStatus.toshidenFl){
				
				state = ToshidenState.Lottery;
				
				//BGMはふきつモードかそうでないかで判別する
				AudioClip bgm = null;
				
				if(MainStatus.fukituModeFl){
					bgm = (AudioClip)Resources.Load("Sound/BGM/yam_05_bgm_FUKITSU_MODE");
				}else{
					bgm = (AudioClip)Resources.Load("Sound/BGM/yam_01_bgm_CHIZU-TANSAKU");
				}
				
				SoundManager.getInstance().AudioChange(bgm,true);
				
				//NoiseCamera参照
				GameObject noiseCamera = GameObject.Find("NoiseCamera");
				NoiseEffect noiseEffectScript = noiseCamera.GetComponent<NoiseEffect>();
				noiseEffectScript.enabled = false;
				
			}
			
			break;
		}
		
	}
	
	//デバッグ画面
	void OnGUI(){
		
		// Shows the whole seconds left in the cycle, truncated toward zero; e.g. a cycle of 60
		// with a timer of 12.7 shows 47. While a toshiden is showing, it also shows the 1-based
		// IDs.
		if(MainStatus.debugGUI){
			
			//タイマーの管理
			float toshidenAppearCycle = MainStatus.toshidenLotteryCycleNormal[MainStatus.hanNekoUnlock];
			
			if(MainStatus.fukituModeFl){
				toshidenAppearCycle = MainStatus.toshidenLotteryCycleFukitu[MainStatus.hanNekoUnlock];
			}
			
			GUI.TextField( new Rect( Screen.width - 150, 50, 150, 20 ), "Toshi Timer: "+(int)(toshidenAppearCycle - timer) );
			
			//厄介者がセットされた時の情報
			if(MainStatus.toshidenFl){
				
				GUI.TextField( new Rect( Screen.width - 150, 75, 150, 20 ), "Toshi ID: "+(MainStatus.toshidenID+1) );
				GUI.TextField( new Rect( Screen.width - 150, 100, 150, 20 ), "Toshi G ID: "+(MainStatus.toshidenGroupID+1) );
				
			}
			
		}
		
	}
	
	//初回起動を感知したら事前情報を表示する
	private void CheckFirstUp(){
		
		// A missing key reads as 0, so the help panel is created under TutorialPanel until this
		// flag has been saved as 1.
		int firstToshiden = PlayerPrefs.GetInt(SaveData.firstToshidenKey);
		
		if(firstToshiden==0){
			
			GameObject preset = (GameObject)Instantiate(hanNekoHelpPrefab);
			
			//TutorialPanelを索敵
			GameObject tutorialPanel = GameObject.Find("TutorialPanel");
			
			//事前情報をパネルのしたに生成する
			preset.transform.parent = tutorialPanel.transform;
			
			preset.transform.localPosition = new Vector3(0,0,0);
			preset.transform.localScale = new Vector3(1,1,1);
			
			firstToshiden = 1;
			PlayerPrefs.SetInt(SaveData.firstToshidenKey,firstToshiden);
			
		}
		
	}
	
	//強制抽選処理
	private bool ForcingDrawAction(){
		
		if(!MainStatus.toshidenForcingAppearFl) return false;
		
		if(MainStatus.toshidenFl) return false;
		
		if(CheckForcingAppear()){
			
			return true;
			
		}
		
		return false;
		
	}
	
	//強制抽選が当たるかどうかをチェックする
	//yyyymmddhhmm
	private bool CheckForcingAppear(){
		
		// The || stops at the first match. Each match stores its ID and marks itself opened, so at
		// most one forced appearance fires per call.
		if(
			CheckForcingAppearTimeIndividual(MainStatus.forcingAppearToshiden4) ||
			CheckForcingAppearTimeIndividual(MainStatus.forcingAppearToshiden6) ||
			CheckForcingAppearTimeIndividual(MainStatus.forcingAppearToshiden8) ||
			CheckForcingAppearTimeIndividual(MainStatus.forcingAppearToshiden11) ||
			CheckForcingAppearTimeIndividual(MainStatus.forcingAppearToshiden13) ||
			CheckForcingAppearTimeIndividual(MainStatus.forcingAppearToshiden15)
			){
			
			return true;
			
		}
		
		return false;
		
	}
	
	//個別で検査する
	private bool CheckForcingAppearTimeIndividual(int[] timeList){
		
		// timeList holds the window start's year, month, day, hour, minute and second at 0 to 5,
		// the ID stored in MainStatus.toshidenID at 6, and the group ID at 7.
		int toshiden_flag = PlayerPrefs.GetInt( SaveData.toshidenFirstOpenKey + timeList[6] );
		
		if(toshiden_flag==1){
			return false;
		}
		
		//判定する時間を設定する
		int judgeMinute = 2;
		
		//現在時刻
		System.DateTime now = System.DateTime.Now;
		
		//隠し歳時記を開放する時間を設定する
		System.DateTime openDate = new System.DateTime( timeList[0], timeList[1], timeList[2], timeList[3], timeList[4], timeList[5] );
		
		//隠し歳時記を開放する時間からn分の設定する
		System.DateTime afterDate = openDate.AddMinutes( judgeMinute );
		
		// The start is inclusive and the end exclusive: a start of 20:00:00 matches until just
		// before 20:02:00. The check runs only in Lottery with nothing pending, so a window missed
		// then passes without firing.
		if(now>=openDate && now<afterDate){
			
			MainStatus.toshidenID = timeList[6];
			MainStatus.toshidenGroupID = timeList[7];
			
			//開放されたフラグを立てる
			PlayerPrefs.SetInt( SaveData.toshidenFirstOpenKey + timeList[6], 1);
			
			return true;
			
		}
			
		return false;
		
	}
	
	//歳時記抽選処理
	private bool TosidenLotteryAction(){
		
		//抽選の当選、落選を判定する
		if(!HitLottery())return false;
		
		//グループの抽選
		MainStatus.toshidenGroupID = GroupLottery();
		
		//歳時記の抽選
		if(!ToshidenIDLottery(MainStatus.toshidenGroupID))return false;
		
		//レア当選判定
		RareLottery();
		
		//歳時記が出現したら当選ラインを初期に戻す
		MainStatus.toshidenLotteryCount = 0;
		
		// Reached only after a hit, a group and an eligible individual have all been found; the
		// odds then restart from the first table entry. A group with no candidates fails the draw
		// without this reset.
		return true;
		
	}
		
	//抽選確率を当選番号で管理する（例：３５％当選なら0,65番が当選番号）
	private bool HitLottery(){
		
		//現在抽選可能数
		int lotteryNum = MainStatus.toshidenHitTable[MainStatus.toshidenLotteryCount] + MainStatus.toshidenLotteryBoost;
		
		// The win chance is a percentage: the table entry for the current miss count plus the
		// boost, capped at toshidenLotteryLimit.
		if(lotteryNum >= MainStatus.toshidenLotteryLimit){
			lotteryNum = MainStatus.toshidenLotteryLimit;
		}
		
		//当選率を設定する
		int lotteryHitNum = Random.Range(0,100);
		
		//当選成功
		if(lotteryHitNum<lotteryNum){
			// Random.Range(0,100) on ints gives 0 to 99. E.g. an entry of 20 plus a boost of 15
			// gives 35, which wins on 0 to 34, a 35% chance; each miss moves to the next entry,
			// stopping at the last.
			return true;
		}else{
			
			//歳時記抽選回数ストック
			if(MainStatus.toshidenLotteryCount >= (MainStatus.toshidenHitTable.Length-1)){
				MainStatus.toshidenLotteryCount = MainStatus.toshidenHitTable.Length-1;
			}else{
				MainStatus.toshidenLotteryCount++;
			}
			
			return false;
			
		}
		
	}
	
	//全てのイベントから一つを選ぶ
	//通常状態ではレベルが上がれば上がるほどグループ６がでる確率が上がる
	//ランダム値
	private int GroupLottery(){
		
		// Stays 0 for level 0 and for any level outside 1 to 6.
		int groupID = 0;
		
		//ランダム値
		int gNum = Random.Range(0,100);
		
		// Each case splits 0 to 99 into bands whose widths are the percentages; e.g. at level 3,
		// gNum 70 falls in 65 to 84 and gives group 2. At level 6, only 99 gives group 6.
		switch(MainStatus.hanNekoUnlock){
			
		case 0:
			//0
			break;
		case 1:
			//0-59  60%
			//1     40%
			if(gNum<60){
				groupID = 0;
			}else{
				groupID = 1;
			}
			break;
		case 2:
			//0-49 50%
			//1-29 30%
			//2    20%
			if(gNum<50){
				groupID = 0;
			}else if(gNum>=50 && gNum<80){
				groupID = 1;
			}else{
				groupID = 2;
			}
			break;
		case 3:
			//0-39 40%
			//1-25 25%
			//2-20 20%
			//3    15%
			if(gNum<40){
				groupID = 0;
			}else if(gNum>=40 && gNum<65){
				groupID = 1;
			}else if(gNum>=65 && gNum<85){
				groupID = 2;
			}else{
				groupID = 3;
			}
			break;
		case 4:
			//0-29 30%
			//1-25 25%
			//2-20 20%
			//3-15 15%
			//4    10%
			if(gNum<30){
				groupID = 0;
			}else if(gNum>=30 && gNum<55){
				groupID = 1;
			}else if(gNum>=55 && gNum<75){
				groupID = 2;
			}else if(gNum>=75 && gNum<90){
				groupID = 3;
			}else{
				groupID = 4;
			}
			break;
		case 5:
			//0-24 25%
			//1-24 25%
			//2-20 20%
			//3-15 15%
			//4-10 10%
			//5-05 5%
			if(gNum<25){
				groupID = 0;
			}else if(gNum>=25 && gNum<50){
				groupID = 1;
			}else if(gNum>=50 && gNum<70){
				groupID = 2;
			}else if(gNum>=70 && gNum<85){
				groupID = 3;
			}else if(gNum>=85 && gNum<95){
				groupID = 4;
			}else{
				groupID = 5;
			}
			break;
		case 6:
			//0-24 25%
			//1-24 25%
			//2-20 20%
			//3-15 15%
			//4-10 10%
			//5-04 4%
			//6-01 1%
			if(gNum<25){
				groupID = 0;
			}else if(gNum>=25 && gNum<50){
				groupID = 1;
			}else if(gNum>=50 && gNum<70){
				groupID = 2;
			}else if(gNum>=70 && gNum<85){
				groupID = 3;
			}else if(gNum>=85 && gNum<95){
				groupID = 4;
			}else if(gNum>=95 && gNum<99){
				groupID = 5;
			}else{
				groupID = 6;
			}
			break;
		}
		
		return groupID;
		
	}
	
	//厄介者抽選
	private bool ToshidenIDLottery(int groupID){
		
		// In each group entry, [0] is a 1-based individual ID, shifted here to the 0-based index
		// used by the per-individual arrays. A [1] equal to 1 marks entries that ToshidenOpen
		// leaves locked.
		List<int> fetchToshidenIDList = new List<int>();
		
		//出現できる厄介者のidのみを記録していく
		for(int i=0; i<MainStatus.toshidenGroup[groupID].Count; i++){
			
			//そのidを読み込む
			int toshidenID = MainStatus.toshidenGroup[groupID][i][0]-1;
			
			//とりあえず開放されているかどうかを判定する、開放されていない場合はoff
			if(!MainStatus.toshidenUnlockIndividual[toshidenID])continue;
			
			//開放されている場合は、演出中などで出現不可になっていないかどうかを判別する
			if(MainStatus.toshidenBanCountIndividual[toshidenID]!=0)continue;
			
			//座標データを参照に行き、(0,0)の場合は出現不可設定とする
			if(MainStatus.toshidenPosList[toshidenID,0] == 0)continue;
			
			fetchToshidenIDList.Add(toshidenID);
			
		}
		
		if(fetchToshidenIDList.Count<=0)return false;
		
		//いらっしゃらなかった厄介者から選ぶ
		for(int i=0; i<fetchToshidenIDList.Count; i++){
			
			//確認したtoshidenが未取得ならば、ストックして演出を開始する
			if(PlayerPrefs.GetInt( SaveData.toshidenGetCountKey + fetchToshidenIDList[i] ) == 0){
				
				//MainStatusに現在の歳時記IDをストックしておく
				MainStatus.toshidenID = fetchToshidenIDList[i];
				
				//選ばれた厄介者は演出中に出現しないようにBANをかける
				SetBanCount(MainStatus.toshidenID);
				
				// A never-gotten candidate is taken before any random pick, and the earliest one
				// in group order wins whenever it qualifies.
				return true;
				
			}
			
		}
		
		//ランダム値
		int tID = Random.Range(0,fetchToshidenIDList.Count);
		
		//MainStatusに現在の歳時記IDをストックしておく
		MainStatus.toshidenID = fetchToshidenIDList[tID];
		
		//選ばれた厄介者は演出中に出現しないようにBANをかける
		SetBanCount(MainStatus.toshidenID);
		
		// Once every candidate has been gotten, each has an equal chance, since int Random.Range
		// excludes its upper bound.
		return true;
		
	}
	
	//レア当選抽選を行う、取得回数が少ない場合はレアにならない
	private void RareLottery(){
		
		//対象の獲得カウントを参照
		int getCount = PlayerPrefs.GetInt( SaveData.toshidenGetCountKey + MainStatus.toshidenID );
		
		//厄介者のレア条件参照
		int groupIndex = 0;
		// Finds the chosen individual's index in its group so its [1] flag can be read; 0 is kept
		// if no entry matches.
		for(int i=0; i<MainStatus.toshidenGroup[MainStatus.toshidenGroupID].Count; i++){
			if(MainStatus.toshidenID == MainStatus.toshidenGroup[MainStatus.toshidenGroupID][i][0]-1){
				groupIndex = i;
			}
		}
		
		//隠し厄介者には２０回、それ以外のものには１０回の猶予を与える
		int judgeBorderLine = 10;
		
		if(MainStatus.toshidenGroup[MainStatus.toshidenGroupID][groupIndex][1] == 1){
			judgeBorderLine = 20;
		}
		
		//猶予回数に達していない場合は出現抽選に当たっても必ずレアにならない
		if(getCount<judgeBorderLine){
			MainStatus.toshidenRareFl = false;
			return;
		}
		
		//ランダム値
		int rNum = Random.Range(0,100);
		// Past the threshold of 20 gets for [1] equal to 1, or 10 otherwise, rare is a 20% chance.
		// E.g. an unflagged individual gotten 12 times rolls, and rNum 0 to 19 makes it rare.
		MainStatus.toshidenRareFl = false;
		if(rNum<20){
			MainStatus.toshidenRareFl = true;
		}
		
	}
	
	//厄介者が選ばれた時に同時に出現しないようにBANをかける
	private void SetBanCount(int banID){
		
		//とりあえず歳時記のBANをかけられるカウント数を更新する
		for(int i=0; i<MainStatus.toshidenBanCountIndividual.Length; i++){
			
			// Each selection first counts every ban down by one, stopping at 0. Candidates are
			// checked before this runs, so a ban of n blocks that individual for the next n
			// selections.
			if(MainStatus.toshidenBanCountIndividual[i]<=0){
				MainStatus.toshidenBanCountIndividual[i] = 0;
			}else{
				MainStatus.toshidenBanCountIndividual[i]--;
			}
			
		}
		
		//現在開放されているカウント数を参照して３で割ったものを重複防止計算ループ回数とする
		int banCount = 0;
		for(int i=0; i<MainStatus.toshidenUnlockIndividual.Length; i++){
			if(MainStatus.toshidenUnlockIndividual[i])banCount++;
		}
		// Integer division picks the ban length index; e.g. 10 unlocked gives toshidenBanCount[3],
		// and 2 unlocked gives toshidenBanCount[0].
		banCount = banCount/3;
		
		Debug.Log("Ban count: "+banCount);
		
		//開放されている厄介者数/３で判定強度を変える
		MainStatus.toshidenBanCountIndividual[banID] = MainStatus.toshidenBanCount[banCount];
		
	}
	
	//使用者の厄介者の現在使用可能な座標を確立する
	public static void ToshidenOpen(){
		
		//隠し厄介者以外を開放する
		for(int i=0; i<=MainStatus.hanNekoUnlock; i++){
			
			// Groups 0 through hanNekoUnlock inclusive are opened, so level 2 covers groups 0, 1
			// and 2. Flags are only ever set to true here.
			for(int j=0; j<MainStatus.toshidenGroup[i].Count; j++){
				
				//隠し歳時記は開放しない
				if(MainStatus.toshidenGroup[i][j][1] == 1)continue;
				
				//厄介者の状態を参照して、IDを索敵する
				int individualID = MainStatus.toshidenGroup[i][j][0]-1;
				
				//座標データを参照に行き、(0,0)の場合は出現不可設定とする
				if(MainStatus.toshidenPosList[individualID,0] == 0)continue;
				
				//現在使用可能な厄介者リストを開放する
				MainStatus.toshidenUnlockIndividual[individualID] = true;
				
			}
			
		}
		
	}
	
	//地図画面のテレビを点灯タイミングを取得して、厄介者を開放する
	public static void ToshidenOpenTV(){
		
		// Each TV-opened individual needs both a minimum unlock level and a passed open time.
		// Indexes are 0-based, so openToshiden4 unlocks index 3.
		if(MainStatus.hanNekoUnlock>=1 && CheckToshidenOpenTV(MainStatus.openToshiden4)){
			//個別管理配列は0開始
			MainStatus.toshidenUnlockIndividual[3] = true;
		}
		
		if(MainStatus.hanNekoUnlock>=2 && CheckToshidenOpenTV(MainStatus.openToshiden6)){
			MainStatus.toshidenUnlockIndividual[5] = true;
		}
		
		if(MainStatus.hanNekoUnlock>=2 && CheckToshidenOpenTV(MainStatus.openToshiden8)){
			MainStatus.toshidenUnlockIndividual[7] = true;
		}
		
		if(MainStatus.hanNekoUnlock>=3 && CheckToshidenOpenTV(MainStatus.openToshiden11)){
			MainStatus.toshidenUnlockIndividual[10] = true;
		}
		
		if(MainStatus.hanNekoUnlock>=3 && CheckToshidenOpenTV(MainStatus.openToshiden13)){
			MainStatus.toshidenUnlockIndividual[12] = true;
		}
		
		if(MainStatus.hanNekoUnlock>=3 && CheckToshidenOpenTV(MainStatus.openToshiden15)){
			MainStatus.toshidenUnlockIndividual[14] = true;
		}
		
		if(MainStatus.hanNekoUnlock>=4 && CheckToshidenOpenTV(MainStatus.openToshiden17)){
			MainStatus.toshidenUnlockIndividual[16] = true;
		}
		
		if(MainStatus.hanNekoUnlock>=4 && CheckToshidenOpenTV(MainStatus.openToshiden19)){
			MainStatus.toshidenUnlockIndividual[18] = true;
		}
		
		if(MainStatus.hanNekoUnlock>=4 && CheckToshidenOpenTV(MainStatus.openToshiden21)){
			MainStatus.toshidenUnlockIndividual[20] = true;
		}
		
		if(MainStatus.hanNekoUnlock>=5 && CheckToshidenOpenTV(MainStatus.openToshiden23)){
			MainStatus.toshidenUnlockIndividual[22] = true;
		}
		
		if(MainStatus.hanNekoUnlock>=5 && CheckToshidenOpenTV(MainStatus.openToshiden25)){
			MainStatus.toshidenUnlockIndividual[24] = true;
		}
		
		if(MainStatus.hanNekoUnlock>=5 && CheckToshidenOpenTV(MainStatus.openToshiden27)){
			MainStatus.toshidenUnlockIndividual[26] = true;
		}
		
		if(MainStatus.hanNekoUnlock>=6 && CheckToshidenOpenTV(MainStatus.openToshiden30)){
			MainStatus.toshidenUnlockIndividual[29] = true;
		}
		
	}
	
	//開放時刻を過ぎているかどうかを確認する
	public static bool CheckToshidenOpenTV(int[] openTime){
		
		//現在時刻
		System.DateTime now = System.DateTime.Now;
		
		//隠し歳時記を開放する時間を設定する
		System.DateTime openDate = new System.DateTime( openTime[0], openTime[1], openTime[2], openTime[3], openTime[4], openTime[5] );
		
		// openTime holds year, month, day, hour, minute and second. The result is true from that
		// moment on with no end, unlike the two-minute forced window.
		if(openDate<=now){
			return true;
		}
		
		return false;
		
	}
	
}
