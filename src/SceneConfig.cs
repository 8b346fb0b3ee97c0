/*
 * Sets up the settings screen. Start hides the shared header buttons except Return and registers
 * the Setting scene with ScreenManager so that it lays out its side buttons. It then loads the
 * sound, vibration and optional hidden toggles from PlayerPrefs into their checkboxes. Last, it
 * shows the vibration row only on certain iPhone generations.
 */
using UnityEngine;

public class SceneConfig : MonoBehaviour {
	public string SpriteName = "config_bgv";
	public string TitleText;
	public UIAtlas Atlas;

	public GameObject toggleSound;
	public GameObject toggleVibration;
	public GameObject toggleSurprise;

	// Use this for initialization
	void Start () {
		ScreenManager.getInstance().SetupGage(false);
		ScreenManager.getInstance().setButton(ScreenManager.EButtounType.HANDY,false);
		ScreenManager.getInstance().setButton(ScreenManager.EButtounType.FACE_BOOK,false);
		ScreenManager.getInstance().setButton(ScreenManager.EButtounType.TWITTER,false);
		ScreenManager.getInstance().setButton(ScreenManager.EButtounType.CAMERA,false);
		ScreenManager.getInstance().setButton(ScreenManager.EButtounType.RETURN,true);
		ScreenManager.getInstance().setButton(ScreenManager.EButtounType.RETURNMAP,false);

		// This must run after the setButton calls only in that it also records the previous scene
		// type inside ScreenManager, which later screens can read.
		ScreenManager.getInstance() .setSceneInit(ESCENE_TYPE.Setting);

		ScreenManager.getInstance().setBgv(Atlas,SpriteName);

		toggleSound.SetActive(true);
		UICheckbox temp = toggleSound.GetComponentInChildren<UICheckbox>();
		// The value defaults to 1 when the key is missing, so a fresh install starts with sound
		// on; any stored value other than 1 unchecks the box.
		System.Int32 intChk =  PlayerPrefs.GetInt(SaveData.soundOKKey,1);

		bool bChk = (intChk == 1 ? true : false);
		toggleSound.GetComponentInChildren<UICheckbox>().isChecked = bChk;
		Debug.Log("IsSoundOn : "+ bChk);

		toggleVibration.SetActive(true);
		temp = toggleVibration.GetComponentInChildren<UICheckbox>();
		// SetInit receives the checkbox state as placed in the scene, before the saved preference
		// below is written into the checkbox.
		toggleVibration.GetComponentInChildren<AcAccessorRegistData>().SetInit(temp.isChecked);
		System.Int32 intVibChk =  PlayerPrefs.GetInt(SaveData.vibrationOKKey,1);
		bool bVibCheck = (intVibChk == 1 ? true : false);
		toggleVibration.GetComponentInChildren<UICheckbox>().isChecked = bVibCheck;
		Debug.Log("IsVibrationOn : "+ bVibCheck);

		//ぜんです隠しボタンの初期化
		if(toggleSurprise != null)
		{
			toggleSurprise.SetActive(true);
			temp = toggleSurprise.GetComponentInChildren<UICheckbox>();
			toggleSurprise.GetComponentInChildren<AcAccessorRegistData>().SetInit(temp.isChecked);
			System.Int32 intSurChk =  PlayerPrefs.GetInt(SaveData.zigenOffKey,1);
			// The meaning is inverted here: a stored 0 checks the box and the default of 1 leaves
			// it unchecked.
			bool bSurCheck = (intSurChk == 0 ? true : false);
			toggleSurprise.GetComponentInChildren<UICheckbox>().isChecked = bSurCheck;
			Debug.Log("IsVibrationOn : "+ bSurCheck);
		}

		// This overrides the SetActive(true) above: the vibration row stays visible only for the
		// listed generations, including iPhoneUnknown, and is hidden for any other value.
		if(iPhone.generation == iPhoneGeneration.iPhone ||
		   iPhone.generation == iPhoneGeneration.iPhone3G ||
		   iPhone.generation == iPhoneGeneration.iPhone3GS ||
		   iPhone.generation == iPhoneGeneration.iPhone4 ||
		   iPhone.generation == iPhoneGeneration.iPhone4S ||
		   iPhone.generation == iPhoneGeneration.iPhone5 ||
		   iPhone.generation == iPhoneGeneration.iPhoneUnknown
		  )
		{
			toggleVibration.SetActive(true);
		}
		else
		{
			toggleVibration.SetActive(false);
		}
	}
}
