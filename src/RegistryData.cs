/*
 * Singleton holding setting integers indexed by eResumeIntKind. Out-of-range kinds are ignored on
 * set and return -1 on get. ResumeData stores each value under its enum member's name and saves,
 * and LoadData reads them back with FIRST_BOOT defaulting to 0 and the config entries to 1.
 * SaveJigenData writes a separate flag under SaveData.zigenOffKey, 1 for NO and 0 for YES, without
 * calling PlayerPrefs.Save.
 */
using UnityEngine;


public class RegistryData
{
	public	enum	eResumeIntKind
	{
		FIRST_BOOT,
		CONFIG_SOUND,
		CONFIG_VIBRATION,
		CONFIG_SURPRISED,
		MAX,
	}
	public	enum	EMyState
	{
		YES,			// したい
		NO,				// しない
	};
	/// <summary>
	/// One slot per kind; MAX is the count of kinds.
	/// </summary>
	int[]	listID = new int[(int)eResumeIntKind.MAX];
	static RegistryData _instance = new RegistryData();
	public static RegistryData getInstance()
	{
		if(_instance == null)
		{
			_instance = new RegistryData();
		}
		return _instance;
	}

	public void setIntData( int num , eResumeIntKind aKind )
	{
		if( ((int)aKind) >= (int)eResumeIntKind.MAX )
		{
			return;
		}
		if( (int)aKind < 0 )
		{
			return;
		}
		listID[(int)aKind] = num;
	}

	public int getIntData( eResumeIntKind aKind )
	{
		if( ((int)aKind) >= (int)eResumeIntKind.MAX )
		{
			return -1;
		}
		if( (int)aKind < 0 )
		{
			return -1;
		}
		return listID[(int)aKind];
	}
	public void SaveJigenData( EMyState aState )
	{
		if( aState == EMyState.NO )
		{
			PlayerPrefs.SetInt(SaveData.zigenOffKey,1);
		}
		else if( aState == EMyState.YES)
		{
			PlayerPrefs.SetInt(SaveData.zigenOffKey,0);
		}
	}
	public void ResumeData()
	{
		for (int i=0; i<(int)eResumeIntKind.MAX; i++) {
			// The key is the enum name, for example "CONFIG_SOUND".
			PlayerPrefs.SetInt(((eResumeIntKind)i).ToString(),listID[i]);
		}
		PlayerPrefs.Save();
	}

	public void LoadData()
	{
		listID[(int)eResumeIntKind.FIRST_BOOT]	=PlayerPrefs.GetInt(eResumeIntKind.FIRST_BOOT.ToString(),0);
		listID[(int)eResumeIntKind.CONFIG_SOUND]=PlayerPrefs.GetInt(eResumeIntKind.CONFIG_SOUND.ToString(),1);
		
		listID[(int)eResumeIntKind.CONFIG_SURPRISED]=PlayerPrefs.GetInt(eResumeIntKind.CONFIG_SURPRISED.ToString(),1);
		listID[(int)eResumeIntKind.CONFIG_VIBRATION]=PlayerPrefs.GetInt(eResumeIntKind.CONFIG_VIBRATION.ToString(),1);
	}



}
