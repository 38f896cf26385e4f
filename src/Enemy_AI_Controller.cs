/*
 * Drives one enemy unit. On each enable it loads that enemy's stats from Common_EnemyDB by enemyID
 * and scales them by the global strength factor. It then picks the projectile prefab and sounds
 * from attackType, and chooses either the player or a live remote bot as the target. FixedUpdate
 * runs, in order: the timed skills (warp, magnet, summoned bots, mines), magnet drag, rush
 * movement, attack and knockback slides, target tracking, and finally DistanceCheck, which chooses
 * between chasing, idling, backing off and rolling for an attack. These steps share the flags
 * movePossible, attackOnCheck, isStuck and ES; Attack and HitStuck clear movePossible, and only
 * AttackBack, HitStuckBack, SkillCancel or OnDisable set it again. Hit lowers hp and may stagger
 * or warp the enemy, while Die and DieBlast update the global counters and DestroyEnemy hands the
 * object back to PoolBoss once per life, which is why OnEnable and OnDisable reset state for
 * reuse.
 */
using UnityEngine;
using System;
using System.Collections;
using DarkTonic.MasterAudio;

/// <summary>
/// OnEnable rebuilds every stat, reference and flag on each activation rather than once, because
/// DestroyEnemy returns the object to PoolBoss.Despawn instead of destroying it, so the same
/// instance can come back with a different enemyID.
/// </summary>
public class Enemy_AI_Controller : MonoBehaviour
{

    /// <summary>
    /// Yaw offset in degrees for the two outer shots of the three-way straight fan in
    /// EnemyBasicAttackShot. Shots leave at -25, 0 and +25 degrees around the enemy's forward
    /// vector.
    /// </summary>
    const float fireSpreadAngle = 25f;

    /// <summary>
    /// Chooses which Common_EnemyDB row OnEnable copies. Only the IDs tested in OnEnable load
    /// stats; any other value leaves the private stat fields as they were, which is zero on a fresh
    /// instance or the previous life's values on a pooled one.
    /// </summary>
    public int enemyID;
    /// <summary>
    /// OnEnable overwrites this from Common.enemyStrengthIncrease every time, so an inspector value
    /// does not survive. It multiplies hp, maxHp, power and armorPower but not speed, ranges or
    /// timings. Example: a base hp of 100 with strength 1.5 gives 150.
    /// </summary>
    public float enemyStrengh = 1f;
    /// <summary>
    /// Current behaviour state. FixedUpdate, FollowAttack, HitStuck, ComboAttackMove and the death
    /// checks all branch on it, and OnDisable puts it back to Idle.
    /// </summary>
    public EnemyState ES;

    public Animator anim;
    string characterName;

    /// <summary>
    /// Current health. Hit subtracts truncated damage. Die and DieBlast subtract 6000 more, so any
    /// later hp &gt; 0 test fails for the rest of this life.
    /// </summary>
    public float hp;

    string attackBulletName;
    /// <summary>
    /// Full health after scaling. It is the denominator for the HP bars and the base for the boss's
    /// summoned-bot health.
    /// </summary>
    float maxHp;
    float power;
    float armorPower;
    float speed;
    float dragSpeed = 30.0f;
    /// <summary>
    /// Selects the attack prefab and behaviour. The prefab names chosen are: 0 melee, 1 fire shot,
    /// 2 arc fire, 3 laser, 4 grenade, 5 electronic shock, 6 rush (uses the shock prefab plus the
    /// rush methods), 7 wide melee. Types 2 and 6 also get special handling in FixedUpdate,
    /// AttackCheck, HitStuck and AttackBack.
    /// </summary>
    int attackType;
    /// <summary>
    /// Treated as a percentage in several rolls: the attack chance in AttackTimeCheck, the boss
    /// warp chance in WarpTimeCheck, a fifth of it as the warp-on-hit chance, and one and a half
    /// times it (capped at 30) as the round-explosion chance.
    /// </summary>
    float attackRandomPercent;
    /// <summary>
    /// Number of projectiles per volley. For types 1, 3, 5 and others only the values 1, 2 and 3
    /// spawn anything. For grenade (4) and arc (2) types it is a plain spawn count.
    /// </summary>
    int attackDirectionAmount;
    float attackLife;
    float attackSpeed;
    /// <summary>
    /// Upper chase distance with a random 0 to 10 percent stretch. DistanceCheck runs toward the
    /// target while farther than this.
    /// </summary>
    float attackRange;
    /// <summary>
    /// Inside this distance AttackCheck backs the enemy away instead of standing still. It also
    /// sets the radius for the round-explosion choice.
    /// </summary>
    float minRange;
    /// <summary>
    /// Distance Hit pushes the enemy along hitBackDirection on every hit, regardless of stagger.
    /// </summary>
    float hitBack;
    string shotSound;
    string hitSound;
    string hitEffect;
    /// <summary>
    /// Stagger code forwarded to player.Hit and RemoteBot Hit from rushes, blasts and projectiles.
    /// </summary>
    int hitStuckType;
    /// <summary>
    /// Base length of the slide started by HitThrowMoveOn; the actual value is randomised by ±10
    /// percent.
    /// </summary>
    float hitThrowDistance;
    /// <summary>
    /// Forward speed, per second, applied by ComboAttackMove while attackMoveCheck is on during the
    /// Attack state.
    /// </summary>
    float attackMoveDistance;
    /// <summary>
    /// Warning indicator. AttackSignOff leaves it on for blast enemies, so they always show it.
    /// </summary>
    public GameObject AttackSign;
    /// <summary>
    /// Optional indicators; null checks guard every use, so either can be left unassigned.
    /// </summary>
    public GameObject RangeAttackSign;
    public GameObject RoundAttackSign;
    /// <summary>
    /// Drives boss-only behaviour everywhere in this class: boss HP UI, bigger prefabs, larger
    /// radii and more spawns. It is independent of whether enemyID is in the boss range.
    /// </summary>
    public bool isBossType;
    /// <summary>
    /// Each of these inspector flags turns on one behaviour: warp on hit, warp while backing off,
    /// suicide contact damage, round explosion, EMP volley, mine laying, magnet spawning, bot
    /// summoning, immunity to stagger, immunity to magnet drag, and constant turning toward the
    /// target.
    /// </summary>
    public bool isHitWarp;
    public bool isRunAwayWarp;
    public bool isBlast;
    public bool isRoundExplosionType;
    public bool isEMPShotType;
    public bool isEnemyMine;
    public bool isEnemyMagnet;
    public bool isCallEnemyBot;
    public bool isSuperArmor;
    public bool isNoDrag;
    public bool isFollowAttack;
    /// <summary>
    /// Tinted red for 0.2 seconds by HitMaterialBlink through its _Color and _HColor properties.
    /// Every color change goes through bodyMat.material, so each enemy gets its own material
    /// instance.
    /// </summary>
    public GameObject hitBlinkObject;
    public Renderer bodyMat;
    public int appearEffectInit;

    /// <summary>
    /// Centre point for magnets, mines and summoned bots. When its object is named SpawnPoint_2,
    /// magnets and mines are skipped entirely, but bots are not.
    /// </summary>
    public Transform spawnPointPosition;

    Player_Controller player;	//이동 대상(타겟)
    RemoteBot_AI_Controller remoteBot;	//이동 대상(타겟)
    /// <summary>
    /// What the enemy chases, faces and aims at. It is either the player's or the remote bot's
    /// transform, and must be set before AttackBack runs because AttackBack reads its tag.
    /// </summary>
    Transform target;      //타겟
    /// <summary>
    /// Given a 0.1 second shake on every accepted hit.
    /// </summary>
    public ObjectShake objectShake;

    /// <summary>
    /// Fetched in Start and used only by Skill_Warp for the arena centre and radius.
    /// </summary>
    EnemySpawn es;

    /// <summary>
    /// Default body colors that HitMaterialBlink and DestroyEnemy restore after a red flash.
    /// </summary>
    Color SetBasicColor;
    Color SetBasicHColor;
    EnemySpawn enemySpawnManager;

    /// <summary>
    /// Seconds left until the next magnet roll. It is reseeded to 5–12 seconds on enable and after
    /// every roll.
    /// </summary>
    float magnetUseTime = 0;
    /// <summary>
    /// 0 warps around es.spawnPosition. 1 warps around the world origin and is used when a
    /// KillAllWave_Mode or TimeAttack_Mode object exists at Start.
    /// </summary>
    int warpType = 0;
    /// <summary>
    /// Set while a following enemy performs a round explosion, so FixedUpdate stops turning it
    /// toward the target mid-attack. Every reset path clears it.
    /// </summary>
    bool noFollowAttack = false;
    /// <summary>
    /// Gate for the whole movement decision in FixedUpdate. While false, DistanceCheck, Idle and
    /// the game-over despawn are all skipped.
    /// </summary>
    public bool movePossible = true;
    /// <summary>
    /// Countdown while backing off. When it runs out, a warp is rolled; Hit pushes it back to 1–1.7
    /// seconds.
    /// </summary>
    float warpTime = 0;
    /// <summary>
    /// True while HitThrowMove is sliding the enemy. HitThrowMove clears it once the step size
    /// decays below 0.01.
    /// </summary>
    bool hitThrowCheck = false;
    /// <summary>
    /// Per-step slide length. It shrinks by 10 percent each FixedUpdate step.
    /// </summary>
    float hitThrowAwayDistance;
    /// <summary>
    /// Lets ComboAttackMove push the enemy forward during an attack. AttackMoveOn sets it, and
    /// every reset path clears it.
    /// </summary>
    public bool attackMoveCheck = false;
    /// <summary>
    /// Time collected toward the next attack roll. AttackTimeCheck rolls once it passes 0.5 seconds
    /// and then zeroes it.
    /// </summary>
    float TimeCheck = 0;
    /// <summary>
    /// DistanceCheck uses this as its attack threshold. OnEnable sets it equal to attackRange, so
    /// the run and attack branches between them cover every distance until someone changes it.
    /// </summary>
    public float attackRangeVar;  //공격 가능 최대 거리
    /// <summary>
    /// While true, DragMe moves the enemy toward the Magnet-tagged object, and FixedUpdate runs
    /// DistanceCheck even while the enemy is dead or not dragged-gated.
    /// </summary>
    public bool isDrag = false; //로 끌오오는 중인지
    /// <summary>
    /// Contact-damage phase of a rush. OnTriggerEnter hits only while this is true, and
    /// RushAttackSlowStart clears it when the deceleration begins.
    /// </summary>
    bool isRushAttcking = false;
    float rushAttackSpeed;
    /// <summary>
    /// Whole-rush flag covering both the damage phase and the slowdown. RushAttack moves only while
    /// it is set, and FollowAttack stops turning the enemy while it is set.
    /// </summary>
    bool isRushAttckStart = false;
    /// <summary>
    /// Shared overlap results from the collision-ignore sweeps. OnDisable treats non-null as a sign
    /// that rush state may need resetting.
    /// </summary>
    Collider[] colls;
    /// <summary>
    /// Set during the rush slowdown. It makes RushAttack decay the speed, blocks magnet drag, and
    /// lets a hit stagger the enemy even though a rush is running.
    /// </summary>
    bool rushAttackSlow;
    /// <summary>
    /// True from Attack until a reset path clears it. It blocks new attacks, backing off and warps,
    /// and RushAttack only moves while it is set.
    /// </summary>
    public bool attackOnCheck;
    /// <summary>
    /// Ground marker parented to a non-boss round-explosion enemy. Die despawns it if it still
    /// exists.
    /// </summary>
    public Transform roundcAttackSign;
    float enemyMineUseTime = 0;
    float enemyBotUseTime = 0;
    /// <summary>
    /// Summoned-bot count. This class only ever increments it, so CallEnemyBot stops at 5 bots for
    /// normal enemies and at 4 for bosses.
    /// </summary>
    public int enemyBotNumber = 0;
    UI_Controller UI;
    Transform warpPoint;
    /// <summary>
    /// True from the first HitStuck until HitStuckBack. It suppresses repeated stagger animation
    /// triggers and backing off.
    /// </summary>
    public bool isStuck = false;
    /// <summary>
    /// Direction used by Hit's push and by HitThrowMove. It is written only by HitBackMove, so
    /// callers must set it before calling Hit to get the right direction.
    /// </summary>
    Vector3 hitBackDirection;
    [HideInInspector]
    public Transform effectParent;
    /// <summary>
    /// 0 until the first DestroyEnemy of this life and 1 afterwards. It stops a second despawn and
    /// stops blast contact damage after death.
    /// </summary>
    public int destroyEnemyOnlyOneCheck;


