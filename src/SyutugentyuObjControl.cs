/*
 * Animates a text sprite around this object's start position. In toshiden mode it stays hidden
 * until intervalTimer reaches appearInterval, then shows the "appear" text jittered randomly every
 * frame. In fukitu mode it shows a fixed-position text chosen from the lottery values in
 * MainStatus. In any other mode it is hidden. Leaving toshiden resets intervalTimer to 0, so
 * re-entering it waits the full 3 seconds again.
 */
using UnityEngine;

public class SyutugentyuObjControl : MonoBehaviour {

	public Transform spriteObj;
	/// <summary>
	/// Sprite sizes by index: 0 weak, 1 strong, 2 come, 3 appear.
	/// </summary>
	private float[] spriteSizeX = {157,168,107,161};
	private float[] spriteSizeY = {37,45,50,50};
	
	private float randomPosXLimit = 3.0f;
	private float randomPosYLimit = 2.5f;
	private float randomTime = 0.2f;
	private float randomRangeMin = 0.001f;
	private float randomRangeMax = 0.01f;
	private float appearInterval = 3f;
	
	private UISprite sprite;
	
	private float defPosX;
	private float defPosY;
	private float randomPosX;
	private float randomPosY;
	private float timer;
	private float intervalTimer;
	
	// Use this for initialization
	void Start () {
		sprite = spriteObj.GetComponent<UISprite>();
		// Anchor for the jitter and the fixed fukitu position, so the offsets never accumulate.
		defPosX = transform.localPosition.x;
		defPosY = transform.localPosition.y;
		
		if(MainStatus.toshidenFl)
		{
			// Starting already in toshiden mode skips the wait, so the text shows on the first
			// frame.
			intervalTimer = appearInterval;
			if(!spriteObj.gameObject.activeSelf)
			{
				spriteObj.gameObject.SetActive(true);
			}
		}
		
		else
		{
			if(spriteObj.gameObject.activeSelf)
			{
				spriteObj.gameObject.SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(MainStatus.toshidenFl)
		{
			// Once the interval is reached, intervalTimer stops increasing, so the text stays
			// shown for as long as toshiden lasts.
			if(intervalTimer >= appearInterval)
			{
				if(!spriteObj.gameObject.activeSelf)
				{
					spriteObj.gameObject.SetActive(true);
				}
				
				sprite.spriteName = "tds_eff_txt_appear";
				spriteObj.localScale = new Vector3(spriteSizeX[3],spriteSizeY[3],1);
				ChangePosRandom();
			}
			
			else
			{
				intervalTimer += Time.deltaTime;
				spriteObj.gameObject.SetActive(false);
				return;
			}
		}
		
		else if(MainStatus.fukituModeFl)
		{
			if(intervalTimer > 0)
			{
				intervalTimer = 0;
			}
			
			if(!spriteObj.gameObject.activeSelf)
			{
				spriteObj.gameObject.SetActive(true);
			}
			transform.localPosition = new Vector3(defPosX,defPosY,0);
			// Lottery value plus boost, capped at the limit. For example, a table value of 25 plus
			// a boost of 10 gives 35, which selects "strong" at 168 by 45.
			int hitPoint = MainStatus.toshidenHitTable[MainStatus.toshidenLotteryCount] + MainStatus.toshidenLotteryBoost;
			
			if(hitPoint >= MainStatus.toshidenLotteryLimit)
			{
				hitPoint = MainStatus.toshidenLotteryLimit;
			}
			
 			// Thresholds: 60 and above shows "come", 30 to 59 shows "strong", and anything lower
 			// shows "weak".
 			if(hitPoint >= 60)
			{
				sprite.spriteName = "dsk_eff_txt_come";
				spriteObj.localScale = new Vector3(spriteSizeX[2],spriteSizeY[2],1);
			}
			
			else if(hitPoint >= 30 && hitPoint < 60)
			{
				sprite.spriteName = "dsk_eff_txt_strong";
				spriteObj.localScale = new Vector3(spriteSizeX[1],spriteSizeY[1],1);
			}
			
			else
			{
				sprite.spriteName = "dsk_eff_txt_weak";
				spriteObj.localScale = new Vector3(spriteSizeX[0],spriteSizeY[0],1);
			}
		}
		
		else
		{
			if(intervalTimer > 0)
			{
				intervalTimer = 0;
			}
			
			if(spriteObj.gameObject.activeSelf)
			{
				spriteObj.gameObject.SetActive(false);
			}
		}
	}
	
	private void ChangePosRandom(){
		// The first offset comes after 0.2 seconds. After that, each hold lasts 0.001 to 0.01
		// seconds. At 60 fps (a frame of about 0.0167 s), one frame resets the timer and the next
		// exceeds the hold, so the offset changes every other frame.
		if(timer >= randomTime)
		{
			randomPosX = Random.Range(-randomPosXLimit,randomPosXLimit);
			randomPosY = Random.Range(-randomPosYLimit,randomPosYLimit);
			randomTime = Random.Range(randomRangeMin,randomRangeMax);
			timer = 0;
		}
		
		else
		{
			timer += Time.deltaTime;
		}
		
		// The offset is within ±3 on x and ±2.5 on y around the anchor.
		transform.localPosition = new Vector3(defPosX + randomPosX,defPosY + randomPosY,0);
	}
}
