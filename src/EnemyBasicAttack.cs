/*
 * Runs one pooled enemy attack object whose public type flags choose its behaviour. Melee, line
 * and laser shots fly straight until their life runs out. Arc shots hop along a sine curve to a
 * marked ground point and burst there. Grenades launch randomly and burst on a fuse. Electronic
 * shots slow down while steering at a target. The public Set methods fill power, armor power,
 * sound, effect and stuck type before FixedUpdate uses them, and since the object is pooled,
 * values from its last use stay until a Set method overwrites them.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using PathologicalGames;
using CodeStage.AntiCheat.ObscuredTypes;

public class EnemyBasicAttack : MonoBehaviour {

	/// <summary>
	/// Speed is in units per second and life in seconds. These defaults only apply until
	/// SetAttackType or SetElectronicType overwrites them.
	/// </summary>
	float speed = 60;
	float life = 0.1f;
	float power;
	float armorPower;
	
	string hitSoundName;
	string hitEffecName;

	/// <summary>
	/// Passed unchanged as the last argument of Hit on both player and bot, except where a path
	/// passes a fixed value instead.
	/// </summary>
	int hitStuck;

    Rigidbody rb;

	//ARC
	float trajectoryHeight;
	/// <summary>
	/// Fraction of the path covered per second, so an arcSpeed of 0.8 lands after 1.25 s.
	/// </summary>
	float arcSpeed;

	//플레이어상태.
	Player_Controller player;
	RemoteBot_AI_Controller remoteBot;

	//MeleeType
	public bool shotMeleeType;

	//LineType
	public bool shotLineType;

	//ArcType
	public bool shotArcType;

	//LaserType
	public bool shotLaserType;

	//Grenade
	public bool shotGrenadeType;
	/// <summary>
	/// Seconds left on the grenade fuse.
	/// </summary>
	float grenadeExplosionTime;
	public GameObject blinkEffect;

	//ElectronicShotType
	public bool shotElectronicShotType;
	Transform target;

	/// <summary>
	/// Latch that turns the blink effect on only once per throw.
	/// </summary>
	bool blickEffectCheck;
	/// <summary>
	/// Latch that keeps the burst to a single call per throw.
	/// </summary>
	bool grenadeCheck;

	/// <summary>
	/// Ground marker spawned by SetAttackArcType; it must be despawned together with the arc shot.
	/// </summary>
	Transform arcAttackSign;
	

	Transform playerPos;
	/// <summary>
	/// Landing point, fixed at setup; the arc does not follow the target afterwards.
	/// </summary>
	Vector3 playerCurrentPos;
	Vector3 enemyCurrentPos;

	/// <summary>
	/// Stops the landing burst from running again while the delayed Despawn is pending.
	/// </summary>
	bool shotCheck;
	float cTime;

	/// <summary>
	/// Only projectiles can be blocked by a Shield collider or ignored through the player's
	/// dontHitProjectile.
	/// </summary>
	public bool isProjectile;

	void Start() {
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player_Controller>();
		// Only grenade objects use blinkEffect in their other paths, and those paths have no null
		// check.
		if(blinkEffect != null) {
			blinkEffect.SetActive(false);
		}
	}

	/// <summary>
	/// Runs each time the pool hands the object out, so every grenade gets a fresh launch.
	/// </summary>
	void OnEnable() {
		if(shotGrenadeType) {
			ShotMove_Grenade();
		}
	}

	void ShotMove_Grenade() {
		rb = GetComponent<Rigidbody>();
		// Up to 5 units per second sideways on each horizontal axis and 6.5–9.5 upward.
		rb.velocity = new Vector3(Random.Range(-5f,5f), Random.Range(6.5f,9.5f), Random.Range(-5f,5f));

		// Collider stays off for the first 0.3 s, until ColliderOn. The fuse is 1.5–4 s, and both
		// latches are reset because the pooled object keeps them from its last throw.
		gameObject.GetComponent<SphereCollider>().enabled = false;
		Invoke("ColliderOn", 0.3f);
		grenadeExplosionTime = Random.Range(1.5f, 4f);

		blickEffectCheck = false;
		grenadeCheck = false;
	}

	/// <summary>
	/// The fuse only counts while both progress flags are set and no player skill is running, so
	/// grenades freeze during skills. For example, a 2.5 s fuse blinks after 1.5 s of counted time
	/// and bursts on the first step after it reaches zero.
	/// </summary>
	void GrenadeExplosionTime() {
		if(Common.GameProgress && Common.GameProgressPlayer && !player.isSkillUse) {
			if(grenadeExplosionTime > 0) {
				grenadeExplosionTime -= Time.deltaTime;

				if(grenadeExplosionTime < 1f && blickEffectCheck == false) {
					blinkEffect.SetActive(true);
					blickEffectCheck = true;
				}

			}
			else if(grenadeCheck == false) {
				GrenadeExplosion();
				grenadeCheck = true;
			}
		}
	}
	
	void ColliderOn() {
		gameObject.GetComponent<SphereCollider>().enabled = true;
	}

	/// <summary>
	/// Damage is skipped during armor break or skill use, but the effect, the despawn and the sound
	/// below always run.
	/// </summary>
	void GrenadeExplosion() {
		if(Common.GameProgress && !player.isArmorBreak && !player.isSkillUse) {
			Collider[] targets = Physics.OverlapSphere(transform.position, 1.6f);

			for (var i = 0; i < targets.Length; i++)
			{
				//PlayerCollider
				if(targets[i].CompareTag("Player")  && !player.evadeTiming  && !player.armorBreakUnbeatable)
				{
					if(Common.Option_3DSound == 1) {
						MasterAudio.PlaySound3DAndForget(hitSoundName, transform);
					}
					else {
						MasterAudio.PlaySoundAndForget(hitSoundName);
					}

					player.Hit(power, armorPower, hitEffecName, hitStuck);
				}
				//PlayerCollider
				
				//PlayerSkillEvadeSkillCollider
				if(targets[i].CompareTag("Player")  && player.evadeTiming)
				{
					player.EvadeSucccess();
				}
				//PlayerSkillEvadeSkillCollider

				//RemoteBot
				if(targets[i].CompareTag("RemoteBot") ) 
				{ 
					// Bots take power and stuck type only, with no armor power.
					remoteBot = targets[i].GetComponent<RemoteBot_AI_Controller>();
					if(Common.Option_3DSound == 1) {
						MasterAudio.PlaySound3DAndForget(hitSoundName, transform);
					}
					else { 
						MasterAudio.PlaySoundAndForget(hitSoundName);
					}
					remoteBot.Hit(power, hitStuck);
				}
				//RemoteBot
				
			}
		}
		
		PoolBoss.SpawnInPool("Eff_Grenade_01_Prefab", transform.position, Quaternion.Euler(0, 0, 0));
		PoolBoss.Despawn(transform);

		if(Common.Option_3DSound == 1) {
			MasterAudio.PlaySound3DAndForget("Hit_SmallBomb", transform);
		}
		else {
			MasterAudio.PlaySoundAndForget("Hit_SmallBomb");
		}

	}

	/// <summary>
	/// Used by melee, line and laser shots.
	/// </summary>
	public void SetAttackType(float currentPower, float currentAttackSpeed, float currentLife, float currentArmorPower, string hitSound, string hitEffect, int hitStuckType)  {
		power = currentPower;
		speed = currentAttackSpeed;
		life = currentLife;
		armorPower = currentArmorPower;

		hitSoundName = hitSound;
		hitEffecName = hitEffect;

		hitStuck = hitStuckType;
	}

	public void SetElectronicType(float currentPower, float currentAttackSpeed, float currentLife, float currentArmorPower, string hitSound, string hitEffect, int hitStuckType, Transform currentTarget)  {
		power = currentPower;
		// Scales speed by 0.8–1.2, so a speed of 10 becomes 8 to 12 and shots fired together
		// spread apart.
		speed = currentAttackSpeed * UnityEngine.Random.Range(0.8f, 1.2f);
		life = currentLife;
		armorPower = currentArmorPower;

		hitSoundName = hitSound;
		hitEffecName = hitEffect;

		hitStuck = hitStuckType;

		target = currentTarget;
	}
	

	/// <summary>
	/// No speed or life here, because the fuse and launch come from OnEnable.
	/// </summary>
	public void SetGrenadeAttackType(float currentPower, float currentArmorPower, string hitSound, string hitEffect, int hitStuckType)  {
		power = currentPower;
		armorPower = currentArmorPower;

		hitSoundName = hitSound;
		hitEffecName = hitEffect;

		hitStuck = hitStuckType;

		blinkEffect.SetActive(false);
	}

	public void SetAttackArcType(float currentPower, float currentArmorPower, string hitSound, string hitEffect, int hitStuckType, Transform currentTarget)  {
		power = currentPower;
		armorPower = currentArmorPower;
		hitSoundName = hitSound;
		hitEffecName = hitEffect;

		hitStuck = hitStuckType;

		playerPos = currentTarget;
		// Picks a landing point up to 2 units off the target on x and z, just above the ground, so
		// the bomb lands near the target rather than on it.
		playerCurrentPos = new Vector3(playerPos.position.x + Random.Range(-2f, 2f), 0.01f, playerPos.position.z + Random.Range(-2f, 2f));
		arcAttackSign = PoolBoss.SpawnInPool("Enemy_RangeAttackArcSign_Prefab", playerCurrentPos, Quaternion.identity);
		// Start point is the shooter's position at the moment of the call.
		enemyCurrentPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		cTime = 0;

		// Flight takes 1/arcSpeed seconds, that is 1 to about 1.43 s.
		trajectoryHeight = Random.Range(1.6f, 2.5f);
		arcSpeed = Random.Range(0.7f, 1f);
		shotCheck = false;
	}

	void ColliderOn2() {
	}

	/// <summary>
	/// Several flags may be set at once, and each runs its movement in the same step. Laser shares
	/// the line movement. Inside FixedUpdate, Time.deltaTime is the fixed timestep.
	/// </summary>
	void FixedUpdate() {
		if(shotMeleeType) {
			ShotMove_Melee();
		}
		if(shotLineType || shotLaserType) {
			ShotMove_Line();
		}
		if(shotArcType) {
			ShotMove_Arc();

		}
		if(shotGrenadeType) {
			GrenadeExplosionTime();
		}
		if(shotElectronicShotType) {
			ShotMove_ElectronicShot();
		}
	}

	/// <summary>
	/// Speed shrinks by 5% per step while it is 1 or more. A speed of 10 drops below 1 after about
	/// 45 steps and then keeps creeping. The shot turns toward the target at its own height after
	/// moving, so the next step heads at the target and stays level.
	/// </summary>
	void ShotMove_ElectronicShot() {
		life -= Time.deltaTime;

		if(life <= 0) {
			PoolBoss.Despawn(transform);
			PoolBoss.SpawnInPool("Enemy_RangeAttack_PopEnd_Prefab", transform.position, Quaternion.Euler(-90, 0, 0));
		}
		else {
			if(speed >= 1f) {
				speed *= 0.95f;
			}

			transform.Translate(Vector3.forward * speed * Time.deltaTime);
			transform.rotation = Quaternion.LookRotation(new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z) - transform.position);
		}
	}

	void ShotMove_Line() {
		life -= Time.deltaTime;

		if(life <= 0) {
			PoolBoss.Despawn(transform);
			
			// Lasers end without the pop effect.
			if(!shotLaserType) {
				PoolBoss.SpawnInPool("Enemy_RangeAttack_PopEnd_Prefab", transform.position, Quaternion.Euler(-90, 0, 0));
			}
		}
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
	}

	/// <summary>
	/// Acts as a short moving hitbox whose default life is 0.1 s.
	/// </summary>
	void ShotMove_Melee() {
		life -= Time.deltaTime;

		if(life <= 0) {
			PoolBoss.Despawn(transform);
		}
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
	}

	void ShotMove_Arc() {	
		// Lerp clamps its t, so once cTime reaches 1 the position equals the landing point. The
		// sine adds the full trajectoryHeight at cTime 0.5 and nothing at 0 or 1.
		cTime += Time.deltaTime * arcSpeed;
		Vector3 aPos = Vector3.Lerp(enemyCurrentPos, playerCurrentPos, cTime);
		aPos.y += trajectoryHeight * Mathf.Sin((Mathf.Clamp01(cTime)) * Mathf.PI);
		transform.position = aPos;

		// Vector3 equality is approximate, so the tiny sine remainder at the end still matches.
		if(aPos == playerCurrentPos && !shotCheck) {
			// A Shield collider found while the player is evading cancels the whole burst before
			// any damage.
			Collider[] targets = Physics.OverlapSphere(transform.position, 1.3f);
			
			for (var i = 0; i < targets.Length; i++)
			{
				// //PlayerSkillEvadeSkillCollider
				if(targets[i].CompareTag("Shield") && player.evadeTiming)
				{
					PoolBoss.SpawnInPool("Eff_RemoteHacking_01_Prefab", transform.position, Quaternion.Euler(-90, 0, 0));
					Despawn();
					return;
				}
				// //PlayerCollider
				if(targets[i].CompareTag("Player") && !player.evadeTiming  && !player.armorBreakUnbeatable && !player.dontHitProjectile)
				{
					if(Common.Option_3DSound == 1) {
						MasterAudio.PlaySound3DAndForget(hitSoundName, transform);
					}
					else {
						MasterAudio.PlaySoundAndForget(hitSoundName);
					}
					
					// The player hit uses a fixed effect and stuck type 1, while bots get
					// hitStuck.
					player.Hit(power, armorPower, "Eff_HitCircle_01_Prefab", 1);
				}
				// //PlayerCollider
				
				// //PlayerSkillEvadeSkillCollider
				if(targets[i].CompareTag("Player") && player.evadeTiming)
				{
					player.EvadeSucccess();
				}
				// //PlayerSkillEvadeSkillCollider

				if(targets[i].CompareTag("RemoteBot") ) 
				{ 
					remoteBot = targets[i].GetComponent<RemoteBot_AI_Controller>();
					if(Common.Option_3DSound == 1) {
						MasterAudio.PlaySound3DAndForget(hitSoundName, transform);
					}
					else { 
						MasterAudio.PlaySoundAndForget(hitSoundName);
					}
					remoteBot.Hit(power, hitStuck);
				}
			}
			
			// The bomb effect appears at the landing point, and the shot despawns 0.05 s later.
			PoolBoss.SpawnInPool("Eff_Bomb_01_Prefab", playerCurrentPos, Quaternion.Euler(-90, 0, 0));
			
			if(Common.Option_3DSound == 1) {
				MasterAudio.PlaySound3DAndForget("Hit_Bomb", transform);
			}
			else {
				MasterAudio.PlaySoundAndForget("Hit_Bomb");
			}

			Invoke("Despawn", 0.05f);

			shotCheck = true;
		}
	}

	/// <summary>
	/// Only arc shots may use this, since only SetAttackArcType sets arcAttackSign.
	/// </summary>
	void Despawn() {
		PoolBoss.Despawn(arcAttackSign.transform);
		PoolBoss.Despawn(transform);
	}

	/// <summary>
	/// Grenades never react to triggers. Checks run in order: an electronic shot is destroyed by
	/// the player's AttackShot, a shield blocks projectiles, then non-arc shots hit a bot before
	/// the player. Arc shots deal damage only on landing.
	/// </summary>
	void OnTriggerEnter(Collider Get) {
		if(Common.GameProgress && !shotGrenadeType) {
			//MezPlayerProjectile
			if(shotElectronicShotType && Get.CompareTag("AttackShot")) {
				if(Common.Option_3DSound == 1) {
					MasterAudio.PlaySound3DAndForget("Hit_SmallBomb", transform);
				}
				else {
					MasterAudio.PlaySoundAndForget("Hit_SmallBomb");
				}
				PoolBoss.SpawnInPool("Enemy_RangeAttack_PopEnd_Prefab", transform.position, Quaternion.Euler(-90, 0, 0));
				PoolBoss.SpawnInPool("Eff_HitCircle_01_Prefab", transform.position, Quaternion.Euler(-90, 0, 0));
				PoolBoss.Despawn(transform);
				return;
			}
			//MezPlayerProjectile

			//PlayerSkill
			if(Get.CompareTag("Shield") && isProjectile) {
				if(shotArcType) {
					PoolBoss.Despawn(arcAttackSign.transform);
				}

				if(Common.Option_3DSound == 1) {
					MasterAudio.PlaySound3DAndForget("Shot_FireShot", transform);

				}
				else {
					MasterAudio.PlaySoundAndForget("Shot_FireShot");
				}

				PoolBoss.Despawn(transform);
				PoolBoss.SpawnInPool("Eff_RemoteHacking_01_Prefab", transform.position, Quaternion.Euler(-90, 0, 0));
				return;
			}
			//PlayerSkill
			
			//RemoteBot
			if(!shotArcType) {
			if(Get.CompareTag("RemoteBot")) { 
				remoteBot = Get.GetComponent<RemoteBot_AI_Controller>();
				if(Common.Option_3DSound == 1) {
					MasterAudio.PlaySound3DAndForget(hitSoundName, transform);
				}
				else {
					MasterAudio.PlaySoundAndForget(hitSoundName);
				}

				remoteBot.Hit(power, hitStuck);

				// Lasers pass through and keep going; other shots end on their first hit.
				if(!shotLaserType) {
					PoolBoss.Despawn(transform);
				}
				if(shotArcType) {
					PoolBoss.Despawn(arcAttackSign.transform);
				}
				return;
			}
			//RemoteBot
			
			//PlayerCollider
			if(Get.CompareTag("Player")) { 

				// Each of these early returns leaves the shot flying with no effect.
				if(player.isSkillUse) {
					//EvadeSkillIng
					return;
				}
				if(player.armorBreakUnbeatable) {
					return;
				}
				
				if(player.PS == PlayerState.Skill_OverDrive) {
					return;
				}
				if(player.PS == PlayerState.Die) {
					return;
				}
				if(isProjectile && player.dontHitProjectile) {
					return;
				}

				//PlayerSkillEvadeSkillCollider
				if(player.evadeTiming) {
					player.EvadeSucccess();
				} 
				//PlayerSkillEvadeSkillCollider

				else if(!player.evadeTiming) {
					if(Common.Option_3DSound == 1) {
						// This sound plays at the player's position rather than at the shot's.
						MasterAudio.PlaySound3DAndForget(hitSoundName, player.transform);
					}
					else {
						MasterAudio.PlaySoundAndForget(hitSoundName);
					}

					player.Hit(power, armorPower, hitEffecName, hitStuck);

					if(!shotLaserType) {
						PoolBoss.Despawn(transform);
					}
					if(shotArcType) {
						PoolBoss.Despawn(arcAttackSign.transform);
					}
				}
			} 
			//PlayerCollider
			}
			
		}
	}
}
