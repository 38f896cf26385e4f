/*
 * Shakes the camera while the shared Common.cameraShakeTime is positive. Each frame it nudges X
 * and Z by a random offset, counts the time down by deltaTime × decreaseFactor, and sets it to
 * zero once spent.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
	
	//x,y,z위치
	private float currentXPosition;
	private float currentYPosition;
	private float currentZPosition;
	
	public float shake = 0.2f;
	public float shakeAmount = 0.2f;
	public float decreaseFactor = 1f;

	void Update () {
		CameraShaking ();
	}

	public void ShakingStart(float shakeTime) {
		//셰이킹 시작
		Common.cameraShakeTime = shakeTime; 

	}
	
	void CameraShaking () {
		if(Common.cameraShakeTime > 0) {

			currentXPosition = this.transform.position.x;
			currentZPosition = this.transform.position.z;
			currentYPosition = this.transform.position.y;

			float randomX = Random.Range(-0.2f, 0.2f);
			float randomZ = Random.Range(-0.2f, 0.2f);

			// Each step moves at most 0.2 × shakeAmount: with 0.2 that is 0.04 units. Y never
			// changes.
			currentXPosition += randomX * shakeAmount;
			currentZPosition += randomZ * shakeAmount;

			this.transform.position = new Vector3(currentXPosition, currentYPosition, currentZPosition);

			Common.cameraShakeTime -= Time.deltaTime * decreaseFactor;

		}
		else {
			Common.cameraShakeTime = 0;
		}
	}
}
