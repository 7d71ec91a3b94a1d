// The start: builds the game's scene on the engine stand-in and plays it from commands read from
// standard input, one a line (see README.md).
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		bool sample = false;
		string data = Path.Combine(Path.GetTempPath(), "multiples-of-3");
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--sample") {
				sample = true;
			}
			else if (args[i] == "--data") {
				data = args[++i];
			}
		}
		Application.persistentDataPath = data;
		SceneBuilder.Build(sample);
		EngineLoop.Step(Host.FrameTime);

		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			if (!Host.Run(line)) {
				break;
			}
		}
	}
}
