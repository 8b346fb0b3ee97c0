/*
 * Draws the gauge from AcGageControll: the bar object's x scale is 159 times the current fraction,
 * and the mode selects the normal or the alternate sprite names. Start applies both at once.
 * Update swaps sprites on entering MAX or MIN mode and rescales only while a fade is running.
 */
using UnityEngine;

public class AcGageView : MonoBehaviour {
	public Transform  TransGage;

	public UISprite SpriteGageBack;
	public UISprite SpriteGageFlame;
	public UISprite SpriteGageBar;


	private Vector3 baseSize = new Vector3(159f, 55f, 1f);
	
	private string SpriteGageBackNML = "common_gge_bgv_nml";
	private string SpriteGageFlameNML = "common_gge_frame_nml";
	private string SpriteGageBarNML = "common_gge_bar_nml";

	private string SpriteGageBackDSK = "common_gge_bgv_dsk";
	private string SpriteGageFlameDSK = "common_gge_frame_dsk";
	private string SpriteGageBarDSK = "common_gge_bar_dsk";

	// Use this for initialization
	void Start () {
		//開始時のステータスを反映開始する。
		float healthScale = AcGageControll.getInstance().getNowParam();
		// For example, a fraction of 0.25 gives an x scale of 39.75, while y and z stay 55 and 1.
		TransGage.localScale = new Vector3( baseSize.x * healthScale, baseSize.y, baseSize.z ) ;

		// GetState can advance the controller on each call, so these four calls may not all see
		// the same mode.
		if(AcGageControll.getInstance().GetState () == AcGageControll.EMODE_STATE.MAX_MODE || AcGageControll.getInstance().GetState () == AcGageControll.EMODE_STATE.DEL_MODE) {
			SpriteGageBack.spriteName = SpriteGageBackDSK;
			SpriteGageFlame.spriteName = SpriteGageFlameDSK;
			SpriteGageBar.spriteName = SpriteGageBarDSK;
		}
		else if( AcGageControll.getInstance().GetState () == AcGageControll.EMODE_STATE.MIN_MODE || AcGageControll.getInstance().GetState () == AcGageControll.EMODE_STATE.ADD_MODE ) {
			SpriteGageBack.spriteName = SpriteGageBackNML;
			SpriteGageFlame.spriteName = SpriteGageFlameNML;
			SpriteGageBar.spriteName = SpriteGageBarNML;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// This per-frame read also steps the controller's mode cycle forward.
		AcGageControll.EMODE_STATE eState = AcGageControll.getInstance().GetState ();
		
		if(eState == AcGageControll.EMODE_STATE.MAX_MODE) {
			SpriteGageBack.spriteName = SpriteGageBackDSK;
			SpriteGageFlame.spriteName = SpriteGageFlameDSK;
			SpriteGageBar.spriteName = SpriteGageBarDSK;
		}
		else if( eState == AcGageControll.EMODE_STATE.MIN_MODE ) {
			SpriteGageBack.spriteName = SpriteGageBackNML;
			SpriteGageFlame.spriteName = SpriteGageFlameNML;
			SpriteGageBar.spriteName = SpriteGageBarNML;
		}

		if ( AcGageControll.getInstance().IsChangeParam() ) {
			float healthScale = AcGageControll.getInstance().getNowParam();
			TransGage.localScale = new Vector3( baseSize.x * healthScale, baseSize.y, baseSize.z ) ;
		}

	}
}
