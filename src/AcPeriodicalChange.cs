/*
 * Cycles a sequence of message prefabs on the screen's message panel, showing each for WaitTime
 * seconds and then leaving a gap of WaitTime seconds before the next. Update drives a two-state
 * loop: NON means nothing is shown, any other mode means obj is the live instance. A nonzero
 * DISPLAYED_DIALOG_KIND in TestRegistryData suspends the cycle, destroying the current message and
 * restarting the timer every frame until the value returns to 0. With WaitTime 2 and kinds {TAP,
 * JUDGE}, TAP appears at 2s, hides at 4s, JUDGE appears at 6s, hides at 8s, and TAP returns at
 * 10s.
 */
using UnityEngine;

[AddComponentMenu("Event/PeriodicalChange")]
public class AcPeriodicalChange : MonoBehaviour {

	public	enum ESTATE_DISPLAY {
		GO_ENTER,
		SELECT_MAP,
		CAMERA,
		JUDGE,
		TAP,
		NON,
	};
	
	//	時間によって変動する
	private	float			startTime		= 0;	
	/// <summary>
	/// Instance currently on screen, destroyed whenever the mode goes back to NON.
	/// </summary>
	private	GameObject		obj				= null;	

	////////////////////////////////////////////////////////////////
	////	MENBER
	////////////////////////////////////////////////////////////////

	public	float			WaitTime		= 2.0f;
	/// <summary>
	/// Order of messages to show; it must hold at least one entry once the first wait elapses,
	/// because it is indexed by displayCount.
	/// </summary>
	public	ESTATE_DISPLAY[]eDisplayKind	= new ESTATE_DISPLAY[0];
	/// <summary>
	/// One slot per kind before NON, indexed by the enum value, so each kind listed in eDisplayKind
	/// needs a prefab here.
	/// </summary>
	public	GameObject[]	prefabDisplay	= new GameObject[(int)ESTATE_DISPLAY.NON];
	//	初期化時期には使用しないが，状態遷移時に使用

	////////////////////////////////////////////////////////////////
	////	LOCAL MENBER
	////////////////////////////////////////////////////////////////
	private	ESTATE_DISPLAY		eDisplayMode	= ESTATE_DISPLAY.NON;
	/// <summary>
	/// Index into eDisplayKind, advanced when a message is hidden and wrapped to 0 after the last.
	/// </summary>
	private	int					displayCount	= 0;
	
	////////////////////////////////////////////////////////////////
	////	PRIVATE
	////////////////////////////////////////////////////////////////
	void Start ()
	{
		startTime	= Time.time;
	
		// Clears the dialog flag so the cycle starts unsuspended.
		TestRegistryData.getInstance().setData(0, TestRegistryData.eSetIDKind.DISPLAYED_DIALOG_KIND);
	}
	
	////////////////////////////////////////////////////////////////
	////	PRIVATE
	////////////////////////////////////////////////////////////////
	void Update () {
		UpdateVariableDisplay();
	}
	
	////////////////////////////////////////////////////////////////
	////	PUBLIC
	////////////////////////////////////////////////////////////////
	public	void SetInitialized()	{
		// Restarts the sequence from the first entry without removing a message already on screen.
		displayCount	=	0;
	}
	
	////////////////////////////////////////////////////////////////
	////	PRIVATE
	////////////////////////////////////////////////////////////////
	private	void UpdateVariableDisplay() {

		//	応答時の処理
		if(TestRegistryData.getInstance().getData(TestRegistryData.eSetIDKind.DISPLAYED_DIALOG_KIND)!=0)	{
			
			// Resetting the timer every suspended frame means a full WaitTime passes after the
			// dialog closes before the next message.
			startTime	=	Time.time;
			
			//	破棄
			Destroy(obj);
			eDisplayMode	= 	ESTATE_DISPLAY.NON;
			
			//	もう一度追加するために，return
			return;
		}
		
		//	指定された待ち時間になったかどうかを確認
		if(startTime + WaitTime > Time.time)	return;

		//	現在の時刻を基準として更新
		startTime = Time.time;

		//	現在表示していない状態のならば
		if(eDisplayMode == ESTATE_DISPLAY.NON) {
			//	状態遷移，表示オブジェクト生成
			eDisplayMode	= 	eDisplayKind[displayCount];
			obj = Instantiate(prefabDisplay[(int)eDisplayMode]) as GameObject;
			
			// Parented before scaling and positioning so the local values below are relative to
			// the message panel.
			obj.transform.parent = ScreenManager.getInstance().messagePanel.transform;
			
			//	ローカルの大きさを１以下にすると表示が壊れるため注意
			obj.transform.localScale = new Vector3(1,1,1);
			
			//	固定を設定
			obj.transform.localPosition	=	new Vector3(0f, -192f, -1f);
		}

		//	表示してからのタイムアウト処理
		else {
			//	インクリメントして削除
			displayCount++;
			
			//	0 オリジンを採用しているため，Lengthと比較した場合は等しくもマイナスとなる
			if(eDisplayKind.Length <= displayCount)	{
				//	0	オリジンに合わせて，0に戻す
				displayCount = 0;
			}

			//	破棄
			Destroy(obj);
			
			//	表示をオフに戻す
			eDisplayMode	= 	ESTATE_DISPLAY.NON;	
		}//	for else
	}//	procUpdateVariableDisplay
}
