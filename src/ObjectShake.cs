// Shakes its object for a given time (hit feedback).
using UnityEngine;

public class ObjectShake : MonoBehaviour
{
	const float shakeAmount = 0.1f;
	float shakeTime;
	Vector3 offset;

	public void ShakingStart(float time)
	{
		shakeTime = time;
	}

	// Each frame replaces the last offset by a new random one, so the object's own movement is kept.
	void Update()
	{
		transform.position -= offset;
		offset = Vector3.zero;
		if (shakeTime > 0)
		{
			shakeTime -= Time.deltaTime;
			offset = new Vector3(Random.Range(-shakeAmount, shakeAmount), 0, Random.Range(-shakeAmount, shakeAmount));
			transform.position += offset;
		}
	}

	void OnDisable()
	{
		transform.position -= offset;
		offset = Vector3.zero;
		shakeTime = 0;
	}
}