    /// <summary>
    /// Rebuilds the enemy for a new life. Order matters here: player is looked up before the rush
    /// branch uses its collider, UI before the boss intro, and target before AttackBack, which
    /// reads target.tag and remoteBot.
    /// </summary>
    void OnEnable()
    {
        // Re-arms the one-time despawn guard so this life's DestroyEnemy can run.
        destroyEnemyOnlyOneCheck = 0;
        // Counts live enemies globally. Within this class the matching decrement happens only in
        // Die and DieBlast.
        Common.enemyCount++;
        enemyStrengh = Common.enemyStrengthIncrease;

        player = GameObject.FindWithTag("Player").GetComponent<Player_Controller>();
        // Each block copies one Common_EnemyDB row. hp and maxHp start equal, power and armor are
        // scaled by enemyStrengh, and every other value is copied as is.
        if (enemyID == 1)
        {
            hp = Common_EnemyDB.enemy_Attacker01_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemy_Attacker01_Hp * enemyStrengh;
            characterName = Localization.Get("Enemy_Name_Attacker01");
            speed = Common_EnemyDB.enemy_Attacker01_Speed;
            power = Common_EnemyDB.enemy_Attacker01_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemy_Attacker01_ArmorPower * enemyStrengh;
            attackType = Common_EnemyDB.enemy_Attacker01_attackType;
            attackDirectionAmount = Common_EnemyDB.enemy_Attacker01_attackDirectionAmount;
            attackRandomPercent = Common_EnemyDB.enemy_Attacker01_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemy_Attacker01_HitBack;
            hitStuckType = Common_EnemyDB.enemy_Attacker01_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemy_Attacker01_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemy_Attacker01_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemy_Attacker01_attackLife;
            attackSpeed = Common_EnemyDB.enemy_Attacker01_attackSpeed;
            // Float Random.Range picks the range between 100 and 110 percent of the base, so
            // enemies of one type stop at slightly different distances. Example: a base of 10
            // gives a value between 10 and 11.
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemy_Attacker01_AttackRange * 1.0f, Common_EnemyDB.enemy_Attacker01_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemy_Attacker01_MinRange;
        }


        if (enemyID == 2)
        {
            hp = Common_EnemyDB.enemy_Firer01_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemy_Firer01_Hp * enemyStrengh;
            characterName = Localization.Get("Enemy_Name_Firer01");
            speed = Common_EnemyDB.enemy_Firer01_Speed;
            power = Common_EnemyDB.enemy_Firer01_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemy_Firer01_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemy_Firer01_attackDirectionAmount;
            attackType = Common_EnemyDB.enemy_Firer01_attackType;
            attackRandomPercent = Common_EnemyDB.enemy_Firer01_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemy_Firer01_HitBack;
            hitStuckType = Common_EnemyDB.enemy_Firer01_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemy_Firer01_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemy_Firer01_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemy_Firer01_attackLife;
            attackSpeed = Common_EnemyDB.enemy_Firer01_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemy_Firer01_AttackRange * 1.0f, Common_EnemyDB.enemy_Firer01_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemy_Firer01_MinRange;
        }


        // IDs 22 and 222 read their own Firer02/Firer03 stat rows but use the same name key as ID
        // 2, so the HP bar shows the same name for all three.
        if (enemyID == 22)
        {
            hp = Common_EnemyDB.enemy_Firer02_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemy_Firer02_Hp * enemyStrengh;
            characterName = Localization.Get("Enemy_Name_Firer01");
            speed = Common_EnemyDB.enemy_Firer02_Speed;
            power = Common_EnemyDB.enemy_Firer02_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemy_Firer02_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemy_Firer02_attackDirectionAmount;
            attackType = Common_EnemyDB.enemy_Firer02_attackType;
            attackRandomPercent = Common_EnemyDB.enemy_Firer02_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemy_Firer02_HitBack;
            hitStuckType = Common_EnemyDB.enemy_Firer02_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemy_Firer02_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemy_Firer02_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemy_Firer02_attackLife;
            attackSpeed = Common_EnemyDB.enemy_Firer02_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemy_Firer02_AttackRange * 1.0f, Common_EnemyDB.enemy_Firer02_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemy_Firer02_MinRange;
        }


        if (enemyID == 222)
        {
            hp = Common_EnemyDB.enemy_Firer03_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemy_Firer03_Hp * enemyStrengh;
            characterName = Localization.Get("Enemy_Name_Firer01");
            speed = Common_EnemyDB.enemy_Firer03_Speed;
            power = Common_EnemyDB.enemy_Firer03_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemy_Firer03_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemy_Firer03_attackDirectionAmount;
            attackType = Common_EnemyDB.enemy_Firer03_attackType;
            attackRandomPercent = Common_EnemyDB.enemy_Firer03_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemy_Firer03_HitBack;
            hitStuckType = Common_EnemyDB.enemy_Firer03_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemy_Firer03_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemy_Firer03_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemy_Firer03_attackLife;
            attackSpeed = Common_EnemyDB.enemy_Firer03_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemy_Firer03_AttackRange * 1.0f, Common_EnemyDB.enemy_Firer03_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemy_Firer03_MinRange;
        }


        if (enemyID == 3)
        {
            hp = Common_EnemyDB.enemy_Arcshot01_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemy_Arcshot01_Hp * enemyStrengh;
            characterName = Localization.Get("Enemy_Name_Arcsnot01");
            speed = Common_EnemyDB.enemy_Arcshot01_Speed;
            power = Common_EnemyDB.enemy_Arcshot01_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemy_Arcshot01_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemy_Arcshot01_attackDirectionAmount;
            attackType = Common_EnemyDB.enemy_Arcshot01_attackType;
            attackRandomPercent = Common_EnemyDB.enemy_Arcshot01_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemy_Arcshot01_HitBack;
            hitStuckType = Common_EnemyDB.enemy_Arcshot01_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemy_Arcshot01_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemy_Arcshot01_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemy_Arcshot01_attackLife;
            attackSpeed = Common_EnemyDB.enemy_Arcshot01_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemy_Arcshot01_AttackRange * 1.0f, Common_EnemyDB.enemy_Arcshot01_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemy_Arcshot01_MinRange;
        }


        // IDs 33 and 333 load the Arcshot02/03 rows under the Arcshot01 name key. IDs 44/444 and
        // 55 below follow the same pattern for their types.
        if (enemyID == 33)
        {
            hp = Common_EnemyDB.enemy_Arcshot02_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemy_Arcshot02_Hp * enemyStrengh;
            characterName = Localization.Get("Enemy_Name_Arcsnot01");
            speed = Common_EnemyDB.enemy_Arcshot02_Speed;
            power = Common_EnemyDB.enemy_Arcshot02_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemy_Arcshot02_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemy_Arcshot02_attackDirectionAmount;
            attackType = Common_EnemyDB.enemy_Arcshot02_attackType;
            attackRandomPercent = Common_EnemyDB.enemy_Arcshot02_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemy_Arcshot02_HitBack;
            hitStuckType = Common_EnemyDB.enemy_Arcshot02_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemy_Arcshot02_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemy_Arcshot02_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemy_Arcshot02_attackLife;
            attackSpeed = Common_EnemyDB.enemy_Arcshot02_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemy_Arcshot02_AttackRange * 1.0f, Common_EnemyDB.enemy_Arcshot02_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemy_Arcshot02_MinRange;
        }


        if (enemyID == 333)
        {
            hp = Common_EnemyDB.enemy_Arcshot03_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemy_Arcshot03_Hp * enemyStrengh;
            characterName = Localization.Get("Enemy_Name_Arcsnot01");
            speed = Common_EnemyDB.enemy_Arcshot03_Speed;
            power = Common_EnemyDB.enemy_Arcshot03_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemy_Arcshot03_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemy_Arcshot03_attackDirectionAmount;
            attackType = Common_EnemyDB.enemy_Arcshot03_attackType;
            attackRandomPercent = Common_EnemyDB.enemy_Arcshot03_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemy_Arcshot03_HitBack;
            hitStuckType = Common_EnemyDB.enemy_Arcshot03_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemy_Arcshot03_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemy_Arcshot03_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemy_Arcshot03_attackLife;
            attackSpeed = Common_EnemyDB.enemy_Arcshot03_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemy_Arcshot03_AttackRange * 1.0f, Common_EnemyDB.enemy_Arcshot03_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemy_Arcshot03_MinRange;
        }




        if (enemyID == 4)
        {
            hp = Common_EnemyDB.enemy_Laser01_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemy_Laser01_Hp * enemyStrengh;
            characterName = Localization.Get("Enemy_Name_Laser01");
            speed = Common_EnemyDB.enemy_Laser01_Speed;
            power = Common_EnemyDB.enemy_Laser01_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemy_Laser01_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemy_Laser01_attackDirectionAmount;
            attackType = Common_EnemyDB.enemy_Laser01_attackType;
            attackRandomPercent = Common_EnemyDB.enemy_Laser01_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemy_Laser01_HitBack;
            hitStuckType = Common_EnemyDB.enemy_Laser01_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemy_Laser01_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemy_Laser01_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemy_Laser01_attackLife;
            attackSpeed = Common_EnemyDB.enemy_Laser01_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemy_Laser01_AttackRange * 1.0f, Common_EnemyDB.enemy_Laser01_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemy_Laser01_MinRange;
        }


        if (enemyID == 44)
        {
            hp = Common_EnemyDB.enemy_Laser02_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemy_Laser02_Hp * enemyStrengh;
            characterName = Localization.Get("Enemy_Name_Laser01");
            speed = Common_EnemyDB.enemy_Laser02_Speed;
            power = Common_EnemyDB.enemy_Laser02_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemy_Laser02_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemy_Laser02_attackDirectionAmount;
            attackType = Common_EnemyDB.enemy_Laser02_attackType;
            attackRandomPercent = Common_EnemyDB.enemy_Laser02_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemy_Laser02_HitBack;
            hitStuckType = Common_EnemyDB.enemy_Laser02_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemy_Laser02_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemy_Laser02_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemy_Laser02_attackLife;
            attackSpeed = Common_EnemyDB.enemy_Laser02_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemy_Laser02_AttackRange * 1.0f, Common_EnemyDB.enemy_Laser02_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemy_Laser02_MinRange;
        }


        if (enemyID == 444)
        {
            hp = Common_EnemyDB.enemy_Laser03_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemy_Laser03_Hp * enemyStrengh;
            characterName = Localization.Get("Enemy_Name_Laser01");
            speed = Common_EnemyDB.enemy_Laser03_Speed;
            power = Common_EnemyDB.enemy_Laser03_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemy_Laser03_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemy_Laser03_attackDirectionAmount;
            attackType = Common_EnemyDB.enemy_Laser03_attackType;
            attackRandomPercent = Common_EnemyDB.enemy_Laser03_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemy_Laser03_HitBack;
            hitStuckType = Common_EnemyDB.enemy_Laser03_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemy_Laser03_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemy_Laser03_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemy_Laser03_attackLife;
            attackSpeed = Common_EnemyDB.enemy_Laser03_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemy_Laser03_AttackRange * 1.0f, Common_EnemyDB.enemy_Laser03_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemy_Laser03_MinRange;
        }




        if (enemyID == 5)
        {
            hp = Common_EnemyDB.enemy_Grenader01_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemy_Grenader01_Hp * enemyStrengh;
            characterName = Localization.Get("Enemy_Name_Grenader01");
            speed = Common_EnemyDB.enemy_Grenader01_Speed;
            power = Common_EnemyDB.enemy_Grenader01_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemy_Grenader01_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemy_Grenader01_attackDirectionAmount;
            attackType = Common_EnemyDB.enemy_Grenader01_attackType;
            attackRandomPercent = Common_EnemyDB.enemy_Grenader01_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemy_Grenader01_HitBack;
            hitStuckType = Common_EnemyDB.enemy_Grenader01_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemy_Grenader01_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemy_Grenader01_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemy_Grenader01_attackLife;
            attackSpeed = Common_EnemyDB.enemy_Grenader01_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemy_Grenader01_AttackRange * 1.0f, Common_EnemyDB.enemy_Grenader01_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemy_Grenader01_MinRange;
        }

        if (enemyID == 55)
        {
            hp = Common_EnemyDB.enemy_Grenader02_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemy_Grenader02_Hp * enemyStrengh;
            characterName = Localization.Get("Enemy_Name_Grenader01");
            speed = Common_EnemyDB.enemy_Grenader02_Speed;
            power = Common_EnemyDB.enemy_Grenader02_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemy_Grenader02_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemy_Grenader02_attackDirectionAmount;
            attackType = Common_EnemyDB.enemy_Grenader02_attackType;
            attackRandomPercent = Common_EnemyDB.enemy_Grenader02_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemy_Grenader02_HitBack;
            hitStuckType = Common_EnemyDB.enemy_Grenader02_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemy_Grenader02_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemy_Grenader02_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemy_Grenader02_attackLife;
            attackSpeed = Common_EnemyDB.enemy_Grenader02_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemy_Grenader02_AttackRange * 1.0f, Common_EnemyDB.enemy_Grenader02_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemy_Grenader02_MinRange;
        }


        if (enemyID == 6)
        {
            hp = Common_EnemyDB.enemy_Electron01_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemy_Electron01_Hp * enemyStrengh;
            characterName = Localization.Get("Enemy_Name_Electron01");
            speed = Common_EnemyDB.enemy_Electron01_Speed;
            power = Common_EnemyDB.enemy_Electron01_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemy_Electron01_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemy_Electron01_attackDirectionAmount;
            attackType = Common_EnemyDB.enemy_Electron01_attackType;
            attackRandomPercent = Common_EnemyDB.enemy_Electron01_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemy_Electron01_HitBack;
            hitStuckType = Common_EnemyDB.enemy_Electron01_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemy_Electron01_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemy_Electron01_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemy_Electron01_attackLife;
            attackSpeed = Common_EnemyDB.enemy_Electron01_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemy_Electron01_AttackRange * 1.0f, Common_EnemyDB.enemy_Electron01_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemy_Electron01_MinRange;
        }


        // IDs 66 and 666 load the Electron02/03 rows under the Electron01 name key.
        if (enemyID == 66)
        {
            hp = Common_EnemyDB.enemy_Electron02_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemy_Electron02_Hp * enemyStrengh;
            characterName = Localization.Get("Enemy_Name_Electron01");
            speed = Common_EnemyDB.enemy_Electron02_Speed;
            power = Common_EnemyDB.enemy_Electron02_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemy_Electron02_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemy_Electron02_attackDirectionAmount;
            attackType = Common_EnemyDB.enemy_Electron02_attackType;
            attackRandomPercent = Common_EnemyDB.enemy_Electron02_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemy_Electron02_HitBack;
            hitStuckType = Common_EnemyDB.enemy_Electron02_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemy_Electron02_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemy_Electron02_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemy_Electron02_attackLife;
            attackSpeed = Common_EnemyDB.enemy_Electron02_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemy_Electron02_AttackRange * 1.0f, Common_EnemyDB.enemy_Electron02_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemy_Electron02_MinRange;
        }


        if (enemyID == 666)
        {
            hp = Common_EnemyDB.enemy_Electron03_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemy_Electron03_Hp * enemyStrengh;
            characterName = Localization.Get("Enemy_Name_Electron01");
            speed = Common_EnemyDB.enemy_Electron03_Speed;
            power = Common_EnemyDB.enemy_Electron03_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemy_Electron03_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemy_Electron03_attackDirectionAmount;
            attackType = Common_EnemyDB.enemy_Electron03_attackType;
            attackRandomPercent = Common_EnemyDB.enemy_Electron03_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemy_Electron03_HitBack;
            hitStuckType = Common_EnemyDB.enemy_Electron03_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemy_Electron03_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemy_Electron03_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemy_Electron03_attackLife;
            attackSpeed = Common_EnemyDB.enemy_Electron03_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemy_Electron03_AttackRange * 1.0f, Common_EnemyDB.enemy_Electron03_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemy_Electron03_MinRange;
        }


        if (enemyID == 7)
        {
            hp = Common_EnemyDB.enemy_Cutter01_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemy_Cutter01_Hp * enemyStrengh;
            characterName = Localization.Get("Enemy_Name_Cutter01");
            speed = Common_EnemyDB.enemy_Cutter01_Speed;
            power = Common_EnemyDB.enemy_Cutter01_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemy_Cutter01_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemy_Cutter01_attackDirectionAmount;
            attackType = Common_EnemyDB.enemy_Cutter01_attackType;
            attackRandomPercent = Common_EnemyDB.enemy_Cutter01_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemy_Cutter01_HitBack;
            hitStuckType = Common_EnemyDB.enemy_Cutter01_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemy_Cutter01_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemy_Cutter01_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemy_Cutter01_attackLife;
            attackSpeed = Common_EnemyDB.enemy_Cutter01_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemy_Cutter01_AttackRange * 1.0f, Common_EnemyDB.enemy_Cutter01_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemy_Cutter01_MinRange;
        }


        if (enemyID == 8)
        {
            hp = Common_EnemyDB.enemy_Stamper01_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemy_Stamper01_Hp * enemyStrengh;
            characterName = Localization.Get("Enemy_Name_Stamper01");
            speed = Common_EnemyDB.enemy_Stamper01_Speed;
            power = Common_EnemyDB.enemy_Stamper01_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemy_Stamper01_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemy_Stamper01_attackDirectionAmount;
            attackType = Common_EnemyDB.enemy_Stamper01_attackType;
            attackRandomPercent = Common_EnemyDB.enemy_Stamper01_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemy_Stamper01_HitBack;
            hitStuckType = Common_EnemyDB.enemy_Stamper01_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemy_Stamper01_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemy_Stamper01_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemy_Stamper01_attackLife;
            attackSpeed = Common_EnemyDB.enemy_Stamper01_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemy_Stamper01_AttackRange * 1.0f, Common_EnemyDB.enemy_Stamper01_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemy_Stamper01_MinRange;
        }


        if (enemyID == 9)
        {
            hp = Common_EnemyDB.enemy_Blaster01_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemy_Blaster01_Hp * enemyStrengh;
            characterName = Localization.Get("Enemy_Name_Blaster01");
            speed = Common_EnemyDB.enemy_Blaster01_Speed;
            power = Common_EnemyDB.enemy_Blaster01_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemy_Blaster01_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemy_Blaster01_attackDirectionAmount;
            attackType = Common_EnemyDB.enemy_Blaster01_attackType;
            attackRandomPercent = Common_EnemyDB.enemy_Blaster01_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemy_Blaster01_HitBack;
            hitStuckType = Common_EnemyDB.enemy_Blaster01_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemy_Blaster01_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemy_Blaster01_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemy_Blaster01_attackLife;
            attackSpeed = Common_EnemyDB.enemy_Blaster01_attackSpeed;
            // This is the only block whose attack range is not randomised, so every enemy of ID 9
            // stops at exactly the same distance.
            attackRange = Common_EnemyDB.enemy_Blaster01_AttackRange;
            minRange = Common_EnemyDB.enemy_Blaster01_MinRange;
        }



        // The boss IDs only choose the stat row. Boss visuals, sounds and spawn counts follow the
        // isBossType inspector flag instead.
        if (enemyID == 1001) //보스
        {
            hp = Common_EnemyDB.enemyBoss_Attacker01_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemyBoss_Attacker01_Hp * enemyStrengh;
            characterName = Localization.Get("BossEnemy_Name_Attacker01");
            speed = Common_EnemyDB.enemyBoss_Attacker01_Speed;
            power = Common_EnemyDB.enemyBoss_Attacker01_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemyBoss_Attacker01_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemyBoss_Attacker01_attackDirectionAmount;
            attackType = Common_EnemyDB.enemyBoss_Attacker01_attackType;
            attackRandomPercent = Common_EnemyDB.enemyBoss_Attacker01_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemyBoss_Attacker01_HitBack;
            hitStuckType = Common_EnemyDB.enemyBoss_Attacker01_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemyBoss_Attacker01_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemyBoss_Attacker01_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemyBoss_Attacker01_attackLife;
            attackSpeed = Common_EnemyDB.enemyBoss_Attacker01_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemyBoss_Attacker01_AttackRange * 1.0f, Common_EnemyDB.enemyBoss_Attacker01_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemyBoss_Attacker01_MinRange;
        }


        if (enemyID == 2001)
        {
            hp = Common_EnemyDB.enemyBoss_Firer01_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemyBoss_Firer01_Hp * enemyStrengh;
            characterName = Localization.Get("BossEnemy_Name_Firer01");
            speed = Common_EnemyDB.enemyBoss_Firer01_Speed;
            power = Common_EnemyDB.enemyBoss_Firer01_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemyBoss_Firer01_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemyBoss_Firer01_attackDirectionAmount;
            attackType = Common_EnemyDB.enemyBoss_Firer01_attackType;
            attackRandomPercent = Common_EnemyDB.enemyBoss_Firer01_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemyBoss_Firer01_HitBack;
            hitStuckType = Common_EnemyDB.enemyBoss_Firer01_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemyBoss_Firer01_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemyBoss_Firer01_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemyBoss_Firer01_attackLife;
            attackSpeed = Common_EnemyDB.enemyBoss_Firer01_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemyBoss_Firer01_AttackRange * 1.0f, Common_EnemyDB.enemyBoss_Firer01_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemyBoss_Firer01_MinRange;
        }


        if (enemyID == 3001)
        {
            hp = Common_EnemyDB.enemyBoss_Arcshot01_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemyBoss_Arcshot01_Hp * enemyStrengh;
            characterName = Localization.Get("BossEnemy_Name_Arcsnot01");
            speed = Common_EnemyDB.enemyBoss_Arcshot01_Speed;
            power = Common_EnemyDB.enemyBoss_Arcshot01_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemyBoss_Arcshot01_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemyBoss_Arcshot01_attackDirectionAmount;
            attackType = Common_EnemyDB.enemyBoss_Arcshot01_attackType;
            attackRandomPercent = Common_EnemyDB.enemyBoss_Arcshot01_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemyBoss_Arcshot01_HitBack;
            hitStuckType = Common_EnemyDB.enemyBoss_Arcshot01_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemyBoss_Arcshot01_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemyBoss_Arcshot01_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemyBoss_Arcshot01_attackLife;
            attackSpeed = Common_EnemyDB.enemyBoss_Arcshot01_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemyBoss_Arcshot01_AttackRange * 1.0f, Common_EnemyDB.enemyBoss_Arcshot01_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemyBoss_Arcshot01_MinRange;
        }


        if (enemyID == 4001)
        {
            hp = Common_EnemyDB.enemyBoss_Laser01_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemyBoss_Laser01_Hp * enemyStrengh;
            characterName = Localization.Get("BossEnemy_Name_Laser01");
            speed = Common_EnemyDB.enemyBoss_Laser01_Speed;
            power = Common_EnemyDB.enemyBoss_Laser01_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemyBoss_Laser01_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemyBoss_Laser01_attackDirectionAmount;
            attackType = Common_EnemyDB.enemyBoss_Laser01_attackType;
            attackRandomPercent = Common_EnemyDB.enemyBoss_Laser01_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemyBoss_Laser01_HitBack;
            hitStuckType = Common_EnemyDB.enemyBoss_Laser01_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemyBoss_Laser01_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemyBoss_Laser01_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemyBoss_Laser01_attackLife;
            attackSpeed = Common_EnemyDB.enemyBoss_Laser01_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemyBoss_Laser01_AttackRange * 1.0f, Common_EnemyDB.enemyBoss_Laser01_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemyBoss_Laser01_MinRange;
        }


        if (enemyID == 5001)
        {
            hp = Common_EnemyDB.enemyBoss_Grenader01_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemyBoss_Grenader01_Hp * enemyStrengh;
            characterName = Localization.Get("BossEnemy_Name_Grenader01");
            speed = Common_EnemyDB.enemyBoss_Grenader01_Speed;
            power = Common_EnemyDB.enemyBoss_Grenader01_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemyBoss_Grenader01_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemyBoss_Grenader01_attackDirectionAmount;
            attackType = Common_EnemyDB.enemyBoss_Grenader01_attackType;
            attackRandomPercent = Common_EnemyDB.enemyBoss_Grenader01_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemyBoss_Grenader01_HitBack;
            hitStuckType = Common_EnemyDB.enemyBoss_Grenader01_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemyBoss_Grenader01_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemyBoss_Grenader01_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemyBoss_Grenader01_attackLife;
            attackSpeed = Common_EnemyDB.enemyBoss_Grenader01_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemyBoss_Grenader01_AttackRange * 1.0f, Common_EnemyDB.enemyBoss_Grenader01_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemyBoss_Grenader01_MinRange;
        }


        if (enemyID == 6001)
        {
            hp = Common_EnemyDB.enemyBoss_Electron01_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemyBoss_Electron01_Hp * enemyStrengh;
            characterName = Localization.Get("BossEnemy_Name_Electron01");
            speed = Common_EnemyDB.enemyBoss_Electron01_Speed;
            power = Common_EnemyDB.enemyBoss_Electron01_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemyBoss_Electron01_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemyBoss_Electron01_attackDirectionAmount;
            attackType = Common_EnemyDB.enemyBoss_Electron01_attackType;
            attackRandomPercent = Common_EnemyDB.enemyBoss_Electron01_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemyBoss_Electron01_HitBack;
            hitStuckType = Common_EnemyDB.enemyBoss_Electron01_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemyBoss_Electron01_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemyBoss_Electron01_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemyBoss_Electron01_attackLife;
            attackSpeed = Common_EnemyDB.enemyBoss_Electron01_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemyBoss_Electron01_AttackRange * 1.0f, Common_EnemyDB.enemyBoss_Electron01_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemyBoss_Electron01_MinRange;
        }


        if (enemyID == 7001)
        {
            hp = Common_EnemyDB.enemyBoss_Cutter01_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemyBoss_Cutter01_Hp * enemyStrengh;
            characterName = Localization.Get("BossEnemy_Name_Cutter01");
            speed = Common_EnemyDB.enemyBoss_Cutter01_Speed;
            power = Common_EnemyDB.enemyBoss_Cutter01_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemyBoss_Cutter01_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemyBoss_Cutter01_attackDirectionAmount;
            attackType = Common_EnemyDB.enemyBoss_Cutter01_attackType;
            attackRandomPercent = Common_EnemyDB.enemyBoss_Cutter01_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemyBoss_Cutter01_HitBack;
            hitStuckType = Common_EnemyDB.enemyBoss_Cutter01_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemyBoss_Cutter01_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemyBoss_Cutter01_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemyBoss_Cutter01_attackLife;
            attackSpeed = Common_EnemyDB.enemyBoss_Cutter01_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemyBoss_Cutter01_AttackRange * 1.0f, Common_EnemyDB.enemyBoss_Cutter01_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemyBoss_Cutter01_MinRange;
        }


        if (enemyID == 8001)
        {
            hp = Common_EnemyDB.enemyBoss_Stamper01_Hp * enemyStrengh;
            maxHp = Common_EnemyDB.enemyBoss_Stamper01_Hp * enemyStrengh;
            characterName = Localization.Get("BossEnemy_Name_Stamper01");
            speed = Common_EnemyDB.enemyBoss_Stamper01_Speed;
            power = Common_EnemyDB.enemyBoss_Stamper01_Power * enemyStrengh;
            armorPower = Common_EnemyDB.enemyBoss_Stamper01_ArmorPower * enemyStrengh;
            attackDirectionAmount = Common_EnemyDB.enemyBoss_Stamper01_attackDirectionAmount;
            attackType = Common_EnemyDB.enemyBoss_Stamper01_attackType;
            attackRandomPercent = Common_EnemyDB.enemyBoss_Stamper01_AttackRandomPercent;
            hitBack = Common_EnemyDB.enemyBoss_Stamper01_HitBack;
            hitStuckType = Common_EnemyDB.enemyBoss_Stamper01_HitStuckType;
            hitThrowDistance = Common_EnemyDB.enemyBoss_Stamper01_HitThrowDistance;
            attackMoveDistance = Common_EnemyDB.enemyBoss_Stamper01_AttackMoveDistance;
            attackLife = Common_EnemyDB.enemyBoss_Stamper01_attackLife;
            attackSpeed = Common_EnemyDB.enemyBoss_Stamper01_attackSpeed;
            attackRange = UnityEngine.Random.Range(Common_EnemyDB.enemyBoss_Stamper01_AttackRange * 1.0f, Common_EnemyDB.enemyBoss_Stamper01_AttackRange * 1.1f);
            minRange = Common_EnemyDB.enemyBoss_Stamper01_MinRange;
        }


        // Picks prefab and sound names from attackType. A value outside 0–7 leaves the previous
        // life's names in place.
        if (attackType == 0)   //near 무기
        {
            attackBulletName = "Enemy_MeleeAttack_Prefab";  //근접무기에 해당을함

            hitSound = "Hit_Player";
            hitEffect = "Eff_HitCircle_01_Prefab";
            shotSound = "Shot_MeleeAttack";
        }
        else if (attackType == 1) //refle무기
        {
            // Only a boss firing a single shot gets the big fire prefab. Bosses with 2 or 3
            // directions use the normal one.
            if (isBossType == true && attackDirectionAmount == 1)
            {
                attackBulletName = "Enemy_RangeAttack_Fire_Big_Prefab";
            }
            else
            {
                attackBulletName = "Enemy_RangeAttack_Fire_Prefab";
            }

            hitSound = "Hit_Player";
            hitEffect = "Eff_HitCircle_01_Prefab";
            shotSound = "Shot_FireShot";

        }
        else if (attackType == 2) //호를그리면 날라가는 공격
        {
            attackBulletName = "Enemy_RangeAttack_ArcFire_Prefab";

            hitSound = "Hit_Player";
            hitEffect = "Eff_HitCircle_01_Prefab";
            shotSound = "Shot_FireShot";
        }
        else if (attackType == 3)
        {
            attackBulletName = "Enemy_RangeAttack_Laser_Prefab";
            hitSound = "Hit_Player";
            hitEffect = "Eff_HitCircle_01_Prefab";
            shotSound = "Shot_Laser";
        }
        else if (attackType == 4)
        {
            attackBulletName = "Enemy_MiddleAttack_Grenade_Prefab";

            hitSound = "Hit_Player";
            hitEffect = "Eff_HitCircle_01_Prefab";
            shotSound = "Shot_FireShot";
        }
        else if (attackType == 5)
        {
            // Electronic shock enemies pick the big prefab whenever isBossType is set, whatever
            // their direction count.
            if (isBossType == false)
            {
                attackBulletName = "Enemy_RangeAttack_ElectronicShock_Prefab";
            }
            else
            {
                attackBulletName = "Enemy_RangeAttack_ElectronicShock_Big_Prefab";
            }

            hitSound = "Hit_Player";
            hitEffect = "Eff_HitCircle_01_Prefab";
            shotSound = "Shot_FireShot";
        }
        else if (attackType == 6)
        {
            // The rush turns off collisions with the player and nearby enemies. Turning them back
            // on here lets a reused instance start with normal collisions.
            Physics.IgnoreCollision(player.GetComponent<CapsuleCollider>(), GetComponent<SphereCollider>(), false);

            RushAttackEnd();

            // Only enemies within 6 units of the spawn point have their collisions with this enemy
            // re-enabled.
            colls = Physics.OverlapSphere(transform.position, 6.0f);

            for (int i = 0; i < colls.Length; i++)
            {
                if (colls[i].CompareTag("Enemy") && colls[i].GetComponent<Collider>() != GetComponent<Collider>())
                {
                    Physics.IgnoreCollision(colls[i].GetComponent<Collider>(), GetComponent<SphereCollider>(), false);
                }
            }

            attackBulletName = "Enemy_RangeAttack_ElectronicShock_Prefab";
            hitSound = "Hit_Player";
            hitEffect = "Eff_HitCircle_01_Prefab";
            shotSound = "Shot_FireShot";
        }
        else if (attackType == 7)
        {
            attackBulletName = "Enemy_MeleeAttack_Wide_Prefab";  //근접무기에 해당을함
            hitSound = "Hit_Player";
            hitEffect = "Eff_HitCircle_01_Prefab";
            shotSound = "Shot_MeleeAttack";
        }


        // Cached so Hit, Die and the boss intro can update the HP bars.
        UI = GameObject.Find("GameManager").GetComponent<UI_Controller>();




        // The boss intro, music, HP bar and initial HP display are skipped when the enemy is
        // enabled outside a running game.
        if (isBossType == true && Common.GameProgress == true)
        {
            if (Common.Option_3DSound == 1)
            {
                MasterAudio.PlaySound3DAndForget("Enemy_BossAppear", transform, false);
            }
            else
            {
                MasterAudio.PlaySoundAndForget("Enemy_BossAppear", 1f);
            }

            MasterAudio.StartPlaylist("BossAppear");

            UI.BossAppear();
            UI.BossHpUIUpdate(characterName, hp, maxHp);
            UI.bossHpUI.SetActive(true);
        }


        // If a remote bot exists and is alive, ChangeTarget picks between it and the player.
        // Otherwise the player is the target.
        if (GameObject.FindWithTag("RemoteBot") != null)
        {
            remoteBot = GameObject.FindWithTag("RemoteBot").GetComponent<RemoteBot_AI_Controller>();
            if (remoteBot.hp > 0)
            {
                ChangeTarget();
            }
            else
            {
                target = GameObject.FindWithTag("Player").transform;
            }
        }
        else
        {
            target = GameObject.FindWithTag("Player").transform;
        }


        // Resets the attack threshold to this life's randomised range.
        attackRangeVar = attackRange;


        // Outside a running game no spawn effect plays.
        if (Common.GameProgress == true)
        {
            SpawnEffect();
        }

        // Resets the body colors in case the previous life ended mid-blink.
        SetBasicColor = new Color(1, 1, 1);
        SetBasicHColor = new Color(0.6f, 0.6f, 0.6f);
        bodyMat.material.SetColor("_Color", SetBasicColor);
        bodyMat.material.SetColor("_HColor", SetBasicHColor);

        // Clears any attack, stagger or rush state left from the previous life. This needs target
        // already assigned, since AttackBack reads it.
        AttackSignOff();
        AttackBack();
        HitStuckBack();
        RushAttackEnd();


        // The first use of each skill comes after a random delay. Later delays come from the
        // respective Use methods.
        if (isEnemyMagnet == true)
        {
            magnetUseTime = UnityEngine.Random.Range(5.0f, 12.0f);
        }

        if (isCallEnemyBot == true)
        {
            enemyBotUseTime = UnityEngine.Random.Range(3.0f, 10.0f);
        }

        if (isEnemyMine == true)
        {
            enemyMineUseTime = UnityEngine.Random.Range(3.0f, 10.0f);
        }

    }



