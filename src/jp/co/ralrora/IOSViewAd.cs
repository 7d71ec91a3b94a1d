/*
 * Adds nothing to ViewAd, so only the base visibility flag, unit scale and zero frame apply.
 */
using UnityEngine;

namespace jp.co.ralrora
{
		public class IOSViewAd : ViewAd
		{
		}
}
