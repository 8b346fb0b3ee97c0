/*
 * Fills one album list cell from saved progress and the album table in TestDataBase. setInit reads
 * per-item PlayerPrefs counts and flags, then layers the display in order: a collected or unknown
 * look chosen by the capture count, a NEW badge, a rare override that also unlocks the entry, and
 * a movie or lock icon. Later steps overwrite sprites and labels set earlier, so the rare block
 * must stay after the collected/unknown block and before the movie check. Label texts use NGUI
 * [RRGGBB] color prefixes.
 */
using UnityEngine;

public class AcListItem : MonoBehaviour
{
	private	string			serialNumText	= null;

	public	GameObject		IsNew			= null;
	public	GameObject		IsRare			= null;
	public	GameObject		Thumbnail		= null;
	public	GameObject		TitleNamePlate	= null;
	public	GameObject		GetNumPlate		= null;
	public	GameObject		GossipNumPlate	= null;
	public	GameObject		SymbolIsCheck	= null;	//	チェックマーク
	public	GameObject		SymbolIsMovie	= null;	//	動画ボタン
	public	GameObject		TextBack		= null;

	public	string			GettingNumText	= string.Empty;
	public	string			GossipNumText	= string.Empty;

	/// <summary>
	/// When true, forces getCount to 1 so every cell shows the collected look.
	/// </summary>
	private	bool			debugFlag		= false;
	
