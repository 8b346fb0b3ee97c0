/*
 * Shows this object's UISprite only if AccessorAlbamSaveData.IsNew() is true when Start runs.
 */
using UnityEngine;

public class AcAlbumIsNew : MonoBehaviour {

	private UISprite mSprite;

	// Use this for initialization
	void Start () {
	
		mSprite = GetComponent<UISprite> ();

		if( AccessorAlbamSaveData.IsNew () ) {
			mSprite.enabled = true;
		} else {
			mSprite.enabled = false;
		}

	
	}
}
