/*
 * Process-wide singleton of player progress, created when the class loads. LoadData fills it from
 * PlayerPrefs with zero defaults, and ResumeData writes it back and saves. Array entries use a key
 * prefix with the index appended, such as "rootMap3". rootMap keeps the last ten visited maps in
 * order.
 */
using UnityEngine;

public class PlayersData
{
	int rootMapMax;
	const int MAX_HISTORY = 10;
	static PlayersData _instance = new PlayersData();
	private float PlayTotalTime;
	public int[] rootMap = new int[MAX_HISTORY];
	public int[] searchMapLimit = new int[90];
	public int[] catchGosipLimit = new int[DataBaseEventLegend.MaxNum];
	public int[] catchGoastLimit = new int[DataBaseEventLegend.MaxNum];
	public float[] TimeOut = new float[DataBaseEventLegend.MaxNum];
	public int PlayCount;

	public static PlayersData getInstance()
	{
		return _instance;
	}

	public float getTotalPlayTime()
	{
		// Time carried over from earlier sessions plus the seconds since this run started.
		return PlayTotalTime+Time.time;
	}

	public void PushRootMap(int aMapId)
	{
		// Fills slots until ten are used, then shifts left, dropping the oldest: a full history of
		// 1..10 plus a push of 11 gives 2..11.
		if(rootMapMax < MAX_HISTORY)
		{
			rootMap[rootMapMax] = aMapId;
			rootMapMax++;
			return;
		}
		for(int i = 0; i < 9; ++i)
		{
			rootMap[i] = rootMap[i+1];
		}
		rootMap[9] = aMapId;
	}

	public void ResumeData()
	{
		PlayerPrefs.SetInt("PlayCount", PlayCount );
		// The cast truncates the total to whole seconds before it is stored as a float.
		PlayerPrefs.SetFloat("PlayTotalTime", (int)(PlayTotalTime+Time.time) );
		for ( int i = 0; i < MAX_HISTORY; ++i )
		{
			PlayerPrefs.SetInt("rootMap"+i , rootMap[i] );
		}
		PlayerPrefs.SetInt("rootMapMax", rootMapMax );

		for( int i = 0; i < 90; ++i )
		{
			PlayerPrefs.SetInt("searchMapLimit"+i, searchMapLimit[i] );
		}
		for( int i = 0; i < DataBaseEventLegend.MaxNum; ++i )
		{
			PlayerPrefs.SetInt("catchGoastLimit"+i, catchGoastLimit[i] );
		}
		for( int i = 0; i < DataBaseEventLegend.MaxNum; ++i )
		{
			PlayerPrefs.SetInt("catchGosipLimit"+i, catchGosipLimit[i] );
		}
		PlayerPrefs.Save();
	}

	public void LoadData()
	{
		PlayCount = PlayerPrefs.GetInt("PlayCount" , 0 );
		PlayTotalTime = PlayerPrefs.GetFloat("PlayTotalTime" , 0 );

		for ( int i = 0; i < MAX_HISTORY; ++i )
		{
			rootMap[i] = PlayerPrefs.GetInt("rootMap"+i, 0 );
		}
		rootMapMax = PlayerPrefs.GetInt("rootMapMax", 0 );

		for( int i = 0; i < 90; ++i )
		{
			searchMapLimit[i] = PlayerPrefs.GetInt("searchMapLimit"+i, 0 );
		}
		for( int i = 0; i < DataBaseEventLegend.MaxNum; ++i )
		{
			catchGosipLimit[i] = PlayerPrefs.GetInt("catchGosipLimit"+i, 0 );
		}
		for( int i = 0; i < DataBaseEventLegend.MaxNum; ++i )
		{
			catchGoastLimit[i] = PlayerPrefs.GetInt("catchGoastLimit"+i, 0 );
		}

	}

	public void DEBUG_RESET()
	{
		PlayTotalTime = 0;
	}

}
