// Stand-in for the Unity engine, written for this project: resources, saved preferences and scenes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public class Sprite : Object { }

    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> _prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();

        public static Object Load(string path) => Load<Object>(path);

        // A registered prefab, else a file under Resources/ beside the program: .png as a Sprite, .wav as an AudioClip.
        public static T Load<T>(string path) where T : Object
        {
            if (_prefabs.TryGetValue(path, out var prefab)) return prefab as T;
            if (!_loaded.TryGetValue(path, out var asset))
            {
                var file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
                if (File.Exists(file + ".png")) asset = new Sprite { name = path };
                else if (File.Exists(file + ".wav")) asset = new AudioClip { name = path, length = WavLength(file + ".wav") };
                if (asset == null) return null;
                _loaded[path] = asset;
            }
            // The cached asset is matched by path alone, so a stored Sprite asked for as an
            // AudioClip gives null, whereas Unity's Load<T> picks, among assets sharing the path,
            // the one of type T.
            return asset as T;
        }

        /// <summary>
        /// Only empties the cache of loaded files and returns nothing, where Unity returns an
        /// AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() => _loaded.Clear();

        // Seconds of sound: the data chunk's size over the bytes per second in the fmt chunk.
        static float WavLength(string file)
        {
            using var r = new BinaryReader(File.OpenRead(file));
            r.ReadBytes(12);
            int bytesPerSecond = 0;
            while (r.BaseStream.Position + 8 <= r.BaseStream.Length)
            {
                var id = new string(r.ReadChars(4));
                int size = r.ReadInt32();
                if (id == "fmt ")
                {
                    r.ReadBytes(8);
                    bytesPerSecond = r.ReadInt32();
                    r.ReadBytes(size - 12);
                }
                else if (id == "data") return bytesPerSecond > 0 ? (float)size / bytesPerSecond : 0f;
                else r.ReadBytes(size);
            }
            return 0f;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        static string _path;

        // Set by the host: the file the preferences are read from and saved to.
        internal static string Path
        {
            set
            {
                _path = value;
                _values.Clear();
                if (!File.Exists(value)) return;
                foreach (var line in File.ReadAllLines(value))
                {
                    var parts = line.Split('\t', 3);
                    if (parts.Length < 3) continue;
                    var text = parts[2].Replace("\\n", "\n").Replace("\\\\", "\\");
                    _values[parts[0]] = parts[1] switch
                    {
                        "int" => int.Parse(text, CultureInfo.InvariantCulture),
                        "float" => float.Parse(text, CultureInfo.InvariantCulture),
                        _ => text,
                    };
                }
            }
        }

        static T Get<T>(string key, T defaultValue) => _values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => _values[key] = value;
        public static void SetFloat(string key, float value) => _values[key] = value;
        public static void SetString(string key, string value) => _values[key] = value;
        public static void DeleteAll() => _values.Clear();

        public static void Save()
        {
            if (_path == null) return;
            var lines = new List<string>();
            foreach (var pair in _values)
            {
                var type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
                var text = Convert.ToString(pair.Value, CultureInfo.InvariantCulture).Replace("\\", "\\\\").Replace("\n", "\\n");
                lines.Add(pair.Key + "\t" + type + "\t" + text);
            }
            File.WriteAllLines(_path, lines);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) => Host.PendingScene = sceneName;
    }
}
