/*
 * Names ad spots in two ways. Ten string constants each hold their own name without the SPOT_
 * prefix. A SpotType enum has 19 positions, numbered 0 to 18.
 */
using UnityEngine;

namespace jp.co.ralrora{
	public static class SpotIdentifierConstants
	{
		/// <summary>
		/// Const strings are compiled into every caller, so a changed value takes effect only where
		/// callers are rebuilt.
		/// </summary>
		public const string SPOT_TITLE_TOP			= "TITLE_TOP";
		public const string SPOT_TITLE_BOTTOM 		= "TITLE_BOTTOM";
		public const string SPOT_MENU_TOP			= "MENU_TOP";
		public const string SPOT_MENU_BOTTOM		= "MENU_BOTTOM";
		public const string SPOT_PAUSE_BOTTOM		= "PAUSE_BOTTOM";
		public const string SPOT_PAUSE_RECT			= "PAUSE_RECT";
		public const string SPOT_CLEAR_RECT			= "CLEAR_RECT";
		public const string SPOT_GAMEOVER_RECT		= "GAMEOVER_RECT";
		public const string SPOT_CLEAR_BOTTOM		= "CLEAR_BOTTOM";
		public const string SPOT_INTERSTITIAL		= "INTERSTITIAL";
	}
	
	/// <summary>
	/// The values are positional: Spot_StageSelect_Right is 0 and Spot_Craft_Mylist is 18.
	/// Inserting a member renumbers every member after it.
	/// </summary>
	public enum SpotType
	{
		Spot_StageSelect_Right,
		Spot_StageSelect_Left,
		Spot_QuestionSelect_Right,
		Spot_QuestionSelect_Left,
		Spot_QuestionSelect_Bottom_Center,
		Spot_QuestionSelect_Bottom_Right,
		Spot_QuestionSelect_Bottom_Left,
		Spot_InGame_Rright,
		Spot_InGame_Left,
		Spot_Craft_InGame_Right,
		Spot_Craft_InGame_Left,
		Spot_Result,
		Spot_Craft_Result,
		Spot_Result_Banner,
		Spot_Craft_Result_Banner,
		Spot_Craft_QuestionList,
		Spot_Craft_QuestionList_Rectangle,
		Spot_Craft_QuestionList_Bottom,
		Spot_Craft_Mylist
	}
	
}
