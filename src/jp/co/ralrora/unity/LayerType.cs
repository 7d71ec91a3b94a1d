/*
 * Explicit numbers 0 to 4 fix each layer's value regardless of member order.
 */
using UnityEngine;

namespace jp.co.ralrora.unity
{	
	public enum LayerType{
		Init 	= 0,
		Title	= 1,
		Menu	= 2,
		Game	= 3,
		Clear	= 4,
	}
}
