/*
 * Builds one page of the picture book list. Start reads the page index that the previous screen
 * stored in TestRegistryData, sets the shared header through ScreenManager and gives each page
 * arrow its neighbour's page number. It then fills the ListItem slots with consecutive entry
 * numbers for that page.
 */
using UnityEngine;

//図鑑一覧シーン
public class ScenePictorial : MonoBehaviour {
	private int pageNum = 0;

	public string SpriteName = "pictorial_bgv";
	public string PageText;
	public string TitleText;
	public string GettingNumText;

	public UIAtlas Atlas;
	public GameObject ButtonRight;
	public GameObject ButtonLeft;

	public GameObject[] ListItem;


	// Use this for initialization
	void Start () {
		// getData returns -1 when no page has been stored yet, and this is clamped to the first
		// page.
		pageNum = TestRegistryData.getInstance().getData(TestRegistryData.eSetIDKind.SELECT_PAGE_NUM);
		if(pageNum < 0)
		{
			pageNum = 0;
		}

		//Screen周りの設定
		ScreenManager.getInstance().SetupGage(false);
		ScreenManager.getInstance().setButton(ScreenManager.EButtounType.HANDY,false);
		ScreenManager.getInstance().setButton(ScreenManager.EButtounType.FACE_BOOK,false);
		ScreenManager.getInstance().setButton(ScreenManager.EButtounType.TWITTER,false);
		ScreenManager.getInstance().setButton(ScreenManager.EButtounType.CAMERA,false);
		ScreenManager.getInstance().setButton(ScreenManager.EButtounType.RETURN,true);
		ScreenManager.getInstance().setButton(ScreenManager.EButtounType.RETURNMAP,false);
		// Each arrow is given the target page index as its serial ID. For example, page 3 gives 4
		// to the right arrow and 2 to the left arrow.
		ButtonRight.GetComponentInChildren<AcEventAction>().SetSerialID(pageNum+1);
		ButtonLeft.GetComponentInChildren<AcEventAction>().SetSerialID(pageNum-1);
		//図鑑ページ内のピッチボタン制御
		if(pageNum == 0){
			ButtonLeft.SetActive(false);
		}
		else if(pageNum == 7){
			ButtonRight.SetActive(false);
		}

		ScreenManager.getInstance() .setSceneInit(ESCENE_TYPE.PictureBook);
		ScreenManager.getInstance() .setBgv(Atlas,SpriteName);
		// The label shows the page 1-based, so index 0 displays as 1.
		ScreenManager.getInstance() .setText((pageNum+1)+PageText,ScreenManager.ETextPlace.INFO_LEFT);
		ScreenManager.getInstance() .setText(TitleText,ScreenManager.ETextPlace.INFO_CENTER);
		ScreenManager.getInstance() .setText(string.Empty,ScreenManager.ETextPlace.INFO_RIGHT);

		//表示内容
		for(int i = 0; i < ListItem.Length; i++){
			// Entry numbers are 1-based and run across pages. For example, with 4 slots, page 7
			// gives entries 29 to 32; slots at 31 and above are hidden, so only entries 1 to 30
			// appear.
			if(i + 1 + pageNum * ListItem.Length >= 31){
				ListItem[i].SetActive(false);
			}
			else{
				ListItem[i].GetComponent<AcListItem>().setInit(i + 1 + pageNum * ListItem.Length);
			}
		}
	}
}
