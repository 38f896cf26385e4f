/*
 * Damages the player at fixed intervals while they stand inside the fire zone. fireTime counts
 * down only during contact. At zero it applies firePower, plays a sound, shows a balloon line and
 * resets to fireKeepTime. SetFireZone supplies the damage value.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class StageGimmick_FireZone : MonoBehaviour
{
		public float fireTime;
		public float fireKeepTime;
		public float fireTimeSpeed;
		public float firePower;
		private UI_Controller UI;
		private Player_Controller player;

		void Start ()
		{
				player = GameObject.FindWithTag ("Player").GetComponent<Player_Controller> ();
				UI = GameObject.Find ("GameManager").GetComponent<UI_Controller> ();
				// Start overwrites the inspector values with a 1.5 s interval and a speed of 1, so
				// the first hit lands about 1.5 s after entering.
				fireTime = 1.5f;
				fireKeepTime = fireTime;
				fireTimeSpeed = 1;
		}

		public void SetFireZone (float power)
		{
				firePower = power;
		}

		void OnTriggerStay (Collider Get)
		{
				if (Get.CompareTag ("Player") == true && Common.GameProgress == true
						&& Common.GameProgressPlayer == true && player.isFireDamageNone == false) {
						if (fireTime <= 0) {
								player.Hit (firePower, 0, "Eff_Bomb_01_Prefab", 2);
				
								if (Common.Option_3DSound == 1) {
										MasterAudio.PlaySound3DAndForget ("Hit_SmallBomb", player.transform);
								} else {
										MasterAudio.PlaySoundAndForget ("Hit_SmallBomb");
								}

								// The character ID range picks the balloon line. IDs outside 1 to
								// 200 show no text.
								if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100) {
										UI.BallonTextShow (Localization.Get ("FirePlayer01Text01"), 1);
								}
								if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200) {
										UI.BallonTextShow (Localization.Get ("FirePlayer02Text01"), 1);
								}

								fireTime = fireKeepTime;
						} else {
								// Leaving the zone pauses the countdown without resetting it. For
								// example, stepping out after 1 s leaves 0.5 s, so re-entering
								// brings a hit after 0.5 s.
								fireTime -= Time.deltaTime * fireTimeSpeed;
						}
				}
		}
}
