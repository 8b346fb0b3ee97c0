using UnityEngine;

public class SceneInitialized : MonoBehaviour {
	private ESCENE_TYPE ENextScene = ESCENE_TYPE.Title;

	// Use this for initialization
	void Start () {
		//設定データのロード
		PlayersData.getInstance().LoadData();
		RegistryData.getInstance().LoadData();

		//タイトル画面表示
		Application.LoadLevel(ENextScene.ToString());
	}
	
	// Update is called once per frame
	void Update () {
	}
}
