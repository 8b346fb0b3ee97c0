/*
 * Fades sprites in SpriteList fully in, from 0 to 1, or fully out, from 1 to 0, over Duration
 * seconds with TweenAlpha, one by index or all at once.
 */
using UnityEngine;

public class FadeInOut : MonoBehaviour {
	private int SPRListNum;
	public GameObject[] SpriteList = new GameObject[1];
	public float Duration = 1.0f;
	
	void Start () {
		
		// The all-sprite methods loop to this cached count, so they do nothing if called before
		// Start has run.
		SPRListNum = SpriteList.Length;
	}
	
	// Tween for GameObject Single
	void AnimFadeOut(int SpriteListNum) {
		GameObject SpriteListOne = SpriteList[SpriteListNum];
		UISprite SpriteListOneUISprite = SpriteListOne.GetComponent<UISprite>();
		
		// Forcing the start alpha makes each fade run the full range, whatever alpha the sprite
		// held before.
		SpriteListOneUISprite.alpha = 1.0f;
		TweenAlpha.Begin(SpriteListOne, Duration, 0.0f);
	}
	
	void AnimFadeIn(int SpriteListNum) {
		GameObject SpriteListOne = SpriteList[SpriteListNum];
		UISprite SpriteListOneUISprite = SpriteListOne.GetComponent<UISprite>();
		
		SpriteListOneUISprite.alpha = 0.0f;
		TweenAlpha.Begin(SpriteListOne, Duration, 1.0f);
	}
	
	// Tween for GameObject ALL
	void AnimFadeOutALL() {
		for(int i=0;0<=i && i<SPRListNum;i++){
			GameObject SpriteListOne = SpriteList[i];
			UISprite SpriteListOneUISprite = SpriteListOne.GetComponent<UISprite>();
				
			SpriteListOneUISprite.alpha = 1.0f;
			TweenAlpha.Begin(SpriteListOne, Duration, 0.0f);
		}
	}
	
	void AnimFadeInAll() {
		for(int i=0;0<=i && i<SPRListNum;i++){
			GameObject SpriteListOne = SpriteList[i];
			UISprite SpriteListOneUISprite = SpriteListOne.GetComponent<UISprite>();
				
			SpriteListOneUISprite.alpha = 0.0f;
			TweenAlpha.Begin(SpriteListOne, Duration, 1.0f);
		}		
	}
}
