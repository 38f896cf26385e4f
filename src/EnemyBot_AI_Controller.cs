/*
 * Pooled enemy turret bot that turns to face a target, which is either the player or, when one
 * exists, a remote bot, and fires one of four bullet patterns on a random 3 to 7 second timer.
 * SetBotInfo picks the pattern, power and hp, and OnEnable resets the rest on each spawn. The
 * attackOnCheck flag is shared by aiming, the timer, attacks and hits: while it is set the bot
 * neither turns nor counts down. Damage arrives through Hit, and Die despawns the bot once, either
 * at zero hp or when the game stops progressing.
 */
using UnityEngine;
using System.Collections;
using DarkTonic.MasterAudio;

public class EnemyBot_AI_Controller : MonoBehaviour
{
    // 캐릭터 이름
    private string characterName;

    // EnemyBot 상태
    public EnemyBotState ES;

    // 애니매이터
    public Animator anim;

    // 체력 정보
    public float hp;

    // 체력 초기값
    private float maxHp;

    // 공격번호
    private int attackType;

    // 공격력
    private float power;

    // 방어구파괴력
    private float armorPower;

    // 총알 방향 개수
    private int attackDirectionAmount;

    // 총알 유지 시간
    private float attackLife;

    // 총알 스피드
    private float attackSpeed;

    // 총알 범위
    private float attackRange;

    // 총알 종류
    private string attackBulletName;
    
    // 총소리
    private string shotSound;

    // 피격 사운드
    private string hitSound;

    // 피격 이펙트
    private string hitEffect;

    // 피격 경직타입
    private int hitStuckType;

    // 공격 표시 총알
    public GameObject AttackSign;

    // 레인지 공격 표시 총알
    public GameObject RangeAttackSign;

    // 피격 빛 반짝임
    public GameObject hitBlinkObject;

    // 몸체 매터리얼
    public Renderer bodyMat;

    // 쉐이크 오브젝트 스크립트
    public ObjectShake objectShake;

    // 공격 타이머
    public float attackTime;

    // 타켓팅
    private Player_Controller player;
    /// <summary>
    /// Set only when ChangeTarget picks the remote bot; FixedUpdate reads it only while the target
    /// carries the RemoteBot tag.
    /// </summary>
    private RemoteBot_AI_Controller remoteBot;
    private Transform target;
    /// <summary>
    /// Base body colours, restored after each hit blink and again on despawn.
    /// </summary>
    private Color SetBasicColor;
    private Color SetBasicHColor;

    // 게임 매니저
    private UI_Controller UI;

    // 적 ai 컨트롤러
    private Enemy_AI_Controller EC;

    // 공격 중 체크
    private bool attackOnCheck;

    // 한번만 죽도록
    public int destroyEnemyOnlyOneCheck;

    /// <summary>
    /// Start runs once per object, while OnEnable runs on every pool spawn; UI must be found here
    /// before Hit can update the health bar.
    /// </summary>
    private void Start()
    {
        characterName = Localization.Get("Enemy_Name_SubWeapon01");
        UI = GameObject.Find("GameManager").GetComponent<UI_Controller>();
    }

    /// <summary>
    /// The object is reused from the pool, so the one-death guard, attack signs, attack flag, first
    /// attack delay and body colours are all reset on each spawn.
    /// </summary>
    private void OnEnable()
    {
        destroyEnemyOnlyOneCheck = 0;
        AttackSign.SetActive(false);
        RangeAttackSign.SetActive(false);
        attackOnCheck = false;
        attackTime = Random.Range(3.0f, 7.0f);
        SetBasicColor = new Color(1f, 1f, 1f);
        SetBasicHColor = new Color(0.6f, 0.6f, 0.6f);
        bodyMat.material.SetColor("_Color", SetBasicColor);
        bodyMat.material.SetColor("_HColor", SetBasicHColor);
        ChangeTarget();
        SpawnEffect();
    }

