/*
 * Keeps game-wide mutable state and lookup tables in static fields that the whole program shares.
 * The static constructor fills the per-map names, texture names, branch entrance rectangles,
 * default spawn rows and hint object data once, before the class is first used. InitHanNekoPosList
 * builds a copy of the position rows and hidden flags for each open map and branch, which
 * AllSetHanNekoAppearFl then toggles. InitToshidenGroup expands the group table into {number,
 * hidden flag} pairs. DrawHint fills the two parallel hint lists; InitHint also saves them to
 * PlayerPrefs, and LoadHint reads them back or draws a new set when none is saved.
 */
using UnityEngine;
using System.Collections.Generic;

//ゲーム全体で共有する状態とテーブル
public static class MainStatus {

	////////////////////////////////////////////////////////////////
	////	状態
	////////////////////////////////////////////////////////////////
	public static int mapID = 1;							//現在のマップ(1~30)
	public static int mapBranchID = 0;						//現在の枝(0~2)
	public static string nowGameSceneName = "Title";		//戻り先のシーン名

	public static bool toshidenFl = false;					//俊伝出現中
	public static bool fukituModeFl = false;				//ふきつモード中
	public static bool productionActive = false;			//演出中(入力不可)
	public static bool tapActive = true;					//タップ可能
	public static bool toshidenRareFl = false;				//レア俊伝
	public static bool toshidenDebugFl = false;				//デバッグ出現
	public static bool toshidenForcingAppearFl = true;		//日時指定の強制出現
	public static bool debugGUI = false;					//デバッグ表示

	public static float fukituGauge = 0f;					//ふきつゲージ
	public static float fukituGaugeMax = 100f;				//ゲージ最大値
	public static float fukituModeTime = 20f;				//ふきつモードの秒数
	/// <summary>
	/// With these defaults, ten fukituGaugeUp steps fill the gauge: 10 × 10 = 100 = fukituGaugeMax.
	/// </summary>
	public static float fukituGaugeUp = 10f;				//ネコ一匹のゲージ増加量

	public static float toshidenTimer = 0f;					//俊伝の残り時間
	public static int countDownTime = 3;					//カウントダウン音の残り
	public static int countDownStartTime = 3;				//カウントダウン開始秒
	public static int toshidenID = 0;						//俊伝ID(0~29)
	public static int toshidenGroupID = 0;					//俊伝グループ(0~6)
	public static int toshidenLotteryCount = 0;				//連続落選数
	public static int toshidenLotteryBoost = 0;				//抽選ブースト
	public static int hanNekoUnlock = 0;					//解放レベル(0~6)
	public static int forcingUnlock = 0;					//強制解放(0:なし)

	////////////////////////////////////////////////////////////////
	////	マップ
	////////////////////////////////////////////////////////////////
	public static bool[] mapOpenFl = new bool[30];			//解放マップ(1~24)
	public static string[,] mapName = new string[30, 3];
	public static string[] mapBgvTextureNameA = new string[30];
	public static string[] mapBgvTextureNameB = new string[30];
	public static string[] mapBgvTextureNameC = new string[30];
	/// <summary>
	/// Indexed as [map 0~29, 0 for branch B or 1 for C, field]. The constructor sets only x, width
	/// and height, so y stays 0, and closed maps and missing branches stay all zeros.
	/// </summary>
	public static float[,,] mapBranchAreaPos = new float[30, 2, 4];	//枝B,Cへの入口(x,y,幅,高さ)

	////////////////////////////////////////////////////////////////
	////	ハンネコ
	////////////////////////////////////////////////////////////////
	public static List<List<float[]>>[] hanNekoPosList = new List<List<float[]>>[30];
	/// <summary>
	/// Both arrays stay null per map until InitHanNekoPosList runs; after that, [m][b] gives a
	/// branch's rows and a parallel list with one flag per row.
	/// </summary>
	public static List<List<bool>>[] hanNekoAppearFl = new List<List<bool>>[30];
	//枝ごとの配置 (ポーズパターン, x, y, 拡縮, ネコID)
	static float[][] hanNekoPosTable = {
		new float[] { 0, -150f, -200f, 1f, 0 },
		new float[] { 1, 0f, -250f, 1f, 0 },
		new float[] { 2, 150f, -200f, 1f, 0 },
	};
	//解放レベルごと
	public static float[] hanNekoAppearCycleNormal = { 60f, 55f, 50f, 45f, 40f, 35f, 30f };
	public static float[] hanNekoAppearCycleFukitu = { 10f, 10f, 9f, 9f, 8f, 8f, 7f };
	public static int[] hanNekoCountMaxNormal = { 15, 16, 17, 18, 19, 20, 21 };
	public static int[] hanNekoCountMaxFukitu = { 25, 26, 27, 28, 29, 30, 31 };
	public static int[] hanNekoSameAreaMaxNormal = { 2, 2, 2, 2, 2, 2, 2 };
	public static int[] hanNekoSameAreaMaxFukitu = { 3, 3, 3, 3, 3, 3, 3 };
	public static int[] hanNekoUnlockCondition = { 5, 10, 15, 20, 25, 30 };

