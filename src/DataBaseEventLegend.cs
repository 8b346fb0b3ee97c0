/*
 * Record for a discoverable event on one map, with a life point count and the DataBaseCondition
 * that governs its appearance.
 */
using UnityEngine;

public class DataBaseEventLegend
{
	/// <summary>
	/// Also sets the length of the per-event arrays in PlayersData.
	/// </summary>
	public	static int MaxNum = 31;
	public int MapID{ get; private set;}
	public Vector2 LocalPoint{ get; private set;}
	public bool IsDiscover;
	public int LifePoint;
	int defaultLifePoint;
	public DataBaseCondition Condition;

	public DataBaseEventLegend()
	{
		
	}

	public void SetData(
		int		aMapID,
		Vector2	aLocalPoint,
		int		aLifePoint,
		float	 aStartTime,
		float	 aLimitTime,
		DataBaseCondition aCondition
		)
	{
		MapID = aMapID;
		LocalPoint = aLocalPoint;
		defaultLifePoint = aLifePoint;
		LifePoint = defaultLifePoint;
		Condition = aCondition;
	}

	public void ResetData()
	{
		// Restores the life points given to SetData.
		LifePoint = defaultLifePoint;
	}

}
