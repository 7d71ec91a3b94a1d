// Stand-in for the Java side of the ad SDK's Android bridge (jp.co.lanvivia.ad.android.unity), reached
// through AndroidJavaClass: the ad networks are not rebuilt; each ad instance keeps its frame, scale,
// visibility and load state, and answers through UnityPlayer.UnitySendMessage on a later frame.
using System.Collections.Generic;
using com.unity3d.player;
using UnityEngine;

namespace jp.co.lanvivia.ad.android.unity {
	/// <summary>
	/// What the view-ad and interstitial bridges share: every ad instance made (destroyed ones
	/// marked) and the calls common to both kinds.
	/// </summary>
	public class AdUnityBridge {
		/// <summary>Pixels per dp of the stand-in phone (1080x1920 at 3.0).</summary>
		public const float ScreenScale = 3f;

		public static float getScreenScale(object activity) {
			return ScreenScale;
		}

		public readonly List<AdInstance> ads = new List<AdInstance>();

		readonly string kind;

		protected AdUnityBridge(string kind) {
			this.kind = kind;
		}

		public AdInstance createAdInstance(object activity, int network, int adType) {
			var ad = new AdInstance { network = network, adType = adType };
			ads.Add(ad);
			return ad;
		}

		public void registerCallback(AdInstance ad, string gameObjectName) {
			ad.callbackName = gameObjectName;
		}

		public void init(object activity, AdInstance ad, string spotInfo) {
			ad.spotInfo = spotInfo;
			Debug.Log("[Ad] " + kind + " " + ad.id + " (network " + ad.network + ") " + spotInfo);
		}

		public void load(object activity, AdInstance ad) {
			ad.loaded = true;
			UnityPlayer.UnitySendMessage(ad.callbackName, "OnAdLoaded", "");
		}

		public void pauseAd(object activity, AdInstance ad) {
			ad.paused = true;
		}

		public void resumeAd(object activity, AdInstance ad) {
			ad.paused = false;
		}

		public void destroyAd(object activity, AdInstance ad) {
			ad.visible = false;
			ad.destroyed = true;
		}
	}

	/// <summary>One native ad instance: what the network was told and what it shows.</summary>
	public class AdInstance {
		static int lastId;

		public readonly int id = ++lastId;
		public int network;
		public int adType;
		/// <summary>The GameObject that receives the callbacks.</summary>
		public string callbackName;
		/// <summary>The spot information JSON given to init.</summary>
		public string spotInfo;
		public bool loaded, visible, paused, destroyed;
		public float x, y, width, height;
		public float scaleX = 1f, scaleY = 1f;
	}

	/// <summary>Banners: shared by every view ad.</summary>
	public class ViewAdUnityBridge : AdUnityBridge {
		static ViewAdUnityBridge instance;

		ViewAdUnityBridge() : base("banner") {
		}

		public static ViewAdUnityBridge getInstance() {
			if (instance == null) {
				instance = new ViewAdUnityBridge();
			}
			return instance;
		}

		public void show(object activity, AdInstance ad) {
			Debug.Log("[Ad] banner " + ad.id + " shown at (" + ad.x + ", " + ad.y + ") size " + ad.width + "x" + ad.height + " scale " + ad.scaleX + "x" + ad.scaleY);
			ad.visible = true;
		}

		public void hide(object activity, AdInstance ad) {
			Debug.Log("[Ad] banner " + ad.id + " hidden");
			ad.visible = false;
		}

		public void setScale(object activity, AdInstance ad, float scaleX, float scaleY) {
			ad.scaleX = scaleX;
			ad.scaleY = scaleY;
		}

		public float getScaleX(AdInstance ad) { return ad.scaleX; }

		public float getScaleY(AdInstance ad) { return ad.scaleY; }

		public float getX(AdInstance ad) { return ad.x; }

		public float getY(AdInstance ad) { return ad.y; }

		public float getWidth(AdInstance ad) { return ad.width; }

		public float getHeight(AdInstance ad) { return ad.height; }

		public void updateViewFrame(object activity, AdInstance ad, float x, float y, float width, float height) {
			ad.x = x;
			ad.y = y;
			ad.width = width;
			ad.height = height;
		}
	}

	/// <summary>
	/// Full-screen ads: shared by every interstitial; show answers OnAdDisplay on a later frame and
	/// OnAdClosed once the player has closed it, a second later.
	/// </summary>
	public class InterstitialAdUnityBridge : AdUnityBridge {
		/// <summary>Seconds an interstitial stays up before the player closes it.</summary>
		public const float DisplaySeconds = 1f;

		static InterstitialAdUnityBridge instance;

		InterstitialAdUnityBridge() : base("interstitial") {
		}

		public static InterstitialAdUnityBridge getInstance() {
			if (instance == null) {
				instance = new InterstitialAdUnityBridge();
			}
			return instance;
		}

		public void show(object activity, AdInstance ad) {
			Debug.Log("[Ad] interstitial " + ad.id + " shown");
			ad.visible = true;
			UnityPlayer.UnitySendMessage(ad.callbackName, "OnAdDisplay", "");
			EngineLoop.Invoke(() => {
				Debug.Log("[Ad] interstitial " + ad.id + " closed");
				ad.visible = false;
				UnityPlayer.UnitySendMessage(ad.callbackName, "OnAdClosed", "");
			}, DisplaySeconds);
		}
	}
}
