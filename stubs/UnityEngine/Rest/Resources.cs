// Stand-in for the Unity engine: Resources and TextAsset. Text files come from the build's Resources
// folder; other assets are those the host registers.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary> The text of a file shipped under Resources. </summary>
    public class TextAsset : Object
    {
        public string text = string.Empty;

        public TextAsset(string text)
        {
            this.text = text ?? string.Empty;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

        /// <summary>
        /// A TextAsset from Resources/path.txt beside the program when T can hold one and the file
        /// exists; otherwise the asset registered under path when it is a T (for a registered
        /// GameObject and a component type T, its component of that type); otherwise null.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (path == null)
            {
                return null;
            }
            if (typeof(T).IsAssignableFrom(typeof(TextAsset)))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
                if (File.Exists(file))
                {
                    TextAsset asset = new TextAsset(File.ReadAllText(file));
                    asset.name = Path.GetFileName(path);
                    return (T)(Object)asset;
                }
            }
            Object found;
            if (!registered.TryGetValue(path, out found) || !found)
            {
                return null;
            }
            T typed = found as T;
            if (typed != null)
            {
                return typed;
            }
            GameObject go = found as GameObject;
            if (go != null && typeof(Component).IsAssignableFrom(typeof(T)))
            {
                return go.GetComponent(typeof(T)) as T;
            }
            return null;
        }

        /// <summary> Host side: makes asset loadable under path (without extension). </summary>
        public static void Register(string path, Object asset)
        {
            registered[path] = asset;
        }

        /// <summary> Host side: forgets every registration. </summary>
        public static void Clear()
        {
            registered.Clear();
        }
    }
}
