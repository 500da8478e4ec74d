// Stand-in for UnityEngine.PlayerPrefs: int, float and string values by key, saved to the file Engine.PrefsPath names.
// File format: one entry a line, "KIND<TAB>KEY<TAB>VALUE" (KIND i, f or s), with \\ \t \n \r escaped.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public sealed class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }

		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static void SetFloat(string key, float value) { values[key] = value; }

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void DeleteAll() { values.Clear(); }

		/// <summary>
		/// Does nothing when no PrefsPath is set; Unity instead writes to its platform preference
		/// store, and also saves on quit, which this stub never does.
		/// </summary>
		public static void Save()
		{
			string path = Engine.PrefsPath;
			if (path == null)
				return;
			var text = new StringBuilder();
			foreach (KeyValuePair<string, object> e in values)
			{
				string kind, value;
				if (e.Value is int i)
				{
					kind = "i";
					value = i.ToString(CultureInfo.InvariantCulture);
				}
				else if (e.Value is float f)
				{
					kind = "f";
					value = f.ToString("R", CultureInfo.InvariantCulture);
				}
				else
				{
					kind = "s";
					value = (string)e.Value;
				}
				text.Append(kind).Append('\t').Append(Escape(e.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			File.WriteAllText(path, text.ToString());
		}

		// Replaces the values with those of the file (none when there is no file).
		internal static void Load(string path)
		{
			values.Clear();
			if (path == null || !File.Exists(path))
				return;
			foreach (string line in File.ReadAllText(path).Split('\n'))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3)
					continue;
				string key = Unescape(parts[1]), value = Unescape(parts[2]);
				if (parts[0] == "i")
					values[key] = int.Parse(value, CultureInfo.InvariantCulture);
				else if (parts[0] == "f")
					values[key] = float.Parse(value, CultureInfo.InvariantCulture);
				else
					values[key] = value;
			}
		}

		static string Escape(string s)
		{
			if (s == null)
				s = "";
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			var b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					b.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else
				{
					b.Append(c);
				}
			}
			return b.ToString();
		}
	}
}
