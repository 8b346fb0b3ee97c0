/*
 * Copies the current map name into this object's UILabel every frame.
 */
using UnityEngine;

public class InfoLabelControl : MonoBehaviour {

	private UILabel label;

	void Start () {
		//ボードのない上部ラベルを取得
		label = GetComponent<UILabel> ();
	}
	
	void Update () {

		//地図名を反映させる（常時更新系）
		//debugビルド直置きで決め打ちしてるならここを変更
		label.text = MainStatus.mapName[MainStatus.mapID - 1, MainStatus.mapBranchID];


	}
}
