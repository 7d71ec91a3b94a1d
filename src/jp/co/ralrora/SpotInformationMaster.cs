using System.Collections.Generic;
using UnityEngine;

namespace jp.co.ralrora
{
		/// <summary>
		/// スポット情報マスター.
		/// </summary>
		public class SpotInformationMaster : ScriptableObject
		{
				/// <summary>
				/// The spot list.
				/// </summary>
				public List<SpotInformation> spotList;
		}
}
