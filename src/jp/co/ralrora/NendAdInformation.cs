/*
 * Ad information for the Nend network: an integer spot ID and an API key. The spot ID is written
 * to JSON as a number.
 */
using System.Collections.Generic;
using jp.co.ralrora.ad.MiniJSON;

namespace jp.co.ralrora
{
		/// <summary>
		/// Nend ad information.
		/// </summary>
		public class NendAdInformation : AdInformation
		{
				public int spotId;
				public string apiKey;
				
				public override AdNetwork GetAdNetwork()
				{
						return AdNetwork.Nend;
				}
				
				public override string SerializeSpotInfoJson()
				{
						Dictionary<string, object> table = new Dictionary<string, object>();
						table.Add("spotId", spotId);
						table.Add("apiKey", apiKey);
						return Json.Serialize(table);
				}
				
				public override string SerializeSpotInfoCSV()
				{
						return string.Format("spotId,{0},apiKey,{1}", spotId, apiKey);
				}
				
				public override void RestoreSpotInfo (Dictionary<string, string> table)
				{
						// The spot ID arrives as text and is parsed; a non-numeric value such as
						// "abc" throws FormatException.
						this.spotId = int.Parse(table["spotId"]);
						this.apiKey = table["apiKey"];
				}
		}
}
