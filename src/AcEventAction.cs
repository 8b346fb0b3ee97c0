/*
 * Runs one UI element's actions. These are scene changes through the shared AcFadeControll fade,
 * opening urlCode, storing serialID in TestRegistryData and two-tap map selection. It also spawns
 * gossip, legend or failure dialogs under ScreenManager's message panel. Scene loads happen only
 * when the fade sends back TransitionEnd or BackSceneEnd by name. TestRegistryData's
 * DISPLAYED_DIALOG_KIND acts as shared state. This class writes 1 for the legend dialog, 2 for the
 * gossip dialog, 3 for the failure and InstantiateEX popups and 0 on close. InstantiateEX will not
 * open while the value is above 0.
 */
using UnityEngine;


public class AcEventAction : MonoBehaviour {
	public TestRegistryData.eSetIDKind eKind;
	public ESCENE_TYPE ESceneType;
	public GameObject TargetPrefab;
	public GameObject TargetPrefab2;
	public GameObject TargetPrefab3;
	public int serialID;

	/// <summary>
	/// isPushed marks that ClickDouble's first tap has happened; getId holds the selection read
	/// back on a later tap, and -1 means none.
	/// </summary>
	public bool isPushed = false;
	public int getId = -1;

	//次の遷移先
	public string urlCode = "http://www.google.co.jp";

	public Texture2D capture = null;

	public bool IsPushed( ){
		return isPushed;
	}
	public void flagReset()
	{
		getId = -1;
		isPushed = false;
	}

	//タイトルから確認する時のみ使用
	private void SendToggleState()
	{
		//アニメーション
		NGUIFallThroughCatcher.getInstance().OnActivateButton();
	}

	//画面遷移
	private void Transition()
	{
		AcFadeControll.getInstance().enabled = true;
		// Title and Setting targets pass true, which doubles the fade panel's height; when the
		// fade ends it calls TransitionEnd on this object by name.
		if( ESceneType == ESCENE_TYPE.Title || ESceneType == ESCENE_TYPE.Setting)	AcFadeControll.getInstance().FadeStart(AcFadeControll.FADE_TYPE.FADE_IN, gameObject, "TransitionEnd", true );
		else		AcFadeControll.getInstance().FadeStart(AcFadeControll.FADE_TYPE.FADE_IN, gameObject, "TransitionEnd");

	}
	private void TransitionEnd()
	{
		// The scene is loaded by the enum member's name, so each ESCENE_TYPE name must match a
		// scene name.
		Application.LoadLevel(ESceneType.ToString());
	}

	//ウェブ遷移
	private void WebAccess()
	{
		Application.OpenURL(urlCode);
	}
	//キャンセル動作
	private void BackScene()
	{
		AcFadeControll.getInstance().enabled = true;
		AcFadeControll.getInstance().FadeStart(AcFadeControll.FADE_TYPE.FADE_IN, gameObject, "BackSceneEnd");
	}
	private void BackSceneEnd()
	{
		// The cancel path returns to the scene named in MainStatus.nowGameSceneName instead of
		// ESceneType.
		Application.LoadLevel(MainStatus.nowGameSceneName);
	}

	//次遷移までにIDを記録しておく
	public void SetSerialID( int aSerialID )
	{
		serialID = aSerialID;
	}

	//IDの記録のみ
	private void Storage()
	{
		TestRegistryData.getInstance().setData(serialID, eKind);
	}

	//ゴシップ選択動作
	private void ClickDouble()
	{
		// The first tap records this ID as the selected map and dims the sprite to half alpha. A
		// later tap moves to the next scene only if the record still holds this ID; otherwise this
		// element is selected again. Example: tapping A, then B, then B again records A, then
		// records B, then finds B recorded and starts the transition.
		if( !isPushed ) {
			isPushed = true;
			TestRegistryData.getInstance().setData( serialID, TestRegistryData.eSetIDKind.SELECT_MAP_ID );
			this.GetComponentInChildren<UISprite>().alpha = 0.5f;
		} else {
			getId = TestRegistryData.getInstance().getData( TestRegistryData.eSetIDKind.SELECT_MAP_ID );
			this.GetComponentInChildren<UISprite>().alpha = 0;
			if( getId == serialID )	{
				isPushed = false;
				Transition();
			}
			else	{
				isPushed = true;
				TestRegistryData.getInstance().setData( serialID, TestRegistryData.eSetIDKind.SELECT_MAP_ID );
				this.GetComponentInChildren<UISprite>().alpha = 0.5f;
			}
		}
	}