    // 봇 스텟 설정
    public void SetBotInfo(int currentAttackType, float currentPower, float currentArmorPower, float currentHp, GameObject currentEnemy)
    {
        // hp is truncated to a whole number, so 12.7 becomes 12; maxHp keeps that value for the UI
        // bar. An attack type outside 1 to 4 leaves the bullet fields from the previous spawn
        // unchanged.
        ES = EnemyBotState.Idle;
        hp = (int)currentHp;
        maxHp = hp;
        attackType = currentAttackType;
        EC = currentEnemy.GetComponent<Enemy_AI_Controller>();
        if (currentAttackType == 1)
        {
            attackBulletName = "Enemy_RangeAttack_Fire_Prefab";
            hitSound = "Hit_Player";
            hitEffect = "Eff_HitCircle_01_Prefab";
            shotSound = "Shot_FireShot";
            power = currentPower;
            armorPower = currentArmorPower;
            // attackSpeed and attackLife reach the bullet only for types 1 and 3; the arc and
            // grenade setters in AttackShot do not take them.
            attackSpeed = 5;
            attackLife = 4;
            hitStuckType = 0;
        }
        else if (currentAttackType == 2)
        {
            attackBulletName = "Enemy_RangeAttack_ArcFire_Prefab";
            hitSound = "Hit_Player";
            hitEffect = "Eff_HitCircle_01_Prefab";
            shotSound = "Shot_FireShot";
            power = currentPower;
            armorPower = currentArmorPower;
            attackSpeed = 4;
            attackLife = 4;
            hitStuckType = 0;
        }
        else if (currentAttackType == 3)
        {
            attackBulletName = "Enemy_RangeAttack_Laser_Prefab";
            hitSound = "Hit_Player";
            hitEffect = "Eff_HitCircle_01_Prefab";
            shotSound = "Shot_Laser";
            power = currentPower;
            armorPower = currentArmorPower;
            attackSpeed = 0.1f;
            attackLife = 0.3f;
            hitStuckType = 0;
        }
        else if (currentAttackType == 4)
        {
            attackBulletName = "Enemy_MiddleAttack_Grenade_Prefab";
            hitSound = "Hit_Player";
            hitEffect = "Eff_HitCircle_01_Prefab";
            shotSound = "Shot_FireShot";
            power = currentPower;
            armorPower = currentArmorPower;
            attackSpeed = 0;
            attackLife = 0.1f;
            hitStuckType = 1;
        }
    }

    /// <summary>
    /// When either progress flag is false the bot despawns through Die, whose guard keeps repeated
    /// calls from doing anything.
    /// </summary>
    private void FixedUpdate()
    {
        if (Common.GameProgress && Common.GameProgressPlayer)
        {
            FollowAttack();
            AttackCheck();
        }
        else
        {
            Die();
        }
        // If the remote bot being targeted has hp at or below zero, the bot switches to the
        // player.
        if (target.CompareTag("RemoteBot") && remoteBot.hp <= 0)
        {
            player = GameObject.FindWithTag("Player").GetComponent<Player_Controller>();
            target = player.transform;
        }
    }

    // 타겟 체크
    public void ChangeTarget()
    {
        if (GameObject.FindWithTag("RemoteBot") != null)
        {
            // The integer Random.Range excludes its upper bound, so it yields 0, 1 or 2; 1 and 2
            // pick the player (two chances in three), and 0 picks the remote bot.
            int randomNumber = Random.Range(0, 3);
            if (randomNumber >= 1)
            {
                target = GameObject.FindWithTag("Player").transform;
                player = target.GetComponent<Player_Controller>();
            }
            else
            {
                target = GameObject.FindWithTag("RemoteBot").transform;
                remoteBot = target.GetComponent<RemoteBot_AI_Controller>();
            }
        }
        else
        {
            target = GameObject.FindWithTag("Player").transform;
            player = target.GetComponent<Player_Controller>();
        }
    }

