/*
 * Drives when a timed map event appears, stepping through CHECK, OUTBREAK, EXIST, VANISH and HIDE
 * once per ChangeState call. In CHECK it needs three things: today's month and day on or after the
 * release date, the current hour inside the configured time zone (or ALL), and the player's catch
 * count for this instance's slot reaching a threshold that grows after each outbreak. Timing
 * compares Unity's Time.time against startTime, which OUTBREAK, EXIST expiry and VANISH reset. A
 * static counter gives each constructed instance a serial number, so construction order decides
 * which slot of PlayersData.catchGoastLimit it reads.
 */
using UnityEngine;


public class DataBaseCondition
{

	public enum E_APPEAR_STATE
	{
		CHECK,
		OUTBREAK,
		EXIST,
		VANISH,
		HIDE,
	};

	public enum E_PLAY_TIME
	{
		MORNING,
		AFTERNOON,
		EVENING,
		ALL,
	};
	/// <summary>
	/// Hour boundaries for getTimeZone: hours 4–10 are morning, 11–17 are afternoon, and everything
	/// else is evening.
	/// </summary>
	private const int	MORNING_TIME = 4;
	private const int	NOON_TIME = 11;
	private const int	EVENING_TIME = 18;
	private E_APPEAR_STATE	eAppearState;
	public	E_PLAY_TIME		ePlayTime = E_PLAY_TIME.ALL;
	public float PlayTotalTime{ get; private set;}
	public static int discoverCount = 0;
	static public int discoverKindCount;
	public int discoverLimit{ get; private set;}
	private int discoverLimitTrue;					// 発動限界値
	public int discoverKindLimit{ get; private set;}
	public int releasemonth { get; private set;}
	public int releaseday { get; private set;}
	public float existTime { get; private set;}
	public float rebornTime { get; private set;}
	public int searchMapLimit { get; private set;}
	public int searchMapId { get; private set;}	// どのマップ
	const int ROOT_MAX = 5;
	/// <summary>
	/// Map IDs compared position by position against PlayersData.rootMap in CheckSearchMapRoot.
	/// </summary>
	public int[] rootMap = new int[ROOT_MAX];
	public int linkEventID {get; private set;}
	private float startTime;
	/// <summary>
	/// Index into PlayersData.catchGoastLimit, taken from the shared static counter at
	/// construction.
	/// </summary>
	int		serialNum;
	static	int	serialCount = 0;

	private DataBaseCondition()
	{
		
	}

	public DataBaseCondition(	DataBaseCondition.E_PLAY_TIME aPlayTime,
							// Playerdata
							float aPlayTotalTime,
							int aIsDiscoverCount,
							int aDiscoverKindLimit,
							int aReleaseMonth,
							int aReleaseDay,
							// Event
							float aExistTime,
							float aRebornTime,
							int aSearchMapId,
							int aSearchMapCount,
							int aRootMapId_1,
							int aRootMapId_2,
							int aRootMapId_3,
							int aRootMapId_4,
							int aRootMapId_5,
							int aLinkEventId
	)
	{
		ePlayTime = aPlayTime;
		PlayTotalTime = aPlayTotalTime;
		discoverLimit = aIsDiscoverCount;
		// The effective threshold starts at discoverLimit and is raised by discoverLimit after
		// each outbreak.
		discoverLimitTrue = discoverLimit;
		discoverKindLimit = aDiscoverKindLimit;
		releasemonth = aReleaseMonth;
		releaseday = aReleaseDay;

		existTime 			= aExistTime;
		rebornTime 			= aRebornTime;
		searchMapId 		= aSearchMapId;
		searchMapLimit 		= aSearchMapCount;
		rootMap[0] = aRootMapId_1;
		rootMap[1] = aRootMapId_2;
		rootMap[2] = aRootMapId_3;
		rootMap[3] = aRootMapId_4;
		rootMap[4] = aRootMapId_5;
		linkEventID = aLinkEventId;

		// For example, the third instance built gets serialNum 2; the counter is never reset here.
		serialNum = serialCount;
		serialCount++;
	}

