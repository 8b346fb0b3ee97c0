/*
 * Owns the persistent UI frame shared by the scenes: the background sprite, the header, info and
 * footer sprites, three info labels and the navigation buttons. Scene scripts reach it through
 * getInstance and, in their Start, call setButton, setBgv, setText and setSceneInit. setSceneInit
 * records the previous scene type and rearranges the side buttons for the new scene. Update checks
 * every frame for the platform exit keys, which quit only while the Title scene type is current.
 */
using UnityEngine;

//画面のパネルを管理する。βとして、各画面への登録から変更への過渡期。
public class ScreenManager : MonoBehaviour {
	//メンバ変数
	private static ScreenManager	_instance;
	public UIPanel messagePanel;
	public UIPanel eventPanel;
	public UISprite BgvSprite;
	public UILabel InfoLeftMessage;
	public UILabel InfoCenterMessage;
	public UILabel InfoRightMessage;
	public UISprite SpriteHeader; //共通背景上
	public UISprite SpriteInfo;	  //共通背景下
	public UISprite SpriteFooter; //共通背景黒線
	public GameObject ButtonHandy;
	public GameObject ButtonReturnMap;
	public GameObject ButtonReturn;
	public GameObject ButtonConfig;
	public GameObject ButtonMap;
	public GameObject ButtonPictorial;
	public GameObject ButtonGoHome;
	
	//テクスチャ名定義
	private string SpriteInfoNML = "common_bgv_info_nml";
	private string SpriteHeaderNML = "common_bgv_header_nml";
	private string SpriteFooterNML = "common_bgv_footer";
	private string SpriteInfoDSK = "common_bgv_info_dsk";
	private string SpriteHeaderDSK = "common_bgv_header_dsk";
	private string SpriteFooterDSK = "common_bgv_footer_dsk";

	/// <summary>
	/// ESceneType holds the scene most recently passed to setSceneInit. EPastSceneType holds the
	/// one before it.
	/// </summary>
	[HideInInspector]
	public   ESCENE_TYPE	ESceneType = ESCENE_TYPE.Title;
	[HideInInspector]
	public   ESCENE_TYPE	EPastSceneType = ESCENE_TYPE.Title;

	//ボタンの配置間隔
	float margin = 75.0f;
	public enum EButtounType
	{
		RETURNMAP = 0,
		RETURN,
		FACE_BOOK,
		TWITTER,
		CAMERA,
		HANDY,
		TYPE_MAX,
	};
	
	//文字の表示先指定方法
	public enum ETextPlace
	{
		INFO_LEFT,
		INFO_CENTER,
		INFO_RIGHT,
	}

	public static ScreenManager getInstance(){
		return _instance;
	}
	
	/// <summary>
	/// Scene scripts call getInstance in Start; Unity runs Awake before Start for objects loaded
	/// together, so the instance is assigned first.
	/// </summary>
	void Awake () {
		_instance = this;

		//Title以外はmGage非表示(自分で)、ハンデー・クッキー非表示(ここで)
		if(ESceneType != ESCENE_TYPE.Title){
			ButtonReturnMap.SetActive(false);
			ButtonHandy.SetActive(false);
		}
	}

	private void Update() {
		InputExit ();
	}
	//ゲージの表示非表示
	public void SetupGage(bool aFlags){

	}
	//背景変更：スプライト名
	public void setBgv(UIAtlas aAtlas,string aSprite){
		// This sets the replacement on the sprite's reference atlas rather than on the sprite, so
		// the swap reaches anything else drawn from that atlas.
		BgvSprite.atlas.replacement = aAtlas;
		BgvSprite.spriteName = aSprite;
	}
	//背景変更：スプライト名（アトラス流用）
	public void setBgv(string aSprite){
		BgvSprite.spriteName = aSprite;
	}

	//背景変更：material (通常使えないので実装クリア
	public void setBgv(Material aMat){
	}
	//背景変更：texture (通常使えないので実装クリア
	public void setBgv(Texture2D aTex){
	}
	
	//エフェクトはそのままで座標の変更とスプライト変更のみ実装
	public void setEffect(bool aFlag){
		// true selects the dsk variants of the header, info and footer sprites; false restores the
		// nml variants.
		if(aFlag){
			SpriteInfo.spriteName = SpriteInfoDSK;
			SpriteHeader.spriteName = SpriteHeaderDSK;
			SpriteFooter.spriteName = SpriteFooterDSK;
		}
		else{
			SpriteHeader.spriteName = SpriteHeaderNML;
			SpriteInfo.spriteName = SpriteInfoNML;
			SpriteFooter.spriteName = SpriteFooterNML;
		}
	}
	
	//テキストのセット
	public void setText(string aText,ETextPlace aType){
		switch(aType){
		case ETextPlace.INFO_LEFT:
			InfoLeftMessage.text = aText;
			break;
		case ETextPlace.INFO_CENTER:
			InfoCenterMessage.text = aText;
			break;
		case ETextPlace.INFO_RIGHT:
			InfoRightMessage.text = aText;
			break;
		default:
			break;
		}
	}

