/*
 * Keeps one value per eSetIDKind slot so that one scene can pass a selection (map, event, legend,
 * page and others) to the next. The object survives scene loads, and every slot starts at -1,
 * meaning unset. ResumeData and LoadData copy the first eResumeKind.MAX slots to and from
 * PlayerPrefs under the eResumeKind names. testCount is a plain counter changed by addCount and
 * delCount.
 */
using UnityEngine;

//For Test addData Class
public class TestRegistryData : MonoBehaviour {
	private static TestRegistryData _instance;
	public int testCount = 0;
	private int[] listID = new int[(int)eSetIDKind.MAX];	//画面間受け渡し用データ

	public enum eSetIDKind
	{
		SELECT_MAP_ID = 0,
		SELECT_EVENT_ID,
		SELECT_LEGEND_ID,
		DISPLAYED_DIALOG_KIND,
		ADJUST_TIME,
		SELECT_PAGE_NUM,
		PAST_SCENE,
		MAX
	};

	public enum eResumeKind
	{
		RELEASE_EVENT_FLAG = 0,
		MAX
	}

	public static TestRegistryData getInstance(){
		return _instance;
	}

	/// <summary>
	/// DontDestroyOnLoad keeps the slots alive across Application.LoadLevel. Resetting them to -1
	/// lets readers tell an unset slot from a real 0.
	/// </summary>
	public void Awake(){
		_instance = this;
		DontDestroyOnLoad(this.gameObject);
// データ初期化
		for(int i = 0; i < (int)eSetIDKind.MAX; i++){
			listID[i] = -1;
		}

	}

	/// <summary>
	/// Kinds outside 0 to MAX-1 are ignored, and getData returns -1 for them.
	/// </summary>
	public void setData(int num, eSetIDKind aKind){
		if((int)aKind >= (int)eSetIDKind.MAX){
			return;
		}
		if((int)aKind < 0){
			return;
		}
		listID[(int)aKind] = num;
	}

	public int getData(eSetIDKind aKind){
		if((int)aKind >= (int)eSetIDKind.MAX){
			return -1;
		}
		if((int)aKind < 0){
			return -1;
		}
		return listID[(int)aKind];
	}
	/// <summary>
	/// Unlike the overload above, this one does no range check and always returns true.
	/// </summary>
	public bool getData(out int num,eSetIDKind aKind){
		num = listID[(int)aKind];
		return true;
	}


	/*↓↓↓ 確認用コード ↓↓↓*/
	public void addCount(){
		testCount++;
	}
	public void delCount(){
		testCount--;
	}

	//情報を保存
	public void ResumeData()
	{
		// With eResumeKind.MAX equal to 1, this writes only listID[0] under the key
		// RELEASE_EVENT_FLAG.
		for(int i = 0; i < (int)eResumeKind.MAX; i++)
		{
			PlayerPrefs.SetInt(((eResumeKind)i).ToString(), listID[i]);
		}
		PlayerPrefs.Save();
	}

	//情報を読み込む
	public void LoadData()
	{
		for(int i = 0; i < (int)eResumeKind.MAX; i++)
		{
			// A missing key loads as 0 rather than -1.
			listID[i] = PlayerPrefs.GetInt(((eResumeKind)i).ToString(), 0);
		}
	}

}
