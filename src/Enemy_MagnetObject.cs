/*
 * Places a pooled magnet. 1.3 s after each enable it plays its activate sound, turns on its start
 * effect and calls DragStart toward itself on every living player within 5 units. 0.6 s later it
 * plays a warp sound, spawns an effect and returns to the pool. OnDisable cancels both pending
 * invokes so neither runs after the magnet is disabled.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using PathologicalGames;
using CodeStage.AntiCheat.ObscuredTypes;

public class Enemy_MagnetObject : MonoBehaviour {
	public GameObject effectMagnetStart;

	Player_Controller player;

	public float power;
	public float armorPower;

	void OnEnable() {
		Invoke("PullEnemy", 1.3f);
	}

	public void magnetSetting(float currentPower, float currentArmorPower) {
		power = currentPower;
		armorPower = currentArmorPower;
	}

	void OnDisable() {
		CancelInvoke("PullEnemy");
		CancelInvoke("Despawn");
	}

	void PullEnemy() {
		if(Common.Option_3DSound == 1) {
			MasterAudio.PlaySound3DAndForget("Skill_MagnetActivate", transform);
		}
		else {
			MasterAudio.PlaySoundAndForget("Skill_MagnetActivate");
		}
		Collider[] magnetOn = Physics.OverlapSphere(transform.position, 5f);
		
		effectMagnetStart.SetActive(true);
        for (var i = 0; i < magnetOn.Length; i++)
        {
            if(magnetOn[i].CompareTag("Player") )
            {
                player = magnetOn[i].gameObject.GetComponent<Player_Controller>();
				// Only a player with HP left is dragged.
				if(player.playerHp > 0) {
		            player.DragStart(gameObject.transform);
				}
            }
        }
		Invoke("Despawn", 0.6f);
	}

	void Despawn() {
		if(Common.Option_3DSound == 1) {
			MasterAudio.PlaySound3DAndForget("Skill_Warp", transform);
		}
		else {
			MasterAudio.PlaySoundAndForget("Skill_Warp");
		}
		Vector3 effPos = new Vector3(transform.position.x, 1, transform.position.z);
		PoolBoss.SpawnInPool("Eff_EnemySpawn_01_Prefab", effPos, Quaternion.Euler(-90, 0, 0));
		effectMagnetStart.SetActive(false);
		// Cleared so the pooled magnet holds no player reference between uses.
		player = null;	
		PoolBoss.Despawn(transform);
	}
}
