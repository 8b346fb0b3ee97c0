/*
 * Runs one tappable cat on the exploration screen. Start faces it by direction, picks a random tap
 * sound, starts a breathing scale at a random phase and shows the normal sprite for nekoID and
 * poseID. Update then runs ScaleAnim each frame until BreakActin is called. BreakActin shows the
 * tail sprite, clears this cat's MainStatus.hanNekoAppearFl entry, adds to the gauge, raises the
 * saved count for this cat type and calls CheckUnlock. It then sets deathFl, and Update destroys
 * the object deathTime seconds later. A frame with MainStatus.toshidenFl set destroys the cat at
 * once.
 */
using UnityEngine;

public class HanNekoControl : MonoBehaviour
{
	/// <summary>
	/// Start indexes this with Random.Range(0, Length), whose upper bound is excluded, so it must
	/// hold at least one clip.
	/// </summary>
	public AudioClip[] pakaSound;							//しっぽ叩き声
	/// <summary>
	/// Index into nekoNameList, so 0 to 6, and also the number appended to the saved count key.
	/// </summary>
	public int nekoID;										//ネコの種類
	/// <summary>
	/// Index into poseNameList and all four size arrays, so it must be 0, 1 or 2.
	/// </summary>
	public int poseID;										//ネコの姿勢
	public int randomPoseID;								//ネコの色バリエーション
	/// <summary>
	/// Multiplied by 180 degrees for the Y rotation: 0 keeps the prefab facing, 1 mirrors it.
	/// </summary>
	public int direction;									//ネコの向き
	/// <summary>
	/// Position of this cat in the appear flags for the current map and branch; BreakActin clears
	/// that entry.
	/// </summary>
	public int nekoListID;									//HanNekoListID
	/// <summary>
	/// Child holding the UISprite and UIButtonSound; its localScale is the sprite's size in pixels,
	/// not a multiplier.
	/// </summary>
	public Transform hanNekoSprite;							//表示ネコスプライト
	
	/// <summary>
	/// True while the X scale grows toward activeScaleMax, false while it shrinks toward
	/// activeScaleMin.
	/// </summary>
	private bool animChange;								//アニメフラグ
	private bool deathFl;									//死亡フラグ
	/// <summary>
	/// Seconds since BreakActin; compared against deathTime in Update.
	/// </summary>
	private float deathCount;								//死亡カウンター
	
														//サイズ設定リストnormal
	private float[] sizeNormalX = new float[] { 95f, 133f, 109f };
	private float[] sizeNormalY = new float[] { 122f, 52f, 122f };
	
														//サイズ設定リスト尻尾
	private float[] sizeBreakX = new float[] { 153f, 153f, 138f };
	private float[] sizeBreakY = new float[] { 122f, 52f, 122f };
	
														//姿勢パターンリスト
	private string[] nekoNameList = new string[] { "blk", "white", "chatora", "sabatora", "chi", "mike", "tuxedo" };
	private string[] poseNameList = new string[] { "walk", "sleep", "stand" };
	
	/// <summary>
	/// Overwritten in SetNekoSprite with the "_1" name for this cat and pose, which BreakActin then
	/// applies.
	/// </summary>
	private string breakSpriteName = "search_mrk_neko_walk_blk_1";	//表示ネコ尻尾スプライト

	private float defScaleX = 1f;							//拡縮初期値Ｘ
	private float defScaleY = 1f;							//拡縮初期値Ｙ
	/// <summary>
	/// Scale units per second; a full swing from 0.98 to 1.02 takes 0.04 / 0.05 = 0.8 seconds.
	/// </summary>
	private float activeScaleSpeed = 0.05f;					//拡縮速度
	private float activeScaleX = 1f;						//拡縮数値Ｘ
	private float activeScaleY = 1f;						//拡縮数値Ｙ
	private float activeScaleMax = 1.02f;					//拡縮最大値
	private float activeScaleMin = 0.98f;					//拡縮最小値
	private float deathTime = 1f;							//死亡時間
	
	void Start()
	{
		transform.localEulerAngles = new Vector3( 0f, 180f * direction, 0f );	//向き	
		
		UIButtonSound buttonSound = hanNekoSprite.GetComponent< UIButtonSound >();											//音設定
		buttonSound.audioClip = pakaSound[ Random.Range( 0, pakaSound.Length ) ];
		
		// The prefab's own scale is kept so the breathing multiplies it rather than replacing it.
		defScaleX = transform.localScale.x;				//拡縮初期値Ｘ
		defScaleY = transform.localScale.y;				//拡縮初期値Ｙ
		activeScaleX = Random.Range( activeScaleMin, activeScaleMax );		//拡縮値Ｘ
		// Y mirrors X around 1, e.g. X 1.01 gives Y 0.99, so the cat stretches one way as it
		// squeezes the other.
		activeScaleY = 1f + ( 1f - activeScaleX );			//拡縮値Ｙ
		
		// Integer Random.Range excludes the upper bound, so r is 0 or 1: a coin toss for the
		// starting direction.
		int r = Random.Range( 0, 2 );
		if ( r == 0 )					//アニメフラグ
		{
			animChange = false;			//OFF
			
		}else{
			
			animChange = true;			//ON
		}
		
		SetNekoSprite();				//ネコスプライト変更
	}
	
