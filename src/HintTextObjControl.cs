using UnityEngine;

public class HintTextObjControl : MonoBehaviour 
{
	public int serifID;							//SerifID
	
	public Transform spriteObj;					//スプライトオブジェクトアクセス用
	public Transform labelObj;					//ラベルオブジェクトアクセス用
	
	private UISprite sprite;					//スプライトクラス アクセス
	private UILabel label;						//ラベルクラス   アクセス
	
	private bool closeOK;						//クローズOKフラグ
	private float timer;						//アイドル時間計測用
	
	private float opneCloseInterval = 0.5f;		//オープンクローズ用補間
	private float interval = 0.75f;				//消去するまでの時間
	
	private HintTextState state;				//状態		
	private enum HintTextState
	{
		Open = 0,								//オープン状態
		View = 1,								//ビュー状態
		Close = 2,								//クローズ状態
	}
	
	void Start () 
	{
		//スプライトアクセス
		sprite = spriteObj.GetComponent< UISprite >();
		label = labelObj.GetComponent< UILabel >();
		
		//アルファ値を0に設定 フェードイン開始
		sprite.color = new Color( sprite.color.r, sprite.color.g, sprite.color.b, 0f );
		label.color = new Color( label.color.r, label.color.g, label.color.b, 0f );
		
		//セリフをセットする
		SetSerifText();
	}
	
	void Update () 
	{
		if ( MainStatus.toshidenFl )	//エンドフラグ
		Destroy( gameObject );			//消去処理
		
		//状態
		switch( state )
		{
		//オープン状態
		case HintTextState.Open:
			
				//アルファ値を取得
				Color spriteAlpha = sprite.color;										//スプライト
				Color labelAlpha = label.color;											//ラベル
				
				//アルファ値が255の場合
				if ( spriteAlpha.a >= 1f && labelAlpha.a >= 1f )						//スプライトｂ判定
				{
					sprite.color = spriteAlpha;											//スプライト
					label.color = labelAlpha;											//ラベル
					
					state = HintTextState.View;											//処理変更
					
				}else{																	//それ以外
					
					//アルファ値を加算
					spriteAlpha.a += Time.deltaTime / opneCloseInterval;				//スプライトアルファ値
					labelAlpha.a += Time.deltaTime / opneCloseInterval;					//ラベルアルファ値
					
					//代入
					sprite.color = spriteAlpha;											//スプライト
					label.color = labelAlpha;											//ラベル
				}
			
			break;
		
		//ビュー状態
		case HintTextState.View:
			
				if ( timer >= interval )												//アイドルタイム経過
				{
	               timer = interval;     												//補正
	               closeOK = true;														//クローズ ＯＫ

	            }else{																	//それ以外

	               timer += Time.deltaTime;             								//タイマー加算
	            }
			
			break;
		
		//クローズ状態
		case HintTextState.Close:
			
				//アルファ値を取得
				Color spriteAlpha2 = sprite.color;										//スプライト
				Color labelAlpha2 = label.color;										//ラベル
				
				//アルファ値が0の場合
				if ( spriteAlpha2.a <= 0f && labelAlpha2.a <= 0f )						//スプライトｂ判定
				{
					sprite.color = spriteAlpha2;										//スプライト
					label.color = labelAlpha2;											//ラベル
					
					Destroy( gameObject );												//親プレハブを消去
					
				}else{																	//それ以外
					
					//アルファ値を減算
					spriteAlpha2.a -= Time.deltaTime / opneCloseInterval;				//スプライトアルファ値
					labelAlpha2.a -= Time.deltaTime / opneCloseInterval;				//ラベルアルファ値
					
					//代入
					sprite.color = spriteAlpha2;										//スプライト
					label.color = labelAlpha2;											//ラベル
				}
			
			break;
		}
	}
	
	void SetSerifText()						//セリフを設定する
	{
		//ヒントオブジェクシリフＩＤをセリフＩＤに代入
		int textSerifID = MainStatus.hintSerifIDList[ serifID ];
		
		//セリフを登録
		label.text = MainStatus.hintSerif[ textSerifID ];
	}
	
	public void Close()						//ハンドラークローズ時に呼び出し
	{
		if ( !closeOK )																//クローズ許可がない	             
		{
			return;
		}
		
		if ( state != HintTextState.View )											//処理状態がビューではない場合  
		{
			return;
		}
		
		state = HintTextState.Close;												//クローズ状態に変更
	}
}
