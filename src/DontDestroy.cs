/*
 * Keeps the GameObject carrying this component alive across scene loads by marking it in Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DarkTonic.MasterAudio;
using UnityEngine.UI;
using UnityEngine.Profiling;
using XInputDotNetPure;
using System.Runtime.Serialization.Formatters.Binary;
using AlmostEngine.Screenshot;
using CodeStage.AntiCheat.ObscuredTypes;

public class DontDestroy : MonoBehaviour {

	void Awake() {
		DontDestroyOnLoad(transform.gameObject);
	}

}
