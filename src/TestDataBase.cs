/*
 * Builds one shared instance eagerly in a static field. Album slots 1~30 are filled from titleName
 * with generated rumour texts, a movie flag and two texture kinds named from the two-digit number,
 * and every event slot gets a placeholder record.
 */
using UnityEngine;

//図鑑とイベントのデータ
public class TestDataBase
{
	static TestDataBase _instance = new TestDataBase();

	public DataBaseAlbum[] AlbumData = new DataBaseAlbum[31];		//1~30 が俊伝 (俊伝ID+1)
	public DataBaseEventGossic[] eventData = new DataBaseEventGossic[DataBaseEventLegend.MaxNum];
	public DataBaseEventLegend[] eventLegendData = new DataBaseEventLegend[DataBaseEventLegend.MaxNum];

	//俊伝の名前 (ToshidenGetObjControl と同じ)
	string[] titleName = {
		"死气球", "缝隙魔", "柜橱里的人", "符文女", "镜子", "肉块", "捉迷藏", "笑镇一族", "湿子", "焦黑人偶",
		"复印机少女", "倒转", "惨拜的灵魂们", "死相", "异阶引导人", "狗内的中年男子", "伞神", "吃泥的老头", "废病院的灵", "沙小孩",
		"厕所的男人", "臭集女", "被诅咒的神宫", "变色邮箱", "蠢动太一", "牵手姬", "巨大化少年", "恶鬼地藏", "半猫", "智也君",
	};

	public static TestDataBase getInstance()
	{
		return _instance;
	}

	TestDataBase()
	{
		// Slot 0 also gets an empty record, so no album entry is null even though only 1~30 are
		// filled.
		for(int i = 0; i < AlbumData.Length; i++)	AlbumData[i] = new DataBaseAlbum();
		for(int n = 1; n <= 30; n++)
		{
			string name = titleName[n - 1];
			// n = 4 gives "04", so the two kinds come from pictorial_img_full_04_on and
			// pictorial_img_full_04_rare.
			string num = n.ToString("00");
			//動画があるのは 4, 6, 8, 11, 13, 15
			bool isMovie = n == 4 || n == 6 || n == 8 || n == 11 || n == 13 || n == 15;
			AlbumData[n].SetData(name, name + "のうわさ1", name + "のうわさ2", name + "のうわさ3", name + "のうわさ4", name + "のうわさ5",
				0, 5, isMovie, true, false,
				Enum<AcTextureRegistry.eTextureKind>.Parse("pictorial_img_full_" + num + "_on"),
				Enum<AcTextureRegistry.eTextureKind>.Parse("pictorial_img_full_" + num + "_rare"));
		}
		for(int i = 0; i < eventData.Length; i++)
		{
			eventData[i] = new DataBaseEventGossic();
			eventData[i].SetData("うわさ" + i, i, i, new Vector2(0f, 0f));
			eventLegendData[i] = new DataBaseEventLegend();
		}
	}
}
