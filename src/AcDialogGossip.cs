/*
 * Fills a dialog's title and detail text meshes, either from TestDataBase's event table by event
 * ID or from strings passed in directly; Finalized destroys the dialog's own object.
 */
using UnityEngine;

public class AcDialogGossip : MonoBehaviour {
	public TextMesh TitleNamePlate;
	public TextMesh DetailTextPlate;
	int eventID;

	public void Finalized( )
	{
		Destroy(gameObject);
	}
	
	public void SetPlate(int aEventID){
		eventID = aEventID;
		string strTitle = string.Empty;
		string strDetail = TestDataBase.getInstance().eventData[eventID].DetailText;
		
		TitleNamePlate.text = string.Empty + strTitle + string.Empty;
		DetailTextPlate.text = strDetail;
	}
	
	public void SetPlate( Texture2D aTexture, string aTitleName, string aDetailText){
		// The given title is wrapped in square brackets, so "Ghost" is shown as "[Ghost]".
		TitleNamePlate.text = "[" + aTitleName + "]";
		DetailTextPlate.text = aDetailText;
	}
}
