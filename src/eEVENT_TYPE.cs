using UnityEngine;

//イベントのタイプ
public enum EACTION_TYPE {
	//画像切り替え
	Transition,
	//Registryへの保存
	Storage,
	//外部リンクへ飛ぶ
	WebAccess,
	//Prefabを出す
	Instantiate,
	//image(返信顔・噂ネコ)戻る系
	InstantiateEX,
	//Window閉じる系
	CloseWindow,
	//なんかWindowを出す(閉じる)だけの系
	ExistObject,
	//自分自身を消す系
	HideMySelf,
	//動画を開けるくん
	ActMovie,
	//ゲットチェックからのプレハブを出すくん
	JudgeLegend,
	//図鑑伝説チェックからのプレハブを出すくん
	InstantiateLegend,	//本の表示だけはわざわざ処理が用意されているので
	BackScene,			//基本図鑑戻りに使用
	ClickDouble,		//ダブルクリックイベント発生
	SendToggleState,	//弓仮設定用に作成
	InstantiateSimple,	//ただのPrefab表示
}

//イベントの種類
public enum E_EVENT_TYPE
{
	HANNEKO = 0,
	GOSSIP,
	LEGEND,
}
