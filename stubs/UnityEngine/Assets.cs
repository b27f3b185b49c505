// Stand-in for the Unity engine (UnityEngine): materials, renderers, the animator, colliders and the
// assets under Resources, with only the members that the scripts and the other stand-ins call.
// Assets are read from the Resources folder copied beside the program: a ".asset" file is JSON that
// names its script type in "m_Script", any other file is a TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public class Material : Object
    {
        [JsonInclude, JsonPropertyName("m_Colors")]
        internal Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
        }

        public Color color
        {
            get => GetColor("_Color");
            set => colors["_Color"] = value;
        }

        public Color GetColor(string name) => colors.TryGetValue(name, out Color value) ? value : default;
    }

    public class Renderer : Component
    {
        Material current;
        bool ownCopy;

        public Material sharedMaterial
        {
            get => current;
            set
            {
                current = value;
                ownCopy = false;
            }
        }

        /// <summary>This renderer's own copy of its shared material, made on first use.</summary>
        public Material material
        {
            get
            {
                if (!ownCopy && current != null)
                {
                    current = new Material(current);
                    ownCopy = true;
                }
                return current;
            }
        }
    }

    /// <summary>No animation runs here: Play only stands for the call.</summary>
    public class Animator : Behaviour
    {
        public void Play(int stateNameHash) { }
    }

    public class Collider : Component { }

    public class ScriptableObject : Object { }

    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public static class Resources
    {
        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object[] LoadAll(string path) =>
            Directory.GetFiles(Path.Combine(Root, path)).OrderBy(f => f, StringComparer.Ordinal).Select(Asset).ToArray();

        public static T Load<T>(string path) where T : Object =>
            Directory.GetFiles(Path.Combine(Root, Path.GetDirectoryName(path)), Path.GetFileName(path) + ".*").Select(Asset).OfType<T>().FirstOrDefault();

        static Object Asset(string file)
        {
            string text = File.ReadAllText(file);
            Object asset = Path.GetExtension(file) == ".asset"
                ? (Object)JsonSerializer.Deserialize(text, Type.GetType(JsonNode.Parse(text)["m_Script"].GetValue<string>()), JsonUtility.options)
                : new TextAsset(text);
            asset.name = Path.GetFileNameWithoutExtension(file);
            return asset;
        }
    }

    public static class JsonUtility
    {
        internal static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}
