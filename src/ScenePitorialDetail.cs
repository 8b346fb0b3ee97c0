/*
 * Shows the detail page of one picture book entry. Start reads the entry ID chosen on the list
 * screen and loads its capture count, first-open flag and rare flag from PlayerPrefs. It derives
 * how many gossip lines are unlocked, then sets the header, the picture (placeholder, normal or
 * rare), the New and Rare badges and the movie button. Last, it appends the gossip text with NGUI
 * colour tags. The entry ID indexes TestDataBase.AlbumData directly, while the PlayerPrefs keys
 * use the ID minus one.
 */
using UnityEngine;

//図鑑詳細シーン
public class ScenePitorialDetail : MonoBehaviour {
	[HideInInspector]
	public int pageNum = 1;
	
	//参照を保持
	public UIAtlas Atlas;
	public GameObject IsMovieObj;		//動画ボタン用
	public GameObject IsNew;			//初発見表示
	public GameObject IsRare;
	public GameObject DetailText;
	public GameObject ItemBgv;
	public GameObject CaptureNumText;
	public GameObject TextBack;
	
	//テキスト
	public string SpriteName = "pictorial_bgv";
	private string preDetailText = "噂";
	private string GettingNumText = "捕获数\n";
	private string defaultText = "？？？？？？？？？？？？？？？？？？？？\n\n";
	private string PageText = "其之 ";

	//ディベロップ用：1体も捕獲していない状態でもデータを参照できるようにする
	private bool debugFlag = false;
	/// <summary>
	/// Entry IDs that have a movie. albumNum[k] selects webLabel[k] when the movie button is wired.
	/// </summary>
	private int[] albumNum = new int[]{
		4,
		13,
		8,
		11,
		15,
		6,
	}; //movie参照の一覧
		
	/// <summary>
	/// Stream addresses, matched to albumNum by position.
	/// </summary>
	private string[] webLabel = new string[]{
		"http://www2.uliza.jp/IF/iphone/iPhonePlaylist.m3u8?d=629&p=1372&v=43825-149022",
		"http://www2.uliza.jp/IF/iphone/iPhonePlaylist.m3u8?d=629&p=1372&v=43826-149023",
		"http://www2.uliza.jp/IF/iphone/iPhonePlaylist.m3u8?d=629&p=1372&v=43827-149024",
		"http://www2.uliza.jp/IF/iphone/iPhonePlaylist.m3u8?d=629&p=1372&v=43828-149025",
		"http://www2.uliza.jp/IF/iphone/iPhonePlaylist.m3u8?d=629&p=1372&v=43829-149026",
		"http://www2.uliza.jp/IF/iphone/iPhonePlaylist.m3u8?d=629&p=1372&v=43830-149027",
		"http://www2.uliza.jp/IF/iphone/iPhonePlaylist.m3u8?d=629&p=1372&v=43831-149028",
		"http://www2.uliza.jp/IF/iphone/iPhonePlaylist.m3u8?d=629&p=1372&v=43832-149029",
		"http://www2.uliza.jp/IF/iphone/iPhonePlaylist.m3u8?d=629&p=1372&v=43833-149030",
		"http://www2.uliza.jp/IF/iphone/iPhonePlaylist.m3u8?d=629&p=1372&v=43834-149031",
		"http://www2.uliza.jp/IF/iphone/iPhonePlaylist.m3u8?d=629&p=1372&v=43835-149032",
		"http://www2.uliza.jp/IF/iphone/iPhonePlaylist.m3u8?d=629&p=1372&v=43836-149033",
		"http://www2.uliza.jp/IF/iphone/iPhonePlaylist.m3u8?d=629&p=1372&v=43837-149034",
	};


