/*
 * Shows a surprise image for the current toshidenID and plays a random sound clip. For the first
 * interval seconds it vibrates every frame, if the saved setting allows. After that it fades the
 * sprite out and destroys itself.
 */
using UnityEngine;

public class BikkuriControl : MonoBehaviour {
	public Transform spriteObj;
	public AudioClip[] se;
	private UISprite sprite;
	
	private float counter;
	private float interval = 2.0f;

	private bool vibrateFl = true;
	
	void Awake () {
	}
	
	void Start () {
		audio.clip = se[Random.Range (0, se.Length)];
		audio.Play();
		
		sprite = spriteObj.GetComponent<UISprite>();
		
		SetSprite ();
		// GetInt returns 0 for a missing key, so vibration stays off until a nonzero value is
		// saved.
		int tempVibrate_val = PlayerPrefs.GetInt(SaveData.vibrationOKKey);
		if(tempVibrate_val == 0){
			vibrateFl = false;
		}
	}
	
	void Update () {
		// The alpha drops by deltaTime, so a fully opaque sprite fades in about one second. The
		// object is destroyed on the first frame alpha reaches zero.
		if( counter >= interval ){
			Color tempColor = sprite.color;
			if (tempColor.a <= 0) {
				Destroy (this.gameObject);
			}
			else {
				tempColor.a -= Time.deltaTime;
				sprite.color = tempColor;
			}
			
			// Clears the flag every fading frame, which lets the next HanNekoSet spawn cats again.
			if( MainStatus.toshidenFl ){
				MainStatus.toshidenFl = false;
			}
		}
		else if( counter < interval ){
			if(vibrateFl){
				Handheld.Vibrate();
			}
			counter += Time.deltaTime;
		}	

	}
	
	void SetSprite () {
		
		string tempImage = string.Empty;
		string atlasPath = "Atlas/Toshidensetsu/";

		// IDs 0–8 get a leading zero, so ID 3 gives "toshidensetsu_04" and "img_surprise04_",
		// while ID 9 gives "toshidensetsu_10".
		if (MainStatus.toshidenID <= 8) {
			atlasPath += "toshidensetsu_0" + (MainStatus.toshidenID + 1);
			tempImage = "img_surprise0" + (MainStatus.toshidenID + 1) + "_";
		} else {
			atlasPath += "toshidensetsu_" + (MainStatus.toshidenID + 1);
			tempImage = "img_surprise" + (MainStatus.toshidenID + 1) + "_";
		}

		if(MainStatus.toshidenRareFl){
			tempImage += "b";
		}
		else{
			tempImage += "a";
		}

		Debug.Log ("atlasPath: " + atlasPath);
		
		sprite.atlas = AtlasManager.GetAtlas (atlasPath);
		sprite.spriteName = tempImage;
	}
}
