// Stands in for the third-party PlayerPrefsX script, written from its caller in src/ (GameState).
// A float array is kept through PlayerPrefs under its key as one string of round-trip floats
// separated by '|'; an unknown key reads back as an empty array.
using System;
using System.Globalization;
using UnityEngine;

public class PlayerPrefsX
{
	public static bool SetFloatArray(string key, float[] values)
	{
		string[] parts = new string[values.Length];
		for (int i = 0; i < values.Length; i++) {
			parts[i] = values[i].ToString("R", CultureInfo.InvariantCulture);
		}
		PlayerPrefs.SetString(key, string.Join("|", parts));
		return true;
	}

	public static float[] GetFloatArray(string key)
	{
		string stored = PlayerPrefs.GetString(key);
		if (string.IsNullOrEmpty(stored)) {
			return new float[0];
		}
		string[] parts = stored.Split('|');
		float[] values = new float[parts.Length];
		for (int i = 0; i < parts.Length; i++) {
			values[i] = float.Parse(parts[i], CultureInfo.InvariantCulture);
		}
		return values;
	}
}
