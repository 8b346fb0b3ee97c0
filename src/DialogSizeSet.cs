/*
 * Grows this object's y scale by the height of the linked UILabel's text.
 */
using UnityEngine;

public class DialogSizeSet : MonoBehaviour {
	public GameObject UILabelName;
	
	void AwakeLL() {
		UILabel UILabelScript = UILabelName.GetComponent<UILabel>();
		Vector3 ChangeLocalScale;
		ChangeLocalScale.x = gameObject.transform.localScale.x;
		ChangeLocalScale.y = gameObject.transform.localScale.y;
		ChangeLocalScale.z = gameObject.transform.localScale.z;
		
		// Example: a label y scale of 16 and a relativeSize.y of 3 add 48, so a y scale of 20
		// becomes 68.
		float ScaleAddition = UILabelName.transform.localScale.y * UILabelScript.relativeSize.y;
		ChangeLocalScale.y += ScaleAddition;
		
		gameObject.transform.localScale = ChangeLocalScale;
	}
}
