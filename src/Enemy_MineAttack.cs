/*
 * Arms a pooled mine that shows its ready effect after 1 s and enables its trigger at 1.3 s. It
 * explodes on its own after 3–6 s, or earlier when a non-dodging player, an allied bot or an enemy
 * enters it. The blast hits Player and RemoteBot colliders within 2.2 units at double power and
 * armor power, then shakes the camera.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using PathologicalGames;
using CodeStage.AntiCheat.ObscuredTypes;

public class Enemy_MineAttack : MonoBehaviour {
	
	//플레이어 상태.
	Player_Controller player;

	public float power;
	float armorPower;

	StageGimmick_Mine_Spawn spawnInfo;

	float time;

	public GameObject mineReady;

	void Start() {
		player = GameObject.FindWithTag("Player").GetComponent<Player_Controller>();
	}

	void OnEnable() {
		mineReady.SetActive(false);
		// Collider stays off until ColliderOn, so nothing can set the mine off right after spawn.
		GetComponent<SphereCollider>().enabled = false;
		Invoke("ReadyEffect", 1f);
		Invoke("ColliderOn", 1.3f);

		time = UnityEngine.Random.Range(3f, 6f);
	}

	void ReadyEffect() {
		mineReady.SetActive(true);
	}

	void ColliderOn() {
		GetComponent<SphereCollider>().enabled = true;
	}

	public void SetMineType(float currentPower, float currentArmorPower)  {
		power = currentPower;
		armorPower = currentArmorPower;
	}

	void FixedUpdate() {
		TimeBomb();
	}

	/// <summary>
	/// Unlike the EMP fuse, this countdown ignores the progress flags and player skills.
	/// </summary>
	void TimeBomb() {
		if(time <= 0) {
			AreaBomob();
		}
		else {
			time -= Time.deltaTime;
		}
	}

	void AreaBomob() {
		// If this check fails nothing happens, and TimeBomb retries every step until it passes.
		if(Common.GameProgress && !player.isArmorBreak && !player.isSkillUse) {
			Collider[] targets = Physics.OverlapSphere(transform.position, 2.2f);
			for (var i = 0; i < targets.Length; i++)
			{
				//PlayerCollider
				if(targets[i].CompareTag("Player") && !player.evadeTiming && !player.armorBreakUnbeatable)
				{
					if(Common.Option_3DSound == 1) {
						MasterAudio.PlaySound3DAndForget("Hit_Player", transform);
					}
					else {
						MasterAudio.PlaySoundAndForget("Hit_Player");
					}

					// Power 10 becomes a 20-point hit.
					player.Hit(power*2, armorPower*2, "Eff_HitCircle_01_Prefab", 1);
				}
				//PlayerCollider
				
				//PlayerSkillEvadeSkillCollider
				if(targets[i].CompareTag("Player") && player.evadeTiming)
				{
					player.EvadeSucccess();
				}
				//PlayerSkillEvadeSkillCollider

				//RemoteBot
				if(targets[i].CompareTag("RemoteBot") ) 
				{ 
					RemoteBot_AI_Controller remoteBot = targets[i].GetComponent<RemoteBot_AI_Controller>();
					remoteBot.Hit(power*2, 1);
					if(Common.Option_3DSound == 1) {
						MasterAudio.PlaySound3DAndForget("Hit_Player", transform);
					}
					else {
						MasterAudio.PlaySoundAndForget("Hit_Player");
					}
				}
				//RemoteBot
					
			}
			
			PoolBoss.SpawnInPool("Eff_Bomb_01_Prefab", transform.position, Quaternion.Euler(-90, 0, 0));
			PoolBoss.Despawn(transform);
			if(Common.Option_3DSound == 1) {
				MasterAudio.PlaySound3DAndForget("Hit_Mine", transform);
			}
			else {
				MasterAudio.PlaySoundAndForget("Hit_Mine");
			}

			Common.cameraShakeTime = 0.2f;
			
		}
	}

	void OnTriggerEnter(Collider Get) {
		//PlayerCollider
		if(Get.GetComponent<Collider>().tag == "Player" && player.evadeTiming) {
		}
		// A dodging player walks over the mine without setting it off.
		if(Get.GetComponent<Collider>().tag == "Player" && !player.evadeTiming) {
			AreaBomob();
		}
		//PlayerCollider
		
		//RemoteBotCollider
		if(Get.GetComponent<Collider>().tag == "RemoteBot") {
			AreaBomob();
		}
		//RemoteBotCollider
		

		//EnemyCollider
		if(Get.GetComponent<Collider>().tag == "Enemy") {
			// Enemies can set the mine off too, hurting whoever stands within range.
			AreaBomob();
		}
		//EnemyCollider
	}
}
