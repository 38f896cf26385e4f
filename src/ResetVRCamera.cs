/*
 * Counts camera reset calls, only when VR mode is on and isTitle is set.
 */
using UnityEngine;

public class ResetVRCamera : MonoBehaviour 
{
	public bool isTitle;

	int resetCount;
	
	public void ResetCamera()
	{
		if (Common.Option_VR == 1)
		{
			if (isTitle)
			{
				resetCount++;
			}
		}
	}
}
