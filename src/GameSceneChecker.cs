/*
 * Each frame, copies the loaded scene name into MainStatus.nowGameSceneName, but only for the
 * Title, Map and Adventure scenes. Any other scene leaves the previous value in place.
 */
using UnityEngine;

public class GameSceneChecker : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		CheckNowGameScene();
	}


	/// <summary>
	/// ゲームシーンを確認する
	/// </summary>
	private void CheckNowGameScene(){

		// タイトル画面か
		if(Application.loadedLevelName == "Title")
		{
			MainStatus.nowGameSceneName = "Title";
		}
		// マップ画面か
		else if(Application.loadedLevelName == "Map"){
			MainStatus.nowGameSceneName = "Map";
		}
		// 冒険パートか
		else if(Application.loadedLevelName == "Adventure"){
			MainStatus.nowGameSceneName = "Adventure";
		}

	}



}
