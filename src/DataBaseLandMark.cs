/*
 * Record for a map landmark, giving its position and collider range on one map and NextMapID, the
 * map it leads to.
 */
using UnityEngine;



public class DataBaseLandMark
{

	public	static int MaxNum = 10;

	public int MapID{ get; private set;}
	public Vector2 LocalPoint{ get; private set;}
	public int NextMapID{ get; private set;}
	public Vector2 ColliderRange{ get; private set;}

	public DataBaseLandMark()
	{
		
	}
	
	public void SetData(
	                    int		aMapID,
						Vector2	aLocalPoint,
						Vector2 aColliderRange,
						int		aNextMapID
						)
	{
		MapID = aMapID;
		LocalPoint = aLocalPoint;
		ColliderRange = aColliderRange;
		NextMapID = aNextMapID;
	}

}
