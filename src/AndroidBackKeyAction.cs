/*
 * Toggles a pause dialog with the Escape key, which Unity reports for the Android back button.
 * Opening the dialog sets timeScale to 0, blocks taps through MainStatus.tapActive and plays an
 * open sound. A second press or CancelAction undoes all three. QuitAction exits the app.
 */
using UnityEngine;

public class AndroidBackKeyAction : MonoBehaviour {

	public GameObject	dialogObj;
	/// <summary>
	/// True while the dialog is open. It decides which way the next back press toggles.
	/// </summary>
	bool stopFl;
	
	private AudioClip openSound;
	private AudioClip closeSound;

	private AudioSource myAudio;
	private bool soundOK = true;
	
	void Start () {	

		openSound = Resources.Load("Sound/SE/yam_27_se_TEXTBOX_OPEN") as AudioClip;		
		closeSound = Resources.Load("Sound/SE/yam_28_se_TEXTBOX_CLOSE") as AudioClip;
		
		myAudio = transform.GetComponent<AudioSource>();
		
		dialogObj.SetActive(false);
	}
	
	void Update () {
		BackKeyAction();

		// A stored 1 enables sounds. Any other value mutes them, including the 0 that GetInt
		// returns when the key is missing.
		int	soundSetting = PlayerPrefs.GetInt(SaveData.soundOKKey);
		if(soundSetting == 1){
			soundOK = true;
		}else{
			soundOK = false;
		}

	}

	private void BackKeyAction()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if(stopFl){

				MainStatus.tapActive = true;
				dialogObj.SetActive(false);
				stopFl = false;


				if(soundOK)
				{
					myAudio.clip = closeSound;
					myAudio.Play();
				}

				Time.timeScale = 1.0f;

			}else{

				MainStatus.tapActive = false;
				dialogObj.SetActive(true);
				stopFl = true;


				if(soundOK)
				{
					myAudio.clip = openSound;
					myAudio.Play();
				}

				// Update and Input still run at timeScale 0, so the next back press is still
				// detected.
				Time.timeScale = 0.0f;
			}

		}
	}
	

	public void QuitAction()
	{
		Application.Quit();
	}
	
	public void CancelAction()
	{
		MainStatus.tapActive = true;
		dialogObj.SetActive(false);
		stopFl = false;

		if(soundOK)
		{
			myAudio.clip = closeSound;
			myAudio.Play();
		}

		Time.timeScale = 1.0f;
	}
}
