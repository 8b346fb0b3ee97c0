using UnityEngine;

//図鑑番号 (1~30 は番号のままキャストする)
public enum eAlbumKind
{
	HANNEKO = 29,	//半猫
	BLACK = 31,
	WHITE,
	CHATORA,
	SABATORA,
	CHITORA,
	MIKE,
	TUXEDO,
}
