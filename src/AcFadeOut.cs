/*
 * After WaitTime seconds, sets the displayed-dialog kind in TestRegistryData back to 0, turns on
 * the BoxCollider of Link if one is set, and destroys its own object.
 */
using UnityEngine;
using System.Collections;

public class AcFadeOut : MonoBehaviour {
	public GameObject Link;
	public float WaitTime = 2.0f;

	void Start () {
		StartCoroutine(WaitAndDestroy(WaitTime));
	}
	IEnumerator WaitAndDestroy (float waitTime) {

		yield return new WaitForSeconds(waitTime);
		TestRegistryData.getInstance().setData( 0 , TestRegistryData.eSetIDKind.DISPLAYED_DIALOG_KIND);

		if(Link != null)
		{
			TestRegistryData.getInstance().setData( 0, TestRegistryData.eSetIDKind.DISPLAYED_DIALOG_KIND);

			BoxCollider col = Link.GetComponent<BoxCollider>();
			col.enabled = true;
		}
		Destroy(gameObject);
	}
}
