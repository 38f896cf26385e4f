/*
 * In VR mode, unless pad control is blocked, turns this object about the vertical axis with the
 * right stick.
 */
using UnityEngine;

public class RightStickRotate : MonoBehaviour
{
	float yaw=0;
	public float speed;

	void Start ()
	{

	}

	void Update ()
	{
		if (Common.Option_VR == 1 && !Common.dontControlPad)
		{
			Rotate ();
		}
	}


	void Rotate()
	{
		// Yaw accumulates independent of frame rate, and pushing the stick right lowers it.
		yaw -= Input.GetAxisRaw ("RightHorizontal") * Time.deltaTime * speed;

		transform.rotation = Quaternion.Euler (new Vector3 (0, yaw, 0));
		
	}
}
