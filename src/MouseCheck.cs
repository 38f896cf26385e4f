/*
 * Stops this object's key navigation from starting out selected.
 */
using UnityEngine;

public class MouseCheck : MonoBehaviour
{
	private void Awake()
	{
		base.GetComponent<UIKeyNavigation>().startsSelected = false;
	}
}
