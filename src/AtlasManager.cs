/*
 * Loads an NGUI UIAtlas from a Resources path and returns null when no asset of that type is
 * found.
 */
using UnityEngine;

public class AtlasManager : MonoBehaviour {

	public static UIAtlas GetAtlas(string path) {
		return Resources.Load (path, typeof (UIAtlas)) as UIAtlas;
	}

}
