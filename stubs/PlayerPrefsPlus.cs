// Working replacement for PlayerPrefsPlus (an outside asset): bools and colours kept in the engine
// stand-in's PlayerPrefs, a bool as 1 or 0, a colour as one float a channel.
using UnityEngine;

public static class PlayerPrefsPlus {

	public static bool GetBool(string key) {
		return PlayerPrefs.GetInt(key) == 1;
	}

	public static void SetBool(string key, bool value) {
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	public static Color GetColour(string key) {
		return new Color(PlayerPrefs.GetFloat(key + "_r"), PlayerPrefs.GetFloat(key + "_g"), PlayerPrefs.GetFloat(key + "_b"), PlayerPrefs.GetFloat(key + "_a"));
	}

	public static void SetColour(string key, Color colour) {
		PlayerPrefs.SetFloat(key + "_r", colour.r);
		PlayerPrefs.SetFloat(key + "_g", colour.g);
		PlayerPrefs.SetFloat(key + "_b", colour.b);
		PlayerPrefs.SetFloat(key + "_a", colour.a);
	}

	public static void SetString(string key, string value) {
		PlayerPrefs.SetString(key, value);
	}
}
