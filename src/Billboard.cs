/*
 * Turns this object to share the camera's forward and up axes, so a sprite faces the view. Unless
 * mainMenu is set, the target is replaced by the UI_Controller's main camera.
 */
using UnityEngine;

public class Billboard : MonoBehaviour {

	public Transform Target;
	public bool cameraFollow;
	private UI_Controller UI;
	public bool mainMenu;
	void Start() {
		UI = GameObject.Find ("GameManager").GetComponent<UI_Controller>();
		if(!mainMenu) {
			Target = UI.mainCamera.transform;
		}
		transform.rotation = Quaternion.LookRotation(Target.forward, Target.up);
	}

	void OnEnable() {
		UI = GameObject.Find ("GameManager").GetComponent<UI_Controller>();
		if(!mainMenu) {
			Target = UI.mainCamera.transform;
		}
		transform.rotation = Quaternion.LookRotation(Target.forward, Target.up);
	}
	
	/// <summary>
	/// The rotation is only refreshed per frame with cameraFollow, free camera or VR on.
	/// </summary>
	void LateUpdate() {
		if (cameraFollow || Common.Option_FreeCamera == 1 || Common.Option_VR == 1) {
			transform.rotation = Quaternion.LookRotation(Target.forward, Target.up);
		}
	}

}
