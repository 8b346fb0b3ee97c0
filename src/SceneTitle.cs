/*
 * Drives the title screen. Start starts the title music and mutes or unmutes it from the saved
 * sound preference. If the first-boot value is not zero, it spawns the first-boot prefab under
 * this object and hides the HideObj list; DiscoverObject shows the list again. A static reference
 * lets other objects reach this screen while it exists.
 */
using UnityEngine;

//タイトル画面
public class SceneTitle : MonoBehaviour {
	/// <summary>
	/// This is set in Start, so getInstance returns null until the title screen has started, and it
	/// keeps the last title instance afterwards.
	/// </summary>
	private static SceneTitle _instance;
	public AudioClip audioClip;
	public GameObject PrefabFirstBoot;

	public GameObject[] HideObj;

	// Use this for initialization
	void Start () {
		_instance = this;

		SoundManager.getInstance().AudioChange(audioClip,true);
		// A missing key counts as 1, so sound is on by default; any other stored value mutes it.
		System.Int32 intChk =  PlayerPrefs.GetInt(SaveData.soundOKKey,1);
		
		bool bChk = (intChk == 1 ? true : false);
		if(bChk){
			SoundManager.getInstance().AudioOn();
		}
		else{
			SoundManager.getInstance().AudioOff();
		}
		//子供
		if(RegistryData.getInstance().getIntData(RegistryData.eResumeIntKind. FIRST_BOOT) != 0)
		{
			// The prefab is parented to this object, then placed 50 units down and 50 units toward
			// the camera at unit scale.
			GameObject obj = Instantiate (PrefabFirstBoot) as GameObject;
			obj.transform.parent = this.gameObject.transform;
			obj.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
			obj.transform.localPosition = new Vector3 (0.0f, -50.0f, -50.0f);

			HideObject ();
		
		}



	}
	
	// Update is called once per frame
	void Update () {
	}

	private void InputExit()
	{
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (Input.GetKey(KeyCode.Escape)||Input.GetKey(KeyCode.Home)||Input.GetKey(KeyCode.Menu))
			{
				RegistryData.getInstance().ResumeData();
				Application.Quit();
			}
		}
	}

		public void HideObject(){
			for (int i=0; i< HideObj.Length; i++) {
				HideObj [i].SetActive (false);
			}
		}

		public void DiscoverObject(){
			for (int i=0; i< HideObj.Length; i++) {
				HideObj [i].SetActive (true);
			}
		}
		
		//排他的にしたい時間のみ呼び出しで
		public static SceneTitle getInstance(){
			return _instance;
		}
}
