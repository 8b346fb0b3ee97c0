/*
 * Starts the banner ad observer with the media, spot and rotation values.
 */
using UnityEngine;

public class TestAd : MonoBehaviour {

    public string mediaId = "YOUR_MEDIA_ID";
	public int spotId = 1;
	public float rotationTime = 30f;
	
	void Start () {
		AdBannerObserver.Initialize(mediaId, spotId, rotationTime);
	}
}
