/*
 * Mirrors a UICheckbox on the same GameObject into one settings preference chosen by mKind,
 * writing PlayerPrefs only when the box's state differs from the last recorded one. SetInit seeds
 * that recorded state, so the first SendDataForRegistry call does nothing unless the user actually
 * changed the box. The sound kind also switches the SoundManager singleton on or off, and the
 * checked path may play the NGUIFallThroughCatcher button effect.
 */
using UnityEngine;

public class AcAccessorRegistData : MonoBehaviour
{
	////////////////////////////////////////////////////////////////
	////	LOCAL MENBER
	////////////////////////////////////////////////////////////////
	public	RegistryData.eResumeIntKind	mKind;	
	
	/// <summary>
	/// Last checkbox state seen, compared against the live state to skip calls where nothing
	/// changed.
	/// </summary>
	private	bool						startChecked	= false;
	
	////////////////////////////////////////////////////////////////
	////	PUBLIC Initialized
	////////////////////////////////////////////////////////////////
	public	void	SetInit(bool aChecked)
	{
		startChecked	= aChecked;
	}
	
	////////////////////////////////////////////////////////////////
	////	PUBLIC
	////////////////////////////////////////////////////////////////
	
	public	void	SendDataForRegistry()
	{
		bool			check	= GetComponent<UICheckbox>().isChecked;
		
		// With no change, nothing is written and no effect replays, so calling this repeatedly is
		// harmless.
		if(check	== startChecked)	return;
		
		// Recorded before acting so the next call compares against the new state.
		startChecked	= check;
		
		if(check)
		{
			// Button feedback plays only on the checked path and only while the catcher reports
			// itself active.
			if(NGUIFallThroughCatcher.getInstance().IsActivate())
			{
				NGUIFallThroughCatcher.getInstance().OnActivateButton();

				NGUIFallThroughCatcher.getInstance().uiButtonTw.Play(true);
			}
		
			if(mKind == RegistryData.eResumeIntKind.CONFIG_SOUND)
			{
				Debug.Log("CONFIG_SOUND");
				SoundManager.getInstance().AudioOn();
				PlayerPrefs.SetInt(SaveData.soundOKKey, 1);
			}
			else if(mKind == RegistryData.eResumeIntKind.CONFIG_VIBRATION)
			{
				Debug.Log("CONFIG_VIBRATION");
				// Vibrates once when vibration is enabled.
				Handheld.Vibrate();
				PlayerPrefs.SetInt(SaveData.vibrationOKKey, 1);
			}
			else if(mKind == RegistryData.eResumeIntKind.CONFIG_SURPRISED)
			{
				Debug.Log("CONFIG_SURPRISED");
				// This key is stored inverted: checked writes 0 and unchecked writes 1.
				PlayerPrefs.SetInt(SaveData.zigenOffKey, 0);
			}
			
			// Reads RegistryData, which this method never writes, so the logged value comes from a
			// separate store from the PlayerPrefs keys set above.
			Debug.Log(mKind + " : " + RegistryData.getInstance().getIntData(mKind));
		}
		else
		{
			if(mKind == RegistryData.eResumeIntKind.CONFIG_SOUND)
			{
				Debug.Log("CONFIG_SOUNDOff");
				SoundManager.getInstance().AudioOff();
				PlayerPrefs.SetInt(SaveData.soundOKKey, 0);
			}
			else if(mKind == RegistryData.eResumeIntKind.CONFIG_VIBRATION)
			{
				PlayerPrefs.SetInt(SaveData.vibrationOKKey, 0);
			}
			else if(mKind == RegistryData.eResumeIntKind.CONFIG_SURPRISED)
			{
				PlayerPrefs.SetInt(SaveData.zigenOffKey, 1);
			}
		}
	
	}//	sendDataForRegistry
}
