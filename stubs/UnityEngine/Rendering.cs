// Stand-in for the Unity engine: rendering is not rebuilt. Renderers, materials, textures, sprites,
// particles, canvases and gizmos hold the values the game sets and reads back.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Sprite : Object { }

    /// <summary>Shader properties kept by name.</summary>
    public class Material : Object
    {
        [SerializeField]
        private Dictionary<string, object> _properties = new Dictionary<string, object>();

        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            _properties = new Dictionary<string, object>(source._properties);
        }

        private T Get<T>(string property)
        {
            return _properties.TryGetValue(property, out object value) ? (T)value : default(T);
        }

        public Color color
        {
            get { return _properties.ContainsKey("_Color") ? GetColor("_Color") : Color.white; }
            set { SetColor("_Color", value); }
        }

        public void SetColor(string property, Color value) { _properties[property] = value; }

        public Color GetColor(string property) { return Get<Color>(property); }

        public void SetFloat(string property, float value) { _properties[property] = value; }

        public void SetTexture(string property, Texture value) { _properties[property] = value; }

        public Texture GetTexture(string property) { return Get<Texture>(property); }

        public void SetTextureOffset(string property, Vector2 value) { _properties[property + "_ST"] = value; }

        public Vector2 GetTextureOffset(string property) { return Get<Vector2>(property + "_ST"); }
    }

    public class Renderer : Component
    {
        [SerializeField]
        private Material _sharedMaterial = new Material();
        private Material _material;

        public bool enabled { get; set; } = true;

        public Material sharedMaterial { get { return _sharedMaterial; } set { _sharedMaterial = value; _material = null; } }

        /// <summary>The renderer's own copy of its shared material, made at first use.</summary>
        public Material material
        {
            get { return _material ?? (_material = new Material(_sharedMaterial)); }
            // Setting this leaves sharedMaterial on the old material, unlike Unity, where the
            // renderer has one material slot and sharedMaterial then returns the assigned one.
            set { _material = value; }
        }

        /// <summary>No meshes here: the bounds are a unit box scaled and placed by the transform.</summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        [field: SerializeField]
        public Color color { get; set; } = Color.white;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public Color startColor { get; set; } = Color.white;

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }

        public void Pause() { isPlaying = false; }

        /// <summary>
        /// Clear does nothing here, as no particles are simulated; Unity removes the live
        /// particles.
        /// </summary>
        public void Clear() { }
    }

    public class Canvas : Behaviour { }

    public static class Gizmos
    {
        public static Color color { get; set; }

        /// <summary>
        /// Gizmo calls draw and record nothing here, while Unity draws them in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 from, Vector3 to) { }

        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }
}
