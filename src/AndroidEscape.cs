using UnityEngine;

/*
	Android専用機能
*/
public enum AndroidEscape
{
	//「終了ボタン」の方向から定義順を適当に定義する。
	YES_BUTTON,			//はい
	NO_BUTTON,			//いいえ
	
}
