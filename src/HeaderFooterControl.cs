/*
 * Each frame picks the header and footer sprites from MainStatus flags: an open toshiden comes
 * first, then fukitu mode, then the normal look. Start caches the UISprite components, so both
 * Transforms must be assigned and carry a UISprite.
 */
using UnityEngine;

public class HeaderFooterControl : MonoBehaviour {

	//一応Spriteを差し替えられるようにパブリックで定義しておく
	public Transform headerObj1;
	public Transform footerObj1;

	private UISprite headerObj1Sprite;
	private UISprite footerObj1Sprite;

	

	

	// Use this for initialization
	void Start () {
		headerObj1Sprite = headerObj1.GetComponent<UISprite> ();
		footerObj1Sprite = footerObj1.GetComponent<UISprite> ();
	}
	
	// Update is called once per frame
	void Update () {


		//トシデンが開いている時は、ヘッダをトシデン色にしておく
		if (MainStatus.toshidenFl) {
			headerObj1Sprite.spriteName = "common_bgv_header_tds";
			footerObj1Sprite.spriteName = "common_bgv_footer_tds";
		} else {
			//フクロウモードの時もヘッダを赤くするための処理
			if (MainStatus.fukituModeFl) {
				headerObj1Sprite.spriteName = "common_bgv_header_dsk";
				footerObj1Sprite.spriteName = "common_bgv_footer_dsk";
			} else {	//通常の時の処理
				headerObj1Sprite.spriteName = "common_bgv_header_nml";
				footerObj1Sprite.spriteName = "common_bgv_footer";
			}
		}



	}
}
