using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
	/// <summary>
	/// Runs the game from typed lines, one a line:
	/// press NAME (a button, or a toggle, by its object's name), tap X Y, swipe X1 Y1 X2 Y2 (screen pixels),
	/// key NAME (Escape is Android's Back), wait FRAMES, quit. After each line it prints the screen shown.
	/// </summary>
	public class Session
	{
		private const float FrameTime = 1f / 60f;
		private const int SwipeFrames = 10;

		private readonly TextWriter _output;
		private string _lastShown = string.Empty;

		public Session(TextWriter output)
		{
			_output = output;
		}

		/// <summary>
		/// Registers the scenes and loads the first one with its screen, through the game's scene manager,
		/// as the player does when the game opens.
		/// </summary>
		public void Start()
		{
			Scenes.Register();
			GameController.Instance.sceneManager.Load(SceneManager.SceneToLoad.SPLASH, ScreenIds.RESOURCES_SCREENS.SPLASH);
			Frames(1);
			PrintScreen();
		}

		/// <summary>Carries out one line; false once the player has quit.</summary>
		public bool Execute(string line)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) {
				return true;
			}
			try {
				switch (words[0]) {
					case "press":
						Press(string.Join(" ", words, 1, words.Length - 1));
						Frames(1);
						break;
					case "tap":
						Gesture(Point(words, 1), Point(words, 1));
						break;
					case "swipe":
						Gesture(Point(words, 1), Point(words, 3));
						break;
					case "key":
						Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
						Frames(1);
						break;
					case "wait":
						Frames(int.Parse(words[1], CultureInfo.InvariantCulture));
						break;
					case "quit":
						Player.Quit();
						_output.WriteLine("quit");
						return false;
					default:
						throw new ArgumentException("unknown command '" + words[0] + "'");
				}
			} catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is OverflowException) {
				_output.WriteLine("input error: " + e.Message);
			}
			PrintScreen();
			return true;
		}

		private static Vector2 Point(string[] words, int index)
		{
			return new Vector2(float.Parse(words[index], CultureInfo.InvariantCulture), float.Parse(words[index + 1], CultureInfo.InvariantCulture));
		}

		/// <summary>Presses the active button, or flips the active toggle, whose object has that name.</summary>
		private void Press(string name)
		{
			GameObject target = GameObject.Find(name);
			Button button = target == null ? null : target.GetComponent<Button>();
			Toggle toggle = target == null ? null : target.GetComponent<Toggle>();
			if (button != null && button.interactable) {
				button.onClick.Invoke();
			} else if (toggle != null && toggle.interactable) {
				toggle.isOn = !toggle.isOn;
			} else {
				throw new ArgumentException("no active button or toggle named '" + name + "'");
			}
		}

		/// <summary>The finger goes down at from, moves to to over a few frames, and lifts.</summary>
		private void Gesture(Vector2 from, Vector2 to)
		{
			int steps = from.x == to.x && from.y == to.y ? 0 : SwipeFrames;
			for (int i = 0; i <= steps; i++) {
				float t = steps == 0 ? 1f : (float)i / steps;
				Input.SetFinger(new Vector2(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t));
				Frames(1);
			}
			Input.SetFinger(null);
			Frames(1);
		}

		public void Frames(int count)
		{
			for (int i = 0; i < count; i++) {
				Player.Frame(FrameTime);
			}
		}

		/// <summary>The screens that are shown and take input: the top screen, or a pop-up over it.</summary>
		public List<string> ShownScreens()
		{
			List<string> shown = new List<string>();
			foreach (BaseScreen screen in UnityEngine.Object.FindObjectsOfType<BaseScreen>()) {
				if (screen.ScreenIsActive) {
					shown.Add(screen.GetScreenId.ToString());
				}
			}
			return shown;
		}

		/// <summary>Prints the screens shown; when they change, also the texts they show.</summary>
		private void PrintScreen()
		{
			List<string> shown = ShownScreens();
			string line = "screen: " + (shown.Count == 0 ? "(none)" : string.Join(", ", shown));
			_output.WriteLine(line);
			if (line == _lastShown) {
				return;
			}
			_lastShown = line;
			foreach (BaseScreen screen in UnityEngine.Object.FindObjectsOfType<BaseScreen>()) {
				foreach (Text text in screen.GetComponentsInChildren<Text>()) {
					if (screen.ScreenIsActive && text.text.Length > 0) {
						_output.WriteLine("  " + text.name + ": " + text.text);
					}
				}
			}
		}
	}
}
