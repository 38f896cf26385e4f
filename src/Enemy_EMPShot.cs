/*
 * Runs a pooled EMP orb that drifts flat, waits a random fuse of 1.5–2.5 s and then bursts once in
 * a 2-unit sphere. The burst hits the player and allied bots with stuck type 2 and shakes the
 * camera. The fuse pauses while either progress flag is off, the player's armor is broken or a
 * player skill runs. A Shield contact removes the orb without a burst.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using PathologicalGames;
using CodeStage.AntiCheat.ObscuredTypes;

public class Enemy_EMPShot : MonoBehaviour {

	Rigidbody rb;

	public float power;
	public float armorPower;

	//플레이어상태.
	Player_Controller player;

	float durationTime;
	public GameObject areaRound;

	public Transform popPosition;

	/// <summary>
	/// Latch so the fuse triggers HitPlayer only once per use.
	/// </summary>
	bool endCheck;

	float result;

	/// <summary>
	/// Skips setup on the very first enable; from then on each enable from the pool resets the fuse
	/// and area ring.
	/// </summary>
	int onEnableCheck;

	void Start() {
		player = GameObject.FindWithTag("Player").GetComponent<Player_Controller>();
	}

	void FixedUpdate() {
		CheckTime();
	}

	void CheckTime() {
		if(Common.GameProgress && Common.GameProgressPlayer && !player.isArmorBreak && !player.isSkillUse) {
			durationTime -= Time.deltaTime;
			if(durationTime <= 0 && !endCheck) {
				endCheck = true;
				HitPlayer();
			}
		}
	}

	void HitPlayer() {
		// Damage, effects and despawn all sit inside this check.
		if (Common.GameProgress && Common.GameProgressPlayer && !player.isArmorBreak && !player.isSkillUse) {
			Collider[] targets = Physics.OverlapSphere(transform.position, 2f);
			for (var i = 0; i < targets.Length; i++)
			{
				//PlayerCollider
				if(targets[i].CompareTag("Player") && !player.armorBreakUnbeatable)
				{
					MasterAudio.PlaySoundAndForget("Hit_Player");
					player.Hit(power, armorPower, "Eff_HitCircle_01_Prefab", 2);
				}
				//PlayerCollider
				
				//RemoteBot
				if(targets[i].CompareTag("RemoteBot") ) 
				{ 
					MasterAudio.PlaySoundAndForget("Hit_Player");
					targets[i].GetComponent<RemoteBot_AI_Controller>().Hit(power, 2);
				}
				//RemoteBot
				
			}
			
			PoolBoss.SpawnInPool("Eff_MezHit_01_Prefab", transform.position, Quaternion.Euler(-90, 0, 0));
			PoolBoss.SpawnInPool("Eff_Bomb_01_Prefab", transform.position, Quaternion.Euler(-90, 0, 0));
			if(Common.Option_3DSound == 1) {
				MasterAudio.PlaySound3DAndForget("Shot_EMP", transform);
			}
			else {
				MasterAudio.PlaySoundAndForget("Shot_EMP");
			}

			// Camera shake lasts 0.1 s.
			Common.cameraShakeTime = 0.1f;

			areaRound.SetActive(false);
			PoolBoss.Despawn(transform);
		}
	}

	/// <summary>
	/// Redraws until the magnitude exceeds exRange. With range 3 and exRange 1 it returns a value
	/// from −3 to −1 or from 1 to 3, and exRange must stay below range or no draw can pass.
	/// </summary>
	float GetRandomHaveNotPlayerRound(float range, float exRange) {
		result = UnityEngine.Random.Range(-range, range);
        while(System.Math.Abs(result) <= exRange) { 
            result = UnityEngine.Random.Range(-range, range);
        }
        return result;
    }

	void OnEnable() {
		if(onEnableCheck > 0) {
			endCheck = false;
			durationTime = Random.Range(1.5f, 2.5f);
			areaRound.SetActive(true);
			rb = gameObject.GetComponent<Rigidbody>();
			float ranNum = Random.Range(-0.6f, 0.6f);
			rb.velocity = new Vector3(Random.Range(-ranNum, ranNum), 0, Random.Range(-ranNum, ranNum));
		}
		onEnableCheck = 1;
	}

	public void SetType(float currentPower, float currentArmorPower) {
		power = currentPower;
		armorPower = currentArmorPower;
	}

	void OnTriggerEnter(Collider Get) {
		//PlayerSkill
		if(Get.CompareTag("Shield") ) {
			PoolBoss.SpawnInPool("Eff_RemoteHacking_01_Prefab", transform.position, Quaternion.Euler(-90, 0, 0));
			PoolBoss.Despawn(transform);
			return;
		}
		//PlayerSkill
	}
}
