// Stand-in for Anti-Cheat Toolkit's ObscuredPrefs, not its code: plain values in memory, obscuring nothing.
using System.Collections.Generic;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();
		static T Get<T> (string key, T none) => prefs.TryGetValue (key, out object v) && v is T t ? t : none;
		public static int GetInt (string key) => Get (key, 0);
		public static float GetFloat (string key) => Get (key, 0f);
		public static string GetString (string key) => Get (key, "");
		public static void SetInt (string key, int value) => prefs[key] = value;
		public static void SetFloat (string key, float value) => prefs[key] = value;
		public static void SetString (string key, string value) => prefs[key] = value;
	}
}
