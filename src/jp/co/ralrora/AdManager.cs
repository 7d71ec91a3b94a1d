// AdManager: entry of the ad system. It keeps the spots of the ad setting asset and creates a
// spot's view (banner) and interstitial ads, picking the spot's network by lottery when set.
using System.Collections.Generic;
using UnityEngine;

namespace jp.co.ralrora
{
	public class AdManager
	{
		private static AdManager instance;

		public static AdManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new AdManager();
				}
				return instance;
			}
		}

		private Dictionary<string, SpotInformation> spots = new Dictionary<string, SpotInformation>();

		/// <summary>
		/// 広告設定のスポットを識別子で登録する
		/// </summary>
		public void Init(SpotInformationMaster master)
		{
			spots.Clear();
			foreach (SpotInformation spot in master.spotList)
			{
				spots[spot.identifier] = spot;
			}
		}

		/// <summary>
		/// スポットの広告ビューを作成する
		/// </summary>
		public ViewAd CreateViewAd(string spotId)
		{
			ViewAd ad = ViewAd.CreateInstance();
			ad.Init(SelectAdInformation(spotId));
			return ad;
		}

		/// <summary>
		/// Creates, loads and shows the spot's interstitial; its object is destroyed when it closes.
		/// </summary>
		public InterstitialAd ShowInterstitialAd(string spotId)
		{
			InterstitialAd ad = InterstitialAd.CreateInstance();
			ad.Init(SelectAdInformation(spotId));
			ad.callback.onAdClosed += () => {
				Object.Destroy(ad.gameObject);
			};
			ad.Load();
			ad.Show();
			return ad;
		}

		/// <summary>
		/// The spot's first ad, or with useLottery one drawn by the weights of probabilityTable
		/// (weights 3 and 1 give the first ad 3 times in 4).
		/// </summary>
		private AdInformation SelectAdInformation(string spotId)
		{
			SpotInformation spot = spots[spotId];
			if (!spot.useLottery)
			{
				return spot.ads[0];
			}

			float total = 0f;
			foreach (float weight in spot.probabilityTable)
			{
				total += weight;
			}

			float value = Random.Range(0f, total);
			for (int i = 0; i < spot.probabilityTable.Count; i++)
			{
				value -= spot.probabilityTable[i];
				if (value < 0f)
				{
					return spot.ads[i];
				}
			}
			// Random.Range(float, float) can return total itself.
			return spot.ads[spot.probabilityTable.Count - 1];
		}
	}
}
