/*
 * Ad information for the Five network holding an application ID and a spot ID. They are serialized
 * to JSON or to an "applicationId,…,spotId,…" CSV line.
 */
using System.Collections.Generic;
using jp.co.ralrora.ad.MiniJSON;

namespace jp.co.ralrora
{
		public class FiveAdInformation : AdInformation
		{
				public string applicationId;
				public string spotId;

				public override AdNetwork GetAdNetwork()
				{
						return AdNetwork.Five;
				}
				
				public override string SerializeSpotInfoJson()
				{
						Dictionary<string, object> table = new Dictionary<string, object>();
						table.Add("applicationId", applicationId);
						table.Add("spotId", spotId);
						return Json.Serialize(table);
				}
				
				public override string SerializeSpotInfoCSV()
				{
						return string.Format("applicationId,{0},spotId,{1}", applicationId, spotId);
				}
				
				public override void RestoreSpotInfo (Dictionary<string, string> table)
				{
						// Both keys must be present; a missing one throws KeyNotFoundException.
						this.applicationId = table ["applicationId"];
						this.spotId = table ["spotId"];
				}
		}
}
