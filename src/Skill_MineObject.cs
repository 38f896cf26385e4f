using UnityEngine;

/// <summary>
/// Pooled mine. It arms after 0.6s and explodes after a 6s fuse or on contact.
/// </summary>
public class Skill_MineObject : MonoBehaviour 
{
	//player
	private Player_Controller player;

	//mine damage
	private float power;
	private float armorPower;

	//mine generate
	private StageGimmick_Mine_Spawn spawnInfo;
	
	//mine time
	private float time;

	//mine bomb effect
	public GameObject mineReady;
	
	//init
	void Start () 
	{
		//player
		player = GameObject.FindWithTag("Player").GetComponent<Player_Controller>();
	}
	
	void OnEnable () 
	{
		// Enabling resets visuals, collider and fuse, so a reused mine starts fresh.
		mineReady.SetActive(false);

		//mine explosion range
		this.GetComponent<SphereCollider>().enabled = false;
		
		//effect , time
		Invoke("ReadyEffect", 0.3f);
		// The trigger stays off for 0.6s, so whatever stands at the drop point can't set it off at
		// once.
		Invoke("ColliderOn", 0.6f);
		// Fuse in seconds, counted down in FixedUpdate.
		time = 6f;
	}

	private void ReadyEffect()
	{
		//effect
		mineReady.SetActive(true);
	}
	
	private void ColliderOn()
	{
		this.GetComponent<SphereCollider>().enabled = true;
	}

	//change harmful or not
	public void SetMineType(float currentPower, float currentArmorPower)
	{
		//get player damage as a ratio
		power = currentPower;
		// Enemies take full power. The player takes a quarter of both values, e.g. power 40 and
		// armor 20 give 10 and 5.
		armorPower = currentArmorPower;
	}
	
	void FixedUpdate()
	{
		TimeBomb();
	}

	//time to bomb
	private void TimeBomb()
	{
		//check time
		if(time <= 0)
		{
			// Retried every fixed step until AreaBomob's gate passes, since only a passing blast
			// despawns the mine.
			AreaBomob();
		}
		else
		{
			time -= Time.deltaTime;
		}
	}
	
	//when explode
	private void AreaBomob()
	{
		// No blast while the game is stopped, during armor break, or while the player uses a
		// skill. The mine then stays live.
		if (Common.GameProgress && !player.isArmorBreak && player.isSkillUse == false)
		{
			// Blast radius 2.2 is tested separately from the trigger. A player mid-evade gets
			// EvadeSucccess instead of damage.
			Collider[] aroundTarget = Physics.OverlapSphere(this.transform.position, 2.2f);
			
			//enemy , area damage
			for (int i = 0; i < aroundTarget.Length; i++)
			{
				//enemy
				if(aroundTarget[i].CompareTag("Enemy"))
				{
					// Live enemies are pushed back along their own backward direction, then hit.
					Enemy_AI_Controller enemy = aroundTarget[i].GetComponent<Enemy_AI_Controller>();
					
					//alive target
					if(enemy.hp > 0)
					{
						//hitback
						enemy.HitBackMove(-enemy.transform.forward);
	
						//hit
						enemy.Hit(power , 1);
					}
				}

				//player not invincible
				if(aroundTarget[i].CompareTag("Player") && !player.evadeTiming && !player.armorBreakUnbeatable)
				{
					//sound
					if(Common.Option_3DSound == 1)
					{
						//hit sound
						DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("Hit_Player", this.transform);
					}
					else
					{
						//hit sound
						DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Hit_Player");
					}

					//hit
					//1/4 damage , mine object
					player.Hit(power * 0.25f, armorPower * 0.25f, "Eff_HitCircle_01_Prefab", 1);
				}
				
				//player evade
				if(aroundTarget[i].CompareTag("Player") && player.evadeTiming)
				{
					//evade success
					player.EvadeSucccess();
				}
				
				//cylinder mez
				if(aroundTarget[i].CompareTag("Mez"))
				{
					//hit
					StageGimmick_MezObject mez = aroundTarget[i].GetComponent<StageGimmick_MezObject>();
					mez.Hit(power);
					
					//sound
					if(Common.Option_3DSound == 1)
					{
						//hit sound
						DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("Hit_Player", this.transform);
					}
					else
					{
						//hit sound
						DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Hit_Player");
					}
				}
				
				//meele bot
				if(aroundTarget[i].CompareTag("EnemyBot"))
				{
					//effect
					EnemyBot_AI_Controller bot = aroundTarget[i].GetComponent<EnemyBot_AI_Controller>();
					bot.Hit(power);
					
					//sound
					if(Common.Option_3DSound == 1)
					{
						//hit sound
						DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("Hit_Player", this.transform);
					}
					else
					{
						//hit sound
						DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Hit_Player");
					}
				}

				//remote bot
				if(aroundTarget[i].CompareTag("RemoteBot"))
				{
					//effect
					RemoteBot_AI_Controller rBot = aroundTarget[i].GetComponent<RemoteBot_AI_Controller>();
					rBot.Hit(power, 1);
					
					//sound
					if(Common.Option_3DSound == 1)
					{
						//hit sound
						DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("Hit_Player", this.transform);
					}
					else
					{
						//hit sound
						DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Hit_Player");
					}
				}
			}
			
			//bomb effect
			PoolBoss.SpawnInPool("Eff_Bomb_01_Prefab", this.transform.position, Quaternion.Euler(-90f , 0f , 0f));
			// Despawn comes before the sound and shake. The 0.2s shake is set through
			// Common.cameraShakeTime.
			PoolBoss.Despawn(this.transform);

			//sound
			if(Common.Option_3DSound == 1)
			{
				//hit sound
				DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("Hit_Mine", this.transform);
			}
			else
			{
				//hit sound
				DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Hit_Mine");
			}

			//camera shake
			Common.cameraShakeTime = 0.2f;
		}
	}

	/// <summary>
	/// Contact by an enemy, or by the player when not evading, detonates, still subject to
	/// AreaBomob's gate.
	/// </summary>
	private void OnTriggerEnter(Collider Get)
	{
		///////////////////////Player
		//Player Damage
		if (Get.GetComponent<Collider>().tag == "Player" && !player.evadeTiming)
		{
			//bomb start
			AreaBomob();
		}
		
		////////////////Enemy
		if (Get.GetComponent<Collider>().tag == "Enemy")
		{
			//bomb start
			AreaBomob();
		}
	}
}
