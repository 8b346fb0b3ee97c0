/*
 * Collects one-argument methods that act on this object's children or on entries of GameObjectList
 * by index, so they can be called by name; SendAnimationClipNum, for instance, calls
 * AnimationClipSelect through SendMessage. They set a child sprite's name or alpha, move the
 * default clip to a time, or toggle objects. They also enable or disable TweenAlpha,
 * UIButtonMessage, NoiseEffect and GrayscaleEffect components.
 */
using UnityEngine;
using System.Collections;

public class AnimationComponent : MonoBehaviour {
 	public GameObject[] GameObjectList = new GameObject[1];
	
	void SetSprite(string SpriteName) {
		// Acts on the first UISprite found in this object or its children.
		UISprite UISpriteScript = GetComponentInChildren<UISprite>();
		UISpriteScript.spriteName = SpriteName;
	}
	
	void SetAlpha(float AlphaNum) {
		UISprite UISpriteScript = GetComponentInChildren<UISprite>();
		UISpriteScript.alpha = AlphaNum;
	}
	
	void AnimationLoopFrameSet(float LoopStart) {
		string ClipName = animation.clip.name;
		// Sets the playback position, in seconds, of this object's default clip; for example 1.5
		// jumps it to 1.5s.
		animation[ClipName].time = LoopStart;
	}
	
	void GameObjectEnable(int GameObjectListNum) {
		// The index must be within GameObjectList, and an empty slot is skipped rather than
		// activated.
		GameObject GameObjectTarget = GameObjectList[GameObjectListNum];
		if(GameObjectTarget) {
			GameObjectTarget.SetActive(true);
		}
	}
	
	void GameObjectDisable(int GameObjectListNum) {
		GameObject GameObjectTarget = GameObjectList[GameObjectListNum];
		if(GameObjectTarget != null) {
			GameObjectTarget.SetActive(false);
		}
	}
	
	// TweenAlpha Enable/Disable Control
	void TweenAlphaEnable(int GameObjectListNum) {
		GameObject GameObjectName = GameObjectList[GameObjectListNum];
		// Unlike the two methods above, these component toggles need the slot filled; only a
		// missing component is skipped.
		TweenAlpha GameObjectTweenAlpha = GameObjectName.GetComponent<TweenAlpha>();
		if(GameObjectTweenAlpha != null) {
			GameObjectTweenAlpha.enabled = true;
		}
	}
	
	void TweenAlphaDisable(int GameObjectListNum) {
		GameObject GameObjectName = GameObjectList[GameObjectListNum];
		TweenAlpha GameObjectTweenAlpha = GameObjectName.GetComponent<TweenAlpha>();
		if(GameObjectTweenAlpha != null) {
			GameObjectTweenAlpha.enabled = false;
		}
	}
	
	// UIButtonMessage Enable Control
	void ButtonMessageEnable(int GameObjectListNum) {
		GameObject GameObjectName = GameObjectList[GameObjectListNum];
		UIButtonMessage GameObjectButtonMessage = GameObjectName.GetComponent<UIButtonMessage>();
		if(GameObjectButtonMessage != null) {
			GameObjectButtonMessage.enabled = true;
		}
	}
	
	// Camera Noise Enable/Disable Control
	void CameraNoiseEnable(int GameObjectListNum) {
		GameObject GameObjectName = GameObjectList[GameObjectListNum];
		NoiseEffect CameraNoiseEffect = GameObjectName.GetComponent<NoiseEffect>();
		if(CameraNoiseEffect != null) {
			CameraNoiseEffect.enabled = true;
		}
	}
	
	void CameraNoiseDisable(int GameObjectListNum) {
		GameObject GameObjectName = GameObjectList[GameObjectListNum];
		NoiseEffect CameraNoiseEffect = GameObjectName.GetComponent<NoiseEffect>();
		if(CameraNoiseEffect != null) {
			CameraNoiseEffect.enabled = false;
		}
	}
	
	// Camera GrayscaleEffect Enable/Disable Control
	void CameraGrayScaleEnable(int GameObjectListNum) {
		GameObject GameObjectName = GameObjectList[GameObjectListNum];
		GrayscaleEffect GameObjectGrayscaleEffect = GameObjectName.GetComponent<GrayscaleEffect>();
		if(GameObjectGrayscaleEffect != null) {
			GameObjectGrayscaleEffect.enabled = true;
		}
	}
	
	void CameraGrayScaleDisable(int GameObjectListNum) {
		GameObject GameObjectName = GameObjectList[GameObjectListNum];
		GrayscaleEffect GameObjectGrayscaleEffect = GameObjectName.GetComponent<GrayscaleEffect>();
		if(GameObjectGrayscaleEffect != null) {
			GameObjectGrayscaleEffect.enabled = false;
		}
	}
	
	void AnimationClipSelect(int AnimationClipNum) {
		Animation ParentAnimation = GetComponentInChildren<Animation>();
		// The clip count comes from the first Animation found in this object or its children.
		// Names are listed in that component's enumeration order, which gives AnimationClipNum its
		// meaning.
		int ClipNumber = ParentAnimation.GetClipCount();
		ArrayList ClipNameList = new ArrayList();
		if(ClipNumber != 0) {
			if(0 <= AnimationClipNum && AnimationClipNum < ClipNumber) {
				foreach (AnimationState item in ParentAnimation) {
					ClipNameList.Add(item.name);
				}
				
				string PlayingAnimationClipTitle = ClipNameList[AnimationClipNum].ToString();
				// The chosen name plays on this object's own Animation component; with zero clips,
				// or an index outside 0 to count minus 1, nothing plays.
				animation.Play(PlayingAnimationClipTitle);
			}
		}
	}
}
