/*
 * Adds nothing to InterstitialAd, so every operation is the base's empty method.
 */
using UnityEngine;

namespace jp.co.ralrora
{
		public class IOSInterstitialAd : InterstitialAd
		{
		}
}
