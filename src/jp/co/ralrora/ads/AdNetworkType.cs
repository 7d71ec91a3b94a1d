/*
 * None is -1 and Adfurikun is 0, so default(AdNetworkType) is Adfurikun.
 */
using UnityEngine;

namespace jp.co.ralrora.ads{
	public enum AdNetworkType{
		None = -1,
		Adfurikun = 0,
	};
}