	////////////////////////////////////////////////////////////////
	////	俊伝
	////////////////////////////////////////////////////////////////
	public static float[,] toshidenPosList = new float[30, 4];	//(マップ, 枝, x, y) マップ0は出現しない
	public static List<int[]>[] toshidenGroup = new List<int[]>[7];
	//グループごとの俊伝番号(1~30)、隠しは解放レベルごとに ToshidenOpenTV が開放する
	static int[][] toshidenGroupTable = {
		new int[] { 1, 2, 3 },
		new int[] { 4, 5, 7 },
		new int[] { 6, 8, 9, 10 },
		new int[] { 11, 12, 13, 14, 15 },
		new int[] { 16, 17, 18, 19, 20, 21 },
		new int[] { 22, 23, 24, 25, 26, 27 },
		new int[] { 28, 29, 30 },
	};
	/// <summary>
	/// Numbers in this list get flag 1 in the pairs InitToshidenGroup builds; they are the same
	/// numbers as the openToshiden arrays below.
	/// </summary>
	static int[] toshidenHidden = { 4, 6, 8, 11, 13, 15, 17, 19, 21, 23, 25, 27, 30 };
	public static bool[] toshidenUnlockIndividual = new bool[30];
	public static int[] toshidenBanCountIndividual = new int[30];
	/// <summary>
	/// If the array is indexed by unlock count / 3, as its comment says, then 7 unlocked gives 7 /
	/// 3 = 2, which gives a ban count of 1.
	/// </summary>
	public static int[] toshidenBanCount = { 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5 };	//解放数/3ごと
	public static int[] toshidenHpIndividual = {
		10, 10, 10, 20, 12, 20, 12, 20, 14, 14,
		20, 16, 20, 16, 20, 18, 20, 18, 20, 18,
		20, 20, 20, 20, 20, 20, 20, 25, 25, 30,
	};
	public static float[] toshidenTimeLimit = { 20f, 20f, 25f, 25f, 30f, 30f, 30f };
	/// <summary>
	/// For example, three straight misses give index 3, which is a 30% chance. The table has seven
	/// entries, so the caller must keep the index within 0~6.
	/// </summary>
	public static int[] toshidenHitTable = { 5, 10, 20, 30, 45, 60, 80 };	//落選数ごとの当選率(%)
	public static int toshidenLotteryLimit = 90;
	public static float[] toshidenLotteryCycleNormal = { 30f, 30f, 25f, 25f, 20f, 20f, 20f };
	public static float[] toshidenLotteryCycleFukitu = { 10f, 10f, 10f, 8f, 8f, 8f, 8f };
	//強制出現 (年, 月, 日, 時, 分, 秒, 俊伝ID, グループ)
	public static int[] forcingAppearToshiden4 = { 2014, 8, 4, 21, 0, 0, 3, 1 };
	/// <summary>
	/// Field 6 is the zero-based toshidenID and field 7 is the group. forcingAppearToshiden4 holds
	/// ID 3 in group 1, and number 4 is in toshidenGroupTable[1]; in the same way, number 6 gives
	/// ID 5 in group 2.
	/// </summary>
	public static int[] forcingAppearToshiden6 = { 2014, 8, 11, 21, 0, 0, 5, 2 };
	public static int[] forcingAppearToshiden8 = { 2014, 8, 18, 21, 0, 0, 7, 2 };
	public static int[] forcingAppearToshiden11 = { 2014, 8, 25, 21, 0, 0, 10, 3 };
	public static int[] forcingAppearToshiden13 = { 2014, 9, 1, 21, 0, 0, 12, 3 };
	public static int[] forcingAppearToshiden15 = { 2014, 9, 8, 21, 0, 0, 14, 3 };
	//テレビ放送による開放日時 (年, 月, 日, 時, 分, 秒)
	public static int[] openToshiden4 = { 2014, 8, 4, 21, 0, 0 };
	public static int[] openToshiden6 = { 2014, 8, 11, 21, 0, 0 };
	public static int[] openToshiden8 = { 2014, 8, 18, 21, 0, 0 };
	public static int[] openToshiden11 = { 2014, 8, 25, 21, 0, 0 };
	public static int[] openToshiden13 = { 2014, 9, 1, 21, 0, 0 };
	public static int[] openToshiden15 = { 2014, 9, 8, 21, 0, 0 };
	public static int[] openToshiden17 = { 2014, 9, 15, 21, 0, 0 };
	public static int[] openToshiden19 = { 2014, 9, 22, 21, 0, 0 };
	public static int[] openToshiden21 = { 2014, 9, 29, 21, 0, 0 };
	public static int[] openToshiden23 = { 2014, 10, 6, 21, 0, 0 };
	public static int[] openToshiden25 = { 2014, 10, 13, 21, 0, 0 };
	public static int[] openToshiden27 = { 2014, 10, 20, 21, 0, 0 };
	public static int[] openToshiden30 = { 2014, 10, 27, 21, 0, 0 };

