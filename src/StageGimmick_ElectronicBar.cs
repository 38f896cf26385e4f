/*
 * A rotating electric bar that hurts the player on contact. Start caches the player and the shake
 * component, and turns on the red light on dark stages. FixedUpdate turns the bar about Y unless a
 * player skill is active. OnTriggerEnter either counts an evade or applies a hit, and hitCheck
 * with a 0.3 s Invoke blocks repeat hits.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class StageGimmick_ElectronicBar : MonoBehaviour
{
		private Player_Controller player;
		public float power;
		public float armorPower;
		public float gimmickRotateSpeed = 5;
		public GameObject redLight;
		private Mode_StageLightSet stageLightSetting;
	
		private ObjectShake shakeStart;

		private bool hitCheck;

		void Start ()
		{
				player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player_Controller> ();
				shakeStart = GetComponent<ObjectShake> ();
		
				// StageLightSet is optional. Without it, the red light keeps its authored state.
				if (GameObject.Find ("StageLightSet") != null) {
						stageLightSetting = GameObject.Find ("StageLightSet").GetComponent<Mode_StageLightSet> ();
						if (stageLightSetting.stageDark == true) {
								redLight.SetActive (true);
						}
				}
		}

		void FixedUpdate ()
		{
				if (player.isSkillUse == false) {
						// Turns gimmickRotateSpeed degrees per second. At the default of 5, one
						// full turn takes 72 s.
						transform.Rotate (0, 1 * Time.deltaTime * gimmickRotateSpeed, 0);
				}
		}

		void HitCheckOff ()
		{
				hitCheck = false;
		}

		void OnTriggerEnter (Collider Get)
		{
				if (Common.GameProgress == true && player.isArmorBreak == false
						&& player.isSkillUse == false && hitCheck == false) {

						if (Get.CompareTag ("Player") == true && player.isSkillUse == true) {
								return;
						}
		
						if (Get.CompareTag ("Player") == true && player.evadeTiming == true) {
								player.EvadeSucccess ();
						} else if (Get.CompareTag ("Player") == true
								&& player.evadeTiming == false && player.armorBreakUnbeatable == false) {
								MasterAudio.PlaySoundAndForget ("Hit_Player");
								shakeStart.ShakingStart (0.2f);
		
								player.Hit (power, armorPower, "Eff_HitCircle_01_Prefab", 1);
								hitCheck = true;
								// hitCheck is cleared 0.3 s later, so the bar deals at most one
								// hit every 0.3 s.
								Invoke ("HitCheckOff", 0.3f);
						}
				}
		}
}
