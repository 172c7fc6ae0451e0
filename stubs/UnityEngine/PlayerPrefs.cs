// Stand-in for UnityEngine.PlayerPrefs: kept in a JSON file in persistentDataPath, written on every change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        // Each value is stored as its type letter (i, f, s), a colon and the text.
        private static Dictionary<string, string> values;
        private static string loadedFrom;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(loadedFrom)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(loadedFrom))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, "f:" + value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static void SetString(string key, string value)
        {
            Set(key, "s:" + value);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string text = Get(key, 'i');
            return text == null ? defaultValue : int.Parse(text, CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string text = Get(key, 'f');
            return text == null ? defaultValue : float.Parse(text, CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, 's') ?? defaultValue;
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }

        private static void Set(string key, string stored)
        {
            Values[key] = stored;
            Save();
        }

        // A value stored under another type reads as missing, as in Unity.
        private static string Get(string key, char type)
        {
            string stored;
            if (Values.TryGetValue(key, out stored) && stored[0] == type)
            {
                return stored.Substring(2);
            }
            return null;
        }

        /// <summary>
        /// Drops the cache without saving, so the next access reloads from the file; Unity's
        /// PlayerPrefs has no such member.
        /// </summary>
        internal static void Forget()
        {
            values = null;
            loadedFrom = null;
        }
    }
}
