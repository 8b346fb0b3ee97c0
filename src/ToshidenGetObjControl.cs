/*
 * Capture screen for a defeated monster: it shows the monster's sprite and name, then over four
 * seconds brings the map or mode BGM back to full volume before Close is accepted. On close it
 * compares the saved capture count with the monster group's unlock threshold. The first time the
 * threshold is reached, it spawns the unlock text with a pattern chosen from that threshold.
 * Otherwise it clears MainStatus.productionActive itself.
 */
using UnityEngine;

public class ToshidenGetObjControl : MonoBehaviour
{
    public AudioClip normalBGM;
    public AudioClip fukituBGM;

    private enum GetObjState{
        Start,
        Normal,
        End
    }
    
    public Transform spriteObj;
    public Transform textObj;
    
    /// <summary>
    /// Indexed directly by MainStatus.toshidenID, so the ID must stay within these 30 entries.
    /// </summary>
    private string[] toshidenName = new string[]{
        "死气球",
        "缝隙魔",
        "柜橱里的人\0\0\0",
        "符文女",
        "镜子",
        "肉块",
        "捉迷藏\0\0\0",
        "笑镇一族\0\0",
        "湿子\0",
        "焦黑人偶\0",
        "复印机少女\0",
        "倒转",
        "惨拜的灵魂们",
        "死相",
        "异阶引导人\0\0",
        "狗内的中年男子",
        "伞神\0",
        "吃泥的老头\0",
        "废病院的灵",
        "沙小孩\0",
        "厕所的男人\0\0",
        "臭集女",
        "被诅咒的神宫",
        "变色邮箱\0",
        "蠢动太一",
        "牵手姬\0",
        "巨大化少年\0\0",
        "恶鬼地藏\0",
        "半猫\0\0\0\0\0\0\0",
        "智也君\0\0\0",};
    
    private GetObjState state;
    private float interval = 4.0f;
    private float counter;

    void Start()
    {
        SetSprite();
        SetText();
    }

    void Update()
    {
        switch(state){
            case GetObjState.Start:
                // Timeline: the first 0.2 s only counts. The volume then rises by deltaTime per
                // frame up to 1 until counter reaches 4 s. At that point the volume is forced to 1
                // and Close starts being accepted.
                if(counter >= interval){
                    SoundManager.getInstance().linkAudioSourse.volume = 1;

                    state = GetObjState.Normal;
                }else if(counter >= 0.2f){
                    if(SoundManager.getInstance().linkAudioSourse.volume >= 1){
                        SoundManager.getInstance().linkAudioSourse.volume = 1;
                    }else{
                        SoundManager.getInstance().linkAudioSourse.volume += Time.deltaTime;
                    }
                    if(MainStatus.fukituModeFl){
                        // The clip check means AudioChange runs only when the playing clip differs
                        // from the current mode's BGM, not every frame.
                        if(SoundManager.getInstance().linkAudioSourse.clip != fukituBGM){
                            SoundManager.getInstance().AudioChange(fukituBGM, true);
                        }
                    }else{
                        if(SoundManager.getInstance().linkAudioSourse.clip != normalBGM){
                            SoundManager.getInstance().AudioChange(normalBGM, true);
                        }
                    }
                    counter += Time.deltaTime;

                }else{
                    counter += Time.deltaTime;
                }
                break;
            case GetObjState.Normal:
                //処理なし
                break;
            case GetObjState.End:
                int getCount = PlayerPrefs.GetInt(SaveData.toshidenGetCountKey + MainStatus.toshidenID);
                int openCount = GetUwasaOpenCount();
                int uwasaFl = PlayerPrefs.GetInt(SaveData.toshidenUwasaOpenFullKey + MainStatus.toshidenID);
                // uwasaFl marks the announcement as shown, so it appears once per monster; after
                // that, every close takes the else branch.
                if((getCount >= openCount) && (uwasaFl == 0)){
                    GameObject effectObj = (GameObject)Resources.Load("Prefab/ToshidenOpenRareTextObj");
                    GameObject effect = (GameObject)Object.Instantiate(effectObj);
                    GameObject objMain = GameObject.Find("HintTextObjMain");
                    effect.transform.parent = objMain.transform;
                    effect.transform.localPosition = new Vector3(0f, 0f, 0f);
                    effect.transform.localScale = new Vector3(1f, 1f, 1f);
                    ToshidenOpenRareTextObjControl effectScr = effect.GetComponent<ToshidenOpenRareTextObjControl>();
                    // Threshold 10 selects the first label pattern and 20 the second;
                    // GetUwasaOpenCount returns no other value.
                    if(openCount == 10){
                        effectScr.textPattern = 0;
                    }else if(openCount == 20){
                        effectScr.textPattern = 1;
                    }
                    PlayerPrefs.SetInt(SaveData.toshidenUwasaOpenFullKey + MainStatus.toshidenID, 1);
                
                }else{
                    // In the unlock branch, productionActive stays set until the unlock text
                    // object closes.
                    MainStatus.productionActive = false;
                }
                Destroy(this.gameObject);
                break;
        }
    }

