// Stand-in for CN Controls (the on-screen joystick): CNAbstractController returns the axes that the
// host set (the player's thumb on the stick); the namespace CnControls is only imported.
using System.Collections.Generic;
using UnityEngine;

namespace CnControls { }

public class CNAbstractController : MonoBehaviour
{
	readonly Dictionary<string, float> mAxes = new Dictionary<string, float>();

	// The stick's AXISNAME ("Horizontal", "Vertical"), -1..1; 0 while untouched.
	public float GetAxis(string axisName)
	{
		float value;
		return axisName != null && mAxes.TryGetValue(axisName, out value) ? value : 0f;
	}

	// Host side: the player holds the stick so that AXISNAME reads VALUE (clamped to -1..1).
	public void SetAxis(string axisName, float value)
	{
		mAxes[axisName] = value < -1f ? -1f : value > 1f ? 1f : value;
	}
}
