/*
 * Ad information for the iMobile network: publisher, media and spot IDs, written to JSON or to a
 * "publisherId,…,mediaId,…,spotId,…" CSV line. ImobileUnityNativeAd reads these fields directly to
 * register and start the spot.
 */
using System.Collections.Generic;
using jp.co.ralrora.ad.MiniJSON;

namespace jp.co.ralrora
{
		public class ImobileAdInformation : AdInformation
		{
				public string publisherId; // パブリッシャーID・メディアID・スポットIDは管理画面で表示される
				public string mediaId;
				public string spotId;

				public override AdNetwork GetAdNetwork()
				{
						return AdNetwork.iMobile;
				}
				
				public override string SerializeSpotInfoJson()
				{
						Dictionary<string, object> table = new Dictionary<string, object>();
						table.Add("publisherId", publisherId);
						table.Add("mediaId", mediaId);
						table.Add("spotId", spotId);
						return Json.Serialize(table);
				}
				
				public override string SerializeSpotInfoCSV()
				{
						return string.Format("publisherId,{0},mediaId,{1},spotId,{2}", publisherId, mediaId, spotId);
				}
				
				public override void RestoreSpotInfo (Dictionary<string, string> table)
				{
					// All three keys must be present, or the indexer throws KeyNotFoundException.
					this.publisherId = table ["publisherId"];
					this.mediaId = table ["mediaId"];
					this.spotId = table ["spotId"];
				}
		}
}
