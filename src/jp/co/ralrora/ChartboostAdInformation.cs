using System.Collections.Generic;
using jp.co.ralrora.ad.MiniJSON;

namespace jp.co.ralrora
{
	/// <summary>
	/// Chartboost ad information.
	/// </summary>
	public class ChartboostAdInformation : AdInformation
	{
		public string appId;
		public string appSignature;

		/// <summary>
		/// Gets the ad netwrk.
		/// </summary>
		/// <returns>The ad netwrk.</returns>
		public override AdNetwork GetAdNetwork()
		{
			return AdNetwork.Chartboost;
		}
		
		/// <summary>
		/// Serializes the spot info json.
		/// </summary>
		/// <returns>The spot info json.</returns>
		public override string SerializeSpotInfoJson()
		{
			Dictionary<string, object> table = new Dictionary<string, object>();
			table.Add("appId", appId);
			table.Add("appSignature", appSignature);
			// Both keys are always written, with a null value if a field is unset.
			return Json.Serialize(table);
		}
		
		/// <summary>
		/// Serializes the spot info csv.
		/// </summary>
		/// <returns>The spot info csv.</returns>
		public override string SerializeSpotInfoCSV()
		{
			// This alternates keys and values, for example "appId,a,appSignature,b"; neither value
			// may contain a comma.
			return string.Format("appId,{0},appSignature,{1}", appId, appSignature);
		}
		
		/// <summary>
		/// Restores the spot info.
		/// </summary>
		/// <param name="table">Table.</param>
		public override void RestoreSpotInfo (Dictionary<string, string> table)
		{
			// Both keys are required; if the second is missing, appId has already been overwritten
			// when the exception is thrown.
			this.appId = table["appId"];
			this.appSignature = table["appSignature"];
		}
	}
}