    /// <summary>
    /// Runs once per instance, after the first OnEnable. That first OnEnable therefore runs before
    /// es and warpType are set; it does not use them, but Skill_Warp does.
    /// </summary>
    void Start()
    {
        SetBasicColor = new Color(1, 1, 1);
        SetBasicHColor = new Color(0.6f, 0.6f, 0.6f);
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player_Controller>();
        es = GameObject.Find("EnemySpawn").GetComponent<EnemySpawn>();
        // Delay before the first warp roll while backing off. Later rolls reseed it to 1–1.7
        // seconds.
        warpTime = UnityEngine.Random.Range(1f, 3.0f);

        // Picks the warp area for the mode's arena. Because Start runs once, a pooled instance
        // keeps this choice across lives.
        if (GameObject.Find("KillAllWave_Mode") != null || GameObject.Find("TimeAttack_Mode") != null)
        {
            warpType = 1;
        }
        else
        {
            warpType = 0;
        }
    }


    /// <summary>
    /// Puts the pooled instance back to a neutral state, whatever state it was despawned in.
    /// </summary>
    void OnDisable()
    {
        // Re-enables the sphere collider regardless of the state it was left in, so the next life
        // has working contact.
        GetComponent<SphereCollider>().enabled = true;
        destroyEnemyOnlyOneCheck = 0;
        attackOnCheck = false;
        movePossible = true;
        hitThrowCheck = false;
        ES = EnemyState.Idle;

        // colls is non-null only after a collision sweep has run at least once. In that case the
        // rush flags are cleared, but collision ignores are left as they are.
        if (colls != null)
        {
            RushAttackEnd();
        }
    }




