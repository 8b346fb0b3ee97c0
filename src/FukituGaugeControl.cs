/*
 * Drives a HUD gauge from shared MainStatus values through a three-state machine. In Normal it
 * either runs the toshiden countdown or tracks the fukitu gauge. The toshiden countdown covers the
 * timer, the countdown sound, frame blinking and gauge width. For the fukitu gauge, filling to the
 * maximum spawns a start effect and switches the music, and draining to zero spawns an end effect
 * and restores the music. StartFukitu and EndFukitu wait for the spawned Animation to stop, then
 * destroy the effect, flip fukituModeFl and clear productionActive. productionActive pauses timer
 * and gauge changes while an effect plays.
 */
using UnityEngine;

public class FukituGaugeControl : MonoBehaviour {

	private enum EffectState{
		Normal,
		StartFukitu,
		EndFukitu
	}

	// 通常BGM音源
	public AudioClip normalBGM;
	public AudioClip fukituBGM;

	// 反はんてからのHelpPrefab
	public GameObject hanNekoHelpPrefab;

	// ゲージSpriteObjcect
	public Transform gaugeSpriteObj;

	// ゲージObjcect
	public Transform gaugeObj;

	//ゲージ吹き出しエフェクト
	public GameObject fukituStartPrefab;

	// ゲージ終了エフェクト
	public GameObject fukituEndPrefab;
	
	// ゲージ吹き出しエフェクトセットObjcect	
	public Transform fukituEfSetObj;
	
	// ゲージ吹き出しエフェクトObjcect
	private GameObject fukituEfObj;

	// ゲージ終了エフェクト時のアニメーション
	private Animation fukituAnimation;

	//ゲージ枠Object
	public Transform gaugeWakuObj;
	//ゲージ枠Sprite
	private UISprite wakuSprite;

	// 点滅タイマー
	float tenmetuTimer = 0.0f;
	/// <summary>
	/// The frame colour toggles roughly every 0.1 seconds while blinking.
	/// </summary>
	float tenmetuInterval = 0.1f;
	bool tenmetuOn = false;

	// ゲージSprite
	private UISprite gaugeSprite;


	// FukituEffectのステート
	private EffectState	state;


