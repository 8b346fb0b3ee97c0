/*
 * Fades one or all UILabels in LabelList in or out over Duration seconds with TweenAlpha; the list
 * length is cached in Awake.
 */
using UnityEngine;

public class FadeAnimForUILabel : MonoBehaviour {
	
	private int SPRListNum;
	public GameObject[] LabelList = new GameObject[1];
	
	public float Duration = 1.0f;
	
	void Awake() {
		SPRListNum = LabelList.Length;
	}

// Tween for UILabel Single
	void AnimFadeIn_useLabelAlpha(int LabelListNum) {
		GameObject LabelListOne = LabelList[LabelListNum];
		UILabel LabelListOneUILabel = LabelListOne.GetComponent<UILabel>();
		// The alpha at call time is the fade-in target. A label at 0.8 jumps to 0 and tweens back
		// to 0.8, so the label must hold its visible value when this runs.
		float LabelListOneUILabelAlpha = LabelListOneUILabel.alpha;
		LabelListOneUILabel.alpha = 0.0f;
		TweenAlpha.Begin(LabelListOne, Duration, LabelListOneUILabelAlpha);
	}
	
	void AnimFadeOut_useLabelAlpha(int LabelListNum) {
		GameObject LabelListOne = LabelList[LabelListNum];
		TweenAlpha.Begin(LabelListOne, Duration, 0.0f);
	}
	
// Tween for UILabel ALL
	void AnimFadeInAll_useLabelAlpha() {
		// Loops to the length cached in Awake, and every entry needs a UILabel.
		for(int i=0;0<=i && i<SPRListNum;i++){
			GameObject LabelListOne = LabelList[i];
			UILabel LabelListOneUILabel = LabelListOne.GetComponent<UILabel>();
			
			float LabelListOneUILabelAlpha = LabelListOneUILabel.alpha;
			LabelListOneUILabel.alpha = 0.0f;
			TweenAlpha.Begin(LabelListOne, Duration, LabelListOneUILabelAlpha);
		}
	}
	
	void AnimFadeOutAll_useLabelAlpha() {
		for(int i=0;0<=i && i<SPRListNum;i++){
			GameObject LabelListOne = LabelList[i];
			
			TweenAlpha.Begin(LabelListOne, Duration, 0.0f);
		}
	}
}
