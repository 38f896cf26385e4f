// Stand-in for CodeStage Anti-Cheat Toolkit's ObscuredPrefs: saved values, kept in UnityEngine.PlayerPrefs
// under the same keys (no encryption); a key never written reads 0.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }

		public static int GetInt(string key, int defaultValue = 0) { return PlayerPrefs.GetInt(key, defaultValue); }

		public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); }

		// Erases every saved value.
		public static void DeleteAll() { PlayerPrefs.DeleteAll(); }
	}
}