    // 공격여부 체크
    private void AttackCheck()
    {
        // The timer counts down only while no attack or hit is in progress. Called from
        // FixedUpdate, Time.deltaTime gives the fixed step.
        if (!attackOnCheck)
        {   if (attackTime > 0)
            {
                attackTime -= Time.deltaTime;
                ES = EnemyBotState.Idle;
            }
            else
            {
                Attack();
            }
        }
    }

    // 공격
    private void Attack()
    {
        // Once set, attackOnCheck stays true until AttackBack or HitBack clears it, so the bot
        // stops turning and the timer freezes for the whole attack.
        if (!attackOnCheck)
        {
            attackOnCheck = true;
            ES = EnemyBotState.Attack;
            AttackSign.SetActive(true);
            RangeAttackSign.SetActive(true);
            anim.SetTrigger("Attack");
        }
    }

    /// <summary>
    /// Ends an attack cycle and draws a fresh 3 to 7 second delay. It hides only AttackSign;
    /// RangeAttackSign is hidden by AttackShot, Hit or Die.
    /// </summary>
    public void AttackBack()
    {
        AttackSign.SetActive(false);
        attackOnCheck = false;
        attackTime = Random.Range(3.0f, 7.0f);
    }

    // 총알 발사
    private void AttackShot()
    {
        AttackSign.SetActive(false);
        RangeAttackSign.SetActive(false);
        if (Common.Option_3DSound == 1)
        {
            MasterAudio.PlaySound3DAndForget(shotSound, transform);
        }
        else
        {
            MasterAudio.PlaySoundAndForget(shotSound);
        }
        // Bullets leave 1.1 units above the bot's pivot.
        Vector3 pos = new Vector3(transform.position.x, transform.position.y + 1.1f, transform.position.z);
        if (attackType == 1)
        {
            // Type 1 fires two bullets yawed 15 degrees to each side of the facing, a 30 degree
            // spread.
            Vector3 dir = Quaternion.Euler(0, -15, 0) * transform.forward;
            dir.Normalize();
            Transform shot = PoolBoss.SpawnInPool(attackBulletName, pos, Quaternion.LookRotation(dir));
            shot.GetComponent<EnemyBasicAttack>().SetAttackType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType);
            dir = Quaternion.Euler(0, 15, 0) * transform.forward;
            dir.Normalize();
            shot = PoolBoss.SpawnInPool(attackBulletName, pos, Quaternion.LookRotation(dir));
            shot.GetComponent<EnemyBasicAttack>().SetAttackType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType);
        }
        if (attackType == 3)
        {
            Transform shot = PoolBoss.SpawnInPool(attackBulletName, pos, Quaternion.LookRotation(transform.forward));
            shot.GetComponent<EnemyBasicAttack>().SetAttackType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType);
        }
        // Type 2 spawns three arc shots from the same point, each given the current target.
        if (attackType == 2)
        {
            for (int i = 0; i < 3; i++)
            {
                Transform shot = PoolBoss.SpawnInPool(attackBulletName, pos, Quaternion.LookRotation(transform.forward));
                shot.GetComponent<EnemyBasicAttack>().SetAttackArcType(power, armorPower, hitSound, hitEffect, hitStuckType, target);
            }
        }
        // Type 4 spawns five grenades with no rotation, each set up through SetGrenadeAttackType.
        if (attackType == 4)
        {
            for (int i = 0; i < 5; i++)
            {
                Transform shot = PoolBoss.SpawnInPool(attackBulletName, pos, Quaternion.identity);
                shot.GetComponent<EnemyBasicAttack>().SetGrenadeAttackType(power, armorPower, hitSound, hitEffect, hitStuckType);
            }
        }
    }

    // 공격 따라감
    private void FollowAttack()
    {
        if (!attackOnCheck)
        {
            // The target's height is replaced with the bot's own, so the bot only turns around the
            // vertical axis.
            Vector3 targetDir = target.position;
            targetDir.y = transform.position.y;
            Vector3 relativePos = targetDir - transform.position;
            Quaternion rotation = Quaternion.LookRotation(relativePos);
            transform.rotation = rotation;
        }
    }

    // 스폰 이펙트
    private void SpawnEffect()
    {
        Vector3 pos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        PoolBoss.SpawnInPool("Eff_EnemySpawn_01_Prefab", pos, Quaternion.Euler(-90, 0, 0));
    }

    // 파괴 이펙트
    private void DestructionEffect()
    {
        Vector3 pos = new Vector3(transform.position.x, transform.position.y + 1.0f, transform.position.z);
        PoolBoss.SpawnInPool("Eff_EnemyDestruction_01_Prefab", pos, Quaternion.Euler(-90, 0, 0));
    }

    // 공격데미지 처리
    public void Hit(float currentPower)
    {
        // A hit cancels any attack in progress and freezes aiming and the timer until HitBack.
        // HitBack does not draw a new delay, so a bot hit during an attack still has attackTime at
        // or below zero and attacks again on the next FixedUpdate after HitBack.
        attackOnCheck = true;
        AttackSign.SetActive(false);
        RangeAttackSign.SetActive(false);
        anim.SetTrigger("HitStuck");
        // Damage is truncated too, so 9.9 removes 9 hp.
        hp -= (int)currentPower;
        Vector3 pos = new Vector3(transform.position.x, transform.position.y + 1.0f, transform.position.z);
        PoolBoss.SpawnInPool("Eff_HitCircle_01_Prefab", pos, Quaternion.identity);
        objectShake.ShakingStart(0.1f);
        // The UI is updated before the death check, so the final value at or below zero is shown.
        UI.EnemyHpUIUpdate(characterName, hp, maxHp);
        StartCoroutine("HitMaterialBlink");
        if (hp <= 0)
        {
            Die();
        }
    }

    public void HitBack()
    {
        attackOnCheck = false;
    }

    // 피격 색 반짝임
    IEnumerator HitMaterialBlink()
    {
        // The body turns red for 0.2 seconds and then returns to the base colours saved in
        // OnEnable.
        if (bodyMat != null)
        {
            bodyMat.material.SetColor("_Color", Color.red);
            bodyMat.material.SetColor("_HColor", Color.red); 
            yield return new WaitForSeconds(0.2f);
            bodyMat.material.SetColor("_Color", SetBasicColor);
            bodyMat.material.SetColor("_HColor", SetBasicHColor);
        }
    }

    private void Die()
    {
        // Guard against dying twice, for example from a hit and from a progress flag in the same
        // frame; OnEnable clears it.
        if (destroyEnemyOnlyOneCheck == 0)
        {
            if (Common.Option_3DSound == 1)
            {
                MasterAudio.PlaySound3DAndForget("Enemy_Destroy", transform);
            }
            else
            {
                MasterAudio.PlaySoundAndForget("Enemy_Destroy");
            }
            AttackSign.SetActive(false);
            RangeAttackSign.SetActive(false);

            destroyEnemyOnlyOneCheck = 1;
            // If the game is still progressing the bot plays a destruction effect; otherwise it
            // plays the spawn effect as it disappears.
            if (Common.GameProgress)
            {
                DestructionEffect();
            } else
            {
                SpawnEffect();
            }
            // Lowers the bot count kept on the Enemy_AI_Controller passed to SetBotInfo.
            EC.enemyBotNumber--;
            // Despawning deactivates the object and stops a running blink coroutine, so the base
            // colours are set here so the bot is not left red.
            bodyMat.material.SetColor("_Color", SetBasicColor);
            bodyMat.material.SetColor("_HColor", SetBasicHColor);
            PoolBoss.Despawn(transform);
        }
    }
}
