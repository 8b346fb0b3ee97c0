/*
 * Fills a legend dialog's sprite and text, from an album entry looked up by ID or from a given
 * string, and appends DetailTextDefault after the text in both cases.
 */
using UnityEngine;

public class AcDialogLegend : MonoBehaviour {
	public GameObject ItemImage;
	public TextMesh DetailTextPlate;
	public string DetailTextDefault;

	public void SetPlate(Texture2D aTexture, string aDetailText){
		DetailTextPlate.text = aDetailText + DetailTextDefault;
	}

	public void SetPlate(int ItemId)
	{
		// The sprite name is the entry's ImageOnID written as text, so the sprite is looked up by
		// that number.
		ItemImage.GetComponent<UISprite>().spriteName = TestDataBase.getInstance().AlbumData[ItemId].ImageOnID.ToString();
		DetailTextPlate.text = TestDataBase.getInstance().AlbumData[ItemId].TitleName + DetailTextDefault;
	}
}
