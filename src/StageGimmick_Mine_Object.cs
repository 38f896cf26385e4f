/*
 * A pooled mine that explodes on trigger contact. It hurts enemies and the player within 2.5
 * units, then returns to the pool. The collider is off for 0.3 s after each enable, so a freshly
 * spawned mine cannot fire at once.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class StageGimmick_Mine_Object : MonoBehaviour
{
		private Player_Controller player;
		private float power;
		private float armorPower;
		private float hp;
		private StageGimmick_Mine_Spawn spawnInfo;

		void Start ()
		{
				player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player_Controller> ();
		}

		void OnEnable ()
		{
				GetComponent<SphereCollider> ().enabled = false;
				Invoke ("ColliderOn", 0.3f);
		}

		void ColliderOn()
		{
				GetComponent<SphereCollider> ().enabled = true;
		}

		void OnTriggerEnter (Collider Get)
		{
				// Player contact during an evade or post-armour-break invulnerability returns
				// early, and the mine stays armed.
				if (Get.GetComponent<Collider> ().tag == "Player" && player.evadeTiming == true) {
						return;
				} else if (Get.GetComponent<Collider> ().tag == "Player" && player.armorBreakUnbeatable == true) {
						return;
				}
				
				Collider[] hitColliders = Physics.OverlapSphere (transform.position, 2.5f);
				
				PoolBoss.SpawnInPool ("Eff_Bomb_01_Prefab", transform.position, Quaternion.Euler (-90, 0, 0));
				// Each enemy caught in the blast is pushed back along its negative forward and
				// takes 10. A player who is not evading takes 10 and 10 armour damage.
				foreach (var hit in hitColliders) {
						if (hit.CompareTag ("Enemy")) {
								Enemy_AI_Controller hitColEnemy = hit.GetComponent<Collider> ().gameObject.GetComponent<Enemy_AI_Controller> ();
								hitColEnemy.HitBackMove (-hitColEnemy.transform.forward);
								hitColEnemy.Hit (10f, 1);
						}
						
						if (hit.CompareTag ("Player") == true && player.evadeTiming == false) {
								MasterAudio.PlaySoundAndForget ("Hit_Player");
								
								player.Hit (10, 10, "Eff_HitCircle_01_Prefab", 1);
						}
				}
				PoolBoss.Despawn (transform);
		}
}
