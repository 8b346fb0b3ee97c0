/*
 * Places the toshiden prefab when MainStatus.toshidenFl is set. ToshidenSet runs in Start and is
 * public, and it is one of the message names MainProductionAdventure sends on branch changes. It
 * clears previous children of toshidenSetObj. In debug mode it first sets toshidenID to the first
 * toshidenPosList row matching the current map and branch. It then spawns "Prefab/Toshidensetu" at
 * that row's position if the row matches.
 */
using UnityEngine;

public class ToshidenAppearControl : MonoBehaviour {
	
	public Transform toshidenSetObj;						//俊伝設置先
	
	void Start () 
	{
		ToshidenSet();										//俊伝設置処理
	}
	
	void Update () 
	{
	}
	
	public void ToshidenSet()								//俊伝設置処理
	{
		// Without toshidenFl nothing is cleared or placed.
		if ( !MainStatus.toshidenFl ){	return;	}			//設置判定
		
		// GetComponentsInChildren also returns the parent, which the name check keeps.
		Transform[] transformChilds = toshidenSetObj.GetComponentsInChildren< Transform >(); //俊伝オブジェクト全取得
		foreach ( Transform child in transformChilds )						//俊伝オブジェすべて
		{	if ( child.name != toshidenSetObj.name ){	Destroy( child.gameObject );	}	}
		
		if ( MainStatus.toshidenDebugFl )	//デバッグモード判定
		{
			//現在のマップと枝ＩＤ判定処理
			for ( int i = 0; i < MainStatus.toshidenPosList.Length / 4; i ++ )		//俊伝配置データ分ループ
			{
				Debug.Log( " " + i + "/" + MainStatus.toshidenPosList.Length );		//データ数と
				Debug.Log( " " + i + "/" + MainStatus.toshidenPosList.Length );		//進行を表示
																					//配置データから俊伝ＩＤを割り出し判定
				
				Debug.Log( " mID:" + (int) MainStatus.toshidenPosList[ i, 0 ] );		//マップＩＤ
				int mID = (int) MainStatus.toshidenPosList[ i, 0 ];
				int bID = (int) MainStatus.toshidenPosList[ i, 1 ];					//枝ＩＤ

				Debug.Log( " mID:" + (int) MainStatus.toshidenPosList[ i, 0 ] );		//コンソールログ
				Debug.Log( " bID:" + (int) MainStatus.toshidenPosList[ i, 1 ] );		//コンソールログ

				
				// The first matching row wins; if none matches, toshidenID keeps its previous
				// value.
				if ( mID == MainStatus.mapID &&	bID == MainStatus.mapBranchID )		//配置データのマップＩＤと現在のマップＩＤが同じ
				{	MainStatus.toshidenID = i;										//俊伝ＩＤへ複製
					Debug.Log( " MainStatus.toshidenID:" + MainStatus.toshidenID );	//俊伝ＩＤのログ表示
					break;															//ループ終了
				}
			}
		}
		
		// Column 0 is the map and column 1 the branch, stored as floats and cast to int before
		// comparing.
		if ( MainStatus.mapID == (int)MainStatus.toshidenPosList[ MainStatus.toshidenID, 0 ] &&
			MainStatus.mapBranchID == (int)MainStatus.toshidenPosList[ MainStatus.toshidenID, 1 ] )		//判定
		{
			//俊伝を設置
			GameObject toshidenLoad = (GameObject)Resources.Load( "Prefab/Toshidensetu" );	//読み込み
			GameObject toshiden = (GameObject)Instantiate( toshidenLoad );					//生成
			
			toshiden.transform.parent = toshidenSetObj;										//親を設定
			toshiden.transform.localScale = new Vector3( 1f, 1f, 1f );						//拡縮値指定
			
			float px = MainStatus.toshidenPosList[ MainStatus.toshidenID, 2 ];				//位置取得
			float py = MainStatus.toshidenPosList[ MainStatus.toshidenID, 3 ];				//位置取得
			// Columns 2 and 3 give the local X and Y; Z is fixed at -20.
			toshiden.transform.localPosition = new Vector3( px, py, -20f );					//位置を設定
		}
	}
}
