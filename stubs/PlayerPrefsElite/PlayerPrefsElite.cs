// Stand-in for PlayerPrefs Elite (secured saves): SetInt saves the value in UnityEngine.PlayerPrefs
// under the key. The secure key chosen by the third argument only signs the value in the package,
// so it changes nothing here.
using UnityEngine;

public static class PlayerPrefsElite
{
	public static void SetInt(string key, int value, int secureKeyIndex)
	{
		PlayerPrefs.SetInt(key, value);
	}
}
