/*
 * Returns true if any of slots 0 to 29 has a nonzero get count in PlayerPrefs and no first-open
 * flag equal to 1; a missing flag reads as 0.
 */
using UnityEngine;

public class AccessorAlbamSaveData {
	public static bool IsNew()
		{
		for (int i = 0; i < 30; i++) {
			int count = PlayerPrefs.GetInt(SaveData.toshidenGetCountKey + i.ToString());
			bool IsFirst = PlayerPrefs.GetInt(SaveData.toshidenFirstOpenKey + i.ToString(), 0) == 1;
			if(!IsFirst && 0 < count ) return true;
		}
		return false;
		}
}
