using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The start: the host program plays the typed session that the README shows.
	/// </summary>
	public class StartTests : GameTest
	{
		[Fact]
		public void TheReadmeSession_RunsAsWritten_ShowsItsScreensInOrder_ReportsAWrongLine_AndALaterRunReadsItsData()
		{
			string[] session = ReadmeSession();
			Run(session);
			string output = Log.ToString();
			Assert.Equal(new[] {
				"SPLASH", "INTRO_ANIMATED", "INTRO", "MAIN_MENU", "OPTIONS", "PARENTAL", "STORE", "GENERIC_POPUP", "OPTIONS",
				"MAIN_MENU", "SUBMARINE", "POP_UP_PAUSE", "SUBMARINE", "SUMMARY", "MAIN_MENU"
			}, Screens(output));
			// The wrong line is the only one reported, and the session goes on after it.
			int error = output.IndexOf("input error: no active button or toggle named 'btnNope'");
			Assert.Equal(error, output.LastIndexOf("input error"));
			Assert.True(error > 0 && output.IndexOf("screen: SUBMARINE", error) > error);
			string saved = File.ReadAllText(Path.Combine(DataPath, "userData.txt"));
			Assert.Contains("\"firstTutoDone\":true", saved);
			Assert.Contains("\"regionUnblocked\":[\"SUBMARINE\"]", saved);
			// The quit sends what the player touched on the island: the board, and the tutorial's two sad houses.
			const string counters = "user_analytics {boardBeforePlay=True, happyHouseTouched=0, sadHouseTouched=2, monsterTouched=0, EventType=Design}";
			Assert.Contains("Flurry: event " + counters, output);
			Assert.Contains("Unity Analytics: " + counters, output);

			// A later run on the same data: no tutorial holds the island's Play, which goes to the game.
			NewProcess();
			Log.GetStringBuilder().Clear();
			Run(session.Take(7).Concat(new[] { "tap 1200 90", "wait 200" }));
			Assert.Equal(new[] { "SPLASH", "INTRO_ANIMATED", "INTRO", "MAIN_MENU", "SUBMARINE" }, Screens(Log.ToString()));
		}

		/// <summary>The typed lines: the second code block under the README's "## A session".</summary>
		private static string[] ReadmeSession()
		{
			string readme = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "README.md")).Replace("\r", "");
			string section = readme.Substring(readme.IndexOf("\n## A session\n"));
			// Split at the fences, the blocks are the odd pieces: the command line, then the typed lines.
			string[] pieces = section.Split("```\n");
			return pieces[3].Split('\n', StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>The screens printed, each change once, without the blank ones of loads.</summary>
		private static string[] Screens(string output)
		{
			return output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith("screen: ") && l != "screen: (none)").Select(l => l.Substring(8))
				.Aggregate(new string[0], (shown, s) => shown.Length > 0 && shown[shown.Length - 1] == s ? shown : shown.Append(s).ToArray());
		}

		/// <summary>Runs the program on the test's data folder with the lines as its input.</summary>
		private void Run(IEnumerable<string> lines)
		{
			TextReader input = Console.In;
			Console.SetIn(new StringReader(string.Join("\n", lines)));
			try {
				Play.Program.Main(new[] { "--data", DataPath, "--seed", "1" });
			} finally {
				Console.SetIn(input);
			}
		}
	}
}
