using System;
using System.IO;
using UnityEngine;

namespace Play
{
	/// <summary>
	/// The host: the part that Unity's player does. It registers the scenes, loads Splash, then reads the
	/// player's input as typed lines and runs the frames at 60 a second of game time.
	/// Options: --data DIR (the game's saved data), --seed N (the same random draws every run, to replay a session).
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string data = Path.Combine(AppContext.BaseDirectory, "data");
			for (int i = 0; i + 1 < args.Length; i++) {
				if (args[i] == "--data") {
					data = args[i + 1];
				} else if (args[i] == "--seed") {
					UnityEngine.Random.InitState(int.Parse(args[i + 1]));
				}
			}
			Directory.CreateDirectory(data);
			Application.persistentDataPath = Path.GetFullPath(data);

			Session session = new Session(Console.Out);
			session.Start();
			string line;
			while ((line = Console.ReadLine()) != null) {
				if (!session.Execute(line)) {
					return 0;
				}
			}
			session.Execute("quit");
			return 0;
		}
	}
}
