/*
 * Shows one of two unlock messages, chosen by textPattern, which its creator sets right after
 * Instantiate and so before Start runs. Close is ignored for the first 1.5 s. After that it clears
 * MainStatus.productionActive and destroys the object.
 */
using UnityEngine;

public class ToshidenOpenRareTextObjControl : MonoBehaviour
{
    public Transform labelObjApp;
    public Transform labelObjTV;

    public int textPattern;

    private enum OpenRareTextState{
        Interval,
        Close
    }
    
    private float interval = 1.5f;
    private float timer;
    private bool closeOKFl;

    private OpenRareTextState state;
    
    void Start()
    {
        if(textPattern == 0){
            labelObjApp.gameObject.SetActive(true);
            labelObjTV.gameObject.SetActive(false);
        }else{
            labelObjApp.gameObject.SetActive(false);
            labelObjTV.gameObject.SetActive(true);
        }
    }

    void Update()
    {
        switch(state){
            case OpenRareTextState.Interval:
                // Once the timer passes the interval, it is held there and closing is allowed.
                if(timer >= interval){
                    timer = interval;
                    closeOKFl = true;
                }else{
                    timer += Time.deltaTime;
                }
                break;
            case OpenRareTextState.Close:
                MainStatus.productionActive = false;
                Destroy(this.gameObject);
                break;
        }
    }

    public void Close(){
        if(!closeOKFl){
            return;
        }
        state = OpenRareTextState.Close;
    }
}
