/*
 * Hides hanNekoIconObj and labelObj while MainStatus.toshidenFl is set and shows them otherwise,
 * rechecking every frame. While they are shown, the label holds the number of true flags in
 * MainStatus.hanNekoAppearFl.
 */
using UnityEngine;

public class HanNekoCount : MonoBehaviour {

	public Transform hanNekoIconObj;
	public Transform labelObj;
	private UILabel label;

	// Use this for initialization
	void Start () {
		// Cached once here; SetHanNekoNum writes through it on every frame.
		label = labelObj.GetComponent<UILabel>();
		
		// Start runs the same check as Update so the first rendered frame already has the right
		// visibility and count. The activeSelf tests mean SetActive is called only when the state
		// actually changes.
		if(MainStatus.toshidenFl)
		{
			if(hanNekoIconObj.gameObject.activeSelf)
			{
				hanNekoIconObj.gameObject.SetActive(false);
			}
			
			if(labelObj.gameObject.activeSelf)
			{
				labelObj.gameObject.SetActive(false);
			}
		}
		
		else
		{
			if(!hanNekoIconObj.gameObject.activeSelf)
			{
				hanNekoIconObj.gameObject.SetActive(true);
			}
			
			if(!labelObj.gameObject.activeSelf)
			{
				labelObj.gameObject.SetActive(true);
			}
			
			SetHanNekoNum();
		}
	}
	
	void Update()
	{
		if(MainStatus.toshidenFl)
		{
			if(hanNekoIconObj.gameObject.activeSelf)
			{
				hanNekoIconObj.gameObject.SetActive(false);
			}
			
			if(labelObj.gameObject.activeSelf)
			{
				labelObj.gameObject.SetActive(false);
			}
		}
		
		else
		{
			if(!hanNekoIconObj.gameObject.activeSelf)
			{
				hanNekoIconObj.gameObject.SetActive(true);
			}
			
			if(!labelObj.gameObject.activeSelf)
			{
				labelObj.gameObject.SetActive(true);
			}
			
			SetHanNekoNum();
		}
	}
	
	/// <summary>
	/// Walks all three levels of MainStatus.hanNekoAppearFl, skipping empty lists, and counts the
	/// true entries from zero on each call.
	/// </summary>
	void SetHanNekoNum (){
		int hitCount = 0;
		for(int i = 0; i < MainStatus.hanNekoAppearFl.Length; i++)
		{
			if(MainStatus.hanNekoAppearFl[i].Count == 0)
			{
				continue;
			}
			
			for(int j = 0; j < MainStatus.hanNekoAppearFl[i].Count; j++)
			{
				if(MainStatus.hanNekoAppearFl[i][j].Count == 0)
				{
					continue;
				}
				
				for(int k = 0; k < MainStatus.hanNekoAppearFl[i][j].Count; k++)
				{
					if(MainStatus.hanNekoAppearFl[i][j][k])
					{
						hitCount ++;
					}
				}
			}
		}
		
		// Pads to at least three digits: 7 shows as "007", while 1234 stays "1234".
		label.text = string.Format("{0:000}",hitCount);
	}
}
