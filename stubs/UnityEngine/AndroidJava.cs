// Stand-in for part of the Unity engine: the bridge to Java (AndroidJavaObject, AndroidJavaClass) and
// the Unity player's Java side (com.unity3d.player.UnityPlayer). A Java class is stood in for by the
// C# class whose full name is the Java class name; calls go to its public methods by name and
// argument count, numbers converted to the parameter types.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class AndroidJavaObject : IDisposable {
		readonly object instance;
		readonly Type type;

		internal AndroidJavaObject(object instance, Type type) {
			this.instance = instance;
			this.type = type;
		}

		public T Call<T>(string methodName, params object[] args) {
			return Result<T>(Dispatch(instance, methodName, args, BindingFlags.Instance));
		}

		public void Call(string methodName, params object[] args) {
			Dispatch(instance, methodName, args, BindingFlags.Instance);
		}

		public T CallStatic<T>(string methodName, params object[] args) {
			return Result<T>(Dispatch(null, methodName, args, BindingFlags.Static));
		}

		public void CallStatic(string methodName, params object[] args) {
			Dispatch(null, methodName, args, BindingFlags.Static);
		}

		// A public static field or property.
		public T GetStatic<T>(string fieldName) {
			const BindingFlags flags = BindingFlags.Public | BindingFlags.Static;
			var field = type.GetField(fieldName, flags);
			return Result<T>(field != null ? field.GetValue(null) : type.GetProperty(fieldName, flags).GetValue(null));
		}

		public void Dispose() {
		}

		object Dispatch(object target, string methodName, object[] args, BindingFlags kind) {
			var method = type.GetMethods(BindingFlags.Public | kind).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length)
				?? throw new MissingMethodException(type.FullName, methodName);
			var parameters = method.GetParameters();
			var values = new object[args.Length];
			for (int i = 0; i < args.Length; i++) {
				values[i] = Convert(args[i] is AndroidJavaObject ? ((AndroidJavaObject)args[i]).instance : args[i], parameters[i].ParameterType);
			}
			return method.Invoke(target, values);
		}

		static T Result<T>(object value) {
			if (typeof(T) == typeof(AndroidJavaObject)) {
				return value == null ? default(T) : (T)(object)new AndroidJavaObject(value, value.GetType());
			}
			return (T)Convert(value, typeof(T));
		}

		static object Convert(object value, Type to) {
			if (value == null || to.IsInstanceOfType(value)) {
				return value;
			}
			return System.Convert.ChangeType(value, to);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(null, FindType(className)) {
		}

		static Type FindType(string className) {
			return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null)
				?? throw new TypeLoadException("AndroidJavaClass: no stand-in for " + className);
		}
	}
}

namespace com.unity3d.player {
	// The Unity player's Java side.
	public class UnityPlayer {
		public static object currentActivity = new object();

		// Delivered on a later frame, as the player runs it on Unity's thread.
		public static void UnitySendMessage(string gameObjectName, string methodName, string message) {
			UnityEngine.EngineLoop.Invoke(() => {
				var target = UnityEngine.GameObject.Find(gameObjectName);
				if (target != null) {
					target.SendMessage(methodName, message, UnityEngine.SendMessageOptions.DontRequireReceiver);
				}
			});
		}
	}
}
