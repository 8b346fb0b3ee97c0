/*
 * Holds one album entry's text, image IDs and progress counters, filled through either SetData
 * overload; the two differ only in taking five or four detail lines. getGossipNum turns a capture
 * count into how many gossip lines are unlocked, walking the shared UnLockCount thresholds and
 * capping at GossipMax. Either SetData resets IsRare to false and CaptureMax to 999.
 */
using UnityEngine;

public class DataBaseAlbum
{
	#region	MENBER
	//	この図鑑の取得数(ゴシップ数)
	public	int		GossipMax;
	
	//	キャプチャーした数
	public	int		CaptureNum;
	//	キャプチャーした回数
	public	int		CaptureMax;
	
	//	この情報は新規です
	public	bool	IsNew;
	
	//	この情報はレアです
	public	bool	IsRare;
		
	//	この情報は解析されていない
	public	bool	IsLock			= true;

	////////////////////////////////////////////////////////////////
	//	図鑑に紐づく各内容は，図鑑に登録するタイミングで変更することが必要かもしれない
	////////////////////////////////////////////////////////////////
	
	//	このファイルの情報タイトル
	public 	string	TitleName	{ get; private set; }

	public	bool	IsMovie	{ get; private set;	}	//	動画再生であるか否か

	/// <summary>
	/// Five slots; the four-line overload leaves DetailText[4] as it was, null on a fresh instance.
	/// </summary>
	public	string[]  DetailText = new string[5];

	//	ImageON で読み込む画像(フルサイズ)
	public	AcTextureRegistry.eTextureKind 	ImageOnID	{ get; private set; }
	
	//	レア時に読み込む画像
	public	AcTextureRegistry.eTextureKind 	ImageRareID	{ get; private set; }
	
	public void SetData(string	aTitleName, string	aDetailText1, string	aDetailText2, string	aDetailText3, 
						string	aDetailText4, string	aDetailText5, int	aCaptureNum,
						int 	aGossipMax, bool aIsMovie, bool	aIsLock, bool aIsNew, 
	                    AcTextureRegistry.eTextureKind	aImageOnID, AcTextureRegistry.eTextureKind	aImageRareID) 
	{
		TitleName			= aTitleName;
		DetailText[0]		= aDetailText1;
		DetailText[1]		= aDetailText2;
		DetailText[2]		= aDetailText3;
		DetailText[3]		= aDetailText4;
		DetailText[4]		= aDetailText5;
		CaptureNum			= aCaptureNum;
		CaptureMax			= 999;
		GossipMax			= aGossipMax;
		IsMovie				= aIsMovie;
		IsLock				= aIsLock;
		IsNew				= aIsNew;
		ImageOnID			= aImageOnID;
		IsRare				= false;
		ImageRareID			= aImageRareID;
	}//	SetData
	
	/// <summary>
	/// Static, so one value is shared by every entry.
	/// </summary>
	public static int IsDiscoverCount = 0;
	/// <summary>
	/// Ascending thresholds shared by all entries; each one reached unlocks one more gossip line.
	/// </summary>
	public static int[] UnLockCount = {1, 3, 5, 10, 20};

	public void SetData(string aTitleName, string	aDetailText1, string	aDetailText2, 
						string	aDetailText3, string	aDetailText4, int	aCaptureNum,
						int 	aGossipMax, bool aIsMovie, bool	aIsLock,  
						bool aIsNew, AcTextureRegistry.eTextureKind	aImageOnID, AcTextureRegistry.eTextureKind	aImageRareID) 
	{
		TitleName			= aTitleName;
		DetailText[0]		= aDetailText1;
		DetailText[1]		= aDetailText2;
		DetailText[2]		= aDetailText3;
		DetailText[3]		= aDetailText4;
		CaptureNum			= aCaptureNum;
		CaptureMax			= 999;
		GossipMax			= aGossipMax;
		IsMovie				= aIsMovie;
		IsLock				= aIsLock;
		IsNew				= aIsNew;
		ImageOnID			= aImageOnID;
		IsRare				= false;
		ImageRareID			= aImageRareID;
	}//	SetData	

	#endregion
	/// <summary>
	/// Counts from the entry's own CaptureNum; the overload below takes the count from the caller
	/// instead.
	/// </summary>
	public int getGossipNum()
	{
		int	GossipNum = 0;
		for(int i = 0; i < UnLockCount.Length; ++i)
		{
			// Because thresholds ascend, the first unmet one ends the walk; CaptureNum 7 with
			// GossipMax 5 meets 1, 3 and 5 but not 10, giving 3, while GossipMax 2 would give 2.
			if(CaptureNum >= UnLockCount[i])
			{
				if(GossipMax > GossipNum)
				{
					GossipNum++;
				}
			}
			else
			{
				return GossipNum;
			}
		}
		// Reached only when every threshold is met, e.g. 25 captures give the smaller of 5 and
		// GossipMax.
		return GossipNum;
	}

	public int getGossipNum(int  aCaptureNum)
	{
		int	GossipNum = 0;
		for(int i = 0; i < UnLockCount.Length; ++i)
		{
			// A count of 0 or below fails the first threshold and returns 0.
			if(aCaptureNum >= UnLockCount[i])
			{
				if(GossipMax > GossipNum)
				{
					GossipNum++;
				}
			}
			else
			{
				return GossipNum;
			}
		}
		return GossipNum;
	}
}//	DataBaseAlbum
