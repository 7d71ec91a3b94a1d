/*
 * Declares native functions that P/Invoke resolves from the "__Internal" library, which is code
 * linked into the iOS player itself, along with the AdNetwork and AdType enums. Two create
 * functions return an IntPtr handle, and every other function except GetScreenScale takes such a
 * handle as its first argument. Through that handle the managed side initializes, loads, shows,
 * hides, pauses, resumes and destroys an ad, and sets or reads a view ad's scale and frame.
 * Nothing here keeps managed state.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace jp.co.ralrora{
	/// <summary>
	/// Members count from zero in declaration order, so Nend is 0 and Five is 5. Reordering or
	/// inserting a member changes the int that every later member converts to.
	/// </summary>
	public enum AdNetwork{
		Nend,
		AmoAd,
		AdMob,
		iMobile,
		Chartboost,
		Five
	}
	public enum AdType{
		Banner,
		VerticalBanner,
		Native,
		Interstitial,
		UnityNative,
		Fullscreen,
	}

	public static class IOSAdPluginNativeBridge{
		[DllImport("__Internal")]
		public static extern System.IntPtr Liica_LADAd_CreateViewAdInstance(int adNetwork,int adType);

		[DllImport("__Internal")]
		public static extern System.IntPtr Liica_LADAd_CreateInterstitialAdInstance(int adNetwork,int adType);

		/// <summary>
		/// The JSON arrives as a managed string, which default P/Invoke marshaling passes to native
		/// code as a null-terminated C string.
		/// </summary>
		[DllImport("__Internal")]
		public static extern void Liica_LADAd_InitializeAd(System.IntPtr instance,string spotInfoJson);

		[DllImport("__Internal")]
		public static extern void Liica_LADAd_Load(System.IntPtr instance);

		[DllImport("__Internal")]
		public static extern void Liica_LADAd_Show(System.IntPtr instance);

		[DllImport("__Internal")]
		public static extern void Liica_LADAd_Hide(System.IntPtr instance);

		[DllImport("__Internal")]
		public static extern void Liica_LADAd_PauseAd(System.IntPtr instance);

		[DllImport("__Internal")]
		public static extern void Liica_LADAd_ResumeAd(System.IntPtr instance);

		[DllImport("__Internal")]
		public static extern System.IntPtr Liica_LADAd_DestroyAd(System.IntPtr instance);

		[DllImport("__Internal")]
		public static extern void Liica_LADAd_RegisterCallbackHandler(System.IntPtr instance,string gameObjectName);

		[DllImport("__Internal")]
		public static extern void Liica_LADViewAd_SetViewScale(System.IntPtr instance,float scaleX,float scaleY);	

		/// <summary>
		/// The frame is sent as four separate floats in the order x, y, w, h. The getters below
		/// read it back one value per call.
		/// </summary>
		[DllImport("__Internal")]
		public static extern void Liica_LADViewAd_UpdateViewFrame(System.IntPtr instance,float x,float y,float w,float h);	

		[DllImport("__Internal")]
		public static extern float Liica_LADViewAd_GetX(System.IntPtr instance);	

		[DllImport("__Internal")]
		public static extern float Liica_LADViewAd_GetY(System.IntPtr instance);	

		[DllImport("__Internal")]
		public static extern float Liica_LADViewAd_GetWidth(System.IntPtr instance);	

		[DllImport("__Internal")]
		public static extern float Liica_LADViewAd_GetHeight(System.IntPtr instance);	

		[DllImport("__Internal")]
		public static extern float Liica_LADViewAd_GetScaleX(System.IntPtr instance);	

		[DllImport("__Internal")]
		public static extern float Liica_LADViewAd_GetScaleY(System.IntPtr instance);	

		[DllImport("__Internal")]
		public static extern float Liica_LADAd_GetScreenScale();	
	}

}