	void Update()
	{
		if ( deathFl )
		{
			// With deathTime 1, the object stays visible, without breathing, for about one second
			// after BreakActin.
			if ( deathCount >= deathTime )
			{
				Destroy( gameObject );		//ネコ消去処理
				
			}else{
				
				deathCount += Time.deltaTime;					//死亡カウンター
			}
				
		}else{
			
			ScaleAnim();				//拡縮アニメ処理
		}
		
		// Checked after the death branch, so a set toshidenFl removes the cat even mid-countdown.
		if ( MainStatus.toshidenFl )	//俊伝設置フラグ
		{
			Destroy( gameObject );		//ネコ消去処理
		}
	}
	
	/// <summary>
	/// Ping-pongs X between activeScaleMin and activeScaleMax at activeScaleSpeed per second while
	/// Y moves by the same step the opposite way, so X plus Y stays 2. The frame that reaches a
	/// limit only flips animChange, and X can pass a limit by up to one frame's step.
	/// </summary>
	void ScaleAnim()					//拡縮アニメ処理
	{
		if ( animChange )
		{
			if ( activeScaleX >= activeScaleMax )
			{
				animChange = false;		//OFF
				
			}else{
				
				activeScaleX += activeScaleSpeed * Time.deltaTime;
				activeScaleY -= activeScaleSpeed * Time.deltaTime;		//拡縮加算処理
			}
			
		}else
		if ( activeScaleX <= activeScaleMin )
		{
			animChange = true;			//ON
			
		}else{

			activeScaleX -= activeScaleSpeed * Time.deltaTime;
			activeScaleY += activeScaleSpeed * Time.deltaTime;			//拡縮減算処理
		}
		
		//拡縮反映
		transform.localScale = new Vector3( defScaleX * activeScaleX, defScaleY * activeScaleY, 1f );
	}
	
	/// <summary>
	/// Public entry point for a tap on the cat. The first call does the capture work and sets
	/// deathFl; any later call only turns off the button sound and returns, so a cat is counted
	/// once.
	/// </summary>
	public void BreakActin()			//尻尾アクション
	{
		if ( deathFl )
		{
			UIButtonSound buttonSound = hanNekoSprite.GetComponent< UIButtonSound >();		////音設定
			buttonSound.enabled = false;
		}
		
		if ( deathFl )
		{
			return;
		}
		
		// Size is switched with the sprite name so the tail image is not drawn at the normal
		// pose's size.
		hanNekoSprite.localScale = new Vector3( sizeBreakX[ poseID ], sizeBreakY[ poseID ], 1f );	//ネコ縮小
		
		UISprite nekoSprite = hanNekoSprite.GetComponent< UISprite >();					//ネコスプライトアクセス
		nekoSprite.spriteName = breakSpriteName;										//スプライトの読み替え
		
		// mapID is 1-based here, hence the minus one; clearing the flag records this cat as taken
		// for this map and branch.
		MainStatus.hanNekoAppearFl[ MainStatus.mapID - 1][ MainStatus.mapBranchID ][ nekoListID ] = false;	//ネコデータを更新
		
		if ( MainStatus.fukituModeFl )
		{
			// In boost mode each cat adds 0.4 of the gauge per second of mode time, e.g. max 100
			// over 20 seconds gives 5, so 2 per cat; this branch has no cap at the max.
			float boostUpGauge = MainStatus.fukituGaugeMax / MainStatus.fukituModeTime;		//ネコ増加ゲージ量 円周を制限時間で割った値 
			
			MainStatus.fukituGauge += boostUpGauge * 0.4f;            						//ブースト增加ゲージ量
			MainStatus.toshidenLotteryBoost ++;												//俊伝データ抽選器追加
			
		}else
		if ( MainStatus.fukituGauge + MainStatus.fukituGaugeUp >= MainStatus.fukituGaugeMax	)	//ブースト増加ゲージMAX超えの場合
		{
			// Outside boost mode the gauge grows by fukituGaugeUp but is capped at fukituGaugeMax.
			MainStatus.fukituGauge = MainStatus.fukituGaugeMax;     							//MAX値 補正
			
		}else{
			MainStatus.fukituGauge += MainStatus.fukituGaugeUp;                             	//ブーストゲージ増加
		}
		
		// GetInt returns 0 for a missing key, so the first capture of a type stores 1.
		int nekoCount = PlayerPrefs.GetInt( SaveData.hanNekoGetCountKey + this.nekoID );	//ネコ取得数 現在値取得
		nekoCount++;																		//現在値に1 足す
		PlayerPrefs.SetInt( SaveData.hanNekoGetCountKey + this.nekoID, nekoCount );			//取得数 更新
		
		// Runs after the new count is saved so the unlock check sees it.
		CheckUnlock();						//俊伝データ開放判定
		
		// Set last, so the countdown in Update starts on the following frame.
		deathFl = true;						//死亡フラグON
	}
	
