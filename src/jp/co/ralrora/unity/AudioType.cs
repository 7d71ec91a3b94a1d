/*
 * None is 0 and therefore the default value; BGM is 1 and SE is 2.
 */
using UnityEngine;

namespace jp.co.ralrora.unity
{
	public enum AudioType
	{
		None = 0,
		BGM,
		SE,
	}

}
