/*
 * Runs a summoned ally bot that walks to an object tagged Enemy, attacks it, and keeps growing a
 * blast area it can detonate to damage every live Enemy and EnemyBot nearby. OnEnable derives hp
 * and power from the shared character stats and the player's power-up and overdrive flags.
 * FixedUpdate then runs each physics step in a set order: blast-area scale, drag toward a Magnet,
 * lunge and knock-back sliding, and only then target checks with Run or Attack. Attack, HitStuck
 * and Die set movePossible false to pause that AI; AttackBack and HitStuckBack set it true again.
 * DestroyEnemy shows a caption and returns the bot to the pool at most once per activation,
 * guarded by destroyEnemyOnlyOneCheck.
 */
using UnityEngine;
using System.Collections;
using DarkTonic.MasterAudio;
using CnControls;
using CodeStage.AntiCheat.ObscuredTypes;

public class RemoteBot_AI_Controller : MonoBehaviour {
	public int remoteBotID;
	/// <summary>
	/// Read by FixedUpdate, which skips targeting in Die, and by ComboAttackMove, which lunges only
	/// in Attack.
	/// </summary>
	public RemoteBotState RS;
	public Animator anim;
	private string characterName;
	/// <summary>
	/// Whole number set in OnEnable; Skill_CallRemoteBot reads it to choose between detonating this
	/// bot and refusing the skill.
	/// </summary>
	public float hp;
	private float maxHp;
	public float power;
	public float speed;
	/// <summary>
	/// Set to 0 in OnEnable and handed to each basic attack spawned by BasicAttackShot.
	/// </summary>
	private float attackSpeed;
	private float attackRange;
	private float hitBack;
	private float hitThrowDistance;
	private float attackMoveDistance;
	public GameObject BombArea;
	public GameObject BombText;//이펙트
	public bool isBossType;
	public bool isSuperArmor;
	public bool isFollowAttack;
	public GameObject hitBlinkObject;//타격 깜박임 판정, 이펙트
	public int appearEffectInit;//출현이펙트 프리팹
	private string shotSoundName;
	private Renderer bodyMat; //타격시 깜박일 오브젝트 매터리얼

	public Player_Controller player;//플레이어의 스탯, 시스템아머 갖고있음
	private GameObject[] enemys;
	public Transform target;
	public GameObject lamp; //라이트 세트 있으면 실행
	private Enemy_AI_Controller targetController;
	public ObjectShake objectShake = null;//타격시 바이브레이트
	private Color SetBasicColor;//타격시 원래색으로 돌아가는거 계산
	private Color SetBasicHColor;

	/// <summary>
	/// The blast area grows slowly between bombRangeMin and this cap, and stops once it passes the
	/// cap.
	/// </summary>
	private float bombRangeMax = 2f;//폭발 최대 범위
	private float bombRangeMin = 0.6f;
	/// <summary>
	/// Local X/Y scale of BombArea; RemoteBotBomob uses 3.6 times this as its damage radius, so the
	/// cap of 2 gives 7.2 units.
	/// </summary>
	public float bombRangeSize;//폭발 범위
	/// <summary>
	/// Reset to 30 by DragStart and cut by 10% each step in DragMe.
	/// </summary>
	private float dragSpeed = 30f;//잡는 모션의 힘
    public bool disappearCheck;//스킬발동체크
	private bool hitThrowCheck;//맞을때 뒤로 튕기는거 끝났는지 체크
	private float hitThrowAwayDistance;
	public bool attackMoveCheck;//근접공격 이동체크
	private float TimeCheck;
    public bool isDrag;//잡히는 체크
	private UI_Controller UI;
	/// <summary>
	/// When false, FixedUpdate still applies the blast, drag and slide movement but skips
	/// targeting, running and attacking.
	/// </summary>
	public bool movePossible = true;	//move함수 작동체크

	public bool isStuck; //히트스턱상태면 트루
	private Vector3 hitBackDirection; //맞을때 백 vector
	/// <summary>
	/// 0 lets DestroyEnemy run its sequence; it is set to 1 on the first call and cleared only in
	/// OnDisable.
	/// </summary>
	public int destroyEnemyOnlyOneCheck;

