/*
 * After WaitTime seconds, calls DiscoverObject on the SceneTitle singleton and destroys its own
 * object.
 */
using UnityEngine;
using System.Collections;

public class AcFadeOutTitle : MonoBehaviour {
	public SceneTitle obj;
	public float WaitTime = 2.0f;

	void Start () {
		StartCoroutine(WaitAndDestroy(WaitTime));
	}
	IEnumerator WaitAndDestroy (float waitTime) {
		yield return new WaitForSeconds(waitTime);
		SceneTitle.getInstance().DiscoverObject();
		Destroy(gameObject);
	}
}