	////////////////////////////////////////////////////////////////
	////	ヒント
	////////////////////////////////////////////////////////////////
	const int HINT_OBJ_MAX = 30;
	const int HINT_SET_NUM = 5;								//一度に出すヒント数
	public static int[,] hintObjPosList = new int[HINT_OBJ_MAX, 2];	//(マップ, 枝)
	public static string[] hintObjName = new string[HINT_OBJ_MAX];
	public static float[,] hintObjSpriteSize = new float[HINT_OBJ_MAX, 2];
	public static float[,] hintObjTouchArea = new float[HINT_OBJ_MAX, 4];
	/// <summary>
	/// hintSerif has nine lines, so normal draws use indices 0~5 and fukitu draws use 6~8.
	/// </summary>
	const int HINT_SERIF_NORMAL = 6;						//先頭から通常セリフ、残りはふきつモード
	public static string[] hintSerif = {
		"このあたりで猫を見たらしい",
		"夜になると足音がするらしい",
		"古い井戸に何かいるらしい",
		"路地裏で声がしたらしい",
		"空き家の窓に影が映ったらしい",
		"橋の下で光が揺れたらしい",
		"何かがこちらを見ている",
		"気配がどんどん近づいてくる",
		"もうすぐ現れる",
	};
	/// <summary>
	/// The two lists are parallel: hintSerifIDList[i] is the line for object hitObjList[i].
	/// DrawHint and LoadHint always fill both together.
	/// </summary>
	public static List<int> hitObjList = new List<int>();			//出ているヒントオブジェクト
	public static List<int> hintSerifIDList = new List<int>();		//それぞれのセリフ

	static MainStatus()
	{
		for(int m = 0; m < 30; m++)
		{
			// The number is two-digit and one-based: m = 0 gives "01" and m = 29 gives "30".
			string num = (m + 1).ToString("00");
			mapOpenFl[m] = m < 24;
			mapName[m, 0] = "エリア" + num;
			mapName[m, 1] = "エリア" + num + "-B";
			mapName[m, 2] = "エリア" + num + "-C";
			mapBgvTextureNameA[m] = "search_bgv_map_" + num;
			mapBgvTextureNameB[m] = "search_bgv_map_in_" + num + "a";
			mapBgvTextureNameC[m] = "search_bgv_map_in_" + num + "b";
			for(int b = 1; b <= 2; b++)
			{
				if(!mapOpenFl[m] || !HasBranch(m, b)) continue;
				mapBranchAreaPos[m, b - 1, 0] = b == 1 ? -200f : 200f;
				mapBranchAreaPos[m, b - 1, 2] = 120f;
				mapBranchAreaPos[m, b - 1, 3] = 120f;
			}
		}
		for(int i = 0; i < 30; i++)
		{
			// Only columns 0 and 3 are set. Index i gets map i % 24 + 1, so 0~23 map to 1~24 and
			// 24~29 wrap to 1~6, which never lands on a closed map.
			toshidenPosList[i, 0] = i % 24 + 1;
			toshidenPosList[i, 3] = 50f;
		}
		for(int k = 0; k < HINT_OBJ_MAX; k++)
		{
			// Objects 0~23 go one per map, 1~24, on branch 0. Objects 24~29 go on branch 1 to the
			// odd maps 1, 3, …, 11 (k = 29 gives 2 × 5 + 1 = 11), and HasBranch gives each of
			// those maps a B branch.
			hintObjPosList[k, 0] = k < 24 ? k + 1 : 2 * (k - 24) + 1;
			hintObjPosList[k, 1] = k < 24 ? 0 : 1;
			hintObjName[k] = "hint_obj_" + (k + 1).ToString("00");
			hintObjSpriteSize[k, 0] = hintObjSpriteSize[k, 1] = 100f;
			// x starts at -100, steps by 10 and restarts every 20 objects: k = 19 gives 90 and k =
			// 20 gives -100.
			hintObjTouchArea[k, 0] = -100f + 10f * (k % 20);
			hintObjTouchArea[k, 2] = hintObjTouchArea[k, 3] = 100f;
		}
	}