	////////////////////////////////////////////////////////////////
	////	宣言
	////////////////////////////////////////////////////////////////
	public	void setInit(int	itemID)	{

		Debug.Log("AclistItem: " + itemID);

		// The child AcEventAction receives the raw itemID, not the zero-based ID used for the
		// PlayerPrefs keys.
		base.gameObject.GetComponentInChildren<AcEventAction>().SetSerialID(itemID);

		//	開始記録処理
		int				ID	=	itemID -1;
		// PlayerPrefs keys are zero-based while AlbumData and the eAlbumKind casts use itemID
		// itself; for itemID 3 the keys end in "2" but the entry is AlbumData[3]. Missing keys
		// read as 0.
		int	getCount			=	PlayerPrefs.GetInt(SaveData.toshidenGetCountKey + ID.ToString());
		bool getRare			=	(PlayerPrefs.GetInt(SaveData.toshidenGetRareKey + ID.ToString(), /* default = */0) == 1);
		bool firstOpen			=	(PlayerPrefs.GetInt(SaveData.toshidenFirstOpenKey + ID.ToString(), /* default = */0) == 1);
		// Becomes true when the item has been captured at least once but its first-open flag is
		// not yet set to 1.
		bool isNewImage			=	false;
		
		if(debugFlag)	getCount	=	1;
		
		// Derived from the saved count, not the entry's CaptureNum; a count of 4 against
		// thresholds {1,3,5,10,20} gives 2, capped by GossipMax.
		int gossipNum			=	TestDataBase.getInstance().AlbumData[itemID].getGossipNum(getCount);

		//	初めて貰えるなら、ニューとして表示
		if(!firstOpen && 0<getCount)	isNewImage	=	true;

		//		サムネイル表示
		if(0<getCount)	{
			//	サムネイル切り替え
			Thumbnail.GetComponent<UISprite>().atlas		= AssetsManager.getAlbumAtlas((eAlbumKind)itemID, getRare);
			Thumbnail.GetComponent<UISprite>().spriteName	= AssetsManager.getAlbumTexName((eAlbumKind)itemID, getRare);
			//	名前版表示
			TitleNamePlate.GetComponent<UILabel>().text			= TestDataBase.getInstance().AlbumData[itemID].TitleName;
			//	獲得数
			GetNumPlate.GetComponent<UILabel>().text			= GettingNumText + getCount;
			//	解放数
			GossipNumPlate.GetComponent<UILabel>().text			= GossipNumText + gossipNum + "/" + TestDataBase.getInstance().AlbumData[itemID].GossipMax;
			//	タッチすると三角が出るか否か．
			SymbolIsCheck.SetActive(true);
		}
		 	//	for else
		else	{
			// Unknown look: the common atlas sprite and gray [909090] text, with the count and
			// gossip figures still shown.
			UIAtlas				cmnAtlas			=	AssetsManager.getCmnAtlas();
				
				//	notFound用画像に変更
				Thumbnail.GetComponent<UISprite>().atlas		= cmnAtlas;
				Thumbnail.GetComponent<UISprite>().spriteName	= AcTextureRegistry.eTextureKind.pictorial_img_full_unKnown.ToString();
				//	未発見だという文言
				TitleNamePlate.GetComponent<UILabel>().text		= "[909090]？？？";
				//	獲得数
				GetNumPlate.GetComponent<UILabel>().text		= "[909090]" + GettingNumText + getCount;
				//	解放数
				GossipNumPlate.GetComponent<UILabel>().text		= "[909090]" + GossipNumText + gossipNum + "/" + TestDataBase.getInstance().AlbumData[itemID].GossipMax;
				//	タッチしても三角が出無いか．
				SymbolIsCheck.SetActive(false);
		}

		//	NEW関の記述
		if(isNewImage)	IsNew.SetActive(true);
		else			IsNew.SetActive(false);

		// Clearing IsLock changes the shared TestDataBase entry, not just this cell, so the movie
		// check below and any later reader see the entry unlocked.
		if(getRare)	{
			TestDataBase.getInstance().AlbumData[itemID].IsLock	=	false;
			
			AcTextureRegistry.eTextureKind		texture		=	TestDataBase.getInstance().AlbumData[itemID].ImageRareID;
		
			//	レア画像に変更
			Thumbnail.GetComponent<UISprite>().atlas		=	AssetsManager.getAlbumAtlas((eAlbumKind)itemID, getRare);
			// The rare sprite comes from the entry's ImageRareID rather than from getAlbumTexName.
			Thumbnail.GetComponent<UISprite>().spriteName	=	texture.ToString();
			//	レアシンボルの出現
			IsRare.SetActive(true);
			//	背景文字を白抜き
			TextBack.GetComponent<UISprite>().spriteName	= AcTextureRegistry.eTextureKind.pictorial_bgv_full_text_1.ToString();
			//	文字を全部白に
			//	名前版表示
			TitleNamePlate.GetComponent<UILabel>().text			= "[FFFFFF]" + TestDataBase.getInstance().AlbumData[itemID].TitleName;
			//	獲得数
			GetNumPlate.GetComponent<UILabel>().text			= "[FFFFFF]" + GettingNumText + getCount;
			//	解放数
			GossipNumPlate.GetComponent<UILabel>().text			= "[FFFFFF]" + GossipNumText + gossipNum + "/" + TestDataBase.getInstance().AlbumData[itemID].GossipMax;
		}
		else	IsRare.SetActive(false);	
		
		//	動画再生対象か否か	
		if(TestDataBase.getInstance().AlbumData[itemID].IsMovie)	{
			
			// Because the rare block cleared IsLock, a rare item always gets the movie button
			// here; otherwise the table's lock flag decides.
			if(TestDataBase.getInstance().AlbumData[itemID].IsLock) {
				//	動画を見るには鍵の開錠が必要です。
				SymbolIsMovie.GetComponent<UISprite>().spriteName = AcTextureRegistry.eTextureKind.pictorial_icn_full_lock.ToString();	
			}
			else {
				//	鍵が開いているので、すぐに見れます。
				SymbolIsMovie.GetComponent<UISprite>().spriteName = AcTextureRegistry.eTextureKind.pictorial_btn_full_movie.ToString();	
			}
			//	動画マークもしくは、鍵マーク
			SymbolIsMovie.SetActive(true);
		}
		else	SymbolIsMovie.SetActive(false);
	
	}//	setInit
}
