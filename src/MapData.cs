/*
 * Holds one map's name, texture index and lock flag; SetData overwrites all three together, using
 * the defaults for any argument left out.
 */
using UnityEngine;

public class MapData  {
	public static int MaxOutside = 30;
	public string mapName
	{ get; private set; }
	public int textureID
	{ get; private set; }
	public bool IsLock
	{ get; private set; }

	public void SetData(string aMapName = "",int aTextureID = 0,bool aIsLock = false){
		mapName = aMapName;
		textureID = aTextureID;
		IsLock = aIsLock;
	}

}
