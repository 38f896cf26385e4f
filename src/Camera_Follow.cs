/*
 * Follows the player, lerping the camera's position and easing its field of view each frame. The
 * field-of-view target comes from the player's state and the camera options. If no player exists
 * at Start, the lookup is retried once after 0.1 s. With mapType set, it acts as an overhead map
 * camera that looks straight down and copies the main camera's yaw.
 */
using UnityEngine;

public class Camera_Follow : MonoBehaviour {
	
	public Transform Target;
	public Transform mainCamera;
	
	public float Distance = 5;
	public float Height = 8;
	public float Speed = 0.5f;
	public bool controllerType;
	public bool mapType;
	private Vector3 Pos;
	
	private Player_Controller player;
	private UI_Controller UI;
	
	void Start () {
		if(GameObject.FindGameObjectWithTag("Player") != null) {	
			Target = GameObject.FindGameObjectWithTag("Player").transform;
			player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player_Controller>();
			UI = GameObject.Find("GameManager").GetComponent<UI_Controller>();
		}
		else {
			Invoke("TargetGet",0.1f);
		}
	}
	
	void TargetGet() {
		Target = GameObject.FindGameObjectWithTag("Player").transform;
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player_Controller>();
		UI = GameObject.Find("GameManager").GetComponent<UI_Controller>();
	}
	
	void Update () {	
		// Waits for the player that TargetGet looks up.
		if(player != null) {
			CameraControl ();
		}
	}

	void CameraControl() {
		// 맵에서 사용되지 않고 타겟으로 카메라가 쫒아옴. 
		if(!mapType && Common.Option_VR == 0) {
			// 캐릭터 공격 시 확대되는 기능
			if(player.PS == PlayerState.Attack1 || player.PS == PlayerState.Attack2 || player.PS == PlayerState.Attack3) {
				// Lerp at 3 × deltaTime closes that fraction of the gap per frame. At 60 fps,
				// going from 48 toward 33 the first step is 15 × 0.05 = 0.75 degrees.
				float fov = GetComponent<Camera>().fieldOfView;
				GetComponent<Camera>().fieldOfView = Mathf.Lerp(fov, 33f, 3 * Time.deltaTime);
			}

			if(player.PS == PlayerState.Skill_GiantSpanner && Common_CharacterDB.characterID>=11) { 
				float fov = GetComponent<Camera>().fieldOfView;
				GetComponent<Camera>().fieldOfView = Mathf.Lerp(fov, 54f, 20f * Time.deltaTime);
			}

			// 아머 브레이크, 죽을 때 
			if(player.PS == PlayerState.ArmorBreak || player.isDie || UI.winZoominCheck || player.isArmorBreak || player.PS == PlayerState.Skill_OverDrive) {
				// This chain runs after the attack and skill lerps in the same frame. Those
				// targets therefore compete with whichever of 30, 48 or 55 is picked here.
				float fov = GetComponent<Camera>().fieldOfView;
				GetComponent<Camera>().fieldOfView = Mathf.Lerp(fov, 30f, 10f * Time.deltaTime);
			}
			// 카메라를 변경하지 않았음. 
			else if(Common.Option_FreeCamera == 0) {
				float fov = GetComponent<Camera>().fieldOfView;
				GetComponent<Camera>().fieldOfView = Mathf.Lerp(fov, 48, 3 * Time.deltaTime);
			}
			// 자유 카메라로 변경. 광각으로 조정함. 
			else {
				float fov = GetComponent<Camera>().fieldOfView;
				GetComponent<Camera>().fieldOfView = Mathf.Lerp(fov, 55f, 3 * Time.deltaTime);
			}
		}

		// 기본 카메라 위치 
		if(Common.Option_FreeCamera == 0) {
			// The goal is Height above and Distance toward -Z from the player. Speed 0.5 at 60 fps
			// closes about 0.8% of the gap per frame.
			Pos = new Vector3 (Target.transform.position.x, Target.transform.position.y + Height, Target.transform.position.z - Distance);
			gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, Pos, Speed * Time.deltaTime);
		}

		// 카메라가 맵에 배치되거나, 메인메뉴에만 쓰임. 가상현실 모드 사용하지 않음. 
		if(mapType  && Common.Option_VR == 0) {
			// With free camera off, a map camera passes both position blocks and lerps twice per
			// frame toward the same point.
			Pos = new Vector3(Target.transform.position.x, Target.transform.position.y + Height, Target.transform.position.z - Distance);
			gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, Pos, Speed * Time.deltaTime);
			// Pitch 90 looks straight down. Yaw follows mainCamera, so the map turns with the
			// view.
			gameObject.transform.eulerAngles = new Vector3(90, mainCamera.gameObject.transform.eulerAngles.y, 0);
		}
	}
}
