/*
 * Plays music through the single AudioSource on its GameObject and exposes itself through a static
 * instance set in Awake, so getInstance returns null until a SoundManager has awoken and the last
 * one to awake replaces earlier ones. AudioChange switches the playing clip. AudioOn and AudioOff
 * mute the source and toggle the AudioListener on the same object, while the AudioSourse pair
 * changes only the source's mute.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	////////////////////////////////////////////////////////////////
	////	LOCAL MENBER
	////////////////////////////////////////////////////////////////	
	private	static	SoundManager	_instance	=	null;
	
	private 		AudioListener	linkAudioListener = null;

	public AudioSource 	linkAudioSourse	{ get; private set; }	
	
	////////////////////////////////////////////////////////////////
	////	PUBLIC GetMethod
	////////////////////////////////////////////////////////////////
	public static SoundManager 	getInstance()
	{
		return	_instance;
	}

	////////////////////////////////////////////////////////////////
	////	LOCAL IMPLIMENT
	////////////////////////////////////////////////////////////////
	private void Awake()
	{
		_instance				= this;
		// audio is the legacy Component shortcut for the attached AudioSource.
		linkAudioSourse			= audio;
		linkAudioListener		= GetComponent<AudioListener>();
	}
	
	////////////////////////////////////////////////////////////////
	////	PUBLIC
	////////////////////////////////////////////////////////////////
	public	void	AudioChange(AudioClip aAudioClip, bool isLoop)
	{
		// The first clip starts here; the name check below then matches it and returns, so it is
		// not restarted.
		if(linkAudioSourse.clip == null)
		{
			linkAudioSourse.clip		= aAudioClip;
			linkAudioSourse.loop		= isLoop;
			linkAudioSourse.playOnAwake	= true;
			
			linkAudioSourse.Play();
		}
		
		// Clips are compared by name, so a different clip with the same name counts as already
		// playing and its loop setting is not applied.
		if(aAudioClip.name.CompareTo( linkAudioSourse.clip.name) == 0)
		{
			return;
		}
		
		//	オーディオソースの更新
		linkAudioSourse.clip		= aAudioClip;
		linkAudioSourse.loop		= isLoop;
		linkAudioSourse.playOnAwake	= true;
			
		linkAudioSourse.Play();
	}

	////////////////////////////////////////////////////////////////
	////	PUBLIC
	////////////////////////////////////////////////////////////////
    public	void	AudioOn()
    {
		linkAudioSourse.mute						= false;
		linkAudioListener	.enabled				= true;
    }
	
	////////////////////////////////////////////////////////////////
	////	PUBLIC
	////////////////////////////////////////////////////////////////
    public	void	AudioOff()
    {
		linkAudioSourse.mute						= true;
		// Disabling the listener silences everything heard through it, not only this source.
		linkAudioListener	.enabled				= false;	
    }
    
    public void AudioSourseOn()
    {
		linkAudioSourse.mute						= false;	
    }

    public void AudioSourseOff()
    {
		linkAudioSourse.mute						= true;
    }
}
