/*
 * Runs one monster encounter on the map as a state machine. It picks a first, repeat or rare look,
 * sizes the monster from its stored HP, and shrinks it one step per Damage call until HP is gone.
 * On defeat it plays a death effect, blocks touches and fades the shared BGM, then spawns the
 * capture screen and records the capture in PlayerPrefs. If MainStatus.toshidenFl turns false
 * first, it plays the escape sound, restores the map music and removes itself. SetVisual must run
 * before anything uses toshidenObj, normalAnim or deathEffectObj.
 */
using UnityEngine;

public class ToshidenControl : MonoBehaviour
{
    public AudioClip toshidenBGM;

    public Transform toshidenObjFirst;
    public Transform toshidenObjDone;
    public Transform toshidenObjRare;
    private Transform toshidenObj;

    public AnimationClip normalAnimFirst;
    public AnimationClip damageAnimFirst;
    public AnimationClip normalAnimDone;
    public AnimationClip damageAnimDone;
    public AnimationClip normalAnimRare;
    public AnimationClip damageAnimRare;
    private AnimationClip normalAnim;
    private AnimationClip damageAnim;
    public AudioClip[] damageSE;
    public AudioClip todomeSE;
    public AudioClip escapeSE;

    private GameObject deathEffectObj;
    public GameObject surpriseObj;
    public GameObject toshidenGetObj;

    private GameObject touchLimitationObj;
    private BoxCollider touchLimitationCol;
    private UIButtonSound soundControl;

    private GameObject deathEffectObjBuf;

    private float interval = 2.0f;
    private int hpMax = 100;
    private int hp = 20;
    private float scaleLimit = 0.2f;
    private float damage;

    private float counter;

    /// <summary>
    /// Starts at Appear, the enum default, and only Update moves it forward; Damage acts only while
    /// it is Normal.
    /// </summary>
    private ToshidenState state;
    private enum ToshidenState{
        Appear,
        Normal,
        Death,
        DeathInterval,
        Escape,
    }

    void Start()
    {
        SetVisual();

        SoundManager.getInstance().AudioChange(toshidenBGM, true);
        // Damage swaps this component's audioClip, so each tap sounds the clip picked for that
        // hit.
        soundControl = toshidenObj.GetComponent<UIButtonSound>();
        touchLimitationObj = GameObject.Find("NoTouchAreaToshiden");
        touchLimitationCol = touchLimitationObj.transform.GetComponent<BoxCollider>();
        // The touch-blocking collider stays off during the fight and is on only while the death
        // effect and the pause before the capture screen play.
        touchLimitationCol.enabled = false;

        hp = MainStatus.toshidenHpIndividual[MainStatus.toshidenID];
        if(hp >= hpMax){
            hp = hpMax;
        }
        // HP is capped at 100 but never raised. Example: hp 20 gives scale 0.8/100*20+0.2 = 0.36
        // and damage (0.36-0.2)/20 = 0.008. The step always works out to 0.8/hpMax = 0.008, so hp
        // taps bring the scale down to scaleLimit.
        float scale = ((1 - scaleLimit) / hpMax) * hp + scaleLimit;        
        transform.localScale = new Vector3(scale, scale, 1f);
        damage = (scale - scaleLimit) / hp;

        audio.Play();
    }

    void Update()
    {
        switch(state){
            case ToshidenState.Appear:
                state = ToshidenState.Normal;
                break;
            case ToshidenState.Normal:
                // The fight goes on while toshidenFl stays true; if it turns false before hp
                // reaches 0, the monster escapes instead.
                if(MainStatus.toshidenFl){
                    if(hp <= 0){
                        toshidenObj.gameObject.SetActive(false);
                        // The death effect is spawned as a sibling at the monster's position; the
                        // Death state waits for its animation to end.
                        deathEffectObjBuf = (GameObject)Object.Instantiate(deathEffectObj);
                        deathEffectObjBuf.transform.parent = transform.parent;
                        deathEffectObjBuf.transform.localPosition = transform.localPosition;
                        deathEffectObjBuf.transform.localScale = new Vector3(4f, 4f, 4f);
    
                        MainStatus.InitHint();
                        if(MainStatus.fukituModeFl){
                            MainStatus.InitHintFukitu(); 
                        }
                        // Set here, but cleared only by the capture screen or the unlock text that
                        // follows it.
                        MainStatus.productionActive = true;
                        touchLimitationCol.enabled = true;
                        state = ToshidenState.Death;
                    }
                    // Replays the idle animation whenever nothing is playing, so the monster
                    // returns to idle after each damage animation.
                    if(!toshidenObj.animation.isPlaying){
                        toshidenObj.animation.Play(normalAnim.name);
                    }
                }else{
                    // The escape sound uses this object's AudioSource, so the Escape state waits
                    // for it to stop before destroying the object.
                    audio.clip = escapeSE;
                    audio.Play();
                    toshidenObj.gameObject.SetActive(false);

                    AudioClip audioClip = null;
                    if(MainStatus.fukituModeFl){
                        audioClip = (AudioClip)Resources.Load("Sound/BGM/yam_05_bgm_FUKITSU_MODE");
                    }else{
                        audioClip = (AudioClip)Resources.Load("Sound/BGM/yam_01_bgm_CHIZU-TANSAKU");
                    }
                    SoundManager.getInstance().AudioChange(audioClip, true);

                    MainStatus.InitHint();
                    if(MainStatus.fukituModeFl){
                        MainStatus.InitHintFukitu(); 
                    }
                    state = ToshidenState.Escape;
                }
                break;
            case ToshidenState.Death:
                if(!deathEffectObjBuf.animation.isPlaying){
                    Destroy(deathEffectObjBuf);
                    state = ToshidenState.DeathInterval;
                }
                break;
            case ToshidenState.DeathInterval:
                // Waits 2 s after the death effect; counter is only advanced here and so starts
                // from 0.
                if(counter >= interval){
                    GameObject surprise = (GameObject)Object.Instantiate(surpriseObj);
                    surprise.transform.parent = transform.parent;
                    surprise.transform.localPosition = new Vector3(0f, 0f, 0f);
                    surprise.transform.localScale = new Vector3(1f, 1f, 1f);
                    GameObject toshidenGet = (GameObject)Object.Instantiate(toshidenGetObj);
                    GameObject objMain = GameObject.Find("ToshidenGetObjMain");
                    toshidenGet.transform.parent = objMain.transform;
                    toshidenGet.transform.localPosition = new Vector3(0f, 0f, 0f);
                    toshidenGet.transform.localScale = new Vector3(1f, 1f, 1f);

                    GameObject cameraObj = GameObject.Find("NoiseCamera");
                    NoiseEffect cameraScr = cameraObj.GetComponent<NoiseEffect>();
                    cameraScr.enabled = false;

                    touchLimitationCol.enabled = false;

                    // The count is saved before the capture screen reaches its End state, so its
                    // comparison includes this capture.
                    GetCountUP();

                    Destroy(this.gameObject);
                }else{
                    counter += Time.deltaTime;
                }
                // Lowers the shared BGM volume by deltaTime each frame, so from 1 it reaches 0 in
                // about one second, inside the 2 s pause; the capture screen raises it again.
                if(SoundManager.getInstance().linkAudioSourse.volume <= 0){
                    SoundManager.getInstance().linkAudioSourse.volume = 0;
                }else{
                    SoundManager.getInstance().linkAudioSourse.volume -= Time.deltaTime;
                }    
                break;
            case ToshidenState.Escape:
                if(!audio.isPlaying){
                    Destroy(this.gameObject);
                }
                break;
        }
    }

