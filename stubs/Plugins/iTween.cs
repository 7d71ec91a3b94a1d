// Stand-in for the iTween tweening plug-in: each tween is a component on its target GameObject that
// runs over the frames (value, move, move-by, scale, shake) and reports by SendMessage to the target.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType {
		linear,
		easeInQuad,
		easeOutQuad,
		easeOutCubic,
	}

	enum Kind { Value, Move, MoveBy, Scale, Shake }

	static readonly List<iTween> running = new List<iTween>();
	static readonly System.Random random = new System.Random();

	Kind kind;
	Hashtable args;
	float time, elapsed, lastEased;
	EaseType ease;
	bool begun;
	Vector3 from, to, shakeOffset;

	/// <summary>Pairs of key and value; keys are matched without regard to case.</summary>
	public static Hashtable Hash(params object[] args) {
		var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	/// <summary>"from" to "to"; "onupdate" is sent the value each frame.</summary>
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, Kind.Value, args); }

	/// <summary>World position: the axes "x", "y", "z" given.</summary>
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }

	/// <summary>Adds "x", "y", "z" to the position.</summary>
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, Kind.MoveBy, args); }

	/// <summary>Local scale: the Vector3 "scale", or the axes "x", "y", "z" given.</summary>
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }

	/// <summary>Random offsets up to "amount" that die away, leaving the object where it was.</summary>
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, Kind.Shake, args); }

	/// <summary>Ends the target's tweens without completing them.</summary>
	public static void Stop(GameObject target) {
		foreach (var tween in running.ToArray()) {
			if (tween.gameObject == target) {
				running.Remove(tween);
				Destroy(tween);
			}
		}
	}

	static void Launch(GameObject target, Kind kind, Hashtable args) {
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = Convert.ToSingle(args["time"]);
		tween.ease = (EaseType)(args["easetype"] ?? EaseType.linear);
		running.Add(tween);
	}

	void OnDestroy() {
		running.Remove(this);
	}

	// The start values are taken on the first frame the tween runs.
	void Begin() {
		switch (kind) {
		case Kind.Value:
			from = new Vector3(Convert.ToSingle(args["from"]), 0f, 0f);
			to = new Vector3(Convert.ToSingle(args["to"]), 0f, 0f);
			break;
		case Kind.Move:
			from = transform.position;
			to = Axes(from);
			break;
		case Kind.MoveBy:
			to = Axes(Vector3.zero);
			break;
		case Kind.Scale:
			from = transform.localScale;
			to = args.Contains("scale") ? (Vector3)args["scale"] : Axes(from);
			break;
		case Kind.Shake:
			to = (Vector3)args["amount"];
			break;
		}
	}

	Vector3 Axes(Vector3 v) {
		if (args.Contains("x")) {
			v.x = Convert.ToSingle(args["x"]);
		}
		if (args.Contains("y")) {
			v.y = Convert.ToSingle(args["y"]);
		}
		if (args.Contains("z")) {
			v.z = Convert.ToSingle(args["z"]);
		}
		return v;
	}

	void Update() {
		if (!begun) {
			begun = true;
			Begin();
		}
		elapsed += Time.deltaTime;
		float t = time > 0f ? Mathf.Min(elapsed / time, 1f) : 1f;
		float e = Ease(t);

		switch (kind) {
		case Kind.Value:
			gameObject.SendMessage((string)args["onupdate"], from.x + (to.x - from.x) * e);
			break;
		case Kind.Move:
			transform.position = from + (to - from) * e;
			break;
		case Kind.MoveBy:
			transform.position = transform.position + to * (e - lastEased);
			break;
		case Kind.Scale:
			transform.localScale = from + (to - from) * e;
			break;
		case Kind.Shake:
			var offset = Vector3.Scale(to, new Vector3(Random11(), Random11(), Random11())) * (1f - e);
			transform.position = transform.position - shakeOffset + offset;
			shakeOffset = offset;
			break;
		}
		lastEased = e;

		if (t >= 1f) {
			var target = gameObject;
			running.Remove(this);
			Destroy(this);
			if (args.Contains("oncomplete")) {
				target.SendMessage((string)args["oncomplete"]);
			}
		}
	}

	static float Random11() {
		return (float)(random.NextDouble() * 2.0 - 1.0);
	}

	float Ease(float t) {
		switch (ease) {
		case EaseType.easeInQuad:
			return t * t;
		case EaseType.easeOutQuad:
			return 1f - (1f - t) * (1f - t);
		case EaseType.easeOutCubic:
			return 1f - (1f - t) * (1f - t) * (1f - t);
		default:
			return t;
		}
	}
}