	/// <summary>
	/// Pooled objects are reused, so every activation re-derives stats, collider, lamp and target
	/// from scratch.
	/// </summary>
	private void OnEnable () {
		characterName = Common_CharacterDB.player2_SkillCallRemoteBotName;
		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player_Controller> ();
		// Example: stat 100, grade 2, increase 10 gives 120, so hp = (int)(120*1.2) = 144 and
		// power = 120*0.7 = 84 with no boosts.
		var basicStat = (Common_CharacterDB.player2_SkillCallRemoteBotStat +
			(Common_CharacterDB.player2_SkillCallRemoteBotStatGrade * Common_CharacterDB.player2_SkillCallRemoteBotIncreaseStat));
		// Only overdrive uses playerOverDrivePowerUp, only the item uses playerItemPowerUp, and
		// both together use overDriveItemPowerUp.
		if (player.item_PowerUpCheck || player.overDriveCheck) {
			if (!player.item_PowerUpCheck) {
				hp = (int)(basicStat * 1.2f * Common_CharacterDB.playerOverDrivePowerUp);//파워 업
				power = basicStat * 0.7f * Common_CharacterDB.playerOverDrivePowerUp;
			} else if (!player.overDriveCheck) {
				hp = (int)(basicStat * 1.2f * Common_CharacterDB.playerItemPowerUp);//파워 업
				power = basicStat * 0.7f * Common_CharacterDB.playerItemPowerUp;
			} else {
				hp = (int)(basicStat * 1.2f * Common_CharacterDB.overDriveItemPowerUp);//파워 업
				power = basicStat * 0.7f * Common_CharacterDB.overDriveItemPowerUp;
			}
		} else {
			hp = (int)(basicStat * 1.2f);//파워 업
			power = basicStat * 0.7f;
		}
		// Truncates both to whole numbers before maxHp is captured, so health bars start full.
		power = (int)power;
		hp = (int)hp;
		maxHp = hp;
		if (player.item_SpeedUpCheck) {
			speed = Common_CharacterDB.player2_SkillCallRemoteBotSpeed * Common_CharacterDB.playerItemSpeedUp;//스피드 업
		} else {
			speed = Common_CharacterDB.player2_SkillCallRemoteBotSpeed;
		}
		hitBack = 1f;
		hitThrowDistance = 0.22f;
		attackMoveDistance = 12f;
		attackSpeed = 0f;
		attackRange = 2.5f;
		SpawnEffect();
		// The collider stays off for 0.5 seconds after spawning; ColliderOn turns it back on.
		gameObject.GetComponent<SphereCollider> ().enabled = false;
		Invoke ("ColliderOn", 0.5f); //잡히는 도중에 플레이어랑 부딛히는값 삭제용
		bombRangeSize = 0.1f;
		movePossible = true;
		disappearCheck = false;
		// The lamp is shown only when the scene has an object named StageLightSet.
		if (GameObject.Find ("StageLightSet") != null) {
			lamp.SetActive (true);
		} else {
			lamp.SetActive (false);
		}
		// Each live Enemy or EnemyBot within 20 units has ChangeTarget called on it as the bot
		// appears.
		Collider[] colliderList = Physics.OverlapSphere(transform.position, 20);
        foreach(Collider tempCollider in colliderList)
        {
            if(tempCollider.CompareTag("Enemy"))
            {
                Enemy_AI_Controller enemy_AI = tempCollider.GetComponent<Enemy_AI_Controller>();
                if(enemy_AI.hp > 0f)
                    enemy_AI.ChangeTarget();
            }
            if (tempCollider.CompareTag("EnemyBot"))
            {
                EnemyBot_AI_Controller enemyBot_AI = tempCollider.GetComponent<EnemyBot_AI_Controller>();
                if (enemyBot_AI.hp > 0f)
                    enemyBot_AI.ChangeTarget();
            }
        }
		// If no Enemy exists yet, this makes the bot idle and start its one-second disappearance
		// at once.
		FindEnemy ();
	}
    void ColliderOn()
    {
        gameObject.GetComponent<SphereCollider> ().enabled = true;
    }
	/// <summary>
	/// Resets per-activation state so the next OnEnable starts Idle, with the destroy guard cleared
	/// and BombArea back at its starting 0.1 scale.
	/// </summary>
	private void OnDisable () {
		gameObject.GetComponent<SphereCollider> ().enabled = true;
		destroyEnemyOnlyOneCheck = 0;
		movePossible = true;
		hitThrowCheck = false;
		RS = RemoteBotState.Idle;
		GetComponent<SphereCollider> ().enabled = false;
		BombArea.transform.localScale = new Vector3 (0.1f, 0.1f, 0.5f);
	}
	void SpawnEffect () {
		if (Common.GameProgress) {
			Vector3 effectPoint = new Vector3(transform.position.x, transform.position.y, transform.position.z);
			PoolBoss.SpawnInPool("Eff_CallRemoteBot_01_Prefab", effectPoint, Quaternion.Euler(-90f, 0f,0f));
		}
	}
	// Use this for initialization
	private void Start () {
		bodyMat = hitBlinkObject.GetComponent<Renderer> ();
		UI = GameObject.Find("GameManager").GetComponent<UI_Controller>();
		SetBasicColor = new Color (1.0f, 1.0f, 1.0f);
		SetBasicHColor = new Color (0.6f, 0.6f, 0.6f);
	}
	/// <summary>
	/// Two rates: from 0.1 up to bombRangeMin (0.6) the size grows 1 per second, about 0.5 seconds;
	/// from 0.6 to 2 it grows 0.1 per second, about 14 seconds. Growth pauses while the player is
	/// using a skill.
	/// </summary>
	void BombRangeGrow () {
		if (!player.isSkillUse) {
			if (bombRangeSize <= bombRangeMax && bombRangeSize >= bombRangeMin) {
				bombRangeSize += Time.deltaTime * 0.1f;
				BombArea.transform.localScale = new Vector3 (bombRangeSize, bombRangeSize, 0.5f);//공격 범위
			} else if (bombRangeSize <= bombRangeMax) {
				bombRangeSize += Time.deltaTime;
				BombArea.transform.localScale = new Vector3 (bombRangeSize, bombRangeSize, 0.5f);//공격 범위
			}
		}
	}
	/// <summary>
	/// Shrinks the area at 3 units per second once disappearCheck is set by DestroyEnemy.
	/// </summary>
	void BombRangeSmall () {
		if (bombRangeSize > 0) {
			bombRangeSize -= Time.deltaTime * 3f;
			BombArea.transform.localScale = new Vector3 (bombRangeSize, bombRangeSize, 0.5f);//공격 범위
		}
	}
	/// <summary>
	/// Takes whichever Enemy FindGameObjectWithTag returns, not the nearest one, and caches its
	/// controller together with the transform.
	/// </summary>
	void FindEnemy () {
		if (GameObject.FindGameObjectWithTag ("Enemy") != null) {
			target = GameObject.FindGameObjectWithTag ("Enemy").transform;
			targetController = target.GetComponent<Enemy_AI_Controller> ();
		} else {
			//적이 없으면 멈추고 1초후 사라지기
			Idle();
			StartCoroutine(DestroyEnemy(1));
		}
	}
	/// <summary>
	/// Retargets only when the current target has hp at or below zero or is in the Die state; with
	/// no cached controller it falls back to FindEnemy.
	/// </summary>
	void EnemyFind () {
		if (targetController != null) {
			if (targetController.hp <= 0 || targetController.ES == EnemyState.Die) {
				if (GameObject.FindGameObjectWithTag ("Enemy") != null) {
					target = GameObject.FindGameObjectWithTag ("Enemy").transform;
					targetController = target.GetComponent<Enemy_AI_Controller> ();
				} else {
					//적이 없으면 멈추고 1초후 사라지기
					Idle();
					StartCoroutine(DestroyEnemy(1));
				}
			}
		} else {
			FindEnemy ();
		}
	}
	/// <summary>
	/// Movement effects run every step first; targeting is skipped while dead or being dragged.
	/// </summary>
	void FixedUpdate () {
		if (!disappearCheck) {
			BombRangeGrow ();
		} else {
			BombRangeSmall ();
		}
		DragMe ();//잡힌 여부 체크
		ComboAttackMove ();
		HitThrowMove ();
		if (movePossible) {
			if (Common.GameProgress) {
				if (RS != RemoteBotState.Die && !isDrag) {
					EnemyFind ();//타겟 살아있는지 체크
					DistanceCheck ();//타겟과 거리 부적합하면 이동
				}
			} else {
				//게임 진행 중이 아니면 멈추고 1초 후 사라지기
				Idle();
				// Repeated calls each step are harmless, because DestroyEnemy runs its sequence
				// only once per activation.
				StartCoroutine(DestroyEnemy(1));
			}
		}
	}
	void HitThrowMoveOn () {
		hitThrowCheck = true;//뒤로 날려지는 코드 구동
		// Example: with hitThrowDistance 0.22 the first push falls between 0.198 and 0.242 units
		// per step.
		hitThrowAwayDistance = Random.Range (hitThrowDistance * 0.9f, hitThrowDistance * 1.1f); //밀려나는 힘, transform.포지션값으로 계산하므로 frameRate 에 따라 적절히 조절할것
	}
	void HitThrowMoveOff () {
		hitThrowCheck = false;//뒤로 날려지는 코드 정지
	}
    /// <summary>
    /// The push shrinks by 10% each step; from 0.22 it takes 30 steps to drop to 0.01 or less,
    /// moving about 1.9 units in total along hitBackDirection.
    /// </summary>
    public void HitThrowMove()
    {
        if (hitThrowCheck)
        {
            hitThrowAwayDistance *= 0.9f;
            Vector3 currentVector = transform.position;
            currentVector += hitBackDirection * hitThrowAwayDistance;
            transform.position = currentVector;

            if (hitThrowAwayDistance <= 0.01f)
            {
                hitThrowCheck = false;
            }
        }
    }
	/// <summary>
	/// Detonates only while the game is running and the player's isArmorBreak is false. Every
	/// collider in range is checked; live targets take power*1.10 times the boost multiplier that
	/// is active now. Because power already carries the multiplier from spawn time, a bot summoned
	/// and detonated under the same boost gets it twice.
	/// </summary>
	public void RemoteBotBomob () {
		if (Common.GameProgress && !player.isArmorBreak) {
			Collider[] colliderList = Physics.OverlapSphere (transform.position, bombRangeSize * 3.6f);
			foreach (Collider tempCollider in colliderList) {
				if (tempCollider.CompareTag ("Enemy")) {
					Enemy_AI_Controller enemy_AI = tempCollider.GetComponent<Enemy_AI_Controller> ();
					if (enemy_AI.hp > 0f) {
						// Enemies are pushed back along their own facing before damage is dealt.
						enemy_AI.HitBackMove (-enemy_AI.transform.forward);//히트되면 백그라운드 무브온
						if (player.item_PowerUpCheck || player.overDriveCheck) {
							if (!player.item_PowerUpCheck) {
								enemy_AI.Hit (power * 1.10f * Common_CharacterDB.playerOverDrivePowerUp, 1);
							} else if (!player.overDriveCheck) {
								enemy_AI.Hit (power * 1.10f * Common_CharacterDB.playerItemPowerUp, 1);
							} else {
								enemy_AI.Hit (power * 1.10f * Common_CharacterDB.overDriveItemPowerUp, 1);
							}
						} else {
							enemy_AI.Hit (power * 1.10f, 1);
						}
					}
					if (Common.Option_3DSound == 1) {
						MasterAudio.PlaySound3DAndForget ("Hit_Enemy3", transform);
					} else {
						MasterAudio.PlaySound3DAndForget ("Hit_Enemy3", transform);
					}
				}
				if (tempCollider.CompareTag ("EnemyBot")) {
					EnemyBot_AI_Controller enemyBot_AI = tempCollider.GetComponent<EnemyBot_AI_Controller> ();
					if (enemyBot_AI.hp > 0) {
						if (player.item_PowerUpCheck || player.overDriveCheck) {
							if (!player.item_PowerUpCheck) {
								enemyBot_AI.Hit (power * 1.10f * Common_CharacterDB.playerOverDrivePowerUp);
							} else if (!player.overDriveCheck) {
								enemyBot_AI.Hit (power * 1.10f * Common_CharacterDB.playerItemPowerUp);
							} else {
								enemyBot_AI.Hit (power * 1.10f * Common_CharacterDB.overDriveItemPowerUp);
							}
						} else {
							enemyBot_AI.Hit (power * 1.10f);
						}
					}
					if (Common.Option_3DSound == 1) {
						MasterAudio.PlaySound3DAndForget ("Hit_Enemy2", transform);
					} else {
						MasterAudio.PlaySound3DAndForget ("Hit_Enemy2", transform);
					}
				}
			}
			// Zeroing hp marks the bot as spent for any code reading it before and after the
			// despawn.
			hp = 0;
			if (Common.Option_3DSound == 1) {
				MasterAudio.PlaySound3DAndForget ("Hit_Skill_GiantSpanner_Pop", transform);
			} else {
				MasterAudio.PlaySound3DAndForget ("Hit_Skill_GiantSpanner_Pop", transform);
			}
			PoolBoss.SpawnInPool("Eff_BigBomb_01_Prefab", transform.position, Quaternion.Euler(-90f,0f,0f));
			PoolBoss.Despawn (transform);
			// Requests a 0.2 second camera shake for the blast.
			Common.cameraShakeTime = 0.2f;
		}
	}
	void AttackMoveOn () {
		attackMoveCheck = true;
	}
	void AttackMoveOff () {
		attackMoveCheck = false;
	}
	/// <summary>
	/// Lunges forward at 12 units per second while in Attack and after AttackMoveOn has set the
	/// flag.
	/// </summary>
	void ComboAttackMove () {
		if (RS == RemoteBotState.Attack && attackMoveCheck) {
			transform.Translate (Vector3.forward * Time.deltaTime * attackMoveDistance);
		}
	}
	//거리에 따른 평가
	void DistanceCheck () {
		if (player.isSkillUse) {
			Idle();
		} else {
			if (target != null) {
				//멀면 달리기
				if (Vector3.Distance (target.position, transform.position) > attackRange) {
					Run ();
				}
				//가까우면 공격
				else if (Vector3.Distance (target.position, transform.position) <= attackRange) {
					AttackCheck ();
				}
			} else {
				FindEnemy ();
			}
		}
	}
	/// <summary>
	/// Spawns a wide basic attack 1 unit above the bot, facing its forward direction, carrying its
	/// power and attackSpeed.
	/// </summary>
	public void BasicAttackShot () {
		Vector3 effectPoint = new Vector3 (transform.position.x, transform.position.y + 1f, transform.position.z);
		Transform attackPoint = PoolBoss.SpawnInPool("PlayerBasicAttackWide_Prefab", effectPoint, Quaternion.LookRotation(transform.forward));//프리팹 생성자리
		PlayerBasicAttack playerBasicAttack = attackPoint.GetComponent<PlayerBasicAttack> ();
		playerBasicAttack.SetAttackType (power, attackSpeed, "Hit_Enemy1", 1, 1);//설정한 데미지 값 넘겨줌.
	}
	/// <summary>
	/// Also calls HitStuckBack, so idling clears any stun and unblocks the AI.
	/// </summary>
	private void Idle () {
		HitStuckBack ();//이동 시작
		RS = RemoteBotState.Idle;
		anim.SetBool ("Idle", true);
		anim.SetBool ("Run", false);
		anim.SetBool ("RunAway", false);
	}
	private void Run () {
		HitStuckBack ();//이동 시작
		RS = RemoteBotState.Run;
		anim.SetBool ("Idle", false);
		anim.SetBool ("Run", true);
		anim.SetBool ("RunAway", false);
		// Looks at the target at the bot's own height, so it turns only around the vertical axis.
		transform.rotation = Quaternion.LookRotation (new Vector3 (target.position.x, transform.position.y, target.position.z) - transform.position);
		Vector3 translatePoint = transform.position;
		translatePoint += transform.forward * speed * Time.deltaTime;
		transform.position = translatePoint;
	}
	void FollowAttack () {
		transform.rotation = Quaternion.LookRotation (new Vector3 (target.position.x, transform.position.y, target.position.z) - transform.position);
	}
	/// <summary>
	/// Public entry that starts a drag; each call restarts the pull at full strength.
	/// </summary>
	public void DragStart () {
		isDrag = true;
		dragSpeed = 30f;
	}
	/// <summary>
	/// While dragged, the bot turns toward the first Magnet-tagged object and moves toward it with
	/// a decaying speed: from 30 it falls to 0.1 or less after 55 steps. The drag ends 0.5 seconds
	/// after the bot comes within 1 unit or the speed runs out. If no Magnet exists, the drag ends
	/// at once.
	/// </summary>
	void DragMe () {
		if (isDrag) {
			anim.SetBool ("Idle", true);
			anim.SetBool ("Run", false);
			Transform magnet;
			if (GameObject.FindGameObjectWithTag ("Magnet") != null) {
				magnet = GameObject.FindGameObjectWithTag ("Magnet").transform;
			} else {
				isDrag = false;
				return;
			}
			transform.rotation = Quaternion.LookRotation (new Vector3 (magnet.position.x, transform.position.y, magnet.position.z) - transform.position);
			Vector3 translatePoint = transform.position;
			dragSpeed *= 0.9f;
			translatePoint += transform.forward * dragSpeed * Time.deltaTime;
			transform.position = translatePoint;
			if (Vector3.Distance (transform.position, magnet.position) < 1f) {
				Invoke ("DragForceOff", 0.5f);
			}
			if (dragSpeed <= 0.1f) {
				Invoke ("DragForceOff", 0.5f);
			}
		}
	}
	void DragForceOff () {
		isDrag = false;
	}
	/// <summary>
	/// Assumes targetController belongs to target; FindEnemy and EnemyFind always set the two
	/// together.
	/// </summary>
	void AttackCheck () {
		if (!player.isSkillUse) {
			transform.rotation = Quaternion.LookRotation (new Vector3 (target.position.x, transform.position.y, target.position.z) - transform.position);//적 바라보기
			if (targetController.hp > 0f) {
				Attack ();
			}
		}
	}
	void Attack () {
		AttackMoveOff ();//이동을 끊음
		transform.rotation = Quaternion.LookRotation (new Vector3 (target.position.x, transform.position.y, target.position.z) - transform.position);//타겟 바라보게할 것
		// Locks the AI until AttackBack runs, so the attack animation is not cut off by Run or
		// DistanceCheck.
		movePossible = false;
		RS = RemoteBotState.Attack;
		anim.SetBool ("Idle", false);
		anim.SetBool ("Run", false);
		anim.SetTrigger ("Attack");
	}
	/// <summary>
	/// Restores movement through AttackBack, then turns to the same fixed rotation DestroyEnemy
	/// uses before triggering Skill.
	/// </summary>
	public void RemoteBotSkill () {
		AttackBack ();//이동 가능하게 하기 등
		transform.rotation = Quaternion.Euler(new Vector3(0.1f,-180f,0.1f));
		anim.SetTrigger ("Skill");
	}
	/// <summary>
	/// Ignored once hp is zero or while the player is using a skill. Damage is truncated, so 37.8
	/// removes 37. The bot is shifted at once by hitBack (1 unit) along the last direction given to
	/// HitBackMove.
	/// </summary>
	public void Hit (float currentPower, int stuckType) {
		if (hp > 0 && !player.isSkillUse) {
			Vector3 effectPoint = new Vector3 (transform.position.x, transform.position.y + 1f, transform.position.z);
			PoolBoss.SpawnInPool ("Eff_HitCircle_01_Prefab", effectPoint, Quaternion.identity);
			objectShake.ShakingStart (0.1f);
			StartCoroutine ("HitMaterialBlink");
			//데미지 받기
			hp -= (int)currentPower;
			if (isBossType) {
				UI.BossHpUIUpdate (characterName, hp, maxHp);
			} else {
				UI.EnemyHpUIUpdate (characterName, hp, maxHp);
			}
			Vector3 currentVector = transform.position;
			currentVector += hitBackDirection * hitBack;
			transform.position = currentVector;
			//피가 0이면 죽고 없어짐
			if (hp <= 0) {
				Die ();
				return;
			}
			HitStuck (stuckType);//이동 멈추고 타격모션 실행
			anim.SetBool ("Idle", false);
			anim.SetBool ("Run", false);
		}
	}
	/// <summary>
	/// Super-armored bots take damage but are never stunned; the HitStuck trigger fires only when
	/// not already stunned, so repeated hits do not restart the motion.
	/// </summary>
	void HitStuck (int stuckType) {
		if (!isSuperArmor) {
			if (!isStuck) {
				anim.SetTrigger ("HitStuck");//히트 스턴이 아닐 때(다단히트 체크용) 모션 발생
				anim.SetInteger ("HitStuckID", stuckType);
			}
			isStuck = true;
			movePossible = false;
			RS = RemoteBotState.HitStuck;
			anim.SetBool ("Idle", true);
			anim.SetBool ("Run", false);
		}
	}
	/// <summary>
	/// Tints both shader colors red for 0.2 seconds, then restores the base colors set in Start.
	/// </summary>
	IEnumerator HitMaterialBlink () {
		bodyMat.material.SetColor ("_Color", Color.red);
		bodyMat.material.SetColor ("_HColor", Color.red);
		yield return new WaitForSeconds (0.2f);
		bodyMat.material.SetColor ("_Color", SetBasicColor);
		bodyMat.material.SetColor ("_HColor", SetBasicHColor);
	}
	//애니메이션 이벤트
	void AttackBack () {
		anim.SetTrigger ("AttackBack");
		movePossible = true;
		AttackMoveOff ();
	}
	void HitStuckBack () {
		movePossible = true;
		isStuck = false;
	}
	/// <summary>
	/// Gives the same blink, shake and effect feedback as a hit but changes no health or state.
	/// </summary>
	public void EnemyEvade () {
		StartCoroutine ("HitMaterialBlink");
		objectShake.ShakingStart (0.1f);
		Vector3 effectPoint = new Vector3 (transform.position.x, transform.position.y + 1f, transform.position.z);
		PoolBoss.SpawnInPool ("Eff_AttackFail_Prefab", effectPoint, Quaternion.identity);
	}
	public void HitBackMove (Vector3 direction) {
		hitBackDirection = direction;
	}
	void EffectPlay (string effectName) {
		PoolBoss.SpawnInPool(effectName, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.LookRotation(transform.forward));
	}
	//죽을 때
	void Die () {
		movePossible = false;
		HitThrowMoveOn ();
		RS = RemoteBotState.Die;
		anim.SetTrigger ("Die");
		speed = 0;
		StartCoroutine (DestroyEnemy (0));
	}
	/// <summary>
	/// Shows the appear effect and the blue caption, then despawns at once without the DestroyEnemy
	/// delays or its once-only guard.
	/// </summary>
	public void DestroyImmediately () {//팩토리에서 바로 녹아내림
		Vector3 effectPoint = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		PoolBoss.SpawnInPool ("Eff_CallRemoteBot_01_Prefab", effectPoint, Quaternion.Euler (-90f, 0f, 0f));
		UI.captionBig.gradientTop = new Color (0, 0.83f, 1f); 
		UI.captionBig.gradientBottom = new Color (0, 0.27f, 0.85f);
		UI.CaptionView(Localization.Get("RemoteBotCap01_01"), Localization.Get("RemoteBotCap01_02"));
		PoolBoss.Despawn (transform);
	}
	/// <summary>
	/// Takes about 1.1 seconds in total: a caption, 0.3 seconds, then a retreat pose if still
	/// alive, 0.7 seconds, an effect and sound, 0.1 seconds, then despawn. UI is fetched again
	/// because the first call can come from OnEnable, before Start has set it.
	/// </summary>
	public IEnumerator DestroyEnemy (int dieTpye) {
		if (destroyEnemyOnlyOneCheck == 0) {
			UI = GameObject.Find("GameManager").GetComponent<UI_Controller>();
			destroyEnemyOnlyOneCheck = 1;
			movePossible = false;
			if (dieTpye == 0) {//봇이 죽었을 때
				UI.captionBig.gradientTop = Color.red; 
				UI.captionBig.gradientBottom = new Color (0.4f, 0f, 0f);
				UI.CaptionView(Localization.Get("RemoteBotCap02_01"), Localization.Get("RemoteBotCap02_02"));
			} else {//적이 없어서 강제로 사라질 때
				UI.captionBig.gradientTop = new Color (0, 0.83f, 1f); 
				UI.captionBig.gradientBottom = new Color (0, 0.27f, 0.85f);
				UI.CaptionView(Localization.Get("RemoteBotCap01_01"), Localization.Get("RemoteBotCap01_02"));
			}
			yield return new WaitForSeconds (0.3f);
			if (hp > 0) {
				target = null; //타겟이 남아있으면 어디로 갈려는 느낌이 생기므로 제거함
				transform.localEulerAngles = new Vector3(0.1f,-180f,0.1f);
				anim.SetTrigger ("Skill");
				// Switches FixedUpdate from growing the blast area to shrinking it.
				disappearCheck = true;
			}
			yield return new WaitForSeconds (0.7f);
			Vector3 effectPoint = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
			PoolBoss.SpawnInPool ("Eff_CallRemoteBot_01_Prefab", effectPoint, Quaternion.Euler (-90f, 0f, 0f));
			if (Common.Option_3DSound == 1) {
				MasterAudio.PlaySound3DAndForget ("Skill_CallRemoteBot", transform);
			} else {
				MasterAudio.PlaySound3DAndForget ("Skill_CallRemoteBot", transform);
			}
			yield return new WaitForSeconds (0.1f);
			PoolBoss.Despawn (transform);
		}
	}
}
