/*
 * Keeps one gauge value from 0 to 100 and eases it from an old value to a new one over time; other
 * code reaches it through the static instance set in Start. AddState raises the target in
 * ADD_MODE, and getNowParam returns the eased fraction. GetState steps a cycle of ADD, MAX, DEL
 * and MIN modes each time it is read. Once full, the gauge drains from 100 to 0 over 100 seconds
 * before adding resumes.
 */
using UnityEngine;

public class AcGageControll : MonoBehaviour {
	private const float MAX_PARAM = 100f;
	private const float ADJUSTMENT = 1f;	//AddStateの調整用
	private const float addfadeTime = 1f;	//StartGradullyのフェイドを見せる用

	//加算量
	private const float ADD_PARAM_GET_GOSSIP = 0.0f;
	private const float ADD_PARAM_MAP_SELECT = 0.0f;
	private const float ADD_PARAM_MOVE_ROOM = 0.0f;
	private const float ADD_PARAM_MAP_TIME_UP = 0.0f;
	private const float ADD_PARAM_GET_EVENT = 10.0f;
	private const float ADD_PARAM_MAP_NOTHING = 0.0f;

	private static AcGageControll _instance;
	
	//開始時間の記録
	private float startTime;
	//何秒かけて加算するか
	private float fadeTime = 1f;
	//フェイド中かどうか
	private bool isChangeParam;

	//ゲージの量
	private float gageParam; 
	//時間計算用
	private float pastGageParam;

	//最後の割合
	public float duration { get; private set;}

	public bool test = true;

	public enum EMODE_STATE{
		ADD_MODE,
		MAX_MODE,
		DEL_MODE,
		MIN_MODE,
	}

	public enum ECHENGE_PARAM_STATE{
		GET_EVENT,		// イベント取得
		MAP_SELECT,		// マップ決定
		GET_GOSSIP,		// ミニイベント
		MOVE_ROOM,		// 部屋へ移動時
		TIME_UP,		// 時間切れ
		NOTHING,		// 空振り
	}

	private EMODE_STATE eModeState;

	public static AcGageControll getInstance() {

		// Null until an instance's Start has run.
		return _instance;
	}

	public bool IsChangeParam() {
		return isChangeParam;
	}

	/**
	 * 現在のゲージ割合を返す
	 */
	public float getNowParam() {
		if(isChangeParam) {
			
			if(eModeState == EMODE_STATE.ADD_MODE) {
				fadeTime = addfadeTime;
			}
			else {
				// Outside ADD_MODE the ramp lasts MAX_PARAM, that is 100 seconds, which matches
				// the drain started in GetState.
				fadeTime = MAX_PARAM;
			}

			//カウントが終わったら、
			if(Time.time > startTime + fadeTime) {
				//1に治す
				this.duration = 1.0f;
				isChangeParam = false;
			}
			else{
				float nowTime = Time.time - startTime;
				this.duration = nowTime / fadeTime;
			}
		}
		
		// Interpolates from pastGageParam toward gageParam: going from 20 to 30 with duration 0.5
		// gives 25, returned as 0.25.
		var param = (pastGageParam + ( gageParam - pastGageParam ) * this.duration);

		if( param <= 0 ) {
			// A value at or below zero is shown as 1, so the result never drops under 0.01, which
			// is the DEL_MODE exit threshold in GetState.
			param = 1;
		}

		//ゲージのみに使われる
		return param / MAX_PARAM;
	}

	public bool IsDaiSakkai() {

		if( GetState () == EMODE_STATE.ADD_MODE ) {
			return false;
		}
		
		return true;
	}