	/// <summary>
	/// Seconds left before expiry, negative once past: with startTime 10, existTime 30 and
	/// Time.time 25, this returns 15.
	/// </summary>
	public float getExistTime(){
		return startTime+existTime-Time.time;
	}
	public void Exist(){
		startTime = Time.time;
	}
	/// <summary>
	/// Advances at most one state per call; OUTBREAK and VANISH each last a single call and only
	/// restart the timer.
	/// </summary>
	public E_APPEAR_STATE ChangeState()
	{
		switch( eAppearState )
		{
			case E_APPEAR_STATE.CHECK:
			{
				if( CheckOutBreak() )
				{
					// With discoverLimit 3, the first outbreak needs 3 catches and the next needs
					// 6.
					discoverLimitTrue += discoverLimit;
					eAppearState = E_APPEAR_STATE.OUTBREAK;
				}
				break;
			}
			case E_APPEAR_STATE.OUTBREAK:
			{
				Debug.Log("start");
				startTime = Time.time;
				Debug.Log("DataBaseAccesserOUTBREAK");
				eAppearState = E_APPEAR_STATE.EXIST;
				break;
			}
			case E_APPEAR_STATE.EXIST:
			{
				if( CheckExist() )
				{
					Debug.Log("DataBaseConditionExist");
				}
				else
				{
					// VANISH resets startTime again one call later, and HIDE measures rebornTime
					// from there.
					startTime = Time.time;
					eAppearState = E_APPEAR_STATE.VANISH;
				}
				break;
			}
			case E_APPEAR_STATE.VANISH:
			{
				startTime = Time.time;
				eAppearState = E_APPEAR_STATE.HIDE;
				break;
			}
			case E_APPEAR_STATE.HIDE:
			{
				// Stays hidden until rebornTime has passed since VANISH, then returns to CHECK for
				// a fresh check.
				if( CheckVanish() )
				{
					Debug.Log("DataBaseAccesserVanish");
				}
				else
				{
					eAppearState = E_APPEAR_STATE.CHECK;
				}
				break;
			}
		}
		return eAppearState;
	}

	bool CheckOutBreak()
	{
		System.DateTime	date = System.DateTime.Now;

		if( !CheckDate( date ) )
		{
			return false;
		}
		if( !CheckTime( date ) )
		{
			return false;
		}

		if( !CheckDiscoverCount() )
		{
			return false;
		}
		
		return true;
	}

	void StartOutBreak()
	{

	}

	bool CheckDate( System.DateTime date )
	{
		// Compares only month and day, not year: with a release of April 1, March 31 fails, while
		// April 1 and any day in May pass.
		if( releasemonth < date.Month || ( releasemonth == date.Month && releaseday <= date.Day ) )
		{
			return true;
		}
		return false;
	}

	bool CheckTime( System.DateTime aDate )
	{
		if( ePlayTime == E_PLAY_TIME.ALL )
		{
			return true;
		}
		E_PLAY_TIME state = getTimeZone( aDate );
		if( ePlayTime == state )
		{
			return true;
		}
		return false;
	}

	// やめた
	bool CheckPlayerTime()
	{
		if( PlayTotalTime > PlayersData.getInstance().getTotalPlayTime() )
		{
			return false;
		}
		return true;
	}
	
	bool CheckDiscoverCount()
	{
		// Passes once the player's catch count in this instance's slot is at least the current
		// threshold.
		if( discoverLimitTrue > PlayersData.getInstance().catchGoastLimit[serialNum] )
		{
			return false;
		}
		return true;
	}
	
	
	bool CheckDiscoverKindCount()
	{
		if( discoverKindLimit > discoverKindCount)
		{
			return false;
		}
		return true;

	}
	
	bool CheckSearchMapLimit()
	{

		if( PlayersData.getInstance().searchMapLimit[searchMapId] < searchMapLimit )
		{
			return false;
		}
		return true;
	}

	bool CheckSearchMapRoot()
	{
		// A negative entry ends the comparison as a match, so shorter routes are padded with
		// negatives; five equal entries also match.
		for( int i = 0; i < rootMap.Length; ++i )
		{
			if( rootMap[i] < 0 )
			{
				return true;
			}
			if( rootMap[i] != PlayersData.getInstance().rootMap[i] )
			{
				return false;
			}
		}
		return true;
	}

	E_PLAY_TIME getTimeZone( System.DateTime aDate )
	{
		if( MORNING_TIME <= aDate.Hour && aDate.Hour < NOON_TIME )
		{
			return E_PLAY_TIME.MORNING;
		}
		if( NOON_TIME <= aDate.Hour && aDate.Hour < EVENING_TIME )
		{
			return E_PLAY_TIME.AFTERNOON;
		}
		// Hours 18–23 and 0–3 both land here.
		return E_PLAY_TIME.EVENING;
	}
	
	bool CheckExist()
	{
		// At exactly startTime + existTime the event still exists; it expires only strictly after.
		if( startTime + existTime < Time.time )
		{
			return false;
		}
		return true;
	}

	bool CheckVanish()
	{
		if( startTime + rebornTime < Time.time )
		{
			return false;
		}
		return true;
	}

}