    //妖怪見た目処理
    private void SetVisual(){
        // PlayerPrefs.GetInt returns 0 for a key never saved, so a monster never captured takes
        // the First look; the rare flag overrides the count.
        int getCount = PlayerPrefs.GetInt(SaveData.toshidenGetCountKey + MainStatus.toshidenID);
        if(MainStatus.toshidenRareFl){
            toshidenObj = toshidenObjRare;
            normalAnim = normalAnimRare;
            damageAnim = damageAnimRare;
            deathEffectObj = (GameObject)Resources.Load("Prefab/tds_eff_rare_last");
        }else if(getCount == 0){
            toshidenObj = toshidenObjFirst;
            normalAnim = normalAnimFirst;
            damageAnim = damageAnimFirst;
            deathEffectObj = (GameObject)Resources.Load("Prefab/tds_eff_first_last");
        }else{
            toshidenObj = toshidenObjDone;
            normalAnim = normalAnimDone;
            damageAnim = damageAnimDone;
            deathEffectObj = (GameObject)Resources.Load("Prefab/tds_eff_done_last"); 
        }
        toshidenObj.gameObject.SetActive(true);
    }

    //捕獲数＆妖怪達成率増加
    private void GetCountUP(){
        // Uses the same per-monster key that SetVisual reads, so the next encounter with this
        // monster shows the repeat look.
        int getCount = PlayerPrefs.GetInt(SaveData.toshidenGetCountKey + MainStatus.toshidenID);
        getCount++;
        PlayerPrefs.SetInt(SaveData.toshidenGetCountKey + MainStatus.toshidenID, getCount);
        if(MainStatus.toshidenRareFl){
            PlayerPrefs.SetInt(SaveData.toshidenGetRareKey + MainStatus.toshidenID, 1);
        }
    }

    //ハズレ時の終了フラグ
    private void SetBanCount(){
        // Counts every entry down by one per call, holding entries at or below zero at 0.
        for(int i = 0; i < MainStatus.toshidenBanCountIndividual.Length; i++){
            if(MainStatus.toshidenBanCountIndividual[i] <= 0){
                MainStatus.toshidenBanCountIndividual[i] = 0;
            }else{
                MainStatus.toshidenBanCountIndividual[i]--;
            }
        }
    }

    public void Damage(){
        // Taps are ignored once hp is 0 or outside Normal, so they change nothing during the death
        // sequence or escape.
        if(hp <= 0 || state != ToshidenState.Normal){
            return;
        }
        // hp 1 means this tap is the last one, so the finishing sound replaces a random hit sound.
        if(hp == 1){
            soundControl.audioClip = todomeSE;
        }else{
            // Range with int arguments excludes the maximum, so n stays a valid index into
            // damageSE.
            int n = UnityEngine.Random.Range(0, damageSE.Length);
            soundControl.audioClip = damageSE[n];
        }

        toshidenObj.animation.Play(damageAnim.name);
        // If the scale is already at or below the limit, it is pinned there and hp drops to 0 at
        // once. Otherwise one damage step and one hp come off. All three axes are set, unlike the
        // z of 1 from Start.
        if(transform.localScale.x <= scaleLimit){
            transform.localScale = new Vector3(scaleLimit, scaleLimit, scaleLimit);
            hp = 0;
        }else{
            float scale = transform.localScale.x - damage;
            transform.localScale = new Vector3(scale, scale, scale);
            hp--;
        }
    }
}
