// Stand-in for part of the Unity engine: JsonUtility over System.Text.Json. As Unity: fields only
// (public, or non-public with [SerializeField]; not static, readonly, [NonSerialized] or delegates),
// of primitives, strings, enums (as numbers), arrays, List<T>, Vector2/3 and [Serializable] classes.
// A field of a ScriptableObject type (an asset read by Resources) is read into a new instance of the
// type named by its "$type" member, or of the declared type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine {
	public static class JsonUtility {
		public static string ToJson(object obj) {
			return ToJson(obj, false);
		}

		public static string ToJson(object obj, bool prettyPrint) {
			return WriteFields(obj).ToJsonString(new JsonSerializerOptions { WriteIndented = prettyPrint });
		}

		// T is made through its constructor, then the fields present in the JSON are set.
		public static T FromJson<T>(string json) {
			var obj = Activator.CreateInstance(typeof(T), true);
			Fill(obj, JsonNode.Parse(json).AsObject());
			return (T)obj;
		}

		// The serialized fields of a type, base class fields first (UnityEngine.Object's own are not).
		static IEnumerable<FieldInfo> Fields(Type type) {
			var chain = new List<Type>();
			for (var t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType) {
				chain.Insert(0, t);
			}
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			return chain.SelectMany(t => t.GetFields(flags)).Where(f =>
				(f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsNotSerialized && !f.IsInitOnly && Serializable(f.FieldType));
		}

		static bool Serializable(Type type) {
			if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Vector2) || type == typeof(Vector3)) {
				return true;
			}
			if (type.IsArray) {
				return type.GetArrayRank() == 1 && Serializable(type.GetElementType());
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				return Serializable(type.GetGenericArguments()[0]);
			}
			return typeof(ScriptableObject).IsAssignableFrom(type) || IsRecord(type);
		}

		// A [Serializable] class or struct of the game's (not a BCL type, not an engine object).
		static bool IsRecord(Type type) {
			return (type.Attributes & TypeAttributes.Serializable) != 0 && type.Assembly != typeof(object).Assembly
				&& !typeof(Object).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type);
		}

		static JsonNode Write(object value, Type type) {
			if (value == null) {
				return null;
			}
			if (value is Vector2) {
				var v = (Vector2)value;
				return new JsonObject { ["x"] = v.x, ["y"] = v.y };
			}
			if (value is Vector3) {
				var v = (Vector3)value;
				return new JsonObject { ["x"] = v.x, ["y"] = v.y, ["z"] = v.z };
			}
			if (value is IList) {
				var elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				var array = new JsonArray();
				foreach (var item in (IList)value) {
					array.Add(Write(item, elementType));
				}
				return array;
			}
			if (value is ScriptableObject || IsRecord(type)) {
				return WriteFields(value);
			}
			return JsonSerializer.SerializeToNode(value, type);
		}

		static JsonObject WriteFields(object value) {
			var obj = new JsonObject();
			foreach (var field in Fields(value.GetType())) {
				obj[field.Name] = Write(field.GetValue(value), field.FieldType);
			}
			return obj;
		}

		internal static object Read(JsonNode node, Type type) {
			if (node == null) {
				return null;
			}
			if (type == typeof(Vector2)) {
				return new Vector2(node["x"].GetValue<float>(), node["y"].GetValue<float>());
			}
			if (type == typeof(Vector3)) {
				return new Vector3(node["x"].GetValue<float>(), node["y"].GetValue<float>(), node["z"].GetValue<float>());
			}
			if (type.IsArray) {
				var items = node.AsArray();
				var array = Array.CreateInstance(type.GetElementType(), items.Count);
				for (int i = 0; i < items.Count; i++) {
					array.SetValue(Read(items[i], type.GetElementType()), i);
				}
				return array;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				var list = (IList)Activator.CreateInstance(type);
				foreach (var item in node.AsArray()) {
					list.Add(Read(item, type.GetGenericArguments()[0]));
				}
				return list;
			}
			if (typeof(ScriptableObject).IsAssignableFrom(type)) {
				var typeName = node["$type"];
				var asset = ScriptableObject.CreateInstance(typeName != null ? FindType(typeName.GetValue<string>()) : type);
				Fill(asset, node.AsObject());
				return asset;
			}
			if (IsRecord(type)) {
				var obj = Activator.CreateInstance(type, true);
				Fill(obj, node.AsObject());
				return obj;
			}
			return node.Deserialize(type);
		}

		static void Fill(object obj, JsonObject json) {
			foreach (var field in Fields(obj.GetType())) {
				JsonNode value;
				if (json.TryGetPropertyValue(field.Name, out value)) {
					field.SetValue(obj, Read(value, field.FieldType));
				}
			}
		}

		// A type by its full name, in any loaded assembly (the game's assets name the game's types).
		static Type FindType(string fullName) {
			return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null)
				?? throw new TypeLoadException("JsonUtility: no type " + fullName);
		}
	}
}
