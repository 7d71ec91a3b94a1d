// Base of the tests: each starts the game as the README does, on a fresh scene from the host's
// scene builder and an empty persistentDataPath, with the console captured.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	// One folder for the whole run: GameConstants reads persistentDataPath once.
	protected static readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
	static readonly TextWriter stdout = Console.Out;
	readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		EngineLoop.Reset();
		Application.persistentDataPath = DataPath;
		if (Directory.Exists(DataPath)) {
			Directory.Delete(DataPath, true);
		}
		Console.SetOut(log);
	}

	/// <summary>
	/// The engine logs what a script throws and goes on, as Unity does; a test fails on it.
	/// </summary>
	public void Dispose()
	{
		EngineLoop.Reset();
		Console.SetOut(stdout);
		Assert.DoesNotContain("Error:", Log);
	}

	/// <summary>What the game logged so far.</summary>
	protected string Log => log.ToString();

	/// <summary>Starts the game and waits for the Title.</summary>
	protected static void Boot(bool sample = false)
	{
		SceneBuilder.Build(sample);
		Host.Wait(1f);
	}

	/// <summary>Restarts the game on the same save folder, as a player reopening the app.</summary>
	protected static void Restart(bool sample = false)
	{
		EngineLoop.Reset();
		Boot(sample);
	}

	protected static LayerType Layer => Manager<LayerManager>.Instance.CurrentLayer.GetLayerType();

	protected static GameState State => Manager<GameManager>.Instance.State;

	protected static SaveData Save => CoreData.Instance.SaveData;

	/// <summary>Clicks as a player; the click must be taken.</summary>
	protected static void Click(string name, float wait = 0.5f)
	{
		Assert.Null(Host.Click(name));
		Host.Wait(wait);
	}

	/// <summary>From the Title, through the Menu, into a game of that mode.</summary>
	protected static void Play(string mode)
	{
		Click("Start");
		Click(mode, 1f);
	}

	protected static Number[] FrontRow => Enumerable.Range(0, 9).Select(k => GameController.Instance.Numbers[0, k]).ToArray();

	protected static void Tap(Number number)
	{
		var point = Host.ScreenPoint(number);
		Host.Tap(point.x, point.y);
		Host.Wait(0.3f);
	}

	protected static Number TapCorrect()
	{
		var number = FrontRow.First(n => n.Divisible);
		Tap(number);
		return number;
	}

	protected static void TapWrong()
	{
		Tap(FrontRow.First(n => !n.Divisible));
	}

	/// <summary>Writes a save file before the game starts, as an earlier run would have.</summary>
	protected static void WriteSave(Action<SaveData> change)
	{
		var save = new SaveData();
		save.InitializeAllData();
		change(save);
		Directory.CreateDirectory(Path.GetDirectoryName(GameConstants.SAVE_DATA_PATH));
		File.WriteAllText(GameConstants.SAVE_DATA_PATH, JsonUtility.ToJson(save));
	}

	protected static T Find<T>(string name) where T : Component => Host.Find<T>(name);

	protected class DialogListener : IDialogEventListener
	{
		public int opened, allClosed;
		public void OnAnyDialogOpen() { opened++; }
		public void OnAllDialogClose() { allClosed++; }
	}
}
