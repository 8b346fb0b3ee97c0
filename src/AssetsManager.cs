/*
 * Builds resource paths and texture names for the album and surprise screens, and loads NGUI
 * atlases from Resources. A static instance holds only the cached common atlas. Every other method
 * is static and loads or builds its result on each call. Texture names join a prefix, the kind's
 * integer value padded to two digits by ZeroEmb2, and a rare or normal suffix. The surprise screen
 * reuses the album atlas.
 */
using UnityEngine;

public class AssetsManager{
	
	/// <summary>
	/// Created by the static initializer; getInstance is private, so only this class reaches it.
	/// </summary>
	private static AssetsManager _instance = new AssetsManager();
	
	private static string PATH = "Atlas/Album/";
	
	private static string prefix = string.Empty;

    private UIAtlas cmnAtlas = null;

    /// <summary>
    /// Members count up from album_dammy at 0, so album_01 to album_30 have the values 1 to 30.
    /// </summary>
    public enum eAtlasKind {
        album_dammy = 0,
        album_01,
        album_02,
        album_03,
        album_04,
        album_05,
        album_06,
        album_07,
        album_08,
        album_09,
        album_10,
        album_11,
        album_12,
        album_13,
        album_14,
        album_15,
        album_16,
        album_17,
        album_18,
        album_19,
        album_20,
        album_21,
        album_22,
        album_23,
        album_24,
        album_25,
        album_26,
        album_27,
        album_28,
        album_29,
        album_30,
    }
	
	private enum E_FILE_TYPE_TOSHIDENSETSU{
		NON = 0,
		toshidensetsu_01,	//00001 東風祈願
		toshidensetsu_02,	//00002 宮出し
		toshidensetsu_03,	//00003 手水
		toshidensetsu_04,	//00004 稲作終了
		toshidensetsu_05,	//00005 播種
		toshidensetsu_06,	//00006 祇園会
		toshidensetsu_07,	//00007 施餓鬼
		toshidensetsu_08,	//00008 夏祭り
		toshidensetsu_09,	//00009 名月	追加
		toshidensetsu_10,	//00010 御戸開き
		toshidensetsu_11,	//00011 報恩講
		toshidensetsu_12,	//00012 絵馬掛け
		toshidensetsu_13,	//00013 オッツォ講
		toshidensetsu_14,	//00014 種子浸し
		toshidensetsu_15,	//00015 嫁の家参り
		toshidensetsu_16,	//00016 柳の川師		追加
		toshidensetsu_17,	//00017 地蔵会		追加
		toshidensetsu_18,	//00018 知恵三郎
		toshidensetsu_19,	//00019 暑寒あけ
		toshidensetsu_20,	//00020 御種蒔き
		toshidensetsu_21,	//00021 御日待ち
		toshidensetsu_22,	//00022 蛍見
		toshidensetsu_23,	//00023 みそぎ
		toshidensetsu_24,	//00024 妙見
		toshidensetsu_25,	//00025 亥の子
		toshidensetsu_26,	//00026 下
		toshidensetsu_27,	//00027 庚申
		toshidensetsu_28,	//00028 福を持ち帰る
		toshidensetsu_29,	//00029 むかさり絵
		toshidensetsu_30,	//00030 みみつきせん助
		toshidensetsu_31,	//00031 唐傘おばけ
		toshidensetsu_32,	//00032 下駄の化け物
		toshidensetsu_33,	//00033 河童	追加
		toshidensetsu_34,	//00034 塵紙	追加
		toshidensetsu_35,	//00035 ヌリカベ	追加
		toshidensetsu_36,	//00036 レアな猫（ｻﾊﾞﾄﾗ）
		toshidensetsu_37,	//00037 プラス１（追加封印）
	}
	
	private static AssetsManager getInstance(){

		return _instance;

	}
	
	void Start(){
	
	}
	
	//アルバムを開く為のリソースパスを生成する
	public static UIAtlas getCmnAtlas(){

        // The atlas is loaded once and cached. A null result from Resources.Load leaves the cache
        // empty, so each later call tries the load again.
        if (_instance.cmnAtlas == null)
        {
			_instance.cmnAtlas = Resources.Load(PATH + prefix + "album_cmn", typeof(UIAtlas)) as UIAtlas;
		}
		
		return _instance.cmnAtlas;
	}

	// 頭ゼロ込みの二文字数字表記にする
	public static string ZeroEmb2(int num){

		// Only single digits are padded: 7 gives "07", 12 gives "12", and 123 stays "123".
		return num < 10 ? "0" + num : "" + num;

	}
	
	//アルバムを開く為のリソースパスを生成する
	public static UIAtlas getAlbumAtlas(eAlbumKind tdsID,bool rareFlag){
		
		// The cast goes by the underlying integer, so ToString gives the member name; e.g. 3 gives
		// "Atlas/Toshidensetsu/toshidensetsu_03". An integer with no matching member gives its
		// digits instead.
		AssetsManager.E_FILE_TYPE_TOSHIDENSETSU type = (AssetsManager.E_FILE_TYPE_TOSHIDENSETSU)tdsID;
		string url = "Atlas/Toshidensetsu/" + type.ToString();
		
		Debug.Log(" path:" + url + ".");
		UIAtlas toShoAtlas = Resources.Load( url, typeof(UIAtlas)) as UIAtlas;
		return toShoAtlas;
	}

	//アルバムを開く為のテクスチャ名を解決する
	public static string getAlbumTexName(eAlbumKind tdsID,bool rareFlag){

		string strTex = null;

		// The listed kinds map to fixed names whatever rareFlag is, and HANNEKO and TUXEDO share
		// one texture.
		switch (tdsID) {

		case eAlbumKind.HANNEKO:
			strTex = "pictorial_img_full_29_rare" ;
			break;
		case eAlbumKind.BLACK:
			strTex = "pictorial_img_full_29_black" ;
			break;
		case eAlbumKind.WHITE:
			strTex = "pictorial_img_full_29_white" ;
			break;
		case eAlbumKind.CHATORA:
			strTex = "pictorial_img_full_29_cha";
			break;
		case eAlbumKind.SABATORA:
			strTex = "pictorial_img_full_29_saba";
			break;
		case eAlbumKind.CHITORA:
			strTex = "pictorial_img_full_29_kiji";
			break;
		case eAlbumKind.MIKE:
			strTex = "pictorial_img_full_29_mike";
			break;
		case eAlbumKind.TUXEDO:
			strTex = "pictorial_img_full_29_rare";
			break;
		default:
			// Other kinds use their integer value; e.g. 5 with rareFlag false gives
			// "pictorial_img_full_05_on".
			strTex = "pictorial_img_full_" + ZeroEmb2 ((int)tdsID) + (rareFlag ? "_rare" : "_on");
			break;

		}
		return strTex;

	}
	
	//サプライズを開くリソースを生成する。アルバム用のアトラスを流用する
	public static UIAtlas getSurprizeAtlas( eAlbumKind tdsID, bool rareFlag){

		return getAlbumAtlas ( tdsID, rareFlag);
	}
	
	//サプライズを開くためのテクスチャパス名。今回は、出すだけなので簡略化してます
	public static string getSurprizeTexName( eAlbumKind tdsID, bool rareFlag){

		// E.g. 3 with rareFlag true gives "img_surprise03_b", and with false gives
		// "img_surprise03_a".
		string strTex = "img_surprise" + ZeroEmb2 ((int)tdsID) + ( rareFlag ? "_b" : "_a");

		return strTex;
	}
	
}
