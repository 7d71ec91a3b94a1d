/*
 * Ad information for the AmoAd network holding one sid value, written to JSON or to a "sid,value"
 * CSV line.
 */
using System.Collections.Generic;
using jp.co.ralrora.ad.MiniJSON;

namespace jp.co.ralrora
{
		public class AmoAdAdInformation : AdInformation
		{
				public string sid;
		
				public override AdNetwork GetAdNetwork ()
				{
						return AdNetwork.AmoAd;
				}
		
				public override string SerializeSpotInfoJson ()
				{
						Dictionary<string, object> table = new Dictionary<string, object> ();
						table.Add("sid", sid);
						return Json.Serialize (table);
				}
		
				public override string SerializeSpotInfoCSV ()
				{
						return string.Format ("sid,{0}", sid);
				}
		
				public override void RestoreSpotInfo (Dictionary<string, string> table)
				{
						// The table must contain "sid", or the indexer throws
						// KeyNotFoundException.
						this.sid = table ["sid"];
				}
		}
}
