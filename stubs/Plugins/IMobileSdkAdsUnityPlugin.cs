// Stand-in for the i-mobile ad SDK's Unity plug-in: the network is not rebuilt; a native ad request for
// a registered spot is answered with one placeholder ad on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace jp.co.imobile.UnityPlugin {
	public static class IMobileSdkAdsUnityPlugin {
		/// <summary>Registered spots, by spot id, and whether each is started.</summary>
		public static readonly Dictionary<string, bool> spots = new Dictionary<string, bool>();

		/// <summary>Names of the observer GameObjects.</summary>
		public static readonly List<string> observers = new List<string>();

		/// <summary>Ids of the native ad receivers not yet destroyed.</summary>
		public static readonly List<int> receivers = new List<int>();

		static int lastReceiverId;

		public static void registerInline(string publisherId, string mediaId, string spotId) {
			spots[spotId] = false;
			Debug.Log("[Ad] i-mobile spot " + spotId + " registered (publisher " + publisherId + ", media " + mediaId + ")");
		}

		public static void start(string spotId) {
			spots[spotId] = true;
		}

		public static void stop(string spotId) {
			spots[spotId] = false;
		}

		public static void addObserver(string gameObjectName) {
			observers.Add(gameObjectName);
		}

		public static void removeObserver(string gameObjectName) {
			observers.Remove(gameObjectName);
		}

		/// <summary>Returns the receiver id; the ad goes to onLoaded on a later frame unless the receiver is destroyed first.</summary>
		public static int getNativeAdData(string spotId, Action<IMobileNativeAdObject[]> onLoaded, bool option) {
			int id = ++lastReceiverId;
			receivers.Add(id);
			EngineLoop.Invoke(() => {
				if (!receivers.Contains(id) || !spots.ContainsKey(spotId)) {
					return;
				}
				Debug.Log("[Ad] i-mobile native ad delivered for spot " + spotId);
				onLoaded(new[] { new IMobileNativeAdObject(spotId) });
			});
			return id;
		}

		public static void destroyReciever(int id) {
			receivers.Remove(id);
		}
	}

	/// <summary>One native ad's contents: placeholder image and texts.</summary>
	public class IMobileNativeAdObject {
		public Texture2D AdImage = new Texture2D(2, 2);
		public string AdTitle;
		public string AdDescription;
		public string AdSponserd = "i-mobile";

		/// <summary>The GameObject whose click opens the ad.</summary>
		public GameObject clickTarget;

		public IMobileNativeAdObject(string spotId) {
			AdTitle = "i-mobile ad " + spotId;
			AdDescription = "Placeholder native ad for spot " + spotId;
		}

		public void setClickListener(GameObject target) {
			clickTarget = target;
		}
	}
}
