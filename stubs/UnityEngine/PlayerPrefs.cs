// Stand-in for Unity's PlayerPrefs: key/value store saved as JSON in Application.persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;

		static string FilePath
		{
			get { return Path.Combine(Engine.PersistentDataPath, "PlayerPrefs.json"); }
		}

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, JsonElement>();
					if (File.Exists(FilePath))
						values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath));
				}
				return values;
			}
		}

		internal static void Reset()
		{
			values = null;
		}

		static void Put(string key, object value)
		{
			Values[key] = JsonSerializer.SerializeToElement(value);
			Save();
		}

		public static void SetInt(string key, int value)
		{
			Put(key, value);
		}

		public static void SetFloat(string key, float value)
		{
			Put(key, value);
		}

		public static void SetString(string key, string value)
		{
			Put(key, value);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			JsonElement v;
			if (!Values.TryGetValue(key, out v) || v.ValueKind != JsonValueKind.Number)
				return defaultValue;
			int i;
			return v.TryGetInt32(out i) ? i : (int)v.GetSingle();
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			JsonElement v;
			return Values.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			JsonElement v;
			return Values.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			if (Values.Remove(key))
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
	}
}