    public void Close(){
        // Taps during the fade-in are ignored; End runs on the next Update and destroys the screen
        // in that frame.
        if(state != GetObjState.Normal){
            return;
        }
        state = GetObjState.End;
    }

    //妖怪スプライトセット
    private void SetSprite(){
        UISprite sprite = spriteObj.GetComponent<UISprite>();
        string spriteName = string.Empty;
        
        string atlasName = "Atlas/Toshidensetsu/";
        // IDs 0 to 8 get a leading zero. For example, ID 3 gives atlas toshidensetsu_04 and sprite
        // pictorial_img_full_04_on, or _rare for a rare capture. ID 9 and above give 10 and up.
        if(MainStatus.toshidenID <= 8){
            atlasName += "toshidensetsu_0" + (MainStatus.toshidenID + 1);
            spriteName = "pictorial_img_full_0" + (MainStatus.toshidenID + 1) + "_";
        }else{
            atlasName += "toshidensetsu_" + (MainStatus.toshidenID + 1);
            spriteName = "pictorial_img_full_" + (MainStatus.toshidenID + 1) + "_";
        }

        if(MainStatus.toshidenRareFl){
            spriteName += "rare";
        }else{
            spriteName += "on";
        }
        sprite.atlas = AtlasManager.GetAtlas(atlasName);
        Debug.Log("Toshiden Sprite Name: " + spriteName);
        sprite.spriteName = spriteName;
    }
    
    //妖怪テキストセット
    private void SetText(){
        UILabel label = textObj.GetComponent<UILabel>();
        // NGUI colour tags show the name in red and the text after it in white.
        label.text = "[ff0000]" + toshidenName[MainStatus.toshidenID] + "发现[ffffff]！\0\0\0";
    }
    
    //妖怪グループ情報引用：裏ノーマル開放数＆裏レア開放数読み込み
    private int GetUwasaOpenCount(){
        int groupIndex = 0;
        // Each group entry holds a one-based monster number at [0] and a flag at [1]. The loop
        // keeps the last matching index, and with no match it falls back to entry 0.
        for(int i = 0; i < MainStatus.toshidenGroup[MainStatus.toshidenGroupID].Count; i++){
            if(MainStatus.toshidenID == MainStatus.toshidenGroup[MainStatus.toshidenGroupID][i][0] - 1){
                groupIndex = i;
            }
        }
        
        int openCount = 10;
        // Example: an entry {5, 1} matches ID 4 and gives a threshold of 20, while a flag of 0
        // keeps it at 10.
        if(MainStatus.toshidenGroup[MainStatus.toshidenGroupID][groupIndex][1] == 1){
            openCount = 20;
        }
        
        return openCount;
    }
}
