/*
 * One cell of the map grid, created by MainProductionMap.SetTouchPos, which sets localMapID. Open
 * cells hide their sprite. Locked cells keep the sprite and ignore taps, with their button sound
 * disabled. A first tap on an open cell selects it and moves the marker, and a second tap on the
 * same cell asks "Production" to load the scene. Each cell also spawns an uwasa object, shown only
 * in fukitu mode outside toshiden, when a hit hint points at this cell.
 */
using UnityEngine;

public class TouchCheckObjAction : MonoBehaviour {

	public AudioClip tapSound;
	public AudioClip ketteiSound;
	
	private UIButtonSound btSound;
	public GameObject productionObj;
	public GameObject uwasaObjPrefab;
	private GameObject uwasaObj;
	private bool openFl;
	
	public int localMapID = 1;
	
	// Use this for initialization
	void Awake() {
		UIButtonMessage btMessage = GetComponent<UIButtonMessage>();
		// Sends this button's message to this object so that it reaches this component.
		btMessage.target = gameObject;
	}
	
	void Start () {
		btSound = transform.GetComponent<UIButtonSound>();
		
		// This check sits in Start rather than Awake because localMapID is assigned only after
		// Instantiate has already run Awake.
		if(MainStatus.mapOpenFl[localMapID - 1])
		{
			UISprite sprite = GetComponent<UISprite>();
			sprite.enabled = false;
		}
		
		else
		{
			btSound.enabled = false;
		}
		
		uwasaObj = (GameObject)Object.Instantiate(uwasaObjPrefab);
		// Placed under the same parent at the cell's position, so it overlays the cell.
		uwasaObj.transform.parent = transform.parent;
		uwasaObj.transform.localPosition = transform.localPosition;
		uwasaObj.transform.localScale = new Vector3(1,1,1);
		uwasaObj.SetActive(false);
		
		if(MainStatus.fukituModeFl && !MainStatus.toshidenFl)
		{
			for(int i = 0; i < MainStatus.hitObjList.Count; i++)
			{
				int hitObjID = MainStatus.hitObjList[i];
				// Column 0 of hintObjPosList holds a map ID; any hit hint whose ID matches this
				// cell marks it.
				if(localMapID == MainStatus.hintObjPosList[hitObjID,0])
				{
					// openFl is decided only here; Update then shows or hides the object as the
					// mode flags change.
					openFl = true;
					uwasaObj.SetActive(true);
					break;
				}
			}
		}
	}
	
	void Update(){
		ChangeSound();
		
		if(MainStatus.fukituModeFl && !MainStatus.toshidenFl && openFl)
		{
			if(!uwasaObj.activeSelf)
			{
				uwasaObj.SetActive(true);
			}
		}
		
		else
		{
			if(uwasaObj.activeSelf)
			{
				uwasaObj.SetActive(false);
			}
		}
	}
	
	void ChangeSound(){
		// Re-evaluated every frame, so the already-selected cell plays ketteiSound while every
		// other cell plays tapSound.
		if(MainStatus.mapID == localMapID)
		{
			btSound.audioClip = ketteiSound;
		}
		else
		{
			btSound.audioClip = tapSound;
		}
	}
	
	public void SetMapID(){
		// Taps are ignored on locked cells and while production is active.
		if(!MainStatus.mapOpenFl[localMapID -1])
		{
			return;
		}
		
		if(MainStatus.productionActive)
		{
			return;
		}
		
		if(MainStatus.mapID == localMapID)
		{
			// The Production object is looked up by name only when no reference has been assigned.
			if(productionObj == null)
			{
				productionObj = GameObject.Find("Production");
			}
			productionObj.SendMessage("LoadScene");
		}
		
		else
		{
			MainStatus.mapID = localMapID;
			if(productionObj == null)
			{
				productionObj = GameObject.Find("Production");
			}
			productionObj.SendMessage("SetMoveChackObjPos");
		}
	}
}
