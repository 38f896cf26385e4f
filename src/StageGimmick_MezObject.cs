/*
 * An EMP device that drains the player at random intervals and can be destroyed or hacked. Unless
 * hacked, FixedUpdate counts mezTime down and calls MezDamageHit when it runs out. Hit lowers hp,
 * blinks the model and updates the enemy HP bar. At zero, Explosion despawns the device back to
 * the pool and reports how many are left. HackingSuccess stops the attacks and drops the Mez tag,
 * so the device no longer counts in Explosion or blocks spawns in StageGimmick_Mez.
 */
using UnityEngine;
using System.Collections;
using DarkTonic.MasterAudio;

public class StageGimmick_MezObject : MonoBehaviour
{
		string objectName;
		public float hp;
		public float maxHp;
		public float power;
		public float armorPower;
		public float spGet;
		ObjectShake shake;
		public float mezTime;
		public float mezTimeKeep;

		public GameObject hitBlinkObject;
		public GameObject empEffect;
		public GameObject hackingEffect;
		public bool hacking;
		public GameObject sign;

		private Vector3 effectPoint;
		private Player_Controller player;
		private UI_Controller UI;
		private bool exlposion;
		private Renderer objectMat;

		void Start ()
		{
				objectName = Localization.Get ("EMPDiffuser");
				player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player_Controller> ();
				shake = GetComponent<ObjectShake> ();
				// One unit above the device, as the anchor for hit and fail effects; SetMezType sets it
				// again at each spawn from the pool.
				effectPoint = new Vector3 (transform.position.x, transform.position.y + 1.0f, transform.position.z);
				UI = GameObject.Find ("GameManager").GetComponent<UI_Controller> ();
				objectMat = hitBlinkObject.GetComponent<Renderer> ();
		}

		/// <summary>
		/// Turns _Color and _HColor red for 0.2 s, then sets them to fixed white and grey rather
		/// than to their earlier values.
		/// </summary>
		IEnumerator HitMaterialBlink ()
		{
				objectMat.material.SetColor ("_Color", Color.red);
				objectMat.material.SetColor ("_HColor", Color.red);
				yield return new WaitForSeconds (0.2f);
				objectMat.material.SetColor ("_Color", new Color (1f, 1f, 1f));
				objectMat.material.SetColor ("_HColor", new Color (0.6f, 0.6f, 0.6f));
		}

		/// <summary>
		/// hp and maxHp start equal, so the HP bar starts full. mezTime is drawn between 0.7 and 2
		/// times the base, and mezTimeKeep keeps the base.
		/// </summary>
		public void SetMezType (float currentHp, float currentPower,
				float currentMezTime, float currentSpGet)
		{
				hp = currentHp;
				maxHp = currentHp;
				spGet = currentSpGet;
				power = currentPower;
				mezTime = Random.Range (currentMezTime * 0.7f, currentMezTime * 2);
				mezTimeKeep = currentMezTime;
				// A device reused from the pool can explode again, and its effects follow its new place.
				exlposion = false;
				effectPoint = new Vector3 (transform.position.x, transform.position.y + 1.0f, transform.position.z);
		}

		void MezAttack ()
		{
				if (player.isSkillUse == false) {
						player.MezDamageHit (power, spGet);
				}
		}

		/// <summary>
		/// The timer pauses while the game is stopped or a skill is active. After each attack, the
		/// next interval is drawn from mezTimeKeep, so a base of 4 gives 2.8 to 8 s.
		/// </summary>
		void MezAttackTimeCheck ()
		{
				if (Common.GameProgress == true && Common.GameProgressPlayer == true
						&& player.isSkillUse == false) {
						if (mezTime > 0) {
								mezTime -= Time.deltaTime;
						} else if (mezTime <= 0) {
								mezTime = Random.Range (mezTimeKeep * 0.7f, mezTimeKeep * 2);
								MezAttack ();
						}
				}
		}

		void FixedUpdate ()
		{
				if (!hacking) {
						MezAttackTimeCheck ();
				}
		}

		public void HackingSuccess ()
		{
				PoolBoss.SpawnInPool ("Eff_CallRemoteBot_01_Prefab", transform.position, Quaternion.Euler (-90, 0, 0));
				hacking = true;
				empEffect.SetActive (false);
				hackingEffect.SetActive (true);
				sign.SetActive (false);
				// Removing the tag takes the device out of the Mez counts used elsewhere.
				gameObject.tag = "Untagged";
		
				if (Common.Option_3DSound == 1) {
						MasterAudio.PlaySound3DAndForget ("Hit_Mine", transform);
				} else {
						MasterAudio.PlaySoundAndForget ("Hit_Mine");
				}
		}
	
		public void Hit (float power)
		{
				// The cast drops the fraction, so a power of 7.9 removes 7 hp.
				hp -= (int)power;
				StartCoroutine ("HitMaterialBlink");
				PoolBoss.SpawnInPool ("Eff_HitCircle_01_Prefab", effectPoint, Quaternion.identity);
				if (Common.Option_3DSound == 1) {
						MasterAudio.PlaySound3DAndForget ("Hit_Enemy3", transform);
				} else {
						MasterAudio.PlaySoundAndForget ("Hit_Enemy3");
				}
				if (hp > 0) {
						UI.EnemyHpUIUpdate (objectName, hp, maxHp);
						shake.ShakingStart (0.3f);
				} else if (hp <= 0 && exlposion == false) {
						hp = 0;
						UI.EnemyHpUIUpdate (objectName, hp, maxHp);
						Explosion ();
						exlposion = true;
				}
		}

		/// <summary>
		/// A blocked hit: shake, fail effect and blink, with no loss of hp.
		/// </summary>
		public void HitNothing ()
		{
				shake.ShakingStart (0.3f);
				player.AttackFail (3);

				PoolBoss.SpawnInPool ("Eff_AttackFail_Prefab", effectPoint, Quaternion.identity);
				StartCoroutine ("HitMaterialBlink");
		}

		void Explosion ()
		{
				if (Common.GameProgress == true) {
						PoolBoss.SpawnInPool ("Eff_Bomb_01_Prefab", transform.position, Quaternion.Euler (-90, 0, 0));

						if (Common.Option_3DSound == 1) {
								MasterAudio.PlaySound3DAndForget ("Hit_Skill_GiantSpanner_Pop", transform);
						} else {
								MasterAudio.PlaySoundAndForget ("Hit_Skill_GiantSpanner_Pop");
						}

						// Subtracts one because this device still carries the Mez tag. With 3
						// tagged, the balloon reports 2 left. A result of 0 shows the all-cleared
						// line.
						int mezLeft = GameObject.FindGameObjectsWithTag ("Mez").Length - 1;
						player.MezObjectDestroyGetSp ();
						if (mezLeft <= 0) {
								UI.BallonTextShow (Localization.Get ("EMPPlayer01Text01"), 1.5f);
						} else {
								UI.BallonTextShow (mezLeft + " " + Localization.Get ("EMPPlayer01Text02"), 1.5f);
						}
						PoolBoss.Despawn (transform);
				}
		}
}
