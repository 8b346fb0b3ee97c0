/*
 * Cat kinds in spawn order; MAX equals the count, seven.
 */
using UnityEngine;

//猫の出現生成順
public enum E_GENERATE_KIND
{
	BLACK = 0,
	WHITE,
	CHATORA,
	SABATORA,
	CHITORA,
	MIKE,
	TUXEDO,
	MAX
}
