/*
 * Opens the GameFeat promotion wall through GFUnityPulugin.start with the stored media ID when an
 * NGUI press or release matches the chosen trigger. Nothing happens while the component is
 * disabled.
 */
using UnityEngine;

public class GameFeatObserver : MonoBehaviour {

	// Emotionを開始するボタンを押すだけで起動するようにします。
	// 下記トリガーを満たした場合のみ起動できます。

	// ゲームフィード可動領域のトリガー
	public enum Trigger
	{
		OnClick       = 0,
		OnMouseOver   = 1,
		OnMouseOut    = 2,
		OnPress       = 3,
		OnRelease     = 4,
	};


	// ゲームフィードを起動するトリガーを選択します。
	public Trigger trigger;
	// GameFeat Manager 通信用IDを入力
	private string mediaIDforIos = "YOUR_MEDIA_ID";



	void OnPress(bool isPressed)
	{
		if (!enabled) return;

		if ((isPressed  && trigger == Trigger.OnPress)
			||(!isPressed && trigger == Trigger.OnRelease))
		{
			adView();
		}
	}


	// GameFeat 画面表示
	void adView()
	{
		GFUnityPulugin.start(mediaIDforIos);
	}	

}
