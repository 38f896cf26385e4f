/*
 * Pooled shield that gives projectile immunity to the player while the player is inside its
 * trigger. OnEnable sets its lifetime on every spawn, FixedUpdate counts it down while the game is
 * running, and at zero it plays a burst effect and sound and despawns itself.
 */
using UnityEngine;

public class Skill_ShieldObject : MonoBehaviour {

	Player_Controller player;
	public float time;

	float skillshieldTime;

	bool timeCheckStart;

	bool disappearCheck;

	void Start ()
	{
		player = GameObject.FindWithTag("Player").GetComponent<Player_Controller>();
	}

	void OnEnable()
	{
		// Done here as well as in Start, because a pooled object runs OnEnable on every spawn but
		// Start only once.
		player = GameObject.FindWithTag("Player").GetComponent<Player_Controller>();
		
		// Keep time plus grade times increase, then halved. For example, keep 10, grade 2 and
		// increase 1 give 12, then 6 s before any buff multiplier.
		skillshieldTime = Common_CharacterDB.player2SkillShieldKeepTime + 
							(Common_CharacterDB.player2_SkillShieldGrade * Common_CharacterDB.player2_SkillShieldIncreaseStat);
		
		if (player.item_SpeedUpCheck || player.overDriveCheck)
		{
			
			// Overdrive alone applies its speed-up multiplier, the item alone applies its own, and
			// both together apply overDriveItemPowerUp.
			if (!player.item_SpeedUpCheck)
			{
				
				time = skillshieldTime * 0.5f * Common_CharacterDB.playerOverDriveSpeedUp;
				
				
			}
			else if (!player.overDriveCheck)
			{
				
				time = skillshieldTime * 0.5f * Common_CharacterDB.playerItemSpeedUp;
				
			}
			else
			{
				
				time = skillshieldTime * 0.5f * Common_CharacterDB.overDriveItemPowerUp;
				
			}
		}
		else
		{
			time = skillshieldTime * 0.5f;
		}

		disappearCheck = false;

		timeCheckStart = true;


	}

	void FixedUpdate () 
	{
		if (Common.GameProgress && Common.GameProgressPlayer && timeCheckStart)
		{
			TimeDisappear ();
		}
	}

	void TimeDisappear()
	{
		if (time <= 0)
		{
			ShieldDisappear ();
		}

		else
		{
			time -= Time.deltaTime;
		}
	}

	void ShieldDisappear()
	{
		// Guards against a second despawn in the same spawn; OnEnable clears the flag.
		if (!disappearCheck)
		{
			timeCheckStart = false;
			// Clears the immunity here so it does not outlive the shield when the shield vanishes
			// around the player.
			player.dontHitProjectile = false;
			
			
			
			PoolBoss.SpawnInPool ("Eff_Bomb_01_Prefab", transform.position, Quaternion.Euler (-90, 0, 0));

			if (Common.Option_3DSound == 1)
			{
				DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget ("Hit_Mine", transform);	
			}
			else
			{
				DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget ("Hit_Mine");	
			}

			disappearCheck = true;
			
			PoolBoss.Despawn(transform);
		}


	}

	void OnTriggerEnter(Collider Get)
	{
		if (Get.tag == "Player")
		{
			player.dontHitProjectile = true;
		}
	}
	
	void OnTriggerExit(Collider Get)
	{
		if (Get.tag == "Player")
		{
			player.dontHitProjectile = false;
		}
	}
}
