/*
 * Drives the map screen. Start clears an exhausted fukitu mode, picks the background music and
 * shows the help prefab once. It then builds a grid of touch cells and moves moveChackObj onto the
 * cell for MainStatus.mapID. Every frame, camera saturation and the fukitu overlay follow the
 * MainStatus flags. After LoadScene is called, which TouchCheckObjAction does through SendMessage
 * on the object named "Production", the next Update loads the "Adventure" scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainProductionMap : MonoBehaviour {
	
	/// <summary>
	/// Start moves to Map on the first Update; Map and Adventure do nothing here; only LoadScene
	/// acts.
	/// </summary>
	private enum GameState{
		Start,
		Map,
		Adventure,
		LoadScene,
	}
	
	//Bms
	public AudioClip bgmNormal;
	public AudioClip bgmFukitu;
	public AudioClip bgmToshiden;
	
	public GameObject hanNekoHelpPrefab;
	public Transform moveChackObj;
	public GameObject touchPosObj;
	public Transform mainTouchPosObj;
	
	//fukitu
	public Transform mapSpriteObj;
	public Transform fukituEffectObj;
	public Transform bgCameraObj;
	public Transform headerCameraObj;
	ColorCorrectionCurves bgCameraCol;
	ColorCorrectionCurves headerCameraCol;
	
	private List<GameObject> touchPosObjList = new List<GameObject>();
	private GameState state;
	
	/// <summary>
	/// The grid has mapRow columns and mapLine rows, giving 30 cells of 128 by 120 units, with the
	/// top-left cell centred at (-256, 270).
	/// </summary>
	int mapRow = 5;
	int mapLine = 6;
	float touchObjFirstPosX = -256;
	float touchObjFirstPosY = 270;
	float touchObjScaleX = 128;
	float touchObjScaleY = 120;
	
	// Use this for initialization
	void Start () {
		FukituForcedRelease();
		MainStatus.mapBranchID = 0;
		SetBGM();
		CheckFirstUp();
		// SetTouchPos must run before SetMoveChackObjPos, because the latter indexes the list it
		// fills.
		SetTouchPos();
		SetMoveChackObjPos();
		
		bgCameraCol = bgCameraObj.GetComponent<ColorCorrectionCurves>();
		headerCameraCol = headerCameraObj.GetComponent<ColorCorrectionCurves>();
		
		if(MainStatus.toshidenFl)
		{
			// Depends on an object named "NoiseCamera" carrying a NoiseEffect in the scene.
			GameObject noiseCameraObj = GameObject.Find("NoiseCamera");
			
			NoiseEffect noiseEffect = noiseCameraObj.GetComponent<NoiseEffect>();
			noiseEffect.enabled = true;
		}
		HanNekoControl.CheckUnlock();
	}
	
	// Update is called once per frame
	void Update () {
		
		CameraColorSet();
		CheckFukituMode();
		switch(state){
		case GameState.Start:
			state = GameState.Map;
			break;
			
		case GameState.Map:
			
			
			break;
			
		case GameState.Adventure:
			
			break;
			
		case GameState.LoadScene:
			Application.LoadLevel("Adventure");
			break;
		}
	}
	
	void OnGUI(){
		if(!MainStatus.debugGUI)
		{
			return;
		}
		
		GUI.TextField(new Rect(5,5, 100, 20), "MapID: " + MainStatus.mapID);
		GUI.TextField(new Rect(5,30, 100, 20), "Unlock: " + MainStatus.hanNekoUnlock);
	}
	
	void FukituForcedRelease(){
		// Fukitu mode is cleared only when all three hold: the gauge is at or below zero, the mode
		// is on and production is active.
		if(MainStatus.fukituGauge <= 0 && MainStatus.fukituModeFl && MainStatus.productionActive)
		{
			MainStatus.fukituModeFl = false;
			MainStatus.productionActive = false;
		}
	}
	
	void CheckFirstUp(){
		// PlayerPrefs.GetInt returns 0 for a missing key, so the help prefab appears on first
		// launch and storing 1 suppresses it afterwards.
		int firstTizu = PlayerPrefs.GetInt(SaveData.firstTizuKey);
		if(firstTizu == 0)
		{
			GameObject tizuObj = (GameObject)Object.Instantiate(hanNekoHelpPrefab);
			GameObject panelObj = GameObject.Find("TutorialPanel");
			// Parented under TutorialPanel, then local position and scale are reset so it sits
			// centred at unit scale.
			tizuObj.transform.parent = panelObj.transform;
			tizuObj.transform.localPosition = new Vector3(0,0,0);
			tizuObj.transform.localScale = new Vector3(1,1,1);
			firstTizu = 1;
			PlayerPrefs.SetInt(SaveData.firstTizuKey,firstTizu);
		}
	}
	
	void SetBGM(){
		// Priority is toshiden, then fukitu, then normal. AudioChange is called only when the
		// current clip differs, and playback is started if it is stopped.
		if(MainStatus.toshidenFl)
		{
			if(SoundManager.getInstance().linkAudioSourse.clip != bgmToshiden)
			{
				SoundManager.getInstance().AudioChange(bgmToshiden,true);
			}
		}
		
		else if(MainStatus.fukituModeFl)
		{
			if(SoundManager.getInstance().linkAudioSourse.clip != bgmFukitu)
			{
				SoundManager.getInstance().AudioChange(bgmFukitu,true);
			}
		}
		
		else
		{
			if(SoundManager.getInstance().linkAudioSourse.clip != bgmNormal)
			{
				SoundManager.getInstance().AudioChange(bgmNormal,true);
			}
		}
		
		if(!SoundManager.getInstance().linkAudioSourse.isPlaying)
		{
			SoundManager.getInstance().linkAudioSourse.Play();
		}
	}
	
	void SetTouchPos(){
		for(int i = 0; i < mapLine; i ++)
		{
			for(int j = 0; j < mapRow; j ++)
			{
				// Row-major, 1-based ID. For example, i = 1 and j = 2 give 2 + 1 + 5 = 8, at local
				// position (-256 + 256, 270 - 120) = (0, 150). Cells are added in the same order,
				// so index mapID - 1 is always the cell just added.
				int  mapID = (j) + 1 + mapRow * i;
				touchPosObjList.Add((GameObject)Object.Instantiate(touchPosObj));
				touchPosObjList[mapID - 1].transform.parent = mainTouchPosObj;
				touchPosObjList[mapID - 1].transform.localPosition = new Vector3(touchObjFirstPosX + (touchObjScaleX * j),touchObjFirstPosY - (touchObjScaleY * i),-20);
				touchPosObjList[mapID - 1].transform.localScale = new Vector3(touchObjScaleX,touchObjScaleY,1);
				TouchCheckObjAction check = touchPosObjList[mapID - 1].GetComponent<TouchCheckObjAction>();
				// Each cell learns its own ID, 1 to 30, which TouchCheckObjAction uses to index
				// MainStatus.mapOpenFl.
				check.localMapID = mapID;
			}
		}
	}
	
	void CheckFukituMode(){
		if(MainStatus.fukituModeFl && !MainStatus.toshidenFl)
		{
			// The overlay and the map sprite swap together, and only when the mode changes, not on
			// every frame.
			if(!fukituEffectObj.gameObject.activeSelf)
			{
				fukituEffectObj.gameObject.SetActive(true);
				UISprite mapSprite = mapSpriteObj.GetComponent<UISprite>();
				mapSprite.spriteName = "YAM_02_map_matrix_dsk_640x720";
			}
		}
		
		else
		{
			if(fukituEffectObj.gameObject.activeSelf)
			{
				fukituEffectObj.gameObject.SetActive(false);
				UISprite mapSprite = mapSpriteObj.GetComponent<UISprite>();
				mapSprite.spriteName = "YAM_02_map_matrix_640x720";
			}
		}
	}
	
	void CameraColorSet(){
		// Toshiden greys both cameras fully. Fukitu halves the background saturation only and
		// leaves the header at full colour.
		if(MainStatus.toshidenFl)
		{
			bgCameraCol.saturation = 0;
			headerCameraCol.saturation = 0;
		}
		
		else if(MainStatus.fukituModeFl)
		{
			bgCameraCol.saturation = 0.5f;
			headerCameraCol.saturation = 1;
		}
		
		else
		{
			bgCameraCol.saturation = 1f;
			headerCameraCol.saturation = 1;
		}
	}
	
	public void SetMoveChackObjPos(){
		// MainStatus.mapID is 1-based and must lie in 1 to 30 to index the grid list.
		moveChackObj.localPosition = touchPosObjList[MainStatus.mapID - 1].transform.localPosition;
	}
	
	public void LoadScene(){
		// The actual scene load happens in Update on the next frame.
		state = GameState.LoadScene;
	}
}