	//実体化のみ
	private void Instantiate()
	{
		// serialID 0 takes the TargetPrefab3 branch. It sets the dialog kind to 3 and the gauge
		// state before the Find check, so both are written even when an object named
		// MessageWindowSearchFailed(Clone) already exists and nothing is spawned.
		if( serialID == 0)
		{
				TestRegistryData.getInstance().setData(3, TestRegistryData.eSetIDKind.DISPLAYED_DIALOG_KIND);
				AcGageControll.getInstance().AddState(AcGageControll.ECHENGE_PARAM_STATE.NOTHING);

				GameObject gameObj = GameObject.Find("MessageWindowSearchFailed(Clone)");
				if(gameObj != null){return;}

			GameObject instance = Instantiate(TargetPrefab3) as GameObject;
			instance.transform.parent = ScreenManager.getInstance().messagePanel.transform;
			instance.transform.localPosition = new Vector3(0, -180, -1);
			instance.transform.localScale = new Vector3(1.5f, 1.5f, 1.0f);
		} else {
			AcGageControll.getInstance().AddState(AcGageControll.ECHENGE_PARAM_STATE.GET_GOSSIP);
			TestRegistryData.getInstance().setData(2, TestRegistryData.eSetIDKind.DISPLAYED_DIALOG_KIND);
			GameObject instance = Instantiate(TargetPrefab2) as GameObject;
			// The new dialog gets this serialID both for its plate text and for its own
			// AcEventAction, so TargetPrefab2 must carry both components.
			instance.GetComponent<AcDialogGossip>().SetPlate(serialID);
			instance.GetComponent<AcEventAction>().SetSerialID(serialID);
			instance.transform.parent = ScreenManager.getInstance().messagePanel.transform;
			instance.transform.position = new Vector2(0, 0);
			instance.transform.localPosition = new Vector3(instance.transform.localPosition.x, instance.transform.localPosition.y, -100.0f);
			instance.transform.localScale = new Vector3(1.5f, 1.5f, 1.0f);
			// Counts this catch in PlayersData by serialID, then moves the event panel to x 1200;
			// CloseWindow puts it back at x 0.
			PlayersData.getInstance().catchGosipLimit[serialID]++;
			ScreenManager.getInstance().eventPanel.transform.localPosition = new Vector3(1200.0f, 0, -20.0f);
			Destroy(this.gameObject);
		}
	}

	//実体化(AcEventActionを持っていないですの手抜き版)
	private void InstantiateSimple()
	{
		GameObject instance = Instantiate(TargetPrefab) as GameObject;
		instance.transform.parent = ScreenManager.getInstance().messagePanel.transform;
		instance.transform.localPosition = new Vector3(0, 0, -1);
		instance.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}
	//実体化(ゴシップ)
	private void InstantiateEX()
	{
		//ポップアップ起動中なら新規発生させない
		int kind = TestRegistryData.getInstance().getData(TestRegistryData.eSetIDKind.DISPLAYED_DIALOG_KIND);
		// Any nonzero dialog kind blocks a new popup; setting 3 before spawning blocks later calls
		// until something writes 0, as AcFadeOut and CloseWindow do.
		if(  kind > 0 )	return;
		TestRegistryData.getInstance().setData(3, TestRegistryData.eSetIDKind.DISPLAYED_DIALOG_KIND);

		Debug.Log("InstantiateEX : " + kind);
		GameObject instance = Instantiate(TargetPrefab) as GameObject;

		instance.transform.parent = ScreenManager.getInstance().messagePanel.transform;
		instance.transform.localPosition = new Vector3(0, -180, -1);
		instance.transform.localScale = new Vector3(1.5f, 1.5f, 1.0f);

		//フォスアウトリンクの設定をする
		instance.GetComponent<AcFadeOut>().Link = gameObject;

		collider.enabled = false;
	}

	//実体化(レジェンド)
	private void InstantiateLegend()
	{
		if( serialID == 0)
		{
			TestRegistryData.getInstance().setData(3, TestRegistryData.eSetIDKind.DISPLAYED_DIALOG_KIND);
			AcGageControll.getInstance().AddState(AcGageControll.ECHENGE_PARAM_STATE.NOTHING);

			GameObject gameObj = GameObject.Find("MessageWindowSearchFailed(Clone)");
			if(gameObj != null){return;}

			GameObject instance = Instantiate(TargetPrefab3) as GameObject;
			instance.transform.parent = ScreenManager.getInstance().messagePanel.transform;
			instance.transform.localPosition = new Vector3(0, -180, -1);
			instance.transform.localScale = new Vector3(1.5f, 1.5f, 1.0f);

		} else {
			TestRegistryData.getInstance().setData(1, TestRegistryData.eSetIDKind.DISPLAYED_DIALOG_KIND);

			GameObject instance = Instantiate(TargetPrefab) as GameObject;
			instance.GetComponent<AcDialogLegend>().SetPlate( serialID );
			instance.transform.parent = ScreenManager.getInstance().messagePanel.transform;
			instance.transform.position = new Vector2(0, 0);
			instance.transform.localPosition = new Vector3(instance.transform.localPosition.x, instance.transform.localPosition.y, -100.0f);
			instance.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			// Marks the legend entry discovered and adds one to its catch count in PlayersData
			// before this object is destroyed.
			TestDataBase.getInstance().eventLegendData[serialID].IsDiscover = true;
			PlayersData.getInstance().catchGoastLimit[serialID]++;

			Destroy(this.gameObject);
			ScreenManager.getInstance().eventPanel.transform.localPosition = new Vector3(1200.0f, 0, -20.0f);

		}
	}

	//閉じる
	private void CloseWindow()
	{
		// Resetting the dialog kind to 0 lets InstantiateEX spawn again.
		TestRegistryData.getInstance().setData(0, TestRegistryData.eSetIDKind.DISPLAYED_DIALOG_KIND);
		ScreenManager.getInstance().eventPanel.transform.localPosition = new Vector3(0.0f, 0, -20.0f);
		Destroy(this.gameObject);
	}
}
