// The host's part of Unity's player: steps the frames and turns typed commands into the input a
// player would give, and shows what a player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
	public const float FrameTime = 1f / 60f;

	/// <summary>
	/// Runs one typed command; returns false on quit. What it answers goes to the console.
	/// </summary>
	public static bool Run(string line)
	{
		var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return true;
		}
		switch (words[0]) {
		case "quit":
			return false;
		case "wait":
			Wait(Number(words[1]));
			break;
		case "click":
			Report(Click(string.Join(" ", words.Skip(1))));
			break;
		case "set":
			Report(Set(words[1], Number(words[2])));
			break;
		case "tap":
			Tap(Number(words[1]), Number(words[2]));
			break;
		case "key" when words.Length > 1 && words[1] == "escape":
			Escape();
			break;
		case "background":
			EngineLoop.SendApplicationPause(true);
			break;
		case "foreground":
			EngineLoop.SendApplicationPause(false);
			break;
		case "screen":
			Console.Write(Screen());
			break;
		default:
			Console.WriteLine("unknown command: " + words[0]);
			break;
		}
		return true;
	}

	public static void Wait(float seconds)
	{
		for (int i = 0, frames = (int)Math.Round(seconds / FrameTime); i < frames; i++) {
			EngineLoop.Step(FrameTime);
		}
	}

	/// <summary>
	/// Clicks the active Button or Toggle of that name; returns why not, or null.
	/// </summary>
	public static string Click(string name)
	{
		var button = Find<Button>(name);
		var toggle = Find<Toggle>(name);
		Selectable target = button != null ? (Selectable)button : toggle;
		var refusal = Refusal(name, target);
		if (refusal != null) {
			return refusal;
		}
		if (button != null) {
			button.onClick.Invoke();
		}
		else {
			toggle.isOn = !toggle.isOn;
		}
		EngineLoop.Step(FrameTime);
		return null;
	}

	/// <summary>
	/// Moves the active Slider of that name to the value; returns why not, or null.
	/// </summary>
	public static string Set(string name, float value)
	{
		var slider = Find<Slider>(name);
		var refusal = Refusal(name, slider);
		if (refusal != null) {
			return refusal;
		}
		slider.value = value;
		EngineLoop.Step(FrameTime);
		return null;
	}

	/// <summary>
	/// A tap at a screen point: down for one frame, as a touch and as the mouse, then up.
	/// </summary>
	public static void Tap(float x, float y)
	{
		var position = new Vector3(x, y, 0f);
		Input.PressMouse(position);
		Input.SetTouches(new Touch { fingerId = 0, phase = TouchPhase.Began, position = position });
		EngineLoop.Step(FrameTime);
		Input.ReleaseMouse(position);
		Input.SetTouches(new Touch { fingerId = 0, phase = TouchPhase.Ended, position = position });
		EngineLoop.Step(FrameTime);
	}

	/// <summary>
	/// The Escape key, Android's back key.
	/// </summary>
	public static void Escape()
	{
		Input.PressKey(KeyCode.Escape);
		EngineLoop.Step(FrameTime);
	}

	/// <summary>
	/// The screen point of a number in the grid, where a tap on it lands.
	/// </summary>
	public static Vector3 ScreenPoint(Number number)
	{
		return GameController.Instance.Camera3D.WorldToScreenPoint(number.transform.position);
	}

	public static string Screen()
	{
		var text = new StringBuilder();
		text.AppendLine("layer: " + Manager<LayerManager>.Instance.CurrentLayer.GetLayerType());
		foreach (var dialog in Active<Dialog>()) {
			text.AppendLine("dialog: " + dialog.name);
		}
		foreach (var label in Active<Text>()) {
			if (label.name != "Label") {
				text.AppendLine(label.name + ": " + label.text);
			}
		}
		var buttons = Active<Button>().Select(b => b.name + (b.enabled && b.interactable ? "" : " (off)"));
		text.AppendLine("buttons: " + string.Join(", ", buttons));
		var toggles = Active<Toggle>().Select(t => t.name + (t.isOn ? " [x]" : " [ ]")).Concat(Active<Slider>().Select(s => s.name + " " + s.value.ToString("0.00", CultureInfo.InvariantCulture)));
		if (toggles.Any()) {
			text.AppendLine("settings: " + string.Join(", ", toggles));
		}
		var controller = GameController.Instance;
		if (controller != null && controller.gameObject.activeInHierarchy && controller.Numbers != null) {
			for (int line = controller.LineMax - 1; line >= 0; line--) {
				var row = new List<string>();
				for (int id = 0; id < controller.IndexMax; id++) {
					var number = controller.Numbers[line, id];
					if (number == null) {
						row.Add("-");
					}
					else if (line == 0) {
						var point = ScreenPoint(number);
						row.Add(string.Format(CultureInfo.InvariantCulture, "{0}@{1:0},{2:0}", number.NumberTextMesh.text, point.x, point.y));
					}
					else {
						row.Add(number.NumberTextMesh.text);
					}
				}
				text.AppendLine("row " + line + ": " + string.Join(" ", row));
			}
			if (controller.m_Gauge.GaugeImage.enabled) {
				text.AppendLine("gauge: " + controller.m_Gauge.GaugeImage.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
			}
		}
		return text.ToString();
	}

	static string Refusal(string name, Selectable target)
	{
		if (target == null) {
			return "no active " + name;
		}
		if (!target.enabled || !target.interactable) {
			return name + " is not interactable";
		}
		if (UnityEngine.Object.FindObjectOfType<EventSystem>() == null) {
			return "input is off: no active EventSystem";
		}
		return null;
	}

	static void Report(string refusal)
	{
		if (refusal != null) {
			Console.WriteLine(refusal);
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The first active component of that type on an object of that name.
	/// </summary>
	public static T Find<T>(string name) where T : Component
	{
		return Active<T>().FirstOrDefault(c => c.name == name);
	}

	/// <summary>
	/// The components of that type on active objects, in hierarchy order.
	/// </summary>
	public static IEnumerable<T> Active<T>() where T : Component
	{
		var found = new List<T>();
		foreach (var root in EngineLoop.Roots.ToArray()) {
			Collect(root.transform, found);
		}
		return found;
	}

	static void Collect<T>(Transform transform, List<T> found) where T : Component
	{
		if (!transform.gameObject.activeSelf) {
			return;
		}
		var component = transform.GetComponent<T>();
		if (component != null) {
			found.Add(component);
		}
		foreach (Transform child in transform) {
			Collect(child, found);
		}
	}
}
