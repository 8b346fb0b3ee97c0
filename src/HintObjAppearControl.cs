/*
 * Rebuilds hint objects for the current map and branch under hintObjSetObj, and opens hint text
 * popups under hintTextObjSetObj. HintObjSet runs from Start and is public so it can be re-run on
 * a branch change: it clears the old children, then for each entry in MainStatus.hitObjList whose
 * position row matches mapID and mapBranchID it spawns the HintObj prefab and passes on the object
 * ID and the entry's list index. OpenMessage takes a serif index, such as the one HitObjControl
 * sends, and hands it to a new HintTextObj popup.
 */
using UnityEngine;

public class HintObjAppearControl : MonoBehaviour {
	
	public Transform hintObjSetObj;					//ヒントオブジェクト設置場所
	public Transform hintTextObjSetObj;				//ヒントテキストオブジェクト設置場所
	
	void Start () 
	{
		HintObjSet();								//ヒントオブジェクト設置処理

	}
	
	void Update () 
	{
	
	}

	public void HintObjSet()			//ヒントオブジェクト設置処理
	{
		//前回のオブジェクトを消す処理
		Transform[] transformChilds = hintObjSetObj.GetComponentsInChildren< Transform >( );		//ヒントオブジェクト全取得
		// GetComponentsInChildren includes the parent itself, which the name check skips; Destroy
		// takes effect at frame end.
		foreach ( Transform child in transformChilds )												//ヒントオブジェクトすべて         
		{
			if ( child.name != hintObjSetObj.name ){	Destroy( child.gameObject );	}				//親以外を消す
		}
		
		//エンドシーンの場合
		if ( MainStatus.toshidenFl )	//エンドフラグ
		{
			// In the end scene the old hints are still cleared, but none are placed.
			return;						//ヒント設置処理はできない
		}
		
		//ヒントオブジェクトを生成する処理
		for ( int i = 0; i < MainStatus.hitObjList.Count; i ++ )				//ヒントオブジェクトID						
		{
			// hintObjPosList rows are indexed by hint object ID: column 0 is the map, column 1 the
			// branch.
			int mapID 		= MainStatus.hintObjPosList[ MainStatus.hitObjList[ i ], 0 ];	//ヒントオブジェクトのマップID取得 (0 は ID 代入対象の場所)
			int mapBranchID = MainStatus.hintObjPosList[ MainStatus.hitObjList[ i ], 1 ];	//ヒントオブジェクトの枝ID取得     (1 は BranchID 代入対象の場所)
			
			if ( MainStatus.mapID == mapID )											//マップID
			if ( MainStatus.mapBranchID == mapBranchID )								//枝ＩＤ
			{
				GameObject hintObjLoad = (GameObject)Resources.Load( "Prefab/HintObj" );//読み込み
				GameObject hintObj = (GameObject)Instantiate( hintObjLoad );			//生成
				
				// Assigning transform.parent keeps the world transform, so scale and position are
				// reset locally afterward.
				hintObj.transform.parent = hintObjSetObj;								//親を設定
				hintObj.transform.localScale = new Vector3( 1f, 1f, 1f );				//拡縮値を設定
				
				hintObj.transform.localPosition = new Vector3( 0f, 0f, 0f );			//位置を設定
				
				HitObjControl hitObjControl = hintObj.GetComponent< HitObjControl >();	//プレハブ制御アクセス
				hitObjControl.hitObjID = MainStatus.hitObjList[ i ];					//ヒットオブジェクトＩＤ 代入
				// The list index i, not the object ID, becomes serifID; HintTextObjControl maps it
				// through hintSerifIDList.
				hitObjControl.serifID = i;												//セリフＩＤ             代入
			}
		}
	}
	
	public void OpenMessage( int getSerifID )							//メッセージ 生成処理
	{
		Debug.Log( "Create Message!!" );								//コンソールにログ表示
		
		//メッセージ生成処理
		GameObject hintTextObjLoad = ( GameObject )Resources.Load( "Prefab/HintTextObj" );		//読みこみ
		GameObject hintTextObj = ( GameObject )Instantiate( hintTextObjLoad );					//Prefab生成
		
		hintTextObj.transform.parent     = hintTextObjSetObj;								//親を設定
		hintTextObj.transform.localPosition = new Vector3( 0f, 0f, 0f );					//座標設定
		hintTextObj.transform.localScale = new Vector3( 1f, 1f, 1f );						//拡縮値設定
		
		HintTextObjControl hitTextObjControl = hintTextObj.GetComponent< HintTextObjControl >();	//制御スクリプトにアクセス
		hitTextObjControl.serifID = getSerifID;													//セリフIDを初期化
	}
}