	public EMODE_STATE GetState() {
		
		// Each call moves at most one step: ADD goes to MAX when the fraction reaches 1, and DEL
		// goes to MIN once it falls to 0.01. MAX starts the drain and moves to DEL, and MIN
		// returns to ADD.
		switch(this.eModeState) {
		case EMODE_STATE.ADD_MODE:		//現在加算中。(0.0f~1.0f)
			//MAXに達してるかどうか
			if( 1.0f <= getNowParam() ) {
				this.eModeState = EMODE_STATE.MAX_MODE;
			}
			break;
		case EMODE_STATE.DEL_MODE:
			//MINに達してるかどうか
			if( getNowParam () <= 0.01f ) {
				// Zeroing the target here makes the next ADD_MODE fade start from empty.
				gageParam = 0;
				this.eModeState = EMODE_STATE.MIN_MODE;
			}
			break;
		case EMODE_STATE.MAX_MODE:
			//フェードを加味して、何秒も加算されるのを避ける
			StartGradually( MAX_PARAM , 0, MAX_PARAM );
			this.eModeState = EMODE_STATE.DEL_MODE;
			break;
		case EMODE_STATE.MIN_MODE:
			//左で加算するように差し替える
			this.eModeState = EMODE_STATE.ADD_MODE;
			break;
		default:
			break;
		}

		return this.eModeState;
	}

	private void StartGradually(float aStartValue, float aEndValue, float aFadeTime){

		if(!isChangeParam) {
			//フェイドタイム分++する。

			fadeTime = aFadeTime;
			isChangeParam = true;
			startTime = Time.time;
			pastGageParam = aStartValue;
			gageParam = aEndValue;
		}
	}

	private void StartGradually(float aFadeTime){

		if(!isChangeParam) {
			//フェイドタイム分++する。

			fadeTime = aFadeTime;
			isChangeParam = true;
			startTime = Time.time;
			pastGageParam = MAX_PARAM;
			gageParam = 0;
		}
	}

	/**
	 * 現在のゲージ量から、目的の量を加算もしくは減算させる
	 */
	public void StartGradually() {

		// Records the current target as the fade's start before AddState raises gageParam. If a
		// fade is already running nothing is reset, so a new addition retargets it without
		// restarting the clock.
		if(!isChangeParam) {
			//フェイドタイム分++する。
			isChangeParam = true;
			fadeTime = addfadeTime;
			//開始時間を記録
			startTime = Time.time;
			pastGageParam = gageParam;
		}
	}

	/**
	 * 呪文取得、ステートの加算
	 */
	public void AddState(ECHENGE_PARAM_STATE aAddState) {

		// Additions are ignored outside ADD_MODE and once the gauge is full.
		if( eModeState != EMODE_STATE.ADD_MODE ) {
			return;
		}

		//MAXじゃなければ
		if(MAX_PARAM <= gageParam) {
			return;
		}

		StartGradually();

		if(ECHENGE_PARAM_STATE.GET_GOSSIP == aAddState){
			gageParam = gageParam + ADD_PARAM_GET_GOSSIP;
		}
		else if(ECHENGE_PARAM_STATE.GET_EVENT == aAddState) {
			// Only GET_EVENT adds a nonzero amount: 95 plus 10 gives 105, which is capped to 100
			// below.
			gageParam = gageParam + ADD_PARAM_GET_EVENT;
		}
		else if(ECHENGE_PARAM_STATE.MAP_SELECT == aAddState) {
			gageParam = gageParam + ADD_PARAM_MAP_SELECT;
		}
		else if(ECHENGE_PARAM_STATE.MOVE_ROOM == aAddState) {
			gageParam = gageParam + ADD_PARAM_MOVE_ROOM;
		}
		else if(ECHENGE_PARAM_STATE.TIME_UP == aAddState) {
			gageParam = gageParam + ADD_PARAM_MAP_TIME_UP;
		}
		else if(ECHENGE_PARAM_STATE.NOTHING == aAddState) {
			gageParam = gageParam + ADD_PARAM_MAP_NOTHING;
		}

		if(MAX_PARAM < gageParam) {
			gageParam = MAX_PARAM;
		}
		if(gageParam < 0) {
			gageParam = 0;
		}
	}

	/**
	 * AcGageControll.EMODE_STATEの値を変化させてます。
	 */
	public void ChangeState(EMODE_STATE aModeState) {
		eModeState = aModeState; 
	}

	void Start () {
		_instance = this;
	}
	
	public void DebugAddGage() {

		AddState(ECHENGE_PARAM_STATE.GET_GOSSIP);
	}

	public void DebugGageReset() {
	}
}
