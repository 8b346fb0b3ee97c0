/*
 * On the configured press or release, opens a message dialog from Prefab and stores the YES or NO
 * choice through RegistryData. It also stores the FIRST_BOOT count raised by one, saves, and then
 * removes the dialog this button sits in.
 */
using UnityEngine;

public class AcButtonDialog : MonoBehaviour {	
	public enum Trigger {
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
	}
	public enum EMyState {
		YES,
		NO
	}

	public Trigger trigger;
	public GameObject Prefab;
	public GameObject PrefabParent;
	public string messageText = string.Empty;

	public EMyState eMyState = EMyState.NO;
	
	private UILabel uilabel;
	
	void OnPress (bool isPressed){
		
		if (enabled) {
			if ( (isPressed && trigger == Trigger.OnPress)
			    || (!isPressed && trigger == Trigger.OnRelease)) {
				
				GameObject prefabitem = Instantiate(Prefab) as GameObject;
				// Parenting to the grandparent keeps the new dialog alive when this button's
				// parent is destroyed at the end.
				prefabitem.transform.parent = gameObject.transform.parent.parent;	
				prefabitem.transform.localScale = new Vector3(1.0f , 1.0f, 1.0f);
				prefabitem.transform.localPosition = new Vector3(0.0f , 0.0f, -50.0f);
				// The first UILabel found in the new prefab's children receives messageText, so
				// the prefab needs one.
				uilabel = prefabitem.GetComponentInChildren<UILabel>();
				uilabel.text = messageText;

				if( eMyState == EMyState.NO) {
					Debug.Log(eMyState);
					RegistryData.getInstance().SaveJigenData( RegistryData.EMyState.NO );
				}
				else if( eMyState == EMyState.YES) {
					Debug.Log(eMyState);
					RegistryData.getInstance().SaveJigenData( RegistryData.EMyState.YES );
				}

				// FIRST_BOOT is read and written back plus one, so 0 becomes 1, before ResumeData
				// saves it.
				int n = RegistryData.getInstance().getIntData (RegistryData.eResumeIntKind.FIRST_BOOT);
				RegistryData.getInstance().setIntData ( n + 1 , RegistryData.eResumeIntKind.FIRST_BOOT );
				
				//レジストリ保存
				RegistryData.getInstance().ResumeData();
				
				//自分の親を消す
				Destroy(gameObject.transform.parent.gameObject);
			}
		}
	}
}
