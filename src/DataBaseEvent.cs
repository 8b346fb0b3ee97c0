/*
 * Holds a placed event's local ID, position and E_HALFCAT_STAGE. It also maps a stage and a sliced
 * flag to a fixed sprite size.
 */
using UnityEngine;

public class DataBaseEvent
{

	public	static int MAX = 50;
	public int LocalID{ get; private set;}
	public Vector2 LocalPoint{ get; private set;}
	public E_HALFCAT_STAGE State;
	/// <summary>
	/// Sizes are stored in pairs for SLEEP, STAND and WALK; the even index is plain and the odd
	/// index is sliced.
	/// </summary>
	static Vector2[] size = new Vector2[]
	{
		new Vector2( 133.0f, 52.0f ),
		new Vector2( 153.0f, 52.0f ),
		new Vector2( 109.0f, 122.0f ),
		new Vector2( 153.0f, 122.0f ),
		new Vector2( 95.0f, 122.0f ),
		new Vector2( 153.0f, 122.0f ),
	};
	public bool IsExist;

	public void SetData(
		int		aLocalID,
		Vector2	aLocalPoint,
		E_HALFCAT_STAGE aState
		)
	{
		LocalID = aLocalID;
		LocalPoint = aLocalPoint;
		State = aState;
	}

	public static Vector2 getSpriteSize(
		E_HALFCAT_STAGE	aState
		,bool aIsSliced
		)
	{

		if( aState == E_HALFCAT_STAGE.SLEEP)
		{
			if( aIsSliced )
			{
				return size[1];
			}
			return size[0];
		}
		if( aState == E_HALFCAT_STAGE.STAND )
		{
			if( aIsSliced )
			{
				return size[3];
			}
			return size[2];
		}
		if( aState == E_HALFCAT_STAGE.WALK )
		{
			if( aIsSliced )
			{
				return size[5];
			}
			return size[4];
		}
		// Any other stage falls back to the plain SLEEP size.
		return size[0];
	}
}
