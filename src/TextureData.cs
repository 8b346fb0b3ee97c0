/*
 * Pairs a serial number with a texture name; only the class itself can set them.
 */
using UnityEngine;

public class TextureData
{
	public int serialNum //連番
	{ get; private set; }
	public string textureName //テクスチャ名
	{ get; private set; }
	public TextureData()
	{
	}
}
