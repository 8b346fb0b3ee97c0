/*
 * Record for a gossip event, storing its detail text, symbol image ID and local ID through
 * SetData.
 */
using UnityEngine;

public class DataBaseEventGossic
{
	public int LocalID{ get; private set;}
	public int SymbolImageID{ get; private set;}
	public string DetailText{ get; private set;}
	public bool IsExist;
	public void SetData(
		string aDetailText,
		int		aSymbolImageID,
		int		aLocalID,
		Vector2 aColliderRange
		)
	{
		DetailText = aDetailText;
		SymbolImageID = aSymbolImageID;
		LocalID = aLocalID;

	}
}
