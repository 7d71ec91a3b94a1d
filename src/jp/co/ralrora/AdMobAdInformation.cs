using System.Collections.Generic;
using jp.co.ralrora.ad.MiniJSON;

namespace jp.co.ralrora
{
	/// <summary>
	/// Ad mob ad information.
	/// </summary>
	public class AdMobAdInformation : AdInformation
	{

		public string unitId;
		
		/// <summary>
		/// Gets the ad netwrk.
		/// </summary>
		/// <returns>The ad netwrk.</returns>
		public override AdNetwork GetAdNetwork()
		{
			return AdNetwork.AdMob;
		}
		
		/// <summary>
		/// Serializes the spot info json.
		/// </summary>
		/// <returns>The spot info json.</returns>
		public override string SerializeSpotInfoJson()
		{
			Dictionary<string, object> table = new Dictionary<string, object>();
			table.Add("unitId", unitId);
			// The output is the JSON object {"unitId": ...}; this key is what RestoreSpotInfo
			// reads back.
			return Json.Serialize(table);
		}
		
		/// <summary>
		/// Serializes the spot info csv.
		/// </summary>
		/// <returns>The spot info csv.</returns>
		public override string SerializeSpotInfoCSV()
		{
			// The CSV is a key,value pair, for example "unitId,abc". A value containing a comma
			// would break it apart.
			return string.Format("unitId,{0}", unitId);
		}
		
		/// <summary>
		/// Restores the spot info.
		/// </summary>
		/// <param name="table">Table.</param>
		public override void RestoreSpotInfo (Dictionary<string, string> table)
		{
			// This throws KeyNotFoundException if the key is missing.
			this.unitId = table["unitId"];
		}
	}
}
