/*
 * Puts one iAd banner behind a small interface so game code can enable, show, hide and disable it,
 * while the component's Update is passed on to the banner logic every frame. Every public method
 * goes through the ads property, which always returns the serialized IAd, so its Inspector fields
 * set the retry behaviour. IAd builds the ADBannerView in Enable and remembers the requested
 * position. In Update it throws away and rebuilds a banner that failed to load, at most once per
 * retry interval. Show and Hide do nothing until Enable has made a banner.
 */
using UnityEngine;

using System;




// SmartphoneAdManagerの多くの機能は、現在、実験的な性質を有している。各APIは、

// シーンの流れやゲームロジックを逐一停止することないよう非同期で動作するため、

// SmartphoneAdManagerクラスのメソッドを呼び出した後、非同期でエラー通知のイベントが発生

// 呼び出した場合があるかもしれない。

public class SmartphoneAdManager : MonoBehaviour

{

    

	public Control controlMode = Control.AutoDownloadAndShow;

	public Position position;



	// 以下、IAdの設定などを行う

	[SerializeField]

	private IAd iAd;

	

	

	

	// ADsIntarfaceクラスのインスタンス

	private AdsIntarface ads {

		get {

			return this.iAd;

		}

	}



	// OnDestroy

	private void OnDestroy() {

		if(this.actionInProgress == true) {

			Debug.LogError("[SmartphoneAdManager]ERROR: Dont Destroy this component, while 'actionInProgress == true'");

		}



		this.Disable();

	}

	

	// controlModeに従って広告を自動で有効化・表示する
	private void Start() {
		if(this.controlMode != Control.Manual)	this.Enable();
		if(this.controlMode == Control.AutoDownloadAndShow)	this.Show();
	}

	private void Update() {

		this.ads.Update();

	}



	// 広告を有効にする

	public void Enable() {

		this.enabled = true;



		this.ads.Enable(position);

	}

	

	// 広告を無効にする

	public void Disable() {

		this.enabled = false;



		this.ads.Disable();

	}



	// 広告を表示する

	public void Show() {

		this.enabled = true;



		this.ads.Show();

	}



	// 広告を非表示にする

	public void Hide() {

		this.enabled = true;



		this.ads.Hide();

	}



	// SmartphoneAdManagerが現在、広告表示の非同期処理を実行しているかどうか

	public bool actionInProgress {

		get {

			// Returns false whenever no banner exists, and otherwise returns the banner's own
			// flag.
			return this.ads.actionInProgress;

		}

	}



	/*

		広告インテグレーション関連

	 */



	// 広告に対する操作を定義するインタフェース

	private interface AdsIntarface {

		void Enable(Position position);

		void Disable();

		void Show();

		void Hide();

		void Update();



		// SmartphoneAdManagerが現在、広告表示の非同期処理を実行しているかどうか

		bool actionInProgress { get; }

	}



	// ダミークラス

	public class Dummy : AdsIntarface {

		public void Enable(Position position) {

		}

		

		public void Disable() {

		}

		

		public void Show() {

		}

		

		public void Hide() {

		}

		

		public void Update() {

		}



		public bool actionInProgress { get { return false; } }

	}



	// AD Networkの管理クラス

	[System.Serializable]

	public class IAd : AdsIntarface {

		public bool autoRetryOnError = true;

		/// <summary>
		/// This is the minimum time in seconds between rebuilds. It is measured with
		/// Time.realtimeSinceStartup, so a Time.timeScale of zero does not stop the retries.
		/// </summary>
		public float autoRetryInterval = 10.0f;



		private ADBannerView banner = null;

		private float lastRetry = 0.0f;



		private Position lastPosition;



		public void Enable(Position position) {



			Debug.Log ("Run:Enable");



			// Each IAd holds only one banner. A second Enable keeps the existing banner and its
			// position.
			if(this.banner != null) {

				Debug.Log("[SmartphoneAdsManager]Enable Ignored.(Already Enabled).");



				return;

			}



			this.lastPosition = position;



			this.banner = new ADBannerView();

			this.banner.autoSize = true;

			this.banner.autoPosition = (position == Position.Top) ? ADPosition.Top : ADPosition.Bottom;

		}

		

		// 広告を無効にする

		public void Disable() {

			// The banner is hidden and its reference dropped. A later Enable then creates a fresh
			// banner, and Show, Hide and actionInProgress treat the ad as not enabled.
			if(this.banner != null)	this.banner.Hide();
			this.banner = null;

		}



		// 広告を表示する

		public void Show() {

			if(this.banner == null) {

				Debug.Log("[SmartphoneAdsManager]Show Ignored.(Not Enabled).");

				return;

			}



			this.banner.Show();

		}



		// 広告を非表示にする

		public void Hide() {

			if(this.banner == null) {

				Debug.Log("[SmartphoneAdsManager]Hide Ignored.(Not Enabled).");

				return;

			}



			this.banner.Hide();

		}



		// 毎フレーム呼ばれて欲しい

		public void Update() {

			if(this.autoRetryOnError == true) {

				if(this.banner != null) {

					if(this.banner.loaded == false && this.banner.error != null) {

						// With the default interval of 10 and lastRetry at 0, an error seen at 12
						// seconds triggers a rebuild (12 − 0 > 10) and stamps 12. The next rebuild
						// then waits until after 22 seconds.
						if(Time.realtimeSinceStartup - this.lastRetry > this.autoRetryInterval) {

							this.lastRetry = Time.realtimeSinceStartup;

							// The banner must be cleared first, because Enable returns early while
							// a banner exists.
							this.banner = null;

							this.Enable(this.lastPosition);

						}

					}

				}

			}

		}



		public bool actionInProgress {

			get {

				if(this.banner == null) {

					return false;

				}



				return this.banner.actionInProgress;

			}

		}



		public override string ToString() {

			return string.Format ("[IAd: actionInProgress={0}, banner{1}]", actionInProgress, banner);

		}

	}



	/*

		便利機能

	 */



	// SmartphoneAdManagerの操作メソッドを自動で呼び出す

	public enum Control {

		AutoDownloadAndShow = 0,

		AutoDownload = 1,

		Manual = 2

	}



	// 広告の配置位置

	public enum Position {

		Top = 0,

		Bottom = 1

	}

}