	// Use this for initialization
	void Start () {
		// SELECT_LEGEND_ID is 1-based. If it was never set, it is -1.
		pageNum = TestRegistryData.getInstance().getData(TestRegistryData.eSetIDKind.SELECT_LEGEND_ID);
		
		Debug.Log("ScenePitorialDetail : " + pageNum);

		//0始まりの配列をgetPreflistから取得できるようにindex調整。そもそも0始まりが正しいかも
		int pageIndex = pageNum-1;
		
		//データを捕獲数を取得(debug時のみ1確定)
		System.Int32 intGetCnt =  PlayerPrefs.GetInt(SaveData.toshidenGetCountKey + pageIndex.ToString());
		// When debugFlag is set, every entry behaves as if it had been captured once.
		if(debugFlag) intGetCnt = 1;
		
		//詳細ページを開くのが初めてかどうか
		bool isFirstOpen = (PlayerPrefs.GetInt(SaveData.toshidenFirstOpenKey + pageIndex.ToString(),0) == 1);
		// New is shown only on the first visit after at least one capture. Setting the key to 1
		// means the next visit finds isFirstOpen true and hides the badge. A visit with zero
		// captures leaves the key unset.
		bool isNewDataFlag = false;
		
		//捕獲数が0でなければ、ページを開いたことにする(Newの表示も無効に)
		if(isFirstOpen == false && 0 < intGetCnt)
		{
			isNewDataFlag = true;
			PlayerPrefs.SetInt(SaveData.toshidenFirstOpenKey + pageIndex.ToString(),1);
		}
			
		//情報の捕獲数から、表示情報を決定
		int getCnt = 0;
		// This counts gossip lines whose unlock threshold is at or below the capture count. For
		// example, if the thresholds are 1, 3 and 5 and the count is 3, getCnt becomes 2.
		for(int i = 0; i < TestDataBase.getInstance().AlbumData[pageNum].GossipMax; i++)
		{
			if(DataBaseAlbum.UnLockCount[i] <= intGetCnt)
			{
				getCnt++;
			}
		}
		
		//レア捕獲しているか取得
		bool isRareGetFlag = (PlayerPrefs.GetInt(SaveData.toshidenGetRareKey + pageIndex.ToString()) == 1);
		
		//Screen周りの設定
		ScreenManager.getInstance().SetupGage(false);
		ScreenManager.getInstance() .setSceneInit(ESCENE_TYPE.PictureDetail);
		ScreenManager.getInstance() .setBgv(Atlas,SpriteName);
		//sceneに応じて変更
		ScreenManager.getInstance() .setText(PageText + pageNum,ScreenManager.ETextPlace.INFO_LEFT);

		ScreenManager.getInstance().setButton(ScreenManager.EButtounType.HANDY,false);
		ScreenManager.getInstance().setButton(ScreenManager.EButtounType.FACE_BOOK,false);
		ScreenManager.getInstance().setButton(ScreenManager.EButtounType.TWITTER,false);
		ScreenManager.getInstance().setButton(ScreenManager.EButtounType.CAMERA,false);
		ScreenManager.getInstance().setButton(ScreenManager.EButtounType.RETURN,true);
		ScreenManager.getInstance().setButton(ScreenManager.EButtounType.RETURNMAP,false);
		//原因不明のScreenの不具合
		ScreenManager.getInstance().ButtonReturn.GetComponent<AcEventAction>().ESceneType = ESCENE_TYPE.PictureBook;
		
		// A captured entry shows its title and normal image. Otherwise the header shows ??? and
		// the picture uses the unknown sprite from the common atlas.
		if(intGetCnt > 0)
		{
			ScreenManager.getInstance().setText(TestDataBase.getInstance().AlbumData[pageNum].TitleName,ScreenManager.ETextPlace.INFO_CENTER);
			ItemBgv.GetComponent<UISprite>().atlas = AssetsManager.getAlbumAtlas((eAlbumKind)pageNum, isRareGetFlag);
			AcTextureRegistry.eTextureKind picName = TestDataBase.getInstance().AlbumData[pageNum].ImageOnID;
			ItemBgv.GetComponent<UISprite>().spriteName = picName.ToString();
		}
		else
		{
			UIAtlas atls = AssetsManager.getCmnAtlas();
			ScreenManager.getInstance().setText("？？？",ScreenManager.ETextPlace.INFO_CENTER);
			ItemBgv.GetComponent<UISprite>().atlas = atls;
			ItemBgv.GetComponent<UISprite>().spriteName = AcTextureRegistry.eTextureKind.pictorial_img_full_unKnown.ToString();
		}
		
		//新規捕獲表示
		if(isNewDataFlag)
		{
			IsNew.SetActive(true);	
		}
		else
		{
			IsNew.SetActive(false);	
		}

		// This runs after the block above, so a rare capture replaces the normal image.
		// AcCardChange then alternates between the normal and rare sprites every 0.2 seconds.
		if(isRareGetFlag)
		{
			AcTextureRegistry.eTextureKind picName = TestDataBase.getInstance().AlbumData[pageNum].ImageRareID;
			ItemBgv.GetComponent<UISprite>().atlas = AssetsManager.getAlbumAtlas((eAlbumKind)pageNum, isRareGetFlag);
			ItemBgv.GetComponent<UISprite>().spriteName = picName.ToString();
			//レアと通常の切り替え演出用組込
			AcCardChange[] acCardChange = GetComponentsInChildren<AcCardChange>();
			//ダブルネコじゃらし専用演出
			if(pageNum == 29){
				for(int i = 0; i < acCardChange.Length; i ++){
					acCardChange[i].Set(0.2f,
				                    	TestDataBase.getInstance().AlbumData[pageNum].ImageOnID.ToString(),
				                    	TestDataBase.getInstance().AlbumData[pageNum].ImageRareID.ToString(),true);
					IsRare.SetActive(true);
				}
			}
			else{
				for(int i = 0; i < acCardChange.Length; i ++){
					acCardChange[i].Set(0.2f,
				                    	TestDataBase.getInstance().AlbumData[pageNum].ImageOnID.ToString(),
				                    	TestDataBase.getInstance().AlbumData[pageNum].ImageRareID.ToString(),false);
					IsRare.SetActive(true);
				}

			}
			// When the rare image is shown, the text backing switches to the first full text
			// background.
			TextBack.GetComponent<UISprite>().spriteName = AcTextureRegistry.eTextureKind.pictorial_bgv_full_text_1.ToString();
		}
		else
		{
			IsRare.SetActive(false);
		}

		//動画ボタン
		if(TestDataBase.getInstance().AlbumData[pageNum].IsMovie)
		{
			//動画ロック状態
			if(TestDataBase.getInstance().AlbumData[pageNum].IsLock)
			{
						// A locked movie shows the lock icon, and its action type is left as set
						// in the scene.
						IsMovieObj.GetComponent<UISprite> ().spriteName = AcTextureRegistry.eTextureKind.pictorial_icn_full_lock.ToString();
			}
			else
			{
						// The button's first action becomes WebAccess. If the entry ID is not in
						// albumNum, urlCode keeps whatever value it already had.
						IsMovieObj.GetComponent<AcButton>().EActionType[0] = EACTION_TYPE.WebAccess;
						//動画へのアクセス
						for(int index=0; index < albumNum.Length; index++)
						{
							if(pageNum == albumNum[index])
							{
								IsMovieObj.GetComponent<AcEventAction>().urlCode = webLabel[index];
							}
						}
						IsMovieObj.GetComponent<UISprite> ().spriteName = AcTextureRegistry.eTextureKind.pictorial_btn_full_movie.ToString();
			}

			// The movie button is shown whether or not the movie is locked; only entries without a
			// movie hide it.
			IsMovieObj.SetActive(true);
		}
		else
		{
			IsMovieObj.SetActive(false);
		}

		//全部消して
		ScreenManager.getInstance() .setText(string.Empty,ScreenManager.ETextPlace.INFO_RIGHT);
		//取得数書いて
		CaptureNumText.GetComponent<UILabel>().text = GettingNumText + intGetCnt;
		int MaxScan = (TestDataBase.getInstance().AlbumData[pageNum].GossipMax == getCnt) ? (getCnt - 1) : getCnt;
		for(int i = 0; i < MaxScan + 1; i++)
		{
			//一番最後の未獲得があっても獲得済扱いで表示
			if(isRareGetFlag)
			{
				//隠し情報獲得時
				DetailText.GetComponent<UILabel>().text += "[FFFFFF]" + preDetailText + (i+1) + "：" + TestDataBase.getInstance().AlbumData[pageNum].DetailText[i] + "\n\n";
			}
			else
			{
				// Without a rare capture, the line at index getCnt is the first locked one; it
				// shows grey question marks instead of its text. Lines are appended to the label's
				// existing text rather than replacing it.
				if(i == getCnt)
				{
					DetailText.GetComponent<UILabel>().text += "[909090]"+preDetailText+(i+1) + "：" + defaultText;
				}
				else
				{
					DetailText.GetComponent<UILabel>().text += "[000000]" + preDetailText + (i+1) + "：" + TestDataBase.getInstance().AlbumData[pageNum].DetailText[i] + "\n\n";
				}
			}
		}
	}
}
