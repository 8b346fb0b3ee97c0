/*
 * Central PlayerPrefs key names, shared so that every class reading or writing a setting uses the
 * same string.
 */
using UnityEngine;

public class SaveData{

	/// <summary>
	/// FirstSceneAction sets this to 1 on first launch; while the key is unset it reads as 0.
	/// </summary>
	public static string firstUpKey = "firstUp";
	
	public static string firstTizuKey = "firstTizu";
	public static string firstTansakuKey = "firstTansaku";
	public static string firstFukituKey = "firstFukitu";
	public static string firstToshidenKey = "firstToshiden";
	
	public static string soundOKKey = "soundOK";
	public static string vibrationOKKey = "vibrationOK";
	public static string zigenOffKey = "zigenOff";
	
	/// <summary>
	/// The quit time is kept as six separate integer keys, one for each date and time field.
	/// </summary>
	public static string applicationQuitTimeYearKey = "applicationQuitTimeYear";
	public static string applicationQuitTimeMonthKey = "applicationQuitTimeMonth";
	public static string applicationQuitTimeDayKey = "applicationQuitTimeDay";
	public static string applicationQuitTimeHourKey = "applicationQuitTimeHour";
	public static string applicationQuitTimeMinuteKey = "applicationQuitTimeMinute";
	public static string applicationQuitTimeSecondKey = "applicationQuitTimeSecond";
	
	public static string hanNekoCountKey = "hanNekoCount";
	public static string hanNekoGetCountKey = "hanNekoGetCount";
	
	public static string fukituGaugeKey = "fukituGauge";
	
	/// <summary>
	/// Used as a prefix: callers append an individual ID, so ID 5 gives the key
	/// "toshidenGetCount5", one counter per individual.
	/// </summary>
	public static string toshidenGetCountKey = "toshidenGetCount";
	public static string toshidenUwasaOpenFullKey = "toshidenUwasaOpenFull";
	public static string toshidenGetRareKey = "toshidenGetRare";
	
	/// <summary>
	/// Also a prefix: the forced-appearance check appends an ID and stores 1 once that ID's window
	/// has fired.
	/// </summary>
	public static string toshidenFirstOpenKey = "toshidenFirstOpen";
	
	public static string toshidenForcingAppearKey = "toshidenForcingAppear";
	
	public static string hintListNumKey = "hintListNum";
	public static string hintObjListKey = "hintObjList";
	public static string hintSerifListKey = "hintSerifList";
	
}