	/// <summary>
	/// Builds both sprite names from the pose and cat names, e.g. nekoID 2 and poseID 1 give
	/// "search_mrk_neko_sleep_chatora_0" now and the "_1" name stored for the tail.
	/// </summary>
	void SetNekoSprite()		//スプライト変更
	{
		string n = nekoNameList[ nekoID ];											//ネコの名前を取得
		string p = poseNameList[ poseID ];											//ネコの姿勢パターン名前を取得
		
		UISprite nekoSprite = hanNekoSprite.GetComponent< UISprite >();				//ネコスプライトアクセス
		nekoSprite.spriteName = "search_mrk_neko_" + p + "_" + n + "_0";			//スプライト変更
		breakSpriteName = "search_mrk_neko_" + p + "_" + n + "_1";					//尻尾打ち変更 予約
		
		hanNekoSprite.localScale = new Vector3( sizeNormalX[ poseID ], sizeNormalY[ poseID ], 1f );		//スプライトサイズ調整
		
		// Only the sleeping pose with randomPoseID 0 is moved, to a fixed Y of -37 and Z of 1.
		if ( randomPoseID == 0 && poseID == 1 ) //寝ている場合
		{
			hanNekoSprite.localPosition = new Vector3( hanNekoSprite.localPosition.x, -37f, 1f );		//位置調整
		}
	}
	
	/// <summary>
	/// Static, so it can run without a cat instance. Reads the saved counts for cat types 0 to 5,
	/// checks tiers from 6 down to 1 and stores the first tier met in MainStatus.hanNekoUnlock.
	/// Each tier tests only its own type, so tier 6 wins whenever the type 5 count reaches its
	/// threshold, whatever the lower counts. If no tier is met, hanNekoUnlock keeps its old value.
	/// </summary>
	public static void CheckUnlock()	//俊伝データ開放判定
	{
		int hacchan = PlayerPrefs.GetInt( SaveData.hanNekoGetCountKey + 0 );			//ネコ取得数 現在値取得
		int piyoko = PlayerPrefs.GetInt( SaveData.hanNekoGetCountKey + 1 );				//ネコ取得数 現在値取得
		int tsukiko = PlayerPrefs.GetInt( SaveData.hanNekoGetCountKey + 2 );			//ネコ取得数 現在値取得
		int forst = PlayerPrefs.GetInt( SaveData.hanNekoGetCountKey + 3 );				//ネコ取得数 現在値取得
		int bouncer = PlayerPrefs.GetInt( SaveData.hanNekoGetCountKey + 4 );			//ネコ取得数 現在値取得
        int poison = PlayerPrefs.GetInt(SaveData.hanNekoGetCountKey + 5);               //ネコ取得数 現在値取得
		
		// forcingUnlock 1 to 6 raises one type's count to its threshold so that tier always
		// passes; any other value changes nothing.
		switch ( MainStatus.forcingUnlock )												//ネコ強制解放 判定
		{
		case 1:				hacchan = MainStatus.hanNekoUnlockCondition[ 0 ];			break;		//ネコ数を解放条件数に補正
		case 2:				piyoko = MainStatus.hanNekoUnlockCondition[ 1 ];			break;		//ネコ数を解放条件数に補正
		case 3:				tsukiko = MainStatus.hanNekoUnlockCondition[ 2 ];			break;		//ネコ数を解放条件数に補正
        case 4: forst = MainStatus.hanNekoUnlockCondition[3]; break;		//ネコ数を解放条件数に補正
        case 5: bouncer = MainStatus.hanNekoUnlockCondition[4]; break;		//ネコ数を解放条件数に補正
        case 6: poison = MainStatus.hanNekoUnlockCondition[5]; break;		//ネコ数を解放条件数に補正
        }
		
		//解放状態の判定
		if( poison >= MainStatus.hanNekoUnlockCondition[ 5 ])	{	MainStatus.hanNekoUnlock = 6;	}else	//データ解放6判定
		if( bouncer >= MainStatus.hanNekoUnlockCondition[ 4 ])	{	MainStatus.hanNekoUnlock = 5;	}else	//データ解放5判定
		if( forst >= MainStatus.hanNekoUnlockCondition[ 3 ])	{	MainStatus.hanNekoUnlock = 4;	}else	//データ解放4判定
		if( tsukiko >= MainStatus.hanNekoUnlockCondition[ 2 ])	{	MainStatus.hanNekoUnlock = 3;	}else	//データ解放3判定
		if( piyoko  >= MainStatus.hanNekoUnlockCondition[ 1 ])	{	MainStatus.hanNekoUnlock = 2;	}else	//データ解放2判定
		if( hacchan >= MainStatus.hanNekoUnlockCondition[ 0 ])	{	MainStatus.hanNekoUnlock = 1;	}		//データ解放1判定
	
		
		// Both calls run whether or not the chain changed hanNekoUnlock.
		ToshidenAppearCycleControl.ToshidenOpen();											//俊伝開放判定
		ToshidenAppearCycleControl.ToshidenOpenTV();										//俊伝開放判定
	}
}
