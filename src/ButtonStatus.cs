using UnityEngine;

//ボタンの状態を指定するenum
public enum ButtonStatus {
	SWITCH_ON,	//(画面切り替え時に)ボタンON
	SWITCH_OFF,	//(画面切り替え時に)ボタンOFF
}
