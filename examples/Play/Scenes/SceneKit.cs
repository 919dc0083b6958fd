using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Play
{
	/// <summary>
	/// Makes in code the objects that a scene file holds: objects with their components, the user
	/// interface, cameras, the sound holder, and blank clips (the art is not here: a clip is a name, a
	/// length and its events).
	/// </summary>
	public static class SceneKit
	{
		/// <summary>The length of every blank clip, in seconds.</summary>
		public const float ClipLength = 0.5f;

		public static GameObject Make(string name, Transform parent = null, params Type[] components)
		{
			GameObject go = new GameObject(name, components);
			if (parent != null) {
				go.transform.SetParent(parent, false);
			}
			return go;
		}

		public static T Make<T>(string name, Transform parent = null) where T : Component
		{
			return Make(name, parent).AddComponent<T>();
		}

		/// <summary>A user interface object: its transform is a RectTransform, placed in screen pixels.</summary>
		public static T Ui<T>(string name, Transform parent, float x = 0f, float y = 0f) where T : Component
		{
			GameObject go = Make(name, parent, typeof(RectTransform));
			go.transform.position = new Vector3(x, y, 0f);
			return go.AddComponent<T>();
		}

		/// <summary>The scene's canvas, the size of the screen, with the event system beside it.</summary>
		public static Canvas Canvas()
		{
			Canvas canvas = Ui<Canvas>("Canvas", null, UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f);
			((RectTransform)canvas.transform).sizeDelta = new Vector2(UnityEngine.Screen.width, UnityEngine.Screen.height);
			Make<EventSystem>("EventSystem");
			return canvas;
		}

		/// <summary>A screen of the scene under the canvas, hidden until the screen manager shows it.</summary>
		public static T Screen<T>(Canvas canvas, ScreenIds.RESOURCES_SCREENS id) where T : BaseScreen
		{
			T screen = Ui<T>(id.ToString(), canvas.transform, UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f);
			screen.screenId = id;
			screen.gameObject.SetActive(false);
			return screen;
		}

		public static Button Button(string name, Transform parent)
		{
			Button button = Ui<Button>(name, parent);
			button.image = button.gameObject.AddComponent<Image>();
			return button;
		}

		public static Toggle Toggle(string name, Transform parent)
		{
			return Ui<Toggle>(name, parent);
		}

		public static Text Text(string name, Transform parent)
		{
			return Ui<Text>(name, parent);
		}

		public static Camera Camera(string name, string tag, Vector3 position)
		{
			Camera camera = Make<Camera>(name);
			camera.tag = tag;
			camera.transform.position = position;
			return camera;
		}

		/// <summary>The object tagged AudioManager, with a blank clip for every sound the game plays.</summary>
		public static AudioManager Audio()
		{
			AudioManager audio = Make<AudioManager>("AudioManager");
			audio.tag = "AudioManager";
			audio.musicSource = audio.gameObject.AddComponent<AudioSource>();
			audio.musicSource.clip = new AudioClip("Music", 60f);
			audio.soundSource = audio.gameObject.AddComponent<AudioSource>();
			audio.sounds = Clips("Sound", 18);
			audio.loopSounds = Clips("Loop", 1);
			audio.uiSounds = Clips("UI", Enum.GetValues(typeof(Audios.UI)).Length);
			audio.gameSounds = Clips("Game", Enum.GetValues(typeof(GameSoundType)).Length);
			audio.houseSounds = Clips("House", Enum.GetValues(typeof(SOUNDS)).Length);
			return audio;
		}

		private static AudioClip[] Clips(string prefix, int count)
		{
			AudioClip[] clips = new AudioClip[count];
			for (int i = 0; i < count; i++) {
				clips[i] = new AudioClip(prefix + i, 1f);
			}
			return clips;
		}

		/// <summary>A blank clip; each event is a function name at the clip's end, or "name@seconds".</summary>
		public static AnimationClip Clip(string name, params string[] events)
		{
			return Clip(name, ClipLength, events);
		}

		/// <summary>A blank clip of the given length, with its events as above.</summary>
		public static AnimationClip Clip(string name, float length, params string[] events)
		{
			AnimationClip clip = new AnimationClip(name, length);
			foreach (string evt in events) {
				string[] parts = evt.Split('@');
				clip.AddEvent(new AnimationEvent {
					functionName = parts[0],
					time = parts.Length > 1 ? float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture) : length
				});
			}
			return clip;
		}

		/// <summary>A legacy Animation on the object holding the given clips; it plays none by itself.</summary>
		public static Animation Animation(GameObject go, params AnimationClip[] clips)
		{
			Animation animation = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
			animation.playAutomatically = false;
			foreach (AnimationClip clip in clips) {
				animation.AddClip(clip, clip.name);
			}
			return animation;
		}

		/// <summary>A legacy Animation holding a blank clip of each name.</summary>
		public static Animation Animation(GameObject go, params string[] clipNames)
		{
			List<AnimationClip> clips = new List<AnimationClip>();
			foreach (string clipName in clipNames) {
				clips.Add(Clip(clipName));
			}
			return Animation(go, clips.ToArray());
		}
	}
}
