/*
 * Makes the listed sprites flicker: each frame has a random chance to set all of them to one
 * random alpha and to schedule a reset to 0.7.
 */
using UnityEngine;

public class RandomSetAlpha : MonoBehaviour {
	
	private float randflag;
	private float AlphaNum;
	private float backTime;
	private int GOListNum;
	private bool bflag = true;
	
	public GameObject[] GameObjectList = new GameObject[1];

	// Use this for initialization
	void Start () {
		GOListNum = GameObjectList.Length;
	}
	
	// Update is called once per frame
	void Update () {
		SetRandomAlpha();
	}

	void SetRandomAlpha() {
		randflag = RandomFlag();
		AlphaNum = Random.Range(0.1f,1.0f);
		backTime = Random.Range(0.1f,0.5f);
		
		// A Random.value between 0.2 and 0.8 fires on about 60 percent of frames. Each firing
		// queues its own reset 0.1 to 0.5 seconds later, so resets overlap.
		if(0.2f<randflag && randflag<0.8f && bflag) {
			for(int i=0;0<=i && i<GOListNum;i++){
				if(GameObjectList[i] != null) {
					UISprite UISpriteBody = GameObjectList[i].GetComponent<UISprite>();
					UISpriteBody.alpha = AlphaNum;
				}
			}
			Invoke("SetAlphaOrigin", backTime);
		}
	}
	
	float RandomFlag() {
		return Random.value;
	}
	
	void SetAlphaOrigin() {
		for(int i=0;0<=i && i<GOListNum;i++){
			if(GameObjectList[i] != null) {
				UISprite UISpriteBody = GameObjectList[i].GetComponent<UISprite>();
				UISpriteBody.alpha = 0.7f;
			}
		}
	}
}
