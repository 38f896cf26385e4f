/*
 * Forwards an on-screen button to the Player_Controller tagged Player. In Start, MethodName picks
 * attack or evade. While the press is held, FixedUpdate resends it every physics step, so the
 * action repeats until release.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class ButtonSend : MonoBehaviour {
	public GameObject Target;
	public string MethodName;
	private bool buttonHeld;
	public Player_Controller player;
	private int type = 0; //0=공격, 1=회피
	private float buttonTimeCheck;

	void OnPress(bool isPressed) {
		buttonHeld = isPressed;
		if (isPressed && buttonTimeCheck <= 0) {
			if(type == 0) {
				player.ButtonAttack ();
			}
			else {
				player.ButtonEvade ();
			}
		}
	}

	void Start () {
		player = GameObject.FindWithTag ("Player").GetComponent<Player_Controller> ();
		if (MethodName == "ButtonAttack") {
			type = 0;
		}
		if (MethodName == "ButtonEvade") {
			type = 1;
		}
	}
	
	void FixedUpdate () {
		if (buttonHeld) {
			OnPress(true);
		}
	}
}
