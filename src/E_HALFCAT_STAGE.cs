using UnityEngine;

//のび太のロボ猫モドキ生活状態enum
public enum E_HALFCAT_STAGE
{
	GOSHIPP,	//尻尾
	STAND,		//直立
	STAND_AND_WALK,
	SLEEP,		//睡眠
	WALK,		//歩行
	ALL 		//汎用
}