	//枝Bは奇数マップ、枝Cは3の倍数マップにある (m は0始まり)
	static bool HasBranch(int m, int branch)
	{
		// For example, m = 2 (map 3) has both B and C, m = 5 (map 6) has only C, and m = 1 (map 2)
		// has neither.
		return branch == 0 || (branch == 1 && m % 2 == 0) || (branch == 2 && (m + 1) % 3 == 0);
	}

	//ハンネコ配置リストを作る(全て非表示)
	public static void InitHanNekoPosList()
	{
		for(int m = 0; m < 30; m++)
		{
			// Every map gets fresh lists, so a closed map has empty lists rather than null, and a
			// second call discards the earlier flags. An open map always gets three branch lists,
			// left empty where the branch is missing, so index b stays equal to the branch number.
			hanNekoPosList[m] = new List<List<float[]>>();
			hanNekoAppearFl[m] = new List<List<bool>>();
			//解放していないマップ
			if(!mapOpenFl[m]) continue;
			for(int b = 0; b < 3; b++)
			{
				List<float[]> rows = new List<float[]>();
				List<bool> flags = new List<bool>();
				if(HasBranch(m, b))
				{
					foreach(float[] row in hanNekoPosTable)
					{
						// Each row is cloned, so an edit to one branch's row leaves the shared
						// table and the other branches unchanged.
						rows.Add((float[])row.Clone());
						flags.Add(false);
					}
				}
				hanNekoPosList[m].Add(rows);
				hanNekoAppearFl[m].Add(flags);
			}
		}
	}

	public static void AllSetHanNekoAppearFl(bool flag)
	{
		foreach(List<List<bool>> map in hanNekoAppearFl)
		{
			if(map == null) continue;
			foreach(List<bool> branch in map)
			{
				for(int i = 0; i < branch.Count; i++)	branch[i] = flag;
			}
		}
	}

	//俊伝グループを作る {俊伝番号, 隠しフラグ}
	public static void InitToshidenGroup()
	{
		for(int g = 0; g < toshidenGroupTable.Length; g++)
		{
			toshidenGroup[g] = new List<int[]>();
			foreach(int n in toshidenGroupTable[g])
			{
				// For example, group 1 becomes {4,1}, {5,0}, {7,0}, because only 4 is in
				// toshidenHidden.
				toshidenGroup[g].Add(new int[] { n, System.Array.IndexOf(toshidenHidden, n) >= 0 ? 1 : 0 });
			}
		}
	}

	//通常ヒントを抽選して保存する
	public static void InitHint()
	{
		DrawHint(0, HINT_SERIF_NORMAL);
		// The count is saved as well, because LoadHint reads it to know how many indexed keys
		// follow.
		PlayerPrefs.SetInt(SaveData.hintListNumKey, hitObjList.Count);
		for(int i = 0; i < hitObjList.Count; i++)
		{
			PlayerPrefs.SetInt(SaveData.hintObjListKey + i, hitObjList[i]);
			PlayerPrefs.SetInt(SaveData.hintSerifListKey + i, hintSerifIDList[i]);
		}
	}

	//ふきつモードのヒントを抽選する(保存しない)
	public static void InitHintFukitu()
	{
		DrawHint(HINT_SERIF_NORMAL, hintSerif.Length);
	}

	//保存したヒントを読み込む
	public static void LoadHint()
	{
		int hintListNum = PlayerPrefs.GetInt(SaveData.hintListNumKey);
		// GetInt gives 0 for a missing key, so on a first run, or when the saved count is 0, a new
		// set is drawn and saved instead of loaded.
		if(hintListNum == 0)
		{
			InitHint();
			return;
		}
		hitObjList.Clear();
		hintSerifIDList.Clear();
		for(int i = 0; i < hintListNum; i++)
		{
			hitObjList.Add(PlayerPrefs.GetInt(SaveData.hintObjListKey + i));
			hintSerifIDList.Add(PlayerPrefs.GetInt(SaveData.hintSerifListKey + i));
		}
	}

	//重ならないようにヒントオブジェクトを選び、セリフを [serifMin, serifMax) から選ぶ
	static void DrawHint(int serifMin, int serifMax)
	{
		hitObjList.Clear();
		hintSerifIDList.Clear();
		// Random.Range with ints excludes the maximum, so objects fall in 0~29. A repeated object
		// is drawn again, so the loop ends only because HINT_SET_NUM (5) is no more than
		// HINT_OBJ_MAX (30). Lines may repeat between objects.
		while(hitObjList.Count < HINT_SET_NUM)
		{
			int obj = Random.Range(0, HINT_OBJ_MAX);
			if(hitObjList.Contains(obj)) continue;
			hitObjList.Add(obj);
			hintSerifIDList.Add(Random.Range(serifMin, serifMax));
		}
	}
}
