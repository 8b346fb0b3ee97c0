using UnityEngine;

//レジームのステージenum
//レジーム・アンロック
public enum E_LOCK_STAGE
{
	DEFAULT = 0,	//全然だめ
	LOCK1,			//	カフェ	1
	LOCK2,			//	キャットインスペクター
	LOCK3,			//	ネコちゃらしキャノン
	LOCK4,			//	大猫会議
	LOCK5,			//	ダブルネコじゃらしキャノン
	LOCK6,			//	ドロボー
	MAX
}