	//色をいっせいに変更する
	public void ChangeColorButton(float param){
		// param is a grey level from 0 to 1 applied to all RGB channels with full alpha. For
		// example, 0.5 draws the frame and three buttons at half brightness, and 1 restores them.
		BgvSprite.color = new Color(param,param,param,1.0f);
		SpriteHeader.color = new Color(param,param,param,1.0f);
		SpriteInfo.color = new Color(param,param,param,1.0f);
		SpriteFooter.color = new Color(param,param,param,1.0f);
		ButtonReturnMap.GetComponentInChildren<UISprite>().color = new Color(param,param,param,1.0f);
		ButtonHandy.GetComponentInChildren<UISprite>().color = new Color(param,param,param,1.0f);
		ButtonReturn.GetComponentInChildren<UISprite> ().color = new Color(param,param,param,1.0f);
	}

	//ボタンの配置
	public void setButton(EButtounType aButtonType,bool aOnOff){
		// Only RETURN, HANDY and RETURNMAP change an object; each shows or hides its button to
		// match aOnOff.
		switch(aButtonType){
		case EButtounType.RETURN:
			if(aOnOff){
				ButtonReturn.SetActive(true);
			}
			else{
				ButtonReturn.SetActive(false);
			}
			break;
		case EButtounType.FACE_BOOK:
			break;
		case EButtounType.TWITTER:
			break;
		case EButtounType.CAMERA:
			break;
		case EButtounType.HANDY:
			if(aOnOff){
				ButtonHandy.SetActive(true);
			}
			else{
				ButtonHandy.SetActive(false);
			}
			break;
		case EButtounType.RETURNMAP:
			if(aOnOff){
				ButtonReturnMap.SetActive(true);
			}
			else{
				ButtonReturnMap.SetActive(false);
			}
			break;
		default:
			break;
		}
	}

	//シーン毎の初期化
	public void setSceneInit(ESCENE_TYPE aSceneType){
		// The old type is saved before it is overwritten. Otherwise EPastSceneType would equal the
		// new scene.
		EPastSceneType = ESceneType;
		ESceneType = aSceneType;
		
		// Each case hides the button for the screen currently shown and stacks the other three at
		// heights 0, margin and 2*margin, which is 0, 75 and 150. Title, FirstScene and any other
		// type leave the buttons unchanged.
		switch(aSceneType){
		case ESCENE_TYPE.Adventure:
			setAdventureScreenInit();
			break;
		case ESCENE_TYPE.Map:
			//Map
			ButtonConfig.SetActive(true);
			ButtonMap.SetActive(false);
			ButtonPictorial.SetActive(true);
			ButtonGoHome.SetActive(true);
			ButtonConfig.transform.localPosition = new Vector3(0.0f ,margin*0,0.0f);
			ButtonPictorial.transform.localPosition = new Vector3(0.0f ,margin*1,0.0f);
			ButtonGoHome.transform.localPosition = new Vector3(0.0f ,margin*2,0.0f);
			break;
		case ESCENE_TYPE.PictureBook:
			//Pictorial
			ButtonConfig.SetActive(true);
			ButtonMap.SetActive(true);
			ButtonPictorial.SetActive(false);
			ButtonGoHome.SetActive(true);
			ButtonConfig.transform.localPosition = new Vector3(0.0f ,margin*0,0.0f);
			ButtonMap.transform.localPosition = new Vector3(0.0f ,margin*1,0.0f);
			ButtonGoHome.transform.localPosition = new Vector3(0.0f ,margin*2,0.0f);
			break;
		case ESCENE_TYPE.PictureDetail:
			//Pitorial LongPicture
			ButtonConfig.SetActive(true);
			ButtonMap.SetActive(true);
			ButtonPictorial.SetActive(false);
			ButtonGoHome.SetActive(true);
			ButtonConfig.transform.localPosition = new Vector3(0.0f ,margin*0,0.0f);
			ButtonMap.transform.localPosition = new Vector3(0.0f ,margin*1,0.0f);
			ButtonGoHome.transform.localPosition = new Vector3(0.0f ,margin*2,0.0f);
			break;
		case ESCENE_TYPE.Setting:
			//Setting
			ButtonConfig.SetActive(false);
			ButtonMap.SetActive(true);
			ButtonPictorial.SetActive(true);
			ButtonGoHome.SetActive(true);
			ButtonMap.transform.localPosition = new Vector3(0.0f ,margin*0,0.0f);
			ButtonPictorial.transform.localPosition = new Vector3(0.0f ,margin*1,0.0f);
			ButtonGoHome.transform.localPosition = new Vector3(0.0f ,margin*2,0.0f);
			break;
		default:
			break;
		}
	}

	//フィールドの配置
	private void setAdventureScreenInit(){
		ButtonConfig.SetActive(true);
		ButtonMap.SetActive(false);
		ButtonPictorial.SetActive(true);
		ButtonGoHome.SetActive(true);
		ButtonConfig.transform.localPosition = new Vector3(0.0f ,margin*0,0.0f);
		ButtonPictorial.transform.localPosition = new Vector3(0.0f ,margin*1,0.0f);
		ButtonGoHome.transform.localPosition = new Vector3(0.0f ,margin*2,0.0f);
	}

	//タイトルの場合は終了時にロスレス処理
	private void InputExit()
	{
		// GetKey is true on every frame the key is held. On mobile players, PlayersData is saved
		// before Application.Quit, but only on the Title scene type; elsewhere these keys do
		// nothing here.
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (Input.GetKey(KeyCode.Escape)||Input.GetKey(KeyCode.Home)||Input.GetKey(KeyCode.Menu))
			{
				if(ESceneType == ESCENE_TYPE.Title)
				{
					Debug.Log("ResumeData");
					PlayersData.getInstance().ResumeData();
					Application.Quit();
				}
			}
		}
	}
}
