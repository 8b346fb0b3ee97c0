/*
 * Configures one hint object spawned by HintObjAppearControl. The spawner sets hitObjID and
 * serifID right after Instantiate, before Start runs. Start loads an atlas chosen by branch and,
 * for branch 0, by map range, applies the sprite name, sprite size and touch area from MainStatus
 * tables indexed by hitObjID, and finds the "Production" object. OpenMessage forwards serifID
 * there by SendMessage. The object destroys itself on any frame with toshidenFl set.
 */
using UnityEngine;

public class HitObjControl : MonoBehaviour {
	
	private UIAtlas atlas;											//スプライトアトラス

	/// <summary>
	/// Row index into hintObjName, hintObjSpriteSize and hintObjTouchArea.
	/// </summary>
	public int hitObjID;											//オブジェクト 種類
	/// <summary>
	/// Position of this object in MainStatus.hitObjList, sent on when a message is requested.
	/// </summary>
	public int serifID;

	public Transform spriteObj;										//スプライト設置場所
	public Transform touchCheckObj;									//あたり判定確認オブジェ
	
	private GameObject productionObj;								//メッセージ生成処理を持つオブジェクトにアクセス
	
	void Start () 
	{
		// Must run before SetSprite, which assigns the loaded atlas to the sprite.
		LoadAtlas();												//アトラス読み込み
		
		SetSprite();												//スプライト設定
		SetTouchArea();												//タッチエリア設定
		
		// Looked up once by name; OpenMessage depends on this object being found.
		productionObj = GameObject.Find( "Production" );			//メッセージ生成オブジェクトアクセス
	}
	
	void Update () 
	{
		if ( MainStatus.toshidenFl )									//エンドフラグ
		{
			Destroy( gameObject );										//消去処理
		}
	}
	
	void LoadAtlas()									//アトラスを読み込む
	{
		string atlasPath = "Atlas/HintObj/";			//アトラスパスを保存
		
		//枝ＩＤからアトラスを読み込みます
		switch( MainStatus.mapBranchID )
		{
		// Maps come in groups of five, e.g. mapID 12 falls in 11 to 15 and loads
		// "hint_obj_a_3_Atlas"; a mapID outside 1 to 30 leaves atlas unset.
		case 0:											//枝０
			
				//マップID範囲でアトラスをロード
				if ( MainStatus.mapID >=  1 && MainStatus.mapID <=  5 )	
				{ atlas = AtlasManager.GetAtlas( atlasPath + "hint_obj_a_1_Atlas" );
				
				}else
				if ( MainStatus.mapID >=  6 && MainStatus.mapID <= 10 )	
				{ atlas = AtlasManager.GetAtlas( atlasPath + "hint_obj_a_2_Atlas" );
				
				}else
				if ( MainStatus.mapID >= 11 && MainStatus.mapID <= 15 ) 
				{ atlas = AtlasManager.GetAtlas( atlasPath + "hint_obj_a_3_Atlas" );
				
				}else
				if ( MainStatus.mapID >= 16 && MainStatus.mapID <= 20 )	
				{ atlas = AtlasManager.GetAtlas( atlasPath + "hint_obj_a_4_Atlas" );
				
				}else
				if ( MainStatus.mapID >= 21 && MainStatus.mapID <= 25 )	
				{ atlas = AtlasManager.GetAtlas( atlasPath + "hint_obj_a_5_Atlas" );
				
				}else
				if ( MainStatus.mapID >= 26 && MainStatus.mapID <= 30 )	
				{ atlas = AtlasManager.GetAtlas( atlasPath + "hint_obj_a_6_Atlas" ); }
			
			break;
		
		
		// Branches 1 and 2 use a single atlas each for every map; any other branch value leaves
		// atlas unset.
		case 1:																//枝１
			
				atlas = AtlasManager.GetAtlas( atlasPath + "hint_obj_b_Atlas" );
			
			break;
		case 2:																//枝２
			
				atlas = AtlasManager.GetAtlas( atlasPath + "hint_obj_c_Atlas" );
			
			break;
		}
	}
	
	void SetSprite()									//スプライトの設定
	{
		//スプライトの変更処理
		UISprite objSprite = spriteObj.GetComponent< UISprite >();	//スプライト アクセス
		
		objSprite.atlas = atlas;								//アトラス     書き換え			
		objSprite.spriteName = MainStatus.hintObjName[ hitObjID ];	//スプライト名 書き換え
		
		//拡縮値取得
		float sx = MainStatus.hintObjSpriteSize[ hitObjID, 0 ];		//Ｘ
		float sy = MainStatus.hintObjSpriteSize[ hitObjID, 1 ];		//Ｙ
		// Columns 0 and 1 of the size table become the sprite's X and Y local scale in pixels.
		spriteObj.localScale = new Vector3( sx, sy, 1f );			//拡縮指定補正
	}
	
	void SetTouchArea()												//タッチエリアの設定
	{
		//設定値取得処理
		float px = MainStatus.hintObjTouchArea[ hitObjID, 0 ];		//座標Ｘ
		float py = MainStatus.hintObjTouchArea[ hitObjID, 1 ];		//座標Ｙ
		
		float sx = MainStatus.hintObjTouchArea[ hitObjID, 2 ];		//拡縮Ｘ
		float sy = MainStatus.hintObjTouchArea[ hitObjID, 3 ];		//拡縮Ｙ
		
		// Columns 0 to 1 position the touch area and 2 to 3 size it; the existing Z depth is kept.
		touchCheckObj.localPosition = new Vector3( px, py, touchCheckObj.localPosition.z );		//座標指定補正
		touchCheckObj.localScale = new Vector3( sx, sy, 1f );									//拡縮指定補正
	}
	
	/// <summary>
	/// Public handler for a touch; SendMessage passes serifID to every OpenMessage method on the
	/// Production object's components.
	/// </summary>
	public void OpenMessage()										//セリフ表示処理要求
	{
		//オブジェクトにメッセージを送る
		productionObj.SendMessage( "OpenMessage", serifID );
	}
}