    /// <summary>
    /// Spawns the appear effect at the enemy's feet, rotated -90 degrees on X.
    /// </summary>
    void SpawnEffect()
    {
        Vector3 SpawnPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);

        PoolBoss.SpawnInPool("Eff_EnemySpawn_01_Prefab", SpawnPosition, Quaternion.Euler(-90, 0, 0));
    }


    /// <summary>
    /// Spawns the destruction effect one unit above the enemy's position.
    /// </summary>
    void DestructionEffect()
    {
        Vector3 SpawnPosition = new Vector3(transform.position.x, transform.position.y + 1.0f, transform.position.z);

        PoolBoss.SpawnInPool("Eff_EnemyDestruction_01_Prefab", SpawnPosition, Quaternion.Euler(-90, 0, 0));
    }



    //ChangeTarget
    public void ChangeTarget()
    {
        // Integer Random.Range excludes its upper bound, so roll is 0–9. Values 0–5 (60 percent)
        // keep the player, and 6–9 (40 percent) try the remote bot.
        int roll = UnityEngine.Random.Range(0, 10);

        if (roll >= 0 && roll < 6)
        {
            target = GameObject.FindWithTag("Player").transform;
        }
        else
        {
            if (GameObject.FindWithTag("RemoteBot") != null)
            {
                target = GameObject.FindWithTag("RemoteBot").transform;
                remoteBot = target.GetComponent<RemoteBot_AI_Controller>();

                // A dead bot is never targeted. The reference is still refreshed, so FixedUpdate's
                // dead-bot check reads the right component.
                if (remoteBot.hp <= 0)
                {
                    target = GameObject.FindWithTag("Player").transform;
                }
            }
            else
            {
                target = GameObject.FindWithTag("Player").transform;
            }
        }
    }


    /// <summary>
    /// Counts down magnetUseTime in FixedUpdate steps and rolls once each time it runs out.
    /// </summary>
    void MagnetUse()
    {
        magnetUseTime -= Time.deltaTime;

        if (magnetUseTime <= 0)
        {
            int roll = UnityEngine.Random.Range(0, 10);

            // roll is 0–9, so 5–9 passes and the magnet fires half the time. A failed roll still
            // waits a fresh 5–12 seconds.
            if (roll > 4)
            {
                EnemyMagnet();
            }

            magnetUseTime = UnityEngine.Random.Range(5.0f, 12.0f);
        }
    }




    //움직임
    void FixedUpdate()
    {
        // The skill timers run first each step, even while the enemy is attacking or staggered,
        // because none of them check movePossible.
        if (isRunAwayWarp == true)
        {
            WarpTimeCheck();
        }

        if (isNoDrag == false)
        {
            DragMe();
        }

        if (isEnemyMagnet == true)
        {
            MagnetUse();
        }

        if (isCallEnemyBot == true)
        {
            EnemyBotUse();
        }

        if (isEnemyMine == true)
        {
            EnemyMineUse();
        }

        // If the bot target has died, a new target is picked before any movement uses it. This
        // relies on remoteBot having been set whenever the bot became the target.
        if (target.CompareTag("RemoteBot"))
        {
            if (remoteBot.hp <= 0)
            {
                ChangeTarget();
            }
        }

        // The three slide movers run every step, independent of movePossible, so rushes and
        // knockback continue while normal movement is locked.
        RushAttack();


        ComboAttackMove();

        HitThrowMove();

        if (ES != EnemyState.Die)
        {
            // Arc shooters always track the target, as do enemies flagged to follow. The tracking
            // pauses during a round explosion and while noFollowAttack is set.
            if (isFollowAttack == true || attackType == 2)
            {
                if (noFollowAttack == false)
                {
                    if (ES != EnemyState.RoundAttack)
                    {
                        FollowAttack();
                    }
                }
            }
        }

        // Everything below is skipped while an attack or stagger holds movePossible false.
        if (movePossible == true)
        {
            if (Common.GameProgress == true)  //게임중
            {
                // During a player skill the enemy idles. DistanceCheck below also sees isSkillUse
                // and idles again.
                if (player.isSkillUse == true)  //스킬 사용중일때
                {
                    Idle();
                }

                if (ES != EnemyState.Die && isDrag == false)  //죽지않았고 로에 빨려오지 않았을시
                {
                    if (player.isArmorBreak == false)  //아머브레이크가 아닐시
                    {
                        DistanceCheck();
                    }
                }
                else
                {
                    // Dragged or dead enemies call DistanceCheck without the outer armor-break
                    // test. DistanceCheck checks isArmorBreak itself, so movement still stops
                    // during an armor break.
                    DistanceCheck();
                }
            }
            else
            {
                // Once the game stops, every movable enemy idles and despawns on its next step.
                Idle();

                DestroyEnemy();
            }
        }
    }

    /// <summary>
    /// Runs only while backing off (RunAway state). Each time the countdown expires, a warp is
    /// rolled and the timer is reseeded.
    /// </summary>
    void WarpTimeCheck()
    {
        if (ES == EnemyState.RunAway)
        {
            if (warpTime > 0)
            {
                warpTime -= Time.deltaTime;
            }
            else
            {
                // The float roll lies between 0 and 100. A boss warps when it is below
                // attackRandomPercent; a normal enemy warps when it is below 60.
                float roll = UnityEngine.Random.Range(0.0f, 100f);

                if (isBossType == true)
                {
                    if (roll < attackRandomPercent)
                    {
                        Skill_Warp();

                    }
                }
                else
                {
                    if (roll < 60)
                    {
                        Skill_Warp();
                    }
                }

                warpTime = UnityEngine.Random.Range(1f, 1.7f);
            }
        }
    }

    /// <summary>
    /// Starts a knockback slide. The length is randomised from 90 to 110 percent, so a
    /// hitThrowDistance of 2 gives 1.8–2.2.
    /// </summary>
    void HitThrowMoveOn()
    {
        hitThrowCheck = true;
        hitThrowAwayDistance = UnityEngine.Random.Range(hitThrowDistance * 0.9f, hitThrowDistance * 1.1f);
    }

    void HitThrowMoveOff()
    {
        hitThrowCheck = false;
    }

    /// <summary>
    /// Each FixedUpdate step, shrinks the slide length by 10 percent and then moves by it, without
    /// using deltaTime. Example: a start of 1.0 moves 0.9, 0.81 and so on; the length reaches 0.01
    /// or less after 44 steps, for a total of about 8.9 times the length of hitBackDirection.
    /// </summary>
    public void HitThrowMove()
    {
        if (hitThrowCheck == true)
        {
            hitThrowAwayDistance *= 0.9f;

            // 플레이어 중심 방향
            Vector3 newPosition = transform.position;
            newPosition += hitBackDirection * hitThrowAwayDistance;
            transform.position = newPosition;

            //타가속 죵료
            if (hitThrowAwayDistance <= 0.01f)
            {
                // The last step is still applied before stopping, and the slide ends only here or
                // in OnDisable.
                hitThrowCheck = false;
            }
        }
    }



    /// <summary>
    /// Turns on the forward lunge that ComboAttackMove applies during an attack.
    /// </summary>
    void AttackMoveOn()
    {
        attackMoveCheck = true;
    }

    void AttackMoveOff()
    {
        attackMoveCheck = false;
    }

    /// <summary>
    /// Lunges only in the Attack state. A stagger sets ES to HitStuck, which stops the lunge even
    /// if attackMoveCheck was left on.
    /// </summary>
    void ComboAttackMove()
    {
        if (ES == EnemyState.Attack)
        {
            if (attackMoveCheck == true)
            {
                // Moves along the enemy's own forward at attackMoveDistance units per second.
                transform.Translate(Vector3.forward * Time.deltaTime * attackMoveDistance);
            }
        }
    }

    /// <summary>
    /// Chooses the per-step action from the distance to the target. Beyond attackRange the enemy
    /// runs; within attackRangeVar it goes to AttackCheck, which idles, backs off or rolls an
    /// attack.
    /// </summary>
    void DistanceCheck()
    {
        // A player skill overrides everything and keeps the enemy idle.
        if (player.isSkillUse == true)
        {
            Idle();
        }
        else
        {
            if (movePossible == true && player.isArmorBreak == false && player.isSkillUse == false) //말지정되면 멈추고 패턴을 진행하게 한다.
            {
                //타게팅 하지 않을시에도 멈추고 패턴을 진행하게한다.
                if (Vector3.Distance(target.position, transform.position) > attackRange)
                {
                    // Run moves the enemy closer each step until the distance drops to attackRange
                    // or less.
                    Run();
                }
                else if (Vector3.Distance(target.position, transform.position) <= attackRangeVar)
                {
                    AttackCheck();
                }
            }
        }

    }





    /// <summary>
    /// Despawns the parented rush trail, if any, and drops the reference so it is not despawned
    /// twice.
    /// </summary>
    void AttackInit()
    {
        if (effectParent != null)
        {
            effectParent.GetComponent<AutoDespawn>().Despawn();
            effectParent = null;
        }
    }





    /// <summary>
    /// Resets attack and stagger flags, shows the idle animation and removes any rush trail.
    /// Calling it mid-attack therefore ends the attack.
    /// </summary>
    void Idle()
    {
        HitStuckBack();
        AttackBack();
        ES = EnemyState.Idle;
        anim.SetBool("Idle", true);
        anim.SetBool("Run", false);
        anim.SetBool("RunAway", false);
        AttackInit();
    }




    /// <summary>
    /// Chasing also cancels any attack or stagger flags. The enemy then steps toward the target's
    /// horizontal position.
    /// </summary>
    void Run()
    {
        HitStuckBack();
        AttackBack();
        ES = EnemyState.Run;

        anim.SetBool("Idle", false);
        anim.SetBool("Run", true);
        anim.SetBool("RunAway", false);

        // The look target's height is flattened to 0, so the enemy turns to face the target's x
        // and z.
        transform.rotation = Quaternion.LookRotation(new Vector3(target.position.x, 0, target.position.z) - transform.position);
        Vector3 newPosition = transform.position;
        // Moves speed units per second along the new forward.
        newPosition += transform.forward * speed * Time.deltaTime;
        transform.position = newPosition;

        AttackInit();
    }

    /// <summary>
    /// Turns the enemy to face the target at its own height. It is skipped while staggered in any
    /// HitStuck state and for the whole rush, so the rush keeps its heading.
    /// </summary>
    void FollowAttack()
    {
        if (ES != EnemyState.HitStuck_Down && ES != EnemyState.HitStuck_Stuck && ES != EnemyState.HitStuck)
        {
            if (isRushAttckStart == false)  //돌진공격 시전중이 아닐때만 따라간다
            {
                transform.rotation = Quaternion.LookRotation(new Vector3(target.position.x, transform.position.y, target.position.z) - transform.position);
            }
        }
    }

    /// <summary>
    /// Starts a pull toward the Magnet-tagged object at a fresh speed of 30. Enemies with isNoDrag
    /// ignore it.
    /// </summary>
    public void DragStart()
    {
        if (isNoDrag == false)
        {
            isDrag = true;
            dragSpeed = 30;
        }
    }

    /// <summary>
    /// Pulls the enemy toward the magnet with a speed that decays by 10 percent per step. Starting
    /// at 30, the speed reaches 0.1 on the 55th step, having covered about 270 times deltaTime,
    /// roughly 5.4 units at a 0.02 second step.
    /// </summary>
    void DragMe()
    {
        if (isDrag == true)
        {
            // No pull during a rush or its slowdown, but isDrag stays set, so the pull resumes
            // afterwards.
            if (isRushAttcking == false && rushAttackSlow == false)
            {
                Transform magnetPosition;
                if (GameObject.FindGameObjectWithTag("Magnet") != null)
                {
                    magnetPosition = GameObject.FindGameObjectWithTag("Magnet").transform;
                }
                else  //gameobject가 없을시 
                {
                    // Without a magnet object the drag ends at once.
                    isDrag = false;
                    return;
                }



                transform.rotation = Quaternion.LookRotation(new Vector3(magnetPosition.position.x, transform.position.y, magnetPosition.position.z) - transform.position);
                Vector3 newPosition = transform.position;
                dragSpeed *= 0.9f;
                newPosition += transform.forward * dragSpeed * Time.deltaTime;
                transform.position = newPosition;

                // Arriving within 0.7 units, or the speed fading out below, zeroes the speed
                // immediately and clears isDrag half a second later.
                if (Vector3.Distance(transform.position, magnetPosition.position) < 0.7f)
                {
                    Invoke("DragForceOff", 0.5f);
                    DragForceOff2();
                }

                if (dragSpeed <= 0.1f)
                {
                    Invoke("DragForceOff", 0.5f);
                    DragForceOff2();
                }
            }
        }
    }

    void DragForceOff()
    {
        isDrag = false;
    }

    void DragForceOff2()
    {
        dragSpeed = 0;
    }


    /// <summary>
    /// Handles contact damage while the enemy is alive. Rush contact hits the player's Player2
    /// volume or a RemoteBot2 volume, and a blast enemy detonates on contact.
    /// </summary>
    void OnTriggerEnter(Collider Get)
    {
        if (hp > 0 && ES != EnemyState.Die)
        {
            // Contact damage applies only during the damage phase of a rush. During the slowdown,
            // touching the player does nothing.
            if (isRushAttcking == true)
            {
                if (Get.CompareTag("Player2"))
                {
                    if (player.armorBreakUnbeatable == false && player.isSkillUse == false)
                    {
                        // Inside the player's evade window, the player's evade success runs
                        // instead of damage.
                        if (player.evadeTiming == true)
                        {
                            player.EvadeSucccess();
                        }
                        else if (player.evadeTiming == false)
                        {
                            if (Common.Option_3DSound == 1)
                            {
                                MasterAudio.PlaySound3DAndForget("Enemy_RushAttackHit", player.transform, false);
                            }
                            else
                            {
                                MasterAudio.PlaySoundAndForget("Enemy_RushAttackHit", 1f);
                            }
                            player.Hit(power, armorPower, hitEffect, hitStuckType);
                        }
                    }
                }

                // The bot is spared only when the player is unbeatable or using a skill. The bot's
                // controller is found on the parent of the touched volume.
                if (Get.CompareTag("RemoteBot2"))  //리모트봇 판정
                {
                    if (player.armorBreakUnbeatable == false && player.isSkillUse == false)
                    {
                        if (Common.Option_3DSound == 1)
                        {
                            MasterAudio.PlaySound3DAndForget("Enemy_RushAttackHit", transform, false);
                        }
                        else
                        {
                            MasterAudio.PlaySoundAndForget("Enemy_RushAttackHit", 1f);
                        }
                        Get.GetComponentInParent<RemoteBot_AI_Controller>().Hit(power, hitStuckType);
                    }
                }
            }

            // The guard is 0 only until DestroyEnemy runs, so a blast enemy can detonate at most
            // once per life.
            if (isBlast == true && destroyEnemyOnlyOneCheck == 0)
            {
                if (Get.CompareTag("Player2"))
                {
                    // Unlike the rush, a blast does nothing during the player's evade window and
                    // does not call EvadeSucccess.
                    if (player.armorBreakUnbeatable == false && player.isSkillUse == false && player.evadeTiming == false)
                    {
                        // 주인공 넉백
                        // 피격
                        player.Hit(power, armorPower, hitEffect, hitStuckType);

                        // 스스로 사망
                        DieBlast();
                    }
                }

                // A shield kills the blast enemy through Die, which drops coins and counts the
                // kill. The other contacts use DieBlast, which does neither.
                if (Get.CompareTag("Shield"))
                {
                    Die();
                }

                if (Get.CompareTag("RemoteBot2"))  //리모트봇 판정
                {
                    //주인공 넉백
                    //피격
                    Get.GetComponentInParent<RemoteBot_AI_Controller>().Hit(power, hitStuckType);

                    //스스로 사망
                    DieBlast();
                }
            }
        }

    }

    /// <summary>
    /// Begins a rush: sets both rush flags, takes attackSpeed as the starting speed, and stops this
    /// enemy colliding with other enemies within 10 units and with the player, so it passes through
    /// them. RushAttack then moves it each step.
    /// </summary>
    public void RushAttackStart()
    {
        if (Common.Option_3DSound == 1)
        {
            MasterAudio.PlaySound3DAndForget("Enemy_RushAttack", transform, false);
        }
        else
        {
            MasterAudio.PlaySoundAndForget("Enemy_RushAttack", 1f);
        }

        isRushAttckStart = true;
        isRushAttcking = true;
        AttackSignOff();
        rushAttackSpeed = attackSpeed;

        // Results go into the shared colls field, which OnDisable uses as its sign that rush state
        // may need clearing.
        colls = Physics.OverlapSphere(transform.position, 10.0f);

        for (int i = 0; i < colls.Length; i++)
        {
            if (colls[i].CompareTag("Enemy") && colls[i].GetComponent<Collider>() != GetComponent<Collider>())
            {
                Physics.IgnoreCollision(colls[i].GetComponent<SphereCollider>(), GetComponent<SphereCollider>(), true);
            }
        }

        // The player's capsule is left alone outside a running game.
        if (Common.GameProgress == true)
        {
            Physics.IgnoreCollision(player.GetComponent<CapsuleCollider>(), GetComponent<SphereCollider>(), true);
        }
    }

    /// <summary>
    /// Clears the rush flags and speed without touching collision ignores; only RushAttackSlowStart
    /// and OnEnable restore those.
    /// </summary>
    void RushAttackEnd()
    {
        rushAttackSlow = false;
        isRushAttcking = false;
        isRushAttckStart = false;
        rushAttackSpeed = 0;
    }

    //스타팅 끝나기 1초 전에 스타트
    public void RushAttackSlowStart()
    {
        // Ends the damage phase but keeps the rush moving, now slowing down. Collisions with
        // enemies within 9 units and with the player are restored.
        rushAttackSlow = true;
        isRushAttcking = false;

        colls = Physics.OverlapSphere(transform.position, 9.0f);

        for (int i = 0; i < colls.Length; i++)
        {
            if (colls[i].CompareTag("Enemy") && colls[i].GetComponent<Collider>() != GetComponent<Collider>())
            {
                Physics.IgnoreCollision(colls[i].GetComponent<Collider>(), GetComponent<SphereCollider>(), false);
            }
        }

        if (Common.GameProgress == true)
        {
            Physics.IgnoreCollision(player.GetComponent<CapsuleCollider>(), GetComponent<SphereCollider>(), false);
        }
    }

    /// <summary>
    /// Moves forward at rushAttackSpeed only while the attack is still on. After the slowdown
    /// starts, the speed drops 10 percent per step, so about 44 steps bring it from 10 to below
    /// 0.1.
    /// </summary>
    public void RushAttack()
    {
        if (isRushAttckStart == true)
        {
            if (attackOnCheck == true)
            {
                transform.Translate(Vector3.forward * rushAttackSpeed * Time.deltaTime);

                if (rushAttackSlow == true)
                {
                    rushAttackSpeed *= 0.9f;
                }
            }
        }
    }

    /// <summary>
    /// Backs away from a target inside minRange while facing it. It does nothing while attacking or
    /// staggered.
    /// </summary>
    void RunAway()
    {
        if (attackOnCheck == false && isStuck == false)
        {
            ES = EnemyState.RunAway;
            anim.SetBool("RunAway", true);
            anim.SetBool("Run", false);
            anim.SetBool("Idle", false);
            Vector3 newPosition = transform.position;

            //방향
            transform.rotation = Quaternion.LookRotation(new Vector3(target.position.x, transform.position.y, target.position.z) - transform.position);

            // Retreat speed is 60 percent of speed, so a speed of 5 backs away at 3 units per
            // second.
            float runAwaySpeed = speed * 0.6f;
            newPosition += transform.forward * -runAwaySpeed * Time.deltaTime;
            transform.position = newPosition;
        }
    }


    /// <summary>
    /// Runs inside attack range while no attack is active. Beyond minRange the enemy stands and
    /// faces the target; closer than that it backs away. In both cases the attack timer advances.
    /// </summary>
    void AttackCheck()
    {
        if (attackOnCheck == false)
        {
            if (Vector3.Distance(target.position, transform.position) > minRange)
            {
                Idle();
                //타게팅
                transform.rotation = Quaternion.LookRotation(new Vector3(target.position.x, transform.position.y, target.position.z) - transform.position);
            }
            else
            {
                if (movePossible == true)
                {
                    RunAway();
                }
            }

            // Rush enemies clear leftover rush flags and trail here so a new rush starts clean.
            if (attackType == 6)
            {
                RushAttackEnd();
                AttackInit();
            }

            AttackTimeCheck();
        }
    }


    /// <summary>
    /// Collects smoothed frame time and rolls once each time it passes 0.5 seconds. The roll is
    /// 0–99 and succeeds when it is at most attackRandomPercent, so a value of 30 attacks 31
    /// percent of the time and a value of 0 still attacks 1 percent.
    /// </summary>
    void AttackTimeCheck()
    {
        if (TimeCheck <= 0.5f)
        {
            // TimeCheck is not reset when the enemy leaves range, so progress carries over to the
            // next time it is in range.
            TimeCheck += Time.smoothDeltaTime;
        }
        else
        {
            if (TimeCheck > 0)
            {
                int roll = UnityEngine.Random.Range(0, 100);

                if (roll <= attackRandomPercent)
                {
                    Attack();
                }

                TimeCheck = 0;
            }
        }
    }

    /// <summary>
    /// Commits to an attack: locks movement, faces the target, shows the warning sign and fires the
    /// animator trigger. attackOnCheck then blocks re-entry until a reset path clears it.
    /// </summary>
    void Attack()
    {
        if (attackOnCheck == false)
        {
            if (ES != EnemyState.HitStuck)
            {
                AttackMoveOff();
                // From here on FixedUpdate stops calling DistanceCheck until AttackBack,
                // HitStuckBack, SkillCancel or OnDisable sets movePossible again.
                movePossible = false;

                transform.rotation = Quaternion.LookRotation(new Vector3(target.position.x, transform.position.y, target.position.z) - transform.position);

                AttackSign.SetActive(true);

                anim.SetBool("RunAway", false);
                anim.SetBool("Run", false);
                anim.SetBool("Idle", false);
                ES = EnemyState.Attack;

                // Round-explosion enemies choose between the round attack and a normal attack
                // based on distance and a capped chance.
                if (isRoundExplosionType == true)
                {
                    float TargetDistance = Vector3.Distance(target.position, transform.position);
                    float RandomValue = UnityEngine.Random.Range(0, 100);
                    // The chance is one and a half times attackRandomPercent, capped at 30.
                    // Examples: 10 gives 15, and 40 gives 60, which is capped to 30. RandomValue
                    // is an integer 0–99 compared with strict less-than, so 30 means 30 percent.
                    float CalculateRandomPercent = attackRandomPercent * 1.5f;

                    if (CalculateRandomPercent > 30)
                    {
                        CalculateRandomPercent = 30;
                    }
                    float CalculateRange = 0;
                    // A boss triggers within one and a half times minRange, clamped to 3.5–6.
                    // Examples: minRange 3 gives 4.5; minRange 2 gives 3, which is raised to 3.5.
                    if (isBossType == true)
                    {
                        CalculateRange = minRange * 1.5f;
                        if (CalculateRange > 6)
                        {
                            CalculateRange = 6;
                        }

                        if (CalculateRange < 3.5f)
                        {
                            CalculateRange = 3.5f;
                        }

                    }
                    else
                    {
                        CalculateRange = minRange;
                    }


                    //타겟과의 거리가 넉넉하고 확률에 맞을때
                    if (TargetDistance < CalculateRange && RandomValue < CalculateRandomPercent)
                    {
                        if (isFollowAttack == true)
                        {
                            // Following enemies stop tracking for the round attack; setting ES to
                            // RoundAttack also stops tracking and blocks stagger.
                            noFollowAttack = true;
                            anim.SetTrigger("Attack_RoundExplosion");
                            ES = EnemyState.RoundAttack;
                        }
                        else
                        {
                            anim.SetTrigger("Attack_RoundExplosion");
                            ES = EnemyState.RoundAttack;
                        }

                        // Turning the boss sign off and on again restarts it even if it was
                        // already visible.
                        if (RoundAttackSign != null)
                        {
                            if (isBossType == true)
                            {
                                RoundAttackSign.SetActive(false);
                                RoundAttackSign.SetActive(true);
                            }

                        }

                        // Normal non-EMP enemies get a ground marker at height 0.1, parented so it
                        // moves with them.
                        if (isBossType == false && isEMPShotType == false)
                        {
                            Vector3 spawnPosition = new Vector3(transform.position.x, 0.1f, transform.position.z);

                            roundcAttackSign = PoolBoss.SpawnInPool("Enemy_RangeAttackArcSign3_Prefab", spawnPosition, Quaternion.identity);
                            roundcAttackSign.parent = transform;
                        }


                        if (Common.Option_3DSound == 1)
                        {
                            MasterAudio.PlaySound3DAndForget("Enemy_SkillAttack", transform, false);
                        }
                        else
                        {
                            MasterAudio.PlaySoundAndForget("Enemy_SkillAttack", 1f);
                        }
                    }
                    else   //확률상 근접공격으로 들어갔을때
                    {
                        // Too far away or a failed roll falls back to the normal attack.
                        anim.SetTrigger("Attack");
                        if (RangeAttackSign != null)
                        {
                            RangeAttackSign.SetActive(true);
                        }
                    }
                }
                else  //N방향슈팅일시에
                {
                    // Enemies without the round explosion always play the normal attack.
                    anim.SetTrigger("Attack");
                    if (RangeAttackSign != null)
                    {
                        RangeAttackSign.SetActive(true);
                    }
                }
                // Set last, after all branches, so every path through here marks the attack as
                // active.
                attackOnCheck = true;
            }
        }
    }


    /// <summary>
    /// Spawns magnets at random spots within 6 units on x and z of the spawn point, at height 0,
    /// each set up with this enemy's power and armor. Bosses spawn several and others spawn one.
    /// </summary>
    void EnemyMagnet()
    {
        if (spawnPointPosition.name != "SpawnPoint_2")
        {
            if (isEnemyMagnet == true)
            {
                if (isBossType == true)
                {
                    // The upper bound is re-rolled on each loop test, so the loop continues while
                    // i is below a fresh value from 1 to 3. The first magnet always spawns and at
                    // most three spawn, with fewer than three more likely.
                    for (int i = 0; i < UnityEngine.Random.Range(1, 4); i++)
                    {
                        //스폰포인트에서 6미터임.
                        Vector3 spawnPosition = new Vector3(spawnPointPosition.position.x + UnityEngine.Random.Range(-6f, 6f), 0, spawnPointPosition.position.z + UnityEngine.Random.Range(-6f, 6f));
                        Transform magnet = PoolBoss.SpawnInPool("Enemy_Magnet_01_Prefab", spawnPosition, Quaternion.Euler(0, UnityEngine.Random.Range(0, 160), 0));

                        magnet.GetComponent<Enemy_MagnetObject>().magnetSetting(power, armorPower);

                        if (Common.Option_3DSound == 1)
                        {
                            MasterAudio.PlaySound3DAndForget("Enemy_SkillAttack", magnet.transform, false);
                        }
                        else
                        {
                            MasterAudio.PlaySoundAndForget("Enemy_SkillAttack", 1f);
                        }
                    }
                }
                else
                {
                    //스폰포인트에서 6미터임.
                    Vector3 spawnPosition = new Vector3(spawnPointPosition.position.x + UnityEngine.Random.Range(-6f, 6f), 0, spawnPointPosition.position.z + UnityEngine.Random.Range(-6f, 6f));
                    Transform magnet = PoolBoss.SpawnInPool("Enemy_Magnet_01_Prefab", spawnPosition, Quaternion.Euler(0, UnityEngine.Random.Range(0, 160), 0));

                    magnet.GetComponent<Enemy_MagnetObject>().magnetSetting(power, armorPower);

                    if (Common.Option_3DSound == 1)
                    {
                        MasterAudio.PlaySound3DAndForget("Enemy_SkillAttack", magnet.transform, false);
                    }
                    else
                    {
                        MasterAudio.PlaySoundAndForget("Enemy_SkillAttack", 1f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Lays mines around the spawn point: 5 for a boss and 2 otherwise. Spots within ±7 units are
    /// drawn at random and rejected while another EnemyMine collider is too close.
    /// </summary>
    void EnemyMineShot()
    {
        if (spawnPointPosition.name != "SpawnPoint_2")
        {
            if (isBossType == true)
            {
                // i grows only when a spot is accepted, so the loop keeps drawing spots until it
                // has placed all five.
                for (int i = 0; i < 5;)
                {
                    //스폰포인트에서 7미터임.
                    Vector3 spawnPosition = new Vector3(spawnPointPosition.position.x + UnityEngine.Random.Range(-7f, 7f), 0, spawnPointPosition.position.z + UnityEngine.Random.Range(-7f, 7f));

                    // A boss candidate is rejected if an EnemyMine is within 1.5 units; normal
                    // enemies use 2.0 below.
                    Collider[] hitColliders = Physics.OverlapSphere(spawnPosition, 1.5f);
                    bool firstMineCheck = false;

                    foreach (Collider hitCollider in hitColliders)
                    {
                        if (hitCollider.CompareTag("EnemyMine"))
                        {
                            firstMineCheck = true;
                            // 근접한 거리내에 다른 적 미니가 존재하면.
                        }
                    }

                    if (firstMineCheck == false)
                    {
                        Transform mine = PoolBoss.SpawnInPool("Enemy_Mine_01_Prefab", spawnPosition, Quaternion.Euler(0, UnityEngine.Random.Range(0, 160), 0));
                        mine.GetComponent<Enemy_MineAttack>().SetMineType(power, armorPower);

                        if (Common.Option_3DSound == 1)
                        {
                            MasterAudio.PlaySound3DAndForget("Enemy_SkillAttack", mine.transform, false);
                        }
                        else
                        {
                            MasterAudio.PlaySoundAndForget("Enemy_SkillAttack", 1f);
                        }

                        i++;
                    }
                }
            }
            else
            {
                for (int i = 0; i < 2;)
                {
                    //스폰포인트에서 7미터임.
                    Vector3 spawnPosition = new Vector3(spawnPointPosition.position.x + UnityEngine.Random.Range(-7f, 7f), 0, spawnPointPosition.position.z + UnityEngine.Random.Range(-7f, 7f));

                    Collider[] hitColliders = Physics.OverlapSphere(spawnPosition, 2.0f);
                    bool firstMineCheck = false;

                    foreach (Collider hitCollider in hitColliders)
                    {
                        if (hitCollider.CompareTag("EnemyMine"))
                        {
                            firstMineCheck = true;
                            // 근접한 거리내에 다른 적 미니가 존재하면.
                        }
                    }

                    if (firstMineCheck == false)
                    {
                        Transform mine = PoolBoss.SpawnInPool("Enemy_Mine_01_Prefab", spawnPosition, Quaternion.Euler(0, UnityEngine.Random.Range(0, 160), 0));
                        mine.GetComponent<Enemy_MineAttack>().SetMineType(power, armorPower);

                        if (Common.Option_3DSound == 1)
                        {
                            MasterAudio.PlaySound3DAndForget("Enemy_SkillAttack", mine.transform, false);
                        }
                        else
                        {
                            MasterAudio.PlaySoundAndForget("Enemy_SkillAttack", 1f);
                        }
                        i++;
                    }
                }
            }
        }
    }


    /// <summary>
    /// Counts down to the next mine roll. roll is 0–9 and values 4–9 pass, a 60 percent chance. The
    /// next wait is 3–7 seconds, shorter than the 3–10 seconds used on enable.
    /// </summary>
    void EnemyMineUse()
    {
        enemyMineUseTime -= Time.deltaTime;

        if (enemyMineUseTime <= 0)
        {
            int roll = UnityEngine.Random.Range(0, 10);

            if (roll > 3)
            {
                EnemyMineShot();
            }

            enemyMineUseTime = UnityEngine.Random.Range(3f, 7.0f);
        }
    }


    /// <summary>
    /// Counts down to the next summon roll. roll is 0–9 and values 5–9 pass, a 50 percent chance.
    /// The wait is then reseeded to 3–10 seconds.
    /// </summary>
    void EnemyBotUse()
    {
        enemyBotUseTime -= Time.deltaTime;

        if (enemyBotUseTime <= 0)
        {
            int roll = UnityEngine.Random.Range(0, 10);

            if (roll > 4)
            {
                CallEnemyBot();
            }

            enemyBotUseTime = UnityEngine.Random.Range(3f, 10.0f);
        }
    }


    /// <summary>
    /// Summons helper bots near the spawn point, each scaled from this enemy's stats, until
    /// enemyBotNumber reaches its limit.
    /// </summary>
    void CallEnemyBot()
    {
        if (enemyBotNumber < 5)
        {
            if (isBossType == true)
            {
                // The boss loop needs four spots without another EnemyBot within 2.5 units. Bots
                // spawn only while the count is under 4, so from 0 the boss summons four. Once at
                // 4, each call still searches four free spots but spawns nothing.
                for (int i = 0; i < 4;)
                {
                    Vector3 spawnPosition = new Vector3(spawnPointPosition.position.x + UnityEngine.Random.Range(-7f, 7f), 0, spawnPointPosition.position.z + UnityEngine.Random.Range(-7f, 7f));

                    Collider[] hitColliders = Physics.OverlapSphere(spawnPosition, 2.5f);
                    bool firstMineCheck = false;

                    foreach (Collider hitCollider in hitColliders)
                    {
                        if (hitCollider.CompareTag("EnemyBot"))
                        {
                            firstMineCheck = true;
                        }
                    }

                    if (firstMineCheck == false)
                    {
                        if (enemyBotNumber < 4)
                        {
                            Transform enemyBot = PoolBoss.SpawnInPool("EnemyBot_01_Prefab", spawnPosition, Quaternion.Euler(0, UnityEngine.Random.Range(0, 160), 0));
                            // The bot's type is a random 1–4. It gets 20 percent of the boss's
                            // power and armor and 10 percent of its maxHp; for a boss with maxHp
                            // 5000 that is 500.
                            enemyBot.GetComponent<EnemyBot_AI_Controller>().SetBotInfo(UnityEngine.Random.Range(1, 5), power * 0.2f, armorPower * 0.2f, maxHp * 0.1f, gameObject);

                            if (Common.Option_3DSound == 1)
                            {
                                MasterAudio.PlaySound3DAndForget("Enemy_SkillAttack", enemyBot.transform, false);
                            }
                            else
                            {
                                MasterAudio.PlaySoundAndForget("Enemy_SkillAttack", 1f);
                            }
                            enemyBotNumber++;
                        }

                        i++;
                    }
                }
            }
            else
            {
                // A normal enemy summons one bot per call with no spacing check, up to 5 in total.
                Vector3 spawnPosition = new Vector3(spawnPointPosition.position.x + UnityEngine.Random.Range(-7f, 7f), 0, spawnPointPosition.position.z + UnityEngine.Random.Range(-7f, 7f));

                Transform enemyBot = PoolBoss.SpawnInPool("EnemyBot_01_Prefab", spawnPosition, Quaternion.Euler(0, UnityEngine.Random.Range(0, 160), 0));
                // Uses current hp rather than maxHp, so a wounded enemy summons weaker bots. At hp
                // 200 the bot gets 40.
                enemyBot.GetComponent<EnemyBot_AI_Controller>().SetBotInfo(UnityEngine.Random.Range(1, 5), power * 0.3f, armorPower * 0.3f, hp * 0.2f, gameObject);

                if (Common.Option_3DSound == 1)
                {
                    MasterAudio.PlaySound3DAndForget("Enemy_SkillAttack", enemyBot.transform, false);
                }
                else
                {
                    MasterAudio.PlaySoundAndForget("Enemy_SkillAttack", 1f);
                }
                enemyBotNumber++;
            }
        }
    }

    /// <summary>
    /// Fires the round attack. Normal enemies explode around themselves. EMP enemies drop EMP shots
    /// on the target, and a boss that is both EMP and round-explosion does both.
    /// </summary>
    void RoundExplosionShot()
    {
        AttackSignOff();


        if (isEMPShotType == false)
        {
            RoundShot();
        }
        else
        {
            if (isBossType == true && isRoundExplosionType == true)
            {
                RoundShot();
            }

            EMPShot();
        }
    }


    //광역기 로직
    void RoundShot()
    {
        // Kept local so the shared colls field, which OnDisable uses as its rush marker, is not
        // overwritten.
        Collider[] colls;

        // The damage radius is 5.5 for a boss and 2.5 otherwise.
        if (isBossType == true)
        {
            colls = Physics.OverlapSphere(transform.position, 5.5f);
        }
        else
        {
            colls = Physics.OverlapSphere(transform.position, 2.5f);
        }

        //제자기 자신제외 하고 해당되는 범위에 충돌체 얻어와서
        for (int i = 0; i < colls.Length; i++)
        {
            if (colls[i].CompareTag("Player"))
            {
                // The player is spared while unbeatable, in OverDrive, or using a skill. This
                // branch matches the Player tag, not the Player2 hit volume used by contact
                // damage.
                if (player.armorBreakUnbeatable == false && player.PS != PlayerState.Skill_OverDrive && player.isSkillUse == false)
                {
                    if (Common.Option_3DSound == 1)
                    {
                        MasterAudio.PlaySound3DAndForget("Hit_Player", transform, false);
                    }
                    else
                    {
                        MasterAudio.PlaySoundAndForget("Hit_Player", 1f);
                    }

                    // The explosion deals one and a half times power and armor with stagger code
                    // 2, independent of hitStuckType.
                    player.Hit(power * 1.5f, armorPower * 1.5f, "Eff_HitCircle_01_Prefab", 2);
                }
            }

            // The remote bot takes double power with no invulnerability check and gets stagger
            // code 2.
            if (colls[i].CompareTag("RemoteBot"))  //리모트봇 판정
            {
                if (Common.Option_3DSound == 1)
                {
                    MasterAudio.PlaySound3DAndForget("Hit_Player", transform, false);
                }
                else
                {
                    MasterAudio.PlaySoundAndForget("Hit_Player", 1f);
                }
                colls[i].GetComponent<RemoteBot_AI_Controller>().Hit(power * 2, 2);
            }
        }

        if (isBossType == true)
        {
            PoolBoss.SpawnInPool("Eff_RoundExplosion_01_Prefab", transform.position, Quaternion.Euler(-90, 0, 0));
        }
        else
        {
            PoolBoss.SpawnInPool("Eff_RoundExplosion_02_Prefab", transform.position, Quaternion.Euler(-90, 0, 0));
        }

        if (Common.Option_3DSound == 1)
        {
            MasterAudio.PlaySound3DAndForget("Hit_Mine", transform, false);
        }
        else
        {
            MasterAudio.PlaySoundAndForget("Hit_Mine", 1f);
        }

        // Sets a global shake time of 0.2 seconds for the camera.
        Common.cameraShakeTime = 0.2f;
    }





    /// <summary>
    /// Drops EMP shots at ground level within 0.3 units of the target's x and z: 15 for a boss and
    /// 5 otherwise. Each carries this enemy's power and armor.
    /// </summary>
    void EMPShot()
    {
        if (isBossType == true)
        {
            for (int i = 0; i < 15; i++)
            {
                Vector3 empPosition = new Vector3(target.position.x + UnityEngine.Random.Range(-0.3f, 0.3f), 0, target.position.z + UnityEngine.Random.Range(-0.3f, 0.3f));
                Transform empShot = PoolBoss.SpawnInPool("Enemy_EMPShot_01_Prefab", empPosition, Quaternion.Euler(-90, 0, 0));
                empShot.GetComponent<Enemy_EMPShot>().SetType(power, armorPower);
            }
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                Vector3 empPosition = new Vector3(target.position.x + UnityEngine.Random.Range(-0.3f, 0.3f), 0, target.position.z + UnityEngine.Random.Range(-0.3f, 0.3f));
                Transform empShot = PoolBoss.SpawnInPool("Enemy_EMPShot_01_Prefab", empPosition, Quaternion.Euler(-90, 0, 0));
                empShot.GetComponent<Enemy_EMPShot>().SetType(power, armorPower);
            }
        }
    }











    /// <summary>
    /// Applies incoming damage: may switch target, pushes the enemy back, updates the HP bar, then
    /// dies, warps or staggers. Dead enemies ignore hits.
    /// </summary>
    public void Hit(float currentPower, int stuckType)
    {
        if (hp > 0 && ES != EnemyState.Die)
        {
            if (target.CompareTag("RemoteBot"))
            {
                // Integer roll 0–99 above 70 means 71–99, a 29 percent chance of turning back to
                // the player when hit while chasing the bot.
                if (UnityEngine.Random.Range(0, 100) > 70)
                {
                    target = GameObject.FindWithTag("Player").transform;
                }
            }


            Vector3 SpawnPosition = new Vector3(transform.position.x, transform.position.y + 1.0f, transform.position.z);
            PoolBoss.SpawnInPool("Eff_HitCircle_01_Prefab", SpawnPosition, Quaternion.identity);

            objectShake.ShakingStart(0.1f);
            // Damage is truncated toward zero before subtracting, so 12.7 costs 12 hp and anything
            // below 1 costs nothing.
            hp -= (int)currentPower;
            // Bosses update the boss bar; other enemies update the shared enemy bar with their own
            // name and values.
            if (isBossType == true)
            {
                UI.BossHpUIUpdate(characterName, hp, maxHp);
            }
            else
            {
                UI.EnemyHpUIUpdate(characterName, hp, maxHp);
            }

            // The push uses the last direction from HitBackMove and is applied even on a killing
            // blow.
            Vector3 newPosition = transform.position;
            newPosition += hitBackDirection * hitBack;
            transform.position = newPosition;

            // Being hit delays the next retreat warp roll.
            if (isRunAwayWarp == true)
            {
                warpTime = UnityEngine.Random.Range(1f, 1.7f);
            }

            if (hp <= 0)
            {
                Die();
            }
            else
            {
                if (isHitWarp == true)
                {
                    // The warp chance is a fifth of attackRandomPercent, so 50 gives 10 percent. A
                    // successful warp returns early and skips the red blink.
                    if (UnityEngine.Random.Range(0f, 100f) < attackRandomPercent * 0.2f)
                    {
                        Skill_Warp();
                        return;
                    }
                    else
                    {
                        // && binds tighter than ||, so the enemy staggers when no rush is running,
                        // or when the rush is in its slowdown. Super-armor enemies never stagger.
                        if (isRushAttckStart == false && isRushAttcking == false || rushAttackSlow == true)
                        {
                            if (isSuperArmor == false)
                            {
                                HitStuck(stuckType);
                            }
                        }
                    }
                }
                else
                {
                    if (isRushAttckStart == false && isRushAttcking == false || rushAttackSlow == true)
                    {
                        if (isSuperArmor == false)
                        {
                            HitStuck(stuckType);
                        }
                    }
                }



                // The blink runs for every non-fatal hit that did not warp.
                StartCoroutine("HitMaterialBlink");
            }
        }
    }

    // 혹시모를 에러에 대비해서 막음
    void SafetyMethod()
    {
        // Cancels pending invokes of itself and releases a stagger that is still active. Outside
        // the HitStuck state it does nothing.
        if (ES == EnemyState.HitStuck)
        {
            CancelInvoke("SafetyMethod");
            HitStuckBack();
        }
    }


    void Skill_Warp()
    {
        // Warping is refused mid-attack. The enemy jumps to a random spot, with the warp effect
        // played at both ends, and turns to face the target.
        if (attackOnCheck == false)
        {
            anim.SetBool("Idle", false);
            anim.SetBool("Run", false);

            if (Common.Option_3DSound == 1)
            {
                MasterAudio.PlaySound3DAndForget("Skill_Warp", transform, false);
            }
            else
            {
                MasterAudio.PlaySoundAndForget("Skill_Warp", 1f);
            }

            Vector3 SpawnPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            PoolBoss.SpawnInPool("Eff_Warp_01_Prefab", SpawnPosition, Quaternion.Euler(-90, 0, 0));



            if (isBossType == true)
            {
                // x and z come from two separate insideUnitSphere samples, so each offset stays
                // within ±(stageSpawnRoundSize − 1), and the pair can fall anywhere in that
                // square. With size 10 both offsets are within ±9 of es.spawnPosition.
                if (warpType == 0)
                {
                    gameObject.transform.position =
                    new Vector3(UnityEngine.Random.insideUnitSphere.x * (es.stageSpawnRoundSize - 1) + es.spawnPosition.position.x,
                    0,
                    UnityEngine.Random.insideUnitSphere.z * (es.stageSpawnRoundSize - 1) + es.spawnPosition.position.z);
                }
                else
                {
                    // Warp type 1 centres the same spread on the world origin instead of the spawn
                    // position.
                    gameObject.transform.position =
                    new Vector3(UnityEngine.Random.insideUnitSphere.x * (es.stageSpawnRoundSize - 1),
                    0,
                    UnityEngine.Random.insideUnitSphere.z * (es.stageSpawnRoundSize - 1));
                }
            }
            else
            {
                if (warpType == 0)
                {
                    gameObject.transform.position =
                    new Vector3(UnityEngine.Random.insideUnitSphere.x * (es.stageSpawnRoundSize - 1) + es.spawnPosition.position.x,
                    0,
                    UnityEngine.Random.insideUnitSphere.z * (es.stageSpawnRoundSize - 1) + es.spawnPosition.position.z);
                }
                else
                {
                    gameObject.transform.position =
                    new Vector3(UnityEngine.Random.insideUnitSphere.x * (es.stageSpawnRoundSize - 1),
                    0,
                    UnityEngine.Random.insideUnitSphere.z * (es.stageSpawnRoundSize - 1));
                }
            }

            SpawnPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            PoolBoss.SpawnInPool("Eff_Warp_01_Prefab", SpawnPosition, Quaternion.Euler(-90, 0, 0));



            // Faces the target from the new spot, so the enemy is already turned when it acts
            // next.
            transform.rotation = Quaternion.LookRotation(new Vector3(target.position.x, transform.position.y, target.position.z) - transform.position);
        }
    }




    /// <summary>
    /// Staggers the enemy unless it is mid round explosion. The animation triggers only on the
    /// first hit of a stagger, but every hit resets the attack flags and locks movement again.
    /// </summary>
    void HitStuck(int stuckType)
    {
        if (ES != EnemyState.RoundAttack)
        {
            if (isStuck == false)
            {
                anim.SetTrigger("HitStuck");
                anim.SetInteger("HitStuckID", stuckType);

                // Stagger code 1 also starts a knockback slide.
                if (stuckType == 1)
                {
                    HitThrowMoveOn();
                }

                isStuck = true;
            }

            // A stagger breaks a rush: its flags are cleared and the trail despawned.
            if (attackType == 6)
            {
                RushAttackEnd();
                AttackInit();
            }
            noFollowAttack = false;
            attackMoveCheck = false;
            AttackSignOff();
            // The stagger lasts until HitStuckBack, AttackBack, SkillCancel or OnDisable restores
            // movement.
            movePossible = false;
            ES = EnemyState.HitStuck;
            attackOnCheck = false;
        }
    }


    /// <summary>
    /// Flashes the body red for 0.2 seconds, then restores the default colors. StopAllCoroutines in
    /// Die can cut it short, which is why DestroyEnemy resets the colors too.
    /// </summary>
    IEnumerator HitMaterialBlink()
    {
        if (bodyMat != null)
        {
            bodyMat.material.SetColor("_Color", Color.red);
            bodyMat.material.SetColor("_HColor", Color.red);
            yield return new WaitForSeconds(0.2f);
            bodyMat.material.SetColor("_Color", SetBasicColor);
            bodyMat.material.SetColor("_HColor", SetBasicHColor);
        }
    }

    /// <summary>
    /// Ends an attack: unlocks movement, clears the attack, follow and stagger flags, hides the
    /// signs, and ends any rush. A dead bot target is replaced by the player here.
    /// </summary>
    void AttackBack()
    {
        movePossible = true;
        AttackMoveOff();
        noFollowAttack = false;
        attackOnCheck = false;
        HitStuckBack();
        AttackSignOff();
        if (attackType == 6)
        {
            RushAttackEnd();
        }
        if (target.tag == "RemoteBot")   // 리모트 봇 우선 공격 시스템을 사용 시 여기에서 절대 리모트봇 공격 하는걸 사용 안함.
        {
            if (remoteBot.hp <= 0)
            {
                target = GameObject.FindWithTag("Player").transform;
                player = target.GetComponent<Player_Controller>();
            }
        }
    }

    /// <summary>
    /// Cancels an attack from outside with the AttackBack animation. Unlike AttackBack it does not
    /// clear isStuck or rush flags.
    /// </summary>
    public void SkillCancel()
    {
        anim.SetTrigger("AttackBack");

        movePossible = true;
        AttackMoveOff();
        noFollowAttack = false;
        attackOnCheck = false;
        AttackSignOff();
        if (target.tag == "RemoteBot")   // 리모트 봇 우선 공격 시스템을 사용 시 여기에서 절대 리모트봇 공격 하는걸 사용 안함.
        {
            if (remoteBot.hp <= 0)
            {
                target = GameObject.FindWithTag("Player").transform;
                player = target.GetComponent<Player_Controller>();
            }
        }
    }


    /// <summary>
    /// Ends a stagger by unlocking movement and clearing the stagger, follow and attack flags. ES
    /// is left as it was, and the next movement decision overwrites it.
    /// </summary>
    void HitStuckBack()
    {
        movePossible = true;
        isStuck = false;
        noFollowAttack = false;
        AttackMoveOff();
        attackOnCheck = false;
    }

    /// <summary>
    /// Stores the direction used by Hit's push and by HitThrowMove. Call it before Hit.
    /// </summary>
    public void HitBackMove(Vector3 direction)
    {
        hitBackDirection = direction;
    }

    void AttackSignOn()
    {
        AttackSign.SetActive(true);
    }

    /// <summary>
    /// Hides all warning signs, except that blast enemies keep AttackSign visible at all times.
    /// </summary>
    void AttackSignOff()
    {
        if (isBlast == true)
        {
            AttackSign.SetActive(true);
        }
        else
        {
            AttackSign.SetActive(false);
        }
        if (RangeAttackSign != null)
        {
            RangeAttackSign.SetActive(false);
        }

        if (RoundAttackSign != null)
        {
            RoundAttackSign.SetActive(false);
        }
    }

    //근접,원거리 공격법 - 원거리
    void EnemyBasicAttackShot()
    {
        // Fires one volley according to attackType and attackDirectionAmount. Every projectile is
        // configured with this enemy's power, speed, life, armor, hit sound, effect and stagger
        // code.
        Vector3 SpawnPosition;

        // Electronic shots start 1.3 units up and all others 1.0 unit up. The side-offset shots
        // below always use 1.0 unit.
        if (attackType == 5)
        {
            SpawnPosition = new Vector3(transform.position.x, transform.position.y + 1.3f, transform.position.z);
        }
        else
        {
            SpawnPosition = new Vector3(transform.position.x, transform.position.y + 1.0f, transform.position.z);
        }

        AttackSignOff();

        if (Common.Option_3DSound == 1)
        {
            MasterAudio.PlaySound3DAndForget(shotSound, transform, false);
        }
        else
        {
            MasterAudio.PlaySoundAndForget(shotSound, 1f);
        }


        // Types other than arc and grenade fire 1, 2 or 3 shots. Any other direction count fires
        // nothing, although the shot sound has already played.
        if (attackType != 4 && attackType != 2)
        {
            if (attackDirectionAmount == 1)
            {
                Transform SpellSpawn = PoolBoss.SpawnInPool(attackBulletName, SpawnPosition, Quaternion.LookRotation(transform.forward));
                EnemyBasicAttack EB = SpellSpawn.GetComponent<EnemyBasicAttack>();
                // Electronic shots also receive the target.
                if (attackType == 5)
                {
                    EB.SetElectronicType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType, target);
                }
                else
                {
                    EB.SetAttackType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType);
                }
            }
            else if (attackDirectionAmount == 3)  //3방항
            {
                // Type 1 fans its three shots to -25, 0 and +25 degrees from a single point.
                if (attackType == 1)   //refle방향
                {
                    Transform SpellSpawn = PoolBoss.SpawnInPool(attackBulletName, SpawnPosition, Quaternion.LookRotation(transform.forward));

                    EnemyBasicAttack EB = SpellSpawn.GetComponent<EnemyBasicAttack>();
                    if (attackType == 5)
                    {
                        EB.SetElectronicType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType, target);
                    }
                    else
                    {
                        EB.SetAttackType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType);
                    }
                    Vector3 shotDirection = Quaternion.Euler(0, -fireSpreadAngle, 0) * transform.forward;
                    shotDirection.Normalize();

                    SpellSpawn = PoolBoss.SpawnInPool(attackBulletName, SpawnPosition, Quaternion.LookRotation(shotDirection));

                    EB = SpellSpawn.GetComponent<EnemyBasicAttack>();
                    if (attackType == 5)
                    {
                        EB.SetElectronicType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType, target);
                    }
                    else
                    {
                        EB.SetAttackType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType);
                    }
                    shotDirection = Quaternion.Euler(0, fireSpreadAngle, 0) * transform.forward;
                    shotDirection.Normalize();

                    SpellSpawn = PoolBoss.SpawnInPool(attackBulletName, SpawnPosition, Quaternion.LookRotation(shotDirection));

                    EB = SpellSpawn.GetComponent<EnemyBasicAttack>();
                    if (attackType == 5)
                    {
                        EB.SetElectronicType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType, target);
                    }
                    else
                    {
                        EB.SetAttackType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType);
                    }
                }
                else
                {
                    // Other three-shot types fire three parallel shots: one from the centre and
                    // two 1.6 units to either side.
                    Transform SpellSpawn;
                    Vector3 SpellSpawnPositoin;
                    EnemyBasicAttack EB;

                    SpellSpawn = PoolBoss.SpawnInPool(attackBulletName, SpawnPosition, Quaternion.LookRotation(transform.forward));
                    EB = SpellSpawn.GetComponent<EnemyBasicAttack>();
                    if (attackType == 5)
                    {
                        EB.SetElectronicType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType, target);
                    }
                    else
                    {
                        EB.SetAttackType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType);
                    }
                    SpellSpawnPositoin = transform.position + transform.right * 1.6f;
                    SpellSpawnPositoin = new Vector3(SpellSpawnPositoin.x, SpellSpawnPositoin.y + 1f, SpellSpawnPositoin.z);

                    SpellSpawn = PoolBoss.SpawnInPool(attackBulletName, SpellSpawnPositoin, Quaternion.LookRotation(transform.forward));
                    EB = SpellSpawn.GetComponent<EnemyBasicAttack>();
                    if (attackType == 5)
                    {
                        EB.SetElectronicType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType, target);
                    }
                    else
                    {
                        EB.SetAttackType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType);
                    }
                    SpellSpawnPositoin = transform.position + transform.right * -1.6f;
                    SpellSpawnPositoin = new Vector3(SpellSpawnPositoin.x, SpellSpawnPositoin.y + 1f, SpellSpawnPositoin.z);

                    SpellSpawn = PoolBoss.SpawnInPool(attackBulletName, SpellSpawnPositoin, Quaternion.LookRotation(transform.forward));
                    EB = SpellSpawn.GetComponent<EnemyBasicAttack>();
                    if (attackType == 5)
                    {
                        EB.SetElectronicType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType, target);
                    }
                    else
                    {
                        EB.SetAttackType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType);
                    }
                }
            }
            else if (attackDirectionAmount == 2)  //2방항
            {
                // Lasers and electronic shots fire two parallel shots 0.5 units to either side of
                // centre.
                if (attackType == 3 || attackType == 5)  //원거리 직진
                {
                    Vector3 SpellSpawnPositoin;

                    SpellSpawnPositoin = transform.position + transform.right * 0.5f;
                    SpellSpawnPositoin = new Vector3(SpellSpawnPositoin.x, SpellSpawnPositoin.y + 1f, SpellSpawnPositoin.z);
                    Transform SpellSpawn = PoolBoss.SpawnInPool(attackBulletName, SpellSpawnPositoin, Quaternion.LookRotation(transform.forward));
                    EnemyBasicAttack EB = SpellSpawn.GetComponent<EnemyBasicAttack>();
                    if (attackType == 5)
                    {
                        EB.SetElectronicType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType, target);
                    }
                    else
                    {
                        EB.SetAttackType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType);
                    }

                    SpellSpawnPositoin = transform.position + transform.right * -0.5f;
                    SpellSpawnPositoin = new Vector3(SpellSpawnPositoin.x, SpellSpawnPositoin.y + 1f, SpellSpawnPositoin.z);
                    SpellSpawn = PoolBoss.SpawnInPool(attackBulletName, SpellSpawnPositoin, Quaternion.LookRotation(transform.forward));
                    EB = SpellSpawn.GetComponent<EnemyBasicAttack>();
                    if (attackType == 5)
                    {
                        EB.SetElectronicType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType, target);
                    }
                    else
                    {
                        EB.SetAttackType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType);
                    }
                }
                else
                {
                    // Any other two-shot type fans to ±15 degrees from the centre and always uses
                    // SetAttackType.
                    Vector3 shotDirection = Quaternion.Euler(0, -15f, 0) * transform.forward;
                    shotDirection.Normalize();

                    Transform SpellSpawn = PoolBoss.SpawnInPool(attackBulletName, SpawnPosition, Quaternion.LookRotation(shotDirection));
                    SpellSpawn.GetComponent<EnemyBasicAttack>().SetAttackType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType);

                    shotDirection = Quaternion.Euler(0, 15f, 0) * transform.forward;
                    shotDirection.Normalize();

                    SpellSpawn = PoolBoss.SpawnInPool(attackBulletName, SpawnPosition, Quaternion.LookRotation(shotDirection));
                    SpellSpawn.GetComponent<EnemyBasicAttack>().SetAttackType(power, attackSpeed, attackLife, armorPower, hitSound, hitEffect, hitStuckType);
                }
            }
        }
        else if (attackType == 4)  //데미지형 폭탄
        {
            // Grenades all spawn at the same point with identity rotation, one per direction
            // count. Their spread comes from the grenade setup.
            for (int i = 0; i < attackDirectionAmount; i++)
            {
                Transform SpellSpawn = PoolBoss.SpawnInPool(attackBulletName, SpawnPosition, Quaternion.identity);
                SpellSpawn.GetComponent<EnemyBasicAttack>().SetGrenadeAttackType(power, armorPower, hitSound, hitEffect, hitStuckType);
            }
        }
        else if (attackType == 2)  //차지방식
        {
            // Arc shots spawn facing forward, one per direction count, and each receives the
            // target.
            for (int i = 0; i < attackDirectionAmount; i++)
            {
                Transform SpellSpawn = PoolBoss.SpawnInPool(attackBulletName, SpawnPosition, Quaternion.LookRotation(transform.forward));
                SpellSpawn.GetComponent<EnemyBasicAttack>().SetAttackArcType(power, armorPower, hitSound, hitEffect, hitStuckType, target);
            }
        }
    }



    /// <summary>
    /// Spawns an attack effect. During the damage phase of a rush it is parented and kept in
    /// effectParent so AttackInit or Die can remove it; otherwise it is left free.
    /// </summary>
    void EffectPlay(string effectName)
    {
        if (isRushAttcking == true && ES != EnemyState.HitStuck)
        {
            // A boss rush always uses its own trail prefab and ignores effectName.
            if (isBossType == true)
            {
                effectParent = PoolBoss.SpawnInPool("Eff_BladeLine_RushAttack01_02_Prefab", new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.LookRotation(transform.forward));
                effectParent.transform.parent = transform;
            }
            else
            {
                effectParent = PoolBoss.SpawnInPool(effectName, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.LookRotation(transform.forward));
                effectParent.transform.parent = transform;
            }
        }
        else
        {
            PoolBoss.SpawnInPool(effectName, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.LookRotation(transform.forward));
        }
    }





    //사망
    void DropPlayerCoin()
    {
        // Drops coins at the enemy's position: 1–3 for normal enemies and 10–19 for bosses, since
        // integer Random.Range excludes its upper bound.
        Vector3 SpawnPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        int percent = 0;
        percent = UnityEngine.Random.Range(1, 100);

        if (isBossType == false)
        {
            for (int i = 0, coins = UnityEngine.Random.Range(1, 4); i < coins; i++)
            {
                PoolBoss.SpawnInPool("Item_Coin_01_Prefab", SpawnPosition, Quaternion.identity);
            }
        }
        else
        {
            for (int i = 0, coins = UnityEngine.Random.Range(10, 20); i < coins; i++)
            {
                PoolBoss.SpawnInPool("Item_Coin_01_Prefab", transform.position, Quaternion.identity);
            }
        }
    }

    /// <summary>
    /// Suicide death for blast enemies. It updates the global enemy counters and despawns, but
    /// drops no coins, adds no kill count or score, and never calls the player's kill hooks.
    /// </summary>
    void DieBlast()
    {
        if (ES != EnemyState.Die && hp > 0)
        {
            // Stops the hit blink; DestroyEnemy then resets the colors.
            StopAllCoroutines();

            if (Common.Option_3DSound == 1)
            {
                MasterAudio.PlaySound3DAndForget("Enemy_Destroy", transform, false);
            }
            else
            {
                MasterAudio.PlaySoundAndForget("Enemy_Destroy", 1f);
            }


            movePossible = false;
            ES = EnemyState.Die;

            //플레이어 킬 수 차감
            Common.enemyCountCheck = Common.enemyCountCheck - 1;
            // Both counters are decremented here and in Die; ES is set to Die first, so neither
            // path can count the same enemy twice.
            Common.enemyCount = Common.enemyCount - 1;
            // Pushing hp far below zero makes every hp > 0 test fail afterwards.
            hp -= 6000;
            speed = 0;

            AttackSignOff();

            DestroyEnemy();
        }
    }






    /// <summary>
    /// Normal death: updates the kill counts and score, removes attached effects, plays the sound,
    /// drops coins, notifies the player and despawns. The ES check makes it run once per life.
    /// </summary>
    void Die()
    {
        if (ES != EnemyState.Die)
        {
            StopAllCoroutines();

            if (isBossType == true)
            {
                // Boss kills notify the UI every time. The kill count and score increase only
                // while below their maximum.
                UI.EnemyBossDie();

                if (Common.killBossEnemyNumbers < Common.killBossEnemyNumbersMax)
                {
                    Common.killBossEnemyNumbers++;

                    // Score depends on Common.gameMode: 1–100 adds 5, 101–200 adds 10, and every
                    // other value, including 0 and anything above 200, adds 15.
                    if (Common.gameMode >= 1 && Common.gameMode <= 100) // 스토리 모드
                    {
                        Common.playerScore += 5;
                    }
                    else if (Common.gameMode >= 101 && Common.gameMode <= 200) //하드
                    {
                        Common.playerScore += 10;
                    }
                    else
                    {
                        Common.playerScore += 15;
                    }
                }
            }
            else
            {
                if (Common.killEnemyNumbers < Common.killEnemyNumbersMax)
                {
                    Common.killEnemyNumbers++;
                }
            }


            // Attached rush trails and ground markers are despawned before the enemy itself, so
            // they do not stay in the scene.
            if (effectParent != null)
            {
                effectParent.GetComponent<AutoDespawn>().Despawn();
                effectParent = null;
            }
            if (roundcAttackSign != null)
            {
                roundcAttackSign.GetComponent<CFX_AutoDestructShuriken1>().Despawn();
                roundcAttackSign = null;
            }


            if (Common.Option_3DSound == 1)
            {
                MasterAudio.PlaySound3DAndForget("Enemy_Destroy", transform, false);
            }
            else
            {
                MasterAudio.PlaySoundAndForget("Enemy_Destroy", 1f);
            }


            movePossible = false;
            player.OneShotKill();  //Field외에는 작동 안함.
            HitThrowMoveOn();   //hitThrowCheck

            //코인 떨어짐.
            DropPlayerCoin();

            // Set before the counters change, so any Hit or Die call during this life after this
            // point is ignored.
            ES = EnemyState.Die;

            //플레이어 킬 수 차감
            Common.enemyCountCheck = Common.enemyCountCheck - 1;
            Common.enemyCount = Common.enemyCount - 1;
            speed = 0;
            hp -= 6000;
            AttackSignOff();

            // The player is told about a successful attack only for this kind of death, not for
            // DieBlast.
            player.AttackSuccess();

            // Despawns in the same call, so the knockback slide started above ends as soon as
            // OnDisable clears it.
            DestroyEnemy();
        }
    }







    /// <summary>
    /// Returns the enemy to the pool at most once per life and plays an effect where it stood.
    /// </summary>
    void DestroyEnemy()
    {
        if (destroyEnemyOnlyOneCheck == 0)
        {
            destroyEnemyOnlyOneCheck = 1;

            // During play the destruction effect shows. After the game stops, the spawn effect
            // plays as the enemy disappears.
            if (Common.GameProgress == true)
            {
                DestructionEffect();
            }
            else
            {
                SpawnEffect();
            }

            // Restores the default colors in case a hit blink was stopped while red, so the reused
            // instance does not come back tinted.
            bodyMat.material.SetColor("_Color", SetBasicColor);
            bodyMat.material.SetColor("_HColor", SetBasicHColor);

            // Despawning disables the object, which runs OnDisable and resets the flags for the
            // next life.
            PoolBoss.Despawn(transform);
        }
    }







}
