using UnityEngine;

//ゲーム内の基本シーンをまとめました
public enum ESCENE_TYPE
{
	Adventure,	//フィールド
	FirstScene,	//初回起動非リジューム時シーン
	Map,		//マップ画面
	PictureBook,//図鑑一覧
	PictureDetail,	//図鑑詳細
	Setting,	//設定
	Title,		//初期導入
}