	// Use this for initialization
	void Start () {
		//ゲージスプライト
		gaugeSprite = gaugeSpriteObj.GetComponent<UISprite>();
		// Runs after gaugeSprite is assigned, so the bar shows the current mode from the first
		// frame.
		ChangeGaugeSprite();

		// ゲージ枠
		wakuSprite = gaugeWakuObj.GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {
	
		switch(state){

				// 通常
			case EffectState.Normal:

					// とし電時
					if(MainStatus.toshidenFl){


						// 演出中じゃなかったらタイマー作動
						if(!MainStatus.productionActive){
							// カウントダウンSE
							if(MainStatus.toshidenTimer <= MainStatus.countDownTime && 
									MainStatus.toshidenTimer > 0){
								audio.time = 0.0f;
								audio.Play();

								// Lowering the threshold by one makes the sound fire once per
								// step. With countDownTime at 3, it plays when the timer reaches
								// 3, then at 2 and at 1, and never at 0 or below.
								MainStatus.countDownTime--;
							}

							// 終わり間近になったら点滅処理する
							if(MainStatus.toshidenTimer <= MainStatus.countDownStartTime){

								// tenmetuTimer adds up deltaTime until it reaches the interval.
								// The frame that toggles resets it to 0 without adding that
								// frame's time.
								if(tenmetuTimer >= tenmetuInterval){
	
									if(tenmetuOn){
										wakuSprite.spriteName = "common_gge_frame_nml";
										tenmetuOn = false;
									}else{
										wakuSprite.spriteName = "common_gge_frame_white";
										tenmetuOn = true;
									}
	
	
									tenmetuTimer = 0.0f;
	
								}else{
									tenmetuTimer += Time.deltaTime;
								}
							}



							// When time runs out, toshiden ends and countDownTime goes back to
							// countDownStartTime for the next run. The frame and blink state also
							// return to normal.
							if(MainStatus.toshidenTimer <= 0){

								MainStatus.toshidenFl = false;
								MainStatus.countDownTime = MainStatus.countDownStartTime;

								wakuSprite.spriteName = "common_gge_frame_nml";
								tenmetuTimer = 0.0f;
								tenmetuOn = false;

							}else{
							
								MainStatus.toshidenTimer -= Time.deltaTime;
							}


						}


						// The width is the remaining share of this group's time limit, so a timer
						// of 5 with a limit of 20 gives an x scale of 0.25. This still runs while
						// productionActive pauses the timer.
						float timeLimit = MainStatus.toshidenTimeLimit [MainStatus.toshidenGroupID];
						float	gaugeScaleX = MainStatus.toshidenTimer * (1.0f/timeLimit);
						gaugeObj.localScale = new Vector3 (gaugeScaleX, 1.0f, 1.0f);



					}else{


						// (演出中は処理なし)反転モードじゃなかったら
						if(!MainStatus.productionActive){


							// 反転モード？
							if(MainStatus.fukituModeFl){


								// 反転モード時に、ゲージが0になったら反転モード終了
								if(MainStatus.fukituGauge <= 0){

									// 現在のゲージを補正
									MainStatus.fukituGauge = 0.0f;

									// 演出用オブジェクトの生成
									fukituEfObj = Instantiate(fukituEndPrefab) as GameObject;
									fukituAnimation = fukituEfObj.GetComponentInChildren<Animation>();
									fukituEfObj.transform.parent = fukituEfSetObj;
									fukituEfObj.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
									fukituEfObj.transform.localScale  = new Vector3(3.0f,3.0f,1.0f);



										
									// 演出中にする
									MainStatus.productionActive = true;

									// ノーマルBGM再生
									SoundManager.getInstance().AudioChange(normalBGM,true);

									// Hint情報の更新
									MainStatus.LoadHint();


									// 終了時のassetを使って終わる
									state = EffectState.EndFukitu;

								}else{


									// 反転時よりゲージが早く低下する
									float	decreaseRate = MainStatus.fukituGaugeMax/MainStatus.fukituModeTime;
									// The gauge drains at fukituGaugeMax / fukituModeTime per
									// second, so a full gauge lasts fukituModeTime seconds. With a
									// maximum of 100 and 20 seconds, it loses 5 each second.
									MainStatus.fukituGauge -= Time.deltaTime * decreaseRate;
								
								}


							}else{

								// 通常モード時に、ゲージが全開だったら反転モードに移行
								if(MainStatus.fukituGauge >= MainStatus.fukituGaugeMax){

									// 演出用オブジェクトの生成
									fukituEfObj = Instantiate(fukituStartPrefab) as GameObject;
									fukituAnimation = fukituEfObj.GetComponentInChildren<Animation>();
									fukituEfObj.transform.parent = fukituEfSetObj;
									fukituEfObj.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
									fukituEfObj.transform.localScale  = new Vector3(1.0f,1.0f,1.0f);
	
									
									// 演出中にする
									MainStatus.productionActive = true;


									// 音楽の切り替え
									SoundManager.getInstance().linkAudioSourse.Stop();
									SoundManager.getInstance().AudioChange(fukituBGM,true);


									// Hint情報の更新
									MainStatus.InitHintFukitu();




									state = EffectState.StartFukitu;
								}
							}

						}




						// 枠をnormalに
						wakuSprite.spriteName = "common_gge_frame_nml";

						// Fill is the gauge divided by its maximum, so 30 of 100 gives an x scale
						// of 0.3. The frame is reset to the normal sprite just before this, which
						// clears any blink left over from toshiden.
						float	gaugeScaleX = MainStatus.fukituGauge*(1.0f/MainStatus.fukituGaugeMax);
						gaugeObj.localScale = new Vector3(gaugeScaleX,1.0f,1.0f);


					}





					// ゲージSpriteを切り替えする
					ChangeGaugeSprite();


				break;


			case EffectState.StartFukitu:

					// ゲージ反転演出が終わったら反転処理開始して演出中終了する
					if(!fukituAnimation.isPlaying){
						// fukituModeFl turns on only after the start animation has stopped, so
						// draining begins once the effect is gone.
						Destroy(fukituEfObj);
						MainStatus.fukituModeFl = true;

						MainStatus.productionActive = false;


						// 反転の初期化演出に必要な変数をセットする
						CheckFirstUp();

						state = EffectState.Normal;
					}
				break;

			case EffectState.EndFukitu:

					// ゲージ反転終了演出が終わったら反転モード終了して演出中終了する		
					if(!fukituAnimation.isPlaying){
				
						MainStatus.AllSetHanNekoAppearFl(false);//全HanNekoの表示をOFF

						// The Production object is looked up only in the Adventure scene and told
						// to run HanNekoSet.
						if(Application.loadedLevelName == "Adventure"){
							GameObject production = GameObject.Find("Production");	
							production.SendMessage("HanNekoSet");	//すべて反転するのをやめる

						}


						Destroy(fukituEfObj);
						MainStatus.fukituModeFl = false;	
					
						MainStatus.productionActive = false;
						state = EffectState.Normal;

					}
				break;


		}


	}
	
	void ChangeGaugeSprite(){

		// （とし電）
		if(MainStatus.toshidenFl){

			gaugeSprite.spriteName = "common_gge_bar_tds";
			return;
		}
	


		// （反転モード）
		if(MainStatus.fukituModeFl){
			
			gaugeSprite.spriteName = "common_gge_bar_dsk";
			return;
		}

		gaugeSprite.spriteName = "common_gge_bar_nml";
	}
	
	/// <summary>
	/// Saves the gauge for the next launch. While fukitu mode is on, 0 is stored instead of the
	/// current value.
	/// </summary>
	void OnApplicationQuit(){

		float saveGauge = 0.0f;

		// 反転モードの時はゲージを保存しない（０に設定する）
		if(!MainStatus.fukituModeFl)
		{
			saveGauge = MainStatus.fukituGauge;
		}


		PlayerPrefs.SetFloat(SaveData.fukituGaugeKey,saveGauge);
	}



	/// <summary>
	/// Shows the help panel only the first time fukitu mode starts, since the key reads 0 until
	/// this method stores 1. The panel is parented under the object named TutorialPanel, with zero
	/// local position and unit scale.
	/// </summary>
	void CheckFirstUp(){


		int firstFukitu = PlayerPrefs.GetInt (SaveData.firstFukituKey);


		// 初めてだったら	
		if(firstFukitu == 0){
			
			// ヘルプパネルの生成（下に生成することに注意）
			GameObject	hanNekoHelpObj = Instantiate(hanNekoHelpPrefab) as GameObject;
			GameObject	tutorialPanelObj = GameObject.Find("TutorialPanel");
			hanNekoHelpObj.transform.parent = tutorialPanelObj.transform;

			hanNekoHelpObj.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
			hanNekoHelpObj.transform.localScale  = new Vector3(1.0f,1.0f,1.0f);

			// Tutorialの完了フラグON
			firstFukitu = 1;
			PlayerPrefs.SetInt (SaveData.firstFukituKey,firstFukitu);
		}

	}


}
