// Stand-in for the Unity engine: scene loading, asynchronous operations and Resources.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A load in progress: held at 0.9 until its scene may be activated.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal readonly string _sceneName;

        internal AsyncOperation(string sceneName) { _sceneName = sceneName; }

        public float progress { get; internal set; }

        public bool isDone { get; private set; }

        public bool allowSceneActivation { get; set; } = true;

        internal void Complete()
        {
            progress = 1f;
            isDone = true;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; }
    }

    public static class Resources
    {
        /// <summary>An asset the host registered under path, else a text file under the output folder's Resources.</summary>
        public static Object Load(string path)
        {
            Object asset = Player.FindResource(path);
            if (asset != null) {
                return asset;
            }
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? string.Empty);
            string file = Directory.Exists(folder)
                ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault()
                : null;
            return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            return Player.LoadSceneAsync(sceneName);
        }
    }
}
