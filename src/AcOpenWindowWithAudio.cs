/*
 * Plays the object's AudioSource at Start, and OnSoundEnd stops it.
 */
using UnityEngine;

//ウィンドウが開いた時に音を鳴らす
public class AcOpenWindowWithAudio : MonoBehaviour {

	void Start () {
		audio.Play();
	}

	//表示時間が終わったら音を止める
	public void OnSoundEnd() {
		audio.Stop();
	}
}
