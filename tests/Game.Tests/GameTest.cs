using System;
using System.IO;
using System.Reflection;
using Play;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>
	/// Each test runs the game as a fresh process would: a clean player loop, its own data folder, the
	/// scenes that examples/Play builds, and the console (where the game and the stand-ins log) captured.
	/// </summary>
	public abstract class GameTest : IDisposable
	{
		private readonly TextWriter _console = Console.Out;

		protected readonly StringWriter Log = new StringWriter();
		protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		protected Session Session;

		protected GameTest()
		{
			Console.SetOut(Log);
			Application.persistentDataPath = DataPath;
			Application.platform = RuntimePlatform.Android;
			Application.systemLanguage = SystemLanguage.English;
			Player.RethrowExceptions = true;
			NewProcess();
		}

		/// <summary>Quits the game and starts a new process on the same data folder, without starting the game.</summary>
		protected void NewProcess()
		{
			Player.Reset();
			// A new process: the analytics plug-in's singleton and the purchaser start over, and the store answers unpaid.
			typeof(Analytics.MonoSingleton<Analytics.Flurry>).GetField("s_IsDestroyed", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
			typeof(Purchaser).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			UnityEngine.Purchasing.StoreStandIn.AnswersPaid = false;
			Session = new Session(Log);
		}

		/// <summary>Runs frames for the given seconds of game time.</summary>
		protected void Wait(float seconds)
		{
			Session.Frames((int)Math.Ceiling(seconds * 60f));
		}

		public void Dispose()
		{
			Player.Reset();
			Console.SetOut(_console);
			if (Directory.Exists(DataPath)) {
				Directory.Delete(DataPath, true);
			}
		}
	}
}
