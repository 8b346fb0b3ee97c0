/*
 * Holds a card's rare flag and a cycling index into seven sprite names that AcCardChange reads for
 * extra cards.
 */
using UnityEngine;

//NGUI限定
public class AcCardState : MonoBehaviour {
	private int spriteNum;
	[HideInInspector]
	public bool IsRare = true;
	private string[] spriteName = new string[7] {
		"pictorial_img_full_29_rare",
		"pictorial_img_full_29_black",
		"pictorial_img_full_29_white",
		"pictorial_img_full_29_cha",
		"pictorial_img_full_29_saba",
		"pictorial_img_full_29_kiji",
		"pictorial_img_full_29_mike",
	};
	
	public void AddNum() {
		
		// Wraps from 6 back to 0, so the index stays within the seven names.
		if( spriteNum >= 6 ) {
			spriteNum = 0;
		}else {
			++spriteNum;
		}
	}
	
	public string getSprite() {
		//NGUI
		return spriteName[spriteNum];
	}
}
