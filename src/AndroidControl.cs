/*
 * Only on Android, while Escape is held, every object in androidMenuObj is activated each frame;
 * nothing here hides them again.
 */
using UnityEngine;

public class AndroidControl : MonoBehaviour {

	public GameObject[] androidMenuObj;
	
	// Update is called once per frame
	void Update () {
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKey(KeyCode.Escape))
			{
				Debug.Log("gagaga");
				foreach(GameObject obj in androidMenuObj)
				{
					obj.SetActive(true);
				}
			}
		}
	}
}
