/*
 * Fades one or all UISprites in SpriteList in or out over Duration seconds with TweenAlpha; the
 * list length is cached in Awake.
 */
using UnityEngine;

public class FadeAnimForUISprite : MonoBehaviour {
	private int SPRListNum;
	public GameObject[] SpriteList = new GameObject[1];
	public float Duration = 1.0f;
	
	void Awake() {
		SPRListNum = SpriteList.Length;
	}

	// Tween for GameObject Single
	void AnimFadeIn_useSpriteAlpha(int SpriteListNum) {
		GameObject SpriteListOne = SpriteList[SpriteListNum];
		UISprite SpriteListOneUISprite = SpriteListOne.GetComponent<UISprite>();
		// Fade-in restores the alpha held at call time: a sprite at 0.6 drops to 0 and returns to
		// 0.6, so a sprite already faded to 0 stays invisible.
		float SpriteListOneUISpriteAlpha = SpriteListOneUISprite.alpha;
		SpriteListOneUISprite.alpha = 0.0f;
		TweenAlpha.Begin(SpriteListOne, Duration, SpriteListOneUISpriteAlpha);
	}
	
	void AnimFadeOut_useSpriteAlpha(int SpriteListNum) {
		GameObject SpriteListOne = SpriteList[SpriteListNum];
		TweenAlpha.Begin(SpriteListOne, Duration, 0.0f);
	}
	
	// Tween for GameObject ALL
	void AnimFadeInAll_useSpriteAlpha() {
		// Each listed object needs a UISprite component.
		for(int i=0;0<=i && i<SPRListNum;i++){
			GameObject SpriteListOne = SpriteList[i];
			UISprite SpriteListOneUISprite = SpriteListOne.GetComponent<UISprite>();
			
			float SpriteListOneUISpriteAlpha = SpriteListOneUISprite.alpha;
			SpriteListOneUISprite.alpha = 0.0f;
			TweenAlpha.Begin(SpriteListOne, Duration, SpriteListOneUISpriteAlpha);
		}
	}
	
	void AnimFadeOutAll_useSpriteAlpha() {
		for(int i=0;0<=i && i<SPRListNum;i++){
			GameObject SpriteListOne = SpriteList[i];
			
			TweenAlpha.Begin(SpriteListOne, Duration, 0.0f);
		}
	}
}
