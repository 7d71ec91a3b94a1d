// MiniJSON.Json: the JSON writer the ad informations use for their spot info; it hands on to
// System.Text.Json.
using System.Text.Json;

namespace jp.co.ralrora.ad.MiniJSON
{
	public static class Json
	{
		/// <summary>
		/// Dictionary, list or value to JSON; {"spotId": 1, "apiKey": "a"} gives {"spotId":1,"apiKey":"a"}.
		/// </summary>
		public static string Serialize(object obj)
		{
			return JsonSerializer.Serialize(obj);
		}
	}
}
