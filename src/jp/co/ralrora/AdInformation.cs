using System.Collections.Generic;
using UnityEngine;

namespace jp.co.ralrora
{
		/// <summary>
		/// 広告情報
		/// </summary>
		public abstract class AdInformation : ScriptableObject
		{

				/// <summary>
				/// This is cast to int and passed to the native createAdInstance, so the enum order
				/// must match the native side.
				/// </summary>
				public AdType adType;
				

				/// <summary>
				/// 広告ネットワークを取得する
				/// </summary>
				/// <returns>The ad network.</returns>
				public abstract AdNetwork GetAdNetwork();
				
				/// <summary>
				/// 広告スポット情報の各要素をJSONでシリアライズします.
				/// </summary>
				/// <returns>The spot info json.</returns>
				public abstract string SerializeSpotInfoJson();
				
				/// <summary>
				/// 広告スポット情報の各要素をCSVでシリアライズします.
				/// </summary>
				/// <returns>The spot info csv.</returns>
				public abstract string SerializeSpotInfoCSV();
				
				/// <summary>
				/// 復元する
				/// </summary>
				/// <param name="table">Table.</param>
				public abstract void RestoreSpotInfo (Dictionary<string, string> table);
				
				/// <summary>
				/// Ad info desc.
				/// </summary>
				public string description = string.Empty;

				/// <summary>
				/// The JSON is built on every call; subclasses that fail to serialize will make
				/// logging throw.
				/// </summary>
				public override string ToString ()
				{
						return string.Format ("AdInformation[Ad: {0} adnet: {1} spot: {2}]", adType, GetAdNetwork (), SerializeSpotInfoJson ());
				}
		}
}
