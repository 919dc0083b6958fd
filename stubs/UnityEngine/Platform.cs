// Stand-in for the Unity engine: the Android bridge, sound holders and the web request.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// No Android device here. android.util.Log writes its line to the console; other classes answer
    /// from a table of static results that a caller may fill, else with the type's default.
    /// </summary>
    public class AndroidJavaClass
    {
        private static readonly Dictionary<string, object> _results = new Dictionary<string, object>();
        private readonly string _className;

        public AndroidJavaClass(string className) { _className = className; }

        /// <summary>Sets what a static method of a Java class answers.</summary>
        public static void SetStaticResult(string className, string methodName, object result)
        {
            _results[className + "." + methodName] = result;
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (_className == "android.util.Log") {
                Console.WriteLine(methodName.ToUpperInvariant() + "/" + args[0] + ": " + args[1]);
                return (T)(object)0;
            }
            return _results.TryGetValue(_className + "." + methodName, out object result) ? (T)result : default(T);
        }
    }

    /// <summary>No audio device here: a clip is a name and a length.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; }
    }

    /// <summary>Holds what it is told to play; it plays to no device.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = clip != null; }

        public void Stop() { isPlaying = false; }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
    }

    /// <summary>A real HTTP GET of its address; error is set when it fails.</summary>
    public class WWW : CustomYieldInstruction
    {
        private static readonly HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private readonly Task _request;

        public WWW(string url)
        {
            this.url = url;
            _request = Fetch();
        }

        private async Task Fetch()
        {
            try {
                using (HttpResponseMessage response = await _client.GetAsync(url).ConfigureAwait(false)) {
                    text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode) {
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            } catch (Exception e) {
                error = e.InnerException?.Message ?? e.Message;
            }
        }

        public string url { get; }

        public string text { get; private set; }

        public string error { get; private set; }

        public bool isDone { get { return _request.IsCompleted; } }

        public override bool keepWaiting { get { return !isDone; } }
    }
}
