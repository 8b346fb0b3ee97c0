/*
 * Rebuilds the cats under hanNekoSetObj for the current map and branch. It first destroys the old
 * ones, and spawns none while toshidenFl is set. Each row in hanNekoPosList is read as [pose
 * pattern, x, y, scale, nekoID]. Only rows whose flag in hanNekoAppearFl is true are spawned, each
 * given a random facing.
 */
using UnityEngine;

public class HanNekoAppearControl : MonoBehaviour {
	public Transform hanNekoSetObj;
	private GameObject hanNekoPrefab;
	
	// Use this for initialization
	void Start () {
		// The prefab must be loaded before HanNekoSet, which instantiates it.
		hanNekoPrefab = (GameObject)Resources.Load ("Prefab/HanNeko");
		
		
		HanNekoSet ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
	//ステージ開始時にハンネコ生成
	public void HanNekoSet () {
		//前のステージで出していたハンネコ削除
		Transform[] rootTransform = hanNekoSetObj.GetComponentsInChildren<Transform>();
		// GetComponentsInChildren also returns the root itself. It is skipped by name, but any
		// descendant sharing that name would survive too.
		foreach(Transform t in rootTransform){
			if(t.name != hanNekoSetObj.name){
				Destroy(t.gameObject);
			}
		}
		
		// Clearing still happens, so a surprise leaves the stage without cats.
		if(MainStatus.toshidenFl){
			return;
		}

		// mapID is 1-based and mapBranchID is 0-based.
		for(int i=0; i < MainStatus.hanNekoPosList[ MainStatus.mapID -1 ][ MainStatus.mapBranchID ].Count; i++){
			// The appear flags run parallel to the position rows, using the same index i.
			if(MainStatus.hanNekoAppearFl[ MainStatus.mapID -1 ][ MainStatus.mapBranchID ][i]){
				GameObject birthNeko = (GameObject)Instantiate(hanNekoPrefab);
				birthNeko.transform.parent = hanNekoSetObj;
				
				float positionX = MainStatus.hanNekoPosList[ MainStatus.mapID -1 ][ MainStatus.mapBranchID ][ i ][ 1 ];
				float positionY = MainStatus.hanNekoPosList[ MainStatus.mapID -1 ][ MainStatus.mapBranchID ][ i ][ 2 ];
				float size = MainStatus.hanNekoPosList[ MainStatus.mapID -1 ][ MainStatus.mapBranchID ][ i ][ 3 ];
				birthNeko.transform.localPosition = new Vector3 (positionX, positionY, -20);
				birthNeko.transform.localScale = new Vector3 (size, size, 1);
				
				HanNekoControl hanNekoControl = birthNeko.GetComponent<HanNekoControl> ();
				hanNekoControl.nekoID = (int)MainStatus.hanNekoPosList[ MainStatus.mapID -1 ][ MainStatus.mapBranchID ][i][ 4 ];
				hanNekoControl.poseID = HanNekoPoseRandom( (int)MainStatus.hanNekoPosList[ MainStatus.mapID -1 ][ MainStatus.mapBranchID ][ i ][ 0 ] );
				// The raw pattern is stored as well as the pose drawn from it.
				hanNekoControl.randomPoseID = (int)MainStatus.hanNekoPosList[ MainStatus.mapID -1 ][ MainStatus.mapBranchID ][ i ][ 0 ];
				// Int Range excludes the upper bound, so direction is 0 or 1.
				hanNekoControl.direction = Random.Range (0, 2);
				
				// This keeps the row index so the cat can be matched back to its flag entry.
				hanNekoControl.nekoListID = i;
			}
		}
		
		
		
	}
	
	//指定したパターン内でポーズをランダムで得る
	private int HanNekoPoseRandom( int poseRandomId){
		// Any unknown pattern falls through to pose 0.
		int poseID = 0;
		
		switch(poseRandomId){
		case 0:
			// Over 0–99, values 60–99 give pose 2 (40%), 40–59 give pose 1 (20%) and 0–39 give
			// pose 0 (40%).
			int rando = Random.Range(0, 100);
			//getタイプ
			if(60 <= rando){
				poseID = 2;
			}
			//penタイプ
			else if(40 <= rando && rando < 60 ){
				poseID = 1;
			}
			//normalタイプ
			else{
				poseID = 0;
			}
            break;

        //PenOnlyタイプ
        case 1:
            poseID = 1;
            break;

        case 2:
            // This is an even split: 50–99 gives pose 2 and 0–49 gives pose 0.
            int peke = Random.Range(0, 100);
            //speed
            if(50 <= peke){
                poseID = 2;
            }
            //normal
            else{
                poseID = 0;
            }
            break;

        default:
			break;
		}
		
		return poseID;
	}
}
