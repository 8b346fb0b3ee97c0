/*
 * Flips a card on press: Update squeezes target's x scale from 1 to 0, swaps its sprite, then
 * grows it back to 1 while stepping through EMODE_STATE. In extra mode the next sprite comes from
 * the target's AcCardState cycle; otherwise IsRare is toggled to pick SpriteName or
 * ReturnSpriteName. FadeStart disables this object's collider so presses are ignored until the
 * flip ends. Set configures the timing and sprites and enables the component.
 */
using UnityEngine;

public class AcCardChange : MonoBehaviour {
	public GameObject target;

	public string SpriteName;		// 人物カード以外
	public string ReturnSpriteName;	// 人物カード
	
	public float startTime;	//フェードのStart時間
	public float endTime;	//動かす総時間
	
	public float magnification;     //カメラの倍率
	
	public bool IsExtra;

	private string nextSpriteName;
	
	public enum Trigger {
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
	}

	public enum EMODE_STATE{
		WAIT,			// 待機中
		SCALE_DOWN,		// 縮小中
		CHANGE_IMAGE,	// 画像変更
		SCALE_UP,		// 拡大
		END,			// 終了
	}

	public EMODE_STATE eState;
	public Trigger trigger;
	

	void OnPress (bool isPressed){
		if (enabled) {
			if ( (isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)) {
				if( IsExtra ) {

					target.GetComponent<AcCardState>().AddNum();
					nextSpriteName = target.GetComponent<AcCardState>().getSprite();

					FadeStart();
					
					eState = EMODE_STATE.SCALE_DOWN;
				}
				else {
					bool IsRare = target.GetComponent<AcCardState>().IsRare;

						// A rare card shows SpriteName and clears IsRare, and a non-rare card
						// shows ReturnSpriteName and sets it, so repeated presses alternate.
						if ( IsRare ) {
							target.GetComponent<AcCardState>().IsRare = false;
							nextSpriteName = SpriteName;
						}
						else {
							target.GetComponent<AcCardState>().IsRare = true;
							nextSpriteName = ReturnSpriteName;
						}
					
					FadeStart();
					
					eState = EMODE_STATE.SCALE_DOWN;
				}
			}
		}
	}
	
	void Update() {

		float scale = 0;

		switch(eState) {
		case EMODE_STATE.WAIT:
			break;
		case EMODE_STATE.SCALE_DOWN:

			// With endTime 0.5, this gives 0.5 at 0.25s after FadeStart and reaches 0 or below at
			// 0.5s.
			scale = FadeOut();		// 1 ~ 0

			if ( scale > 0.0f ) {
				target.transform.localScale = new Vector3( scale, 1.0f, 1.0f );
			}else {
				eState = EMODE_STATE.CHANGE_IMAGE;	// 完全０になった瞬間に、イメージを変更する。
			}

			break;
		case EMODE_STATE.CHANGE_IMAGE:

			// The image changes only while the width is zero, then FadeStart restarts the clock so
			// SCALE_UP runs from 0.
			target.GetComponentInChildren<UISprite>().spriteName = nextSpriteName;

			eState = EMODE_STATE.SCALE_UP;
			FadeStart();

			break;
		case EMODE_STATE.SCALE_UP:
			
			scale = FadeIn();		// 0 ~ 1

			if ( scale < 1.0f ) {
				target.transform.localScale = new Vector3( scale, 1.0f, 1.0f );
			}else {
				// Re-enabling the collider here ends the input lock set by FadeStart.
				gameObject.collider.enabled = true;
				target.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
				eState = EMODE_STATE.WAIT;	// 1になった瞬間に、持ち場放棄。
			}

			
			break;
		case EMODE_STATE.END:
			break;
		default:
			break;
		}
	}
	

	private float FadeIn() {
		
		return ( Time.time - startTime ) / endTime;
		
	}
	
	private float FadeOut() {
		
		return 1.0f - ( Time.time - startTime ) / endTime;
		
	}
	
	private void FadeStart() {	// 時間をリセットする。
		gameObject.collider.enabled = false;		// フェードが始まったら、外からのボタン操作を禁止する。
		startTime = Time.time;
		
	}

	public void Set( float aEndTime , string aSpriteName , string aRareSpriteName, bool aIsExtra) {
		this.IsExtra = aIsExtra;
		this.SpriteName = aSpriteName;
		this.ReturnSpriteName = aRareSpriteName;
		this.endTime = aEndTime;
		this.enabled = true;

	}
}
