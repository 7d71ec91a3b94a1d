// Stand-in for part of the Unity engine: Resources.Load of a data asset, here a JSON file at
// <output>/Resources/<path>.json read by JsonUtility's rules (nested assets name their type in "$type").
using System;
using System.IO;
using System.Text.Json.Nodes;

namespace UnityEngine {
	public static class Resources {
		// null when there is no such asset.
		public static T Load<T>(string path) where T : Object {
			var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if (!File.Exists(file)) {
				return null;
			}
			var asset = (T)JsonUtility.Read(JsonNode.Parse(File.ReadAllText(file)), typeof(T));
			asset.name = Path.GetFileName(path);
			return asset;
		}
	}
}
