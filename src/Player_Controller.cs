/*
 * Runs one player character. Each frame, Update ticks the buff timers, SP regeneration, the
 * kill-combo display, armor regeneration and magnet drag. It then applies attack drift and
 * keyboard or joystick movement unless the character is hit-stunned, or, when autoBattle is set,
 * hands control to the enemy search. Buttons and skills move PS through the PlayerState values and
 * set a shared group of lock flags (movePossible, DontAttack, EvadePossible, evadeTiming,
 * isHitStuck, isSkillUse, attackingDirection); the matching Back methods clear them, and until one
 * runs the locks stay in place. Hit and MezDamageHit take HP, armor and SP and can lead to a stun,
 * an armor break or Die. Start builds the stats from Common_CharacterDB plus per-ID costume
 * bonuses and looks up UI, shake and the renderers, so it must run before any combat method; every
 * change to HP, SP or armor is pushed to UI by an explicit call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using XInputDotNetPure;
using DarkTonic.MasterAudio;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Action states held in Player_Controller.PS. Guards across the class compare against these values
/// to decide whether an input, a hit or a skill may start.
/// </summary>
public enum PlayerState
{
    /// <summary>
    /// Values count up from 0 in declaration order, so Skill_OverDrive is 11. Inserting a member
    /// shifts every later number, which changes any PS value already saved as an integer, such as
    /// one set in the Unity inspector.
    /// </summary>
    Idle = 0,
    Run,
    Attack1,
    Attack2,
    Attack3,
    Evade,
    EvadeAttack,
    HitStuck,
    ArmorBreak,
    Die,
    Skill_GiantSpanner,
    Skill_OverDrive
}

/// <summary>
/// Needs an Animator, a CapsuleCollider and an ObjectShake on the same GameObject, because Start
/// and Die fetch them with GetComponent and use the results directly.
/// </summary>
public class Player_Controller : MonoBehaviour {

    /// <summary>
    
    /// 
    /// 모든 Input 관리
    /// 
    /// </summary>
    public bool targetLockCheck = true;

    /// <summary>
    /// Start fills this from a scene object named CNJoystickMovement when one exists. MoveInput and
    /// IdleWait read it every time they run, so it must be set either there or in the inspector.
    /// </summary>
    public CNAbstractController MovementJoystick;

    private bool playerIndexSet = false;
    /// <summary>
    /// Cached in Start. RotateCoroutine turns this reference rather than calling transform each
    /// frame.
    /// </summary>
    private Transform _playerTransform;

    /// <summary>
    /// Current action state. The action methods write it, and ButtonAttack, ButtonEvade, Hit, the
    /// skills and the Back methods read it to decide what may happen next.
    /// </summary>
    public PlayerState PS;
    /// <summary>
    /// Start overwrites any inspector value with this GameObject's own Animator.
    /// </summary>
    public Animator anim;
    /// <summary>
    /// Start puts basicTexture or extraTexture on the materials of these two meshes, depending on
    /// Common.extraCostume.
    /// </summary>
    public GameObject bodyMesh, armorMesh;
    public Texture basicTexture, extraTexture;
    /// <summary>
    /// 
    /// playerProperty
    /// 
    /// </summary>
    
    public int comboSet;
    /// <summary>
    /// armor is hidden on an armor break or overdrive and shown again by ArmorRegenerateSuccess.
    /// body and armor also supply the renderers for the colour blinks, and giantSpnner is visible
    /// only while the giant spanner skill plays.
    /// </summary>
    public GameObject armor, body, giantSpnner;
    public string playerName;
    /// <summary>
    /// Stored as float, but Hit and MezDamageHit cast damage to int before subtracting, so HP only
    /// changes in whole steps.
    /// </summary>
    public float playerHp, playerMaxHp;
    /// <summary>
    /// temp_PlayerPower keeps the unbuffed power from Start. Item_PowerUpEnd rebuilds playerPower
    /// from it instead of dividing the buff back out.
    /// </summary>
    public float playerPower,temp_PlayerPower;
    public float playerSpeed;
    /// <summary>
    /// Unbuffed speed from Start. Item_SpeedUpEnd rebuilds playerSpeed from it.
    /// </summary>
    private float temp_PlayerSpeed;
    /// <summary>
    /// Used as a per-second Lerp factor in RotateCoroutine. Lerp clamps t to 1, so at 100 and 60
    /// fps (t ≈ 1.67) a turn finishes in one frame; at 6 (t ≈ 0.1) it takes several frames.
    /// </summary>
    private float ROTATE_SPEED = 100.0f;
    /// <summary>
    /// Passed unchanged as the speed argument of every projectile this class spawns.
    /// </summary>
    private float playerBasicAttackSpeed;
    public float playerSp,playerMaxSp;
    public float playerArmor,playerMaxArmor;

    /// <summary>
    /// Assigned in Start only when a GameObject named GameManager exists. Almost every method calls
    /// it directly, so those methods need that object in the scene.
    /// </summary>
    private UI_Controller UI;
    /// <summary>
    /// Start takes these from body and armor. The blink coroutines change colours on them.
    /// </summary>
    private Renderer bodyMat, armorMat;
    private GameObject armorCloseCamera;
    /// <summary>
    /// Taken from this GameObject in Start. ArmorBreak and MezDamageHit start shakes through it.
    /// </summary>
    private ObjectShake shake;

    /// <summary>
    /// Start switches SkillCamera off when the scene has no object named PoolBoss.
    /// </summary>
    public GameObject SkillCamera, lamp;

    /// <summary>
    /// 캐릭터 위치 초기화 값
    /// </summary>

    public UnityChan.SpringBone[] boneSetting;

    private Transform playerInitPosition;

    /// <summary>
    /// White and 60% grey, set in Start. Both blink coroutines restore these after their 0.2 s
    /// flash.
    /// </summary>
    private Color SetBasicColor, SetBasicHColor;


    /// <summary>
    /// 
    /// Costume Power Up
    /// 
    /// </summary>
    /// 

    private float costumeIncreaseHp, costumeIncreaseSp,
        costumeIncreaseArmorHp, costumeIncreasePower,
        costumeIncreaseSpeed, costumeIncreaseItemKeepTime,
        costumeIncreaseSpRegenerate, costumeIncreaseArmorRegenerate;
    /// <summary>
    /// When true, MezDamageHit returns without any effect. It comes from the per-ID costume table
    /// in Start.
    /// </summary>
    private bool costumeIncreaseNoMez;

    public bool dontHitProjectile = false;

    #region 플레이어 기초 스텟 관리 변수 및 함수

    /// <summary>
    /// ButtonEvade refuses to start an evade while this is false. Evade, ArmorBreak, overdrive and
    /// the skills clear it; the Back methods, Run and ArmorBreakBack set it again.
    /// </summary>
    public bool EvadePossible = true;
    /// <summary>
    /// Countdown for footstep sounds. RunSound plays a step only when this equals exactly 0.3,
    /// which works because 0.3f is the only value ever assigned to it.
    /// </summary>
    private float runSoundTime = 0.3f;

    //스킬 공격력
    private float skillMinePower, skillGiantSpannerPower;

    //DontAttack는 특정 상태에 다른 공격을 방진 할 필요가 있다면 다른스크립트에서 컨트롤 할 수 있도록 Public화 시켜줌.
    public bool DontAttack;

    //MainMenu 에 있을 때, Idle상태로 돌려주게 되면 Idle상태에서 자신의 위치를 찾는 문제를 해결. 오브라인게임에서는 제외.
    private int mainIdle;

    //캐릭터 상태 플래그
    public int contunuousKillCount;
    /// <summary>
    /// True during the evade window. While it is set, ButtonEvade is refused and
    /// CommonMovementMethod will not run the character.
    /// </summary>
    public bool evadeTiming;
    /// <summary>
    /// While true, CommonMovementMethod does not turn the character toward the input.
    /// AttackingDirectionStop, ArmorBreak, overdrive and PositionInit set it; most Back methods
    /// clear it.
    /// </summary>
    public bool attackingDirection;
    /// <summary>
    /// Set by ArmorBreak and cleared by ArmorBreakBack or ArmorRegenerateSuccess. It blocks
    /// attacks, running, Mez damage and the forward drift in ComboAttackMove.
    /// </summary>
    public bool isArmorBreak;
    /// <summary>
    /// True from EvadeAttack until EvadeAttackBack, HitStuck or another reset. It keeps
    /// ButtonAttack from restarting an evade attack, and it is one of the conditions for the
    /// evade-attack drift.
    /// </summary>
    public bool evadeAttacking;
    /// <summary>
    /// Lets ButtonAttack turn toward a nearby target only once. The first match sets it, and
    /// Attack1, Attack2, Attack3 and EvadeAttack clear it again.
    /// </summary>
    private bool attackEnemyAutoDirection;
    /// <summary>
    /// Enables the forward drift of the current Attack1–3 state in ComboAttackMove. StartAttackMove
    /// sets it, and most resets clear it.
    /// </summary>
    public bool attackMoveCheck;
    /// <summary>
    /// While true, ComboAttackMove pushes the character forward at SkillGiantSpannerMoveRange units
    /// per second.
    /// </summary>
    private bool skillMoveCheck;
    /// <summary>
    /// While true, ComboAttackMove pushes the character backward at 5 units per second, even during
    /// an armor break.
    /// </summary>
    public bool armorBreakMove;
    /// <summary>
    /// Limits the Mez speech balloon to once every 9 seconds. MezMessageInit clears it.
    /// </summary>
    private bool mezMessageCheck;
    /// <summary>
    /// Changes the stun handling in Hit: with superArmor set, only hitStuckType 2 causes a stun.
    /// </summary>
    public bool superArmor;
    public bool isFireDamageNone;
    /// <summary>
    /// Set on the first armor break and cleared only by ArmorRegenerateSuccess. Until then a
    /// further break cannot start, and Skill_Heal does not restore armor.
    /// </summary>
    public bool armorBreakCheck;
    /// <summary>
    /// While true, Update skips attack drift and movement input, and Run, evades and attacks are
    /// refused. HitStuck sets it; HitStuckBack, Run, ArmorBreakBack, ArmorBreakMoveOn and
    /// Skill_OverDriveBack clear it.
    /// </summary>
    public bool isHitStuck;
    public bool isDie;
    /// <summary>
    /// Marks a running skill. It blocks hits, Mez damage, movement and the skills that check it,
    /// and it pauses the buff timers and SP regeneration.
    /// </summary>
    public bool isSkillUse;
    public bool giantSpannerSkillCamera;
    public GameObject Skil_GiantSpannerShot;
    /// <summary>
    /// Starts true, and Hit clears it on the first hit that gets past Hit's guard.
    /// </summary>
    public bool isPerfectGame = true;

    /// <summary>
    /// 
    /// 캐릭터 행동 제어 영역!
    /// Attack, Run, Evade 등 캐릭터의 모든 행동을 제한 하도록 함.
    /// </summary>
    #region Player State, Attcking 관리 영역
    public void MainMenuIdle()
    {
        // These two values are copied into every spring bone in whichever scene branch runs below.
        float stiffnessForce;
        float dragForce;

        // Costume 81 gets stiffness 0.06 and drag 0.08; every other costume gets 1 for both.
        if(Common.extraCostume == 81){
			stiffnessForce = 0.06f;
			dragForce = 0.08f;
		}
		else{
			stiffnessForce = 1f;
			dragForce = 1f;
		}

        // The scene is identified by which named GameObject exists: CameraOrbitPoint first, then
        // GameManager, and otherwise the fallback branch.
        if(GameObject.Find("CameraOrbitPoint") != null) {
            anim.SetTrigger("Win");
            // OnEnable calls MainMenuIdle again only when mainIdle is greater than 1, so only this
            // branch makes the Win pose replay each time the object is re-enabled.
            mainIdle = 2;//mainIdle = 2 Try Again!버튼 관리 때문에
            for (int i = 0; i < boneSetting.Length; i++)
			{
			    boneSetting[i].stiffnessForce = stiffnessForce;
				boneSetting[i].dragForce = dragForce;
			}
        }

        else if(GameObject.Find("GameManager") != null) {
            // A scene with a GameManager (and no CameraOrbitPoint) plays the battle intro trigger
            // instead of Win.
            anim.SetTrigger("Intro_Battle");

            for (int i = 0; i < boneSetting.Length; i++)
			{
			    boneSetting[i].stiffnessForce = stiffnessForce;
				boneSetting[i].dragForce = dragForce;
			}
        }
        
        else {
            // Fallback when neither named object exists: Win is played, but mainIdle is left
            // alone, so OnEnable will not replay it.
            anim.SetTrigger("Win");

            for (int i = 0; i < boneSetting.Length; i++)
			{
			    boneSetting[i].stiffnessForce = stiffnessForce;
				boneSetting[i].dragForce = dragForce;
			}
        }
    }

    /// <summary>
    /// ButtonAttack reads targetLockCheck. Start calls this method or TargetLockOff according to
    /// Common.Option_TargetLock.
    /// </summary>
    public void TargetLockOn()
    {
        targetLockCheck = true;
    }

    public void TargetLockOff()
    {
        targetLockCheck = false;
    }

    /// <summary>
    /// While true, the next ButtonAttack starts an evade attack instead of a combo hit. Evade,
    /// EvadeAttack and the reset methods clear it.
    /// </summary>
    public bool evadeAttackCheck = false;
    public void EvadeAttackOn()
    {
        evadeAttackCheck = true;
    }

    public void EvadeAttackOff()
    {
        evadeAttackCheck = false;
    }

    // 버튼 이벤트 함수
    public void ButtonAttack()
    {
        // Nothing happens unless Common.GameProgressPlayer is set, the armor is intact and
        // overdrive is not playing. Auto-battle also goes through this method via AutoAttack.
        if (Common.GameProgressPlayer && !isArmorBreak && PS != PlayerState.Skill_OverDrive)
        {

            /// <summary>
            /// 특정 스킬 사용 시 적이 포착안되는 문제 해결.
            /// </summary>
            /// 
            if (targetLockCheck)
            {
                // The sphere's centre is 1.2 units in front of the character and its radius is
                // 2.2, so it reaches from 1.0 unit behind to 3.4 units ahead.
                Collider[] overlapped = Physics.OverlapSphere(transform.position + transform.forward * 1.2f, 2.2f);

                // Colliders are checked in the order Physics.OverlapSphere returns them, and the
                // first tagged one turns the character. An Enemy match ends the whole call at
                // once, leaving attackEnemyAutoDirection true; the other tags let the method go on
                // to the attack code.
                for (var i = 0; i < overlapped.Length; i++)
                {
                    if (overlapped[i].CompareTag("Enemy") && attackEnemyAutoDirection == false) {
                        transform.LookAt(overlapped[i].transform);
                        attackEnemyAutoDirection = true;
                        return;
                    }
                    if (overlapped[i].CompareTag("Mez") && attackEnemyAutoDirection == false) {
                        transform.LookAt(overlapped[i].transform);
                        attackEnemyAutoDirection = true;
                    }
                    if (overlapped[i].CompareTag("ItemBox") && attackEnemyAutoDirection == false) {
                        transform.LookAt(overlapped[i].transform);
                        attackEnemyAutoDirection = true;
                    }
                    if (overlapped[i].CompareTag("EnemyBot") && attackEnemyAutoDirection == false) {
                        transform.LookAt(overlapped[i].transform);
                        attackEnemyAutoDirection = true;
                    }
                }
             }

            // An open evade-attack window takes priority over the combo, even when DontAttack is
            // set, because the DontAttack test is only in the else branch.
            if (evadeAttackCheck && !evadeAttacking) {
                EvadeAttack();
            }
            else {
                if(!DontAttack && !isHitStuck && PS != PlayerState.ArmorBreak && !isSkillUse) {
                    // The combo advances only when comboSet matches the current state, and only
                    // IncreaseCombo raises comboSet. For example, a press during Attack1 before
                    // IncreaseCombo has run finds comboSet 0 and PS Attack1, matches no branch and
                    // is ignored.
                    if(PS !=PlayerState.Attack1 && comboSet == 0) {
                        Attack1();
                    }
                    else if(PS == PlayerState.Attack1 && comboSet == 1) {
                        Attack2();
                    }
                    else if (PS == PlayerState.Attack2 && comboSet == 2) {
                        Attack3();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Any collider tagged Lift within 4 units gets GetOnLift, but not during the post-break
    /// unbeatable time, overdrive or a skill. Every lift in range is triggered, not only the
    /// nearest.
    /// </summary>
    public void GetOnLift()
    {
        Collider[] overlapped = Physics.OverlapSphere(transform.position, 4f);

        for (var i = 0; i < overlapped.Length; i++) {
            if (overlapped[i].CompareTag("Lift") && !armorBreakUnbeatable &&
                PS != PlayerState.Skill_OverDrive && !isSkillUse) { 
                overlapped[i].GetComponent<StagebyStageJump>().GetOnLift();
            }
        }
    }

    /// <summary>
    /// Works like GetOnLift: every Hostage-tagged collider within 4 units is rescued under the same
    /// state conditions.
    /// </summary>
    public void ResqueHostage()
    {
        Collider[] overlapped = Physics.OverlapSphere(transform.position, 4f);

        for (var i = 0; i < overlapped.Length; i++) {
            if (overlapped[i].CompareTag("Hostage") && !armorBreakUnbeatable &&
                PS != PlayerState.Skill_OverDrive && !isSkillUse) { 
                overlapped[i].GetComponent<Hostage>().RescueHostage();
            }
        }
    }

    // 버튼 이벤트 함수
    public void ButtonEvade() {
        // Refused while stunned, already evading or inside an evade window, while attacks are
        // locked, during an armor break or skill, or while EvadePossible is false.
        if (Common.GameProgressPlayer && EvadePossible && !isHitStuck && !evadeTiming &&
            !DontAttack && !isArmorBreak && !isSkillUse && PS != PlayerState.ArmorBreak &&
            PS != PlayerState.Evade) {
            Evade();
        }
    }

    //회피(점멸)가 가능한 시간이 끝나는 시간
    private bool evadeMoveCheck = false;
    /// <summary>
    /// evadeMoveCheck is the dash flag: while PS is Evade, ComboAttackMove moves the character
    /// forward at EvadeMoveRange per second only while it is true.
    /// </summary>
    private void EvadeMoveStart()
    {
        evadeMoveCheck = true;
    }

    private void EvadeMoveEnd()
    {
        evadeMoveCheck = false;
    }

    /// <summary>
    /// Evade attack flags are cleared first, so a window left open by an earlier evade cannot turn
    /// the next attack press into an evade attack too early.
    /// </summary>
    private void Evade()
    {
        evadeAttacking = false;
        evadeAttackCheck = false;
        evadeAttackMove = false;

        ROTATE_SPEED = 100.0f;
        anim.SetTrigger("Evade");
        evadeTiming = true;
        DontAttack = true;
        // Movement input is locked while the dash runs; the character moves only through
        // ComboAttackMove.
        movePossible = false;
        EvadePossible = false;
        anim.SetBool("Idle", false);
        anim.SetBool("Run", false);

        PS = PlayerState.Evade;

        EvadeMoveStart();
        // Turning stays allowed during the dash. ComboAttackMove moves along the character's own
        // forward axis, so steering input during the evade changes the dash direction.
        AttackingDirectionStart();

        UI.PlayerSpUpdate(playerSp, playerMaxSp);
        
        // Spring-bone threshold rises to 1.0 for the dash; EvadeBack, EvadeAttack, ArmorBreak and
        // Die set it back to 0.01.
        for (int i = 0; i < boneSetting.Length; i++)
		{
			boneSetting[i].threshold = 1.0f;
		}
    }

    //회피(점멸) 후 애니매이션이 끝났을 때
    private void EvadeBack()
    {
        // Used as a general unlock as well as the end of an evade: Hit and HitStuckBack call it
        // too. It leaves PS and evadeTiming as they are.
        EvadePossible = true;
        EnterMoveInput();
        DontAttack = false;
        attackingDirection = false;
        ROTATE_SPEED = 100.0f;
        evadeAttackCheck = false;
        evadeAttackMove = false;
        evadeAttacking = false;
        evadeMoveCheck = false;
        skillMoveCheck = false;
        attackMoveCheck = false;

        // Auto-battle has no player input to return the character to Idle, so IdleWait does that
        // here.
        if (autoBattle == true)
        {
            StartCoroutine("IdleWait");
        }
        
        for (int i = 0; i < boneSetting.Length; i++)
		{
			boneSetting[i].threshold = 0.01f;
		}
    }

    /// <summary>
    /// 
    /// 엄청난 초고속 플레이시 난입 해결.
    /// </summary>
    private int OneShotKillNumberCheck;
    /// <summary>
    /// Stays true after one massive kill until OneShotKillInit runs, so one burst of kills pays out
    /// only once.
    /// </summary>
    private bool OneShotKillCheck = false;
    /// <summary>
    /// Counts massive-kill bursts for this character. Common.massiveKillSuccessNumbers is a
    /// separate global counter with a cap.
    /// </summary>
    public int MassiveKillCount = 0;

    /// <summary>
    /// Each call adds one and schedules OneShotKillInit 0.1 s later. The first scheduled reset
    /// fires 0.1 s after the first call of a burst, so eight calls are needed within that 0.1 s to
    /// trigger the payout.
    /// </summary>
    public void OneShotKill()
    {
        OneShotKillNumberCheck++;

        // With OneShotKillCheck still false, the eighth call in the window pays out; a ninth or
        // tenth call in the same window does nothing more.
        if (OneShotKillNumberCheck >= 8 && !OneShotKillCheck)
        {
			MassiveKillCount += 1;
					
            // The global counter stops at Common.massiveKillSuccessNumbersMax and does not grow
            // past it.
            if (Common.massiveKillSuccessNumbers < Common.massiveKillSuccessNumbersMax)
				Common.massiveKillSuccessNumbers++;
			
			//캐릭터 잴창탄에 발동되는 레디얼블러 효과, 색보정이 같이 들어감.
            StartCoroutine(UI.RadialBlurOn());
				
            OneShotJackPot();//적을 죽였을때 가끔 동전을 같이 던짐

            OneShotKillCheck = true;
            UI.MassiveKill();

        }

        // Scheduled on every call, so several resets can be pending at once; each sets the counter
        // back to zero when it fires.
        Invoke("OneShotKillInit", 0.1f);
    }

    /// <summary>
    /// The reward depends on Common.gameMode ranges 1–100, 101–200 and 1001–2000; any other mode
    /// gets nothing.
    /// </summary>
    private void OneShotJackPot()
    {
        // Mode 1–100: 15 coin drops worth 10 each, so 150 coins, plus 10 score.
        if (Common.gameMode >= 1 && Common.gameMode <= 100)
        {
            //아이템 쏴주기
            Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z);

            // The UI is refreshed after every single coin rather than once after the loop.
            for (int i = 0; i < 15; i++)
            {
                PoolBoss.SpawnInPool("Item_Coin_01_Prefab", bulletPosition, Quaternion.identity);
                Common.currentGetCoin+=10;
                UI.GetCoinUpdate();
            }

            //PlayerScroe
            Common.playerScore += 10;
        }
        else if (Common.gameMode >= 101 && Common.gameMode <= 200)
        {
            // Mode 101–200: 20 drops, each rolled separately between a normal coin worth 10 and a
            // special coin worth 5, plus 20 score.
            for (int i = 0; i < 20; i++)
            {
                //아이템 쏴주기
                Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z);

                // Random.Range with ints returns 0–99. Values 31–99 (69 of 100) give a normal coin
                // and 0–30 (31 of 100) a special one, so on average 20 drops give about 13.8
                // normal and 6.2 special coins.
                ObscuredInt getRandonPercent = Random.Range(0, 100);

                if (getRandonPercent > 30) {//70% 확률로 일반 코인
                    PoolBoss.SpawnInPool("Item_Coin_01_Prefab", bulletPosition, Quaternion.identity);
                    Common.currentGetCoin += 10;
                    UI.GetCoinUpdate();
                }
                else{//30% 확률로 스페셜 코인
                    PoolBoss.SpawnInPool("Item_SpecialCoin_01_Prefab", bulletPosition, Quaternion.identity);
                    Common.currentGetSpecialCoin += 5;
                    UI.GetCoinUpdate();
                }
            }
            
            //PlayerScroe
            Common.playerScore += 20;
        }
        else if (Common.gameMode >= 1001 && Common.gameMode <= 2000)
        {
            // Mode 1001–2000: 30 drops with the same roll. Normal coins are worth 18 here, and the
            // score gain is 35.
            for (int i = 0; i < 30; i++)
            {
                //아이템 쏴주기
                Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z);

                ObscuredInt getRandonPercent = Random.Range(0, 100);

                if (getRandonPercent > 30) {//70% 확률로 일반 코인
                    PoolBoss.SpawnInPool("Item_Coin_01_Prefab", bulletPosition, Quaternion.identity);
                    Common.currentGetCoin += 18;
                    UI.GetCoinUpdate();
                }
                else{ 
                    PoolBoss.SpawnInPool("Item_SpecialCoin_01_Prefab", bulletPosition, Quaternion.identity);
                    Common.currentGetSpecialCoin += 5;
                    UI.GetCoinUpdate();
                }
            }
            
            //PlayerScroe
            Common.playerScore += 35;
        }
    }

    /// <summary>
    /// Ends the 0.1 s burst window: clears both the counter and the once-per-burst flag.
    /// </summary>
    private void OneShotKillInit()
    {
        OneShotKillNumberCheck = 0;
        OneShotKillCheck = false;
    }
    #endregion
    #region 회피 성공 함수 및 회피상태 초기화 부분.

    /// <summary>
    /// Opens the window in which ButtonEvade is refused and CommonMovementMethod will not run the
    /// character.
    /// </summary>
    private void EvadeStart()
    {
        evadeTiming = true;
    }

    /// <summary>
    /// Closes the evade window. Run, EvadeAttack and the Back methods also clear this flag.
    /// </summary>
    private void EvadeEnd()
    {
        evadeTiming = false;
    }

    //회피공격이 가능한지에 대한 부분(evade 공격 리미트)
    public int evadeSuccessCount = 0;
    /// <summary>
    /// A successful evade plays a sound, counts the evade locally and globally, spawns an effect 1
    /// unit above the feet, flashes cyan and grants SP.
    /// </summary>
    public void EvadeSucccess()
    {
        if (Common.Option_3DSound == 1) {
			MasterAudio.PlaySound3DAndForget("UI_Buy", this.transform);
		}
		else {
			MasterAudio.PlaySoundAndForget("UI_Buy");
		}

        // Counts for this character with no cap; the global Common counter below has a cap.
        evadeSuccessCount++;
        
        if (Common.evadeSuccessNumbers < Common.evadeSuccessNumbersMax)
            Common.evadeSuccessNumbers++;

        Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y+1, transform.position.z);
        PoolBoss.SpawnInPool("Eff_EvadeSuccess_Prefab", bulletPosition, Quaternion.identity);

        // Started by name, so several overlapping blinks can run; whichever finishes last restores
        // the base colours.
        StartCoroutine("GoodMaterialBlink");

        // Example: 90 SP plus a 20-point bonus with a 100 maximum is clamped to 100 by the test
        // below.
        playerSp += Common_CharacterDB.playerEvadeSuccessGetSpPoint;

        if(playerSp >= playerMaxSp) {
            playerSp = playerMaxSp;
        }

        UI.PlayerSpUpdate(playerSp, playerMaxSp);
        UI.PlayerEvadeSuccessUIUpdate();

    }
    #endregion
    #region 공격 성공시 Sp회복 함수
    /// <summary>
    /// Increments the kill streak and grants the attack SP bonus, clamped to playerMaxSp. Hit
    /// resets contunuousKillCount to 0, and KillComboCheck forwards changes to UI.
    /// </summary>
    public void AttackSuccess()
    {
        contunuousKillCount++;

        // Uses >=, so a streak equal to the best one rewrites the same value; only a higher streak
        // changes it.
        if(contunuousKillCount >= Common.bestContunuousKill) {
            Common.bestContunuousKill = contunuousKillCount;
        }

        playerSp += Common_CharacterDB.playerAttackSuccessGetSpPoint;

        if(playerSp >= playerMaxSp) {
            playerSp = playerMaxSp;
        }

        UI.PlayerSpUpdate(playerSp, playerMaxSp);
    }
    #endregion
    /// <summary>
    /// Fills SP completely and shows a green caption. Skill_RemoteHacking calls this instead of
    /// charging its SP cost when a Mez object was hacked.
    /// </summary>
    public void MezObjectDestroyGetSp() {
        UI.captionBig.gradientTop = new Color(0f,1f,0.58f);
        UI.captionBig.gradientBottom = new Color(0f,0.34f,0.38f);
        UI.CaptionView(Localization.Get("WarningCaption03_1_1"), Localization.Get("WarningCaption03_2"));
        playerSp = playerMaxSp;
        UI.PlayerSpUpdate(playerSp, playerMaxSp);

    }

    #region 캐릭터 움직임 관련 함수
    /// <summary>
    /// Cleared by every action that moves the character itself; EnterMoveInput and the Back methods
    /// set it again. CommonMovementMethod and AutoRun move the character only while it is true.
    /// </summary>
    public bool movePossible = true;
    //유니티 에디터 전용 키보드 조작 부분.
    public void MoveInput()
    {
        // Keyboard and joystick are handled as two separate movement calls in the same frame; the
        // result is not a summed vector.
        if (Common.GameProgressPlayer)
        {            
            Vector3 movement;
            //Keboad Setting
            float x1 = Input.GetAxisRaw("Vertical");
            float z1 = Input.GetAxisRaw("Horizontal");
            // With Option_FreeCamera 0 the keys map to world forward and right. Otherwise they
            // follow the main camera's axes, so pressing forward moves along the direction the
            // camera faces.
            if(Common.Option_FreeCamera == 0)//1인칭으로 변경 시키면, 인풋이 뒤집혀서 들어 오는 문제 해결.
                movement =  x1 * Vector3.forward + z1 * Vector3.right;
            else
                movement =  x1 * UI.mainCamera.transform.forward + z1 * UI.mainCamera.transform.right;

            // The keyboard vector is scaled by playerSpeed here, and CommonMovementMethod scales
            // the step by playerSpeed again. Normalising in the turning branch removes this first
            // factor.
            CommonMovementMethod(movement * playerSpeed);

            // The joystick vector is passed without the speed factor; the step is scaled inside
            // CommonMovementMethod.
            Vector3 movementJoystick = new Vector3(MovementJoystick.GetAxis("Horizontal"), 0f, MovementJoystick.GetAxis("Vertical"));
            CommonMovementMethod(movementJoystick);
        }
    }

    //조이패드 조작과 키보드 조작이 같이 들어가는 문제 예외처리.
    private void CommonMovementMethod(Vector3 movement)
    {
        // A near-zero vector does not switch to Idle at once. IdleWait samples both inputs again
        // after 0.05 s and goes idle only if both are still exactly zero.
        if (Vector3.Magnitude(movement) < 0.001f)
        {
            StartCoroutine("IdleWait");
        }
        else
        {
            // In auto-battle, input vectors are ignored, but a zero vector still starts IdleWait
            // above.
            if (!autoBattle)
            {

                // Turning is skipped while the direction is locked or the armor is broken, so
                // attacks and armor breaks keep their facing.
                if (!attackingDirection && !isArmorBreak && PS != PlayerState.ArmorBreak)
                {
                    //Y축 이동을 하지 못하도록 처리
                    movement.y = 0.0f;
                    // After this, only the direction counts. For example, input (3,0,4) becomes
                    // (0.6,0,0.8), and the step below depends only on playerSpeed.
                    movement.Normalize();
                    //캐릭터 방향 돌리기
                    FaceDirection(movement);
                }

                //캐릭터 달리는 처리
                if (!isHitStuck && movePossible && !evadeTiming && !isArmorBreak && !isSkillUse)
                {
                    // Run is called every frame while moving, which also keeps the footstep
                    // countdown in RunSound running.
                    Run();

                    //캐릭터 움직이는 처리
                    Vector3 pos = transform.position;
                    // With a normalised vector the character moves playerSpeed units per second;
                    // at speed 5 and 60 fps that is about 0.083 units per frame.
                    pos += movement * playerSpeed * Time.deltaTime;
                    transform.position = pos;
                }
            }
        }
    }
    /// <summary>
    /// Despite the name, this releases the facing lock, so input may turn the character again.
    /// </summary>
    private void AttackingDirectionStart()
    {
        attackingDirection = false;
    }

    /// <summary>
    /// Stops any turn in progress before locking, so a running RotateCoroutine cannot keep turning
    /// the character after the lock.
    /// </summary>
    private void AttackingDirectionStop()
    {
        StopCoroutine("RotateCoroutine");
        attackingDirection = true;
    }
    //캐릭터 방향 돌림 처리
    public void FaceDirection(Vector3 direction)
    {
        // StopCoroutine with a string stops only coroutines started by the same string, which is
        // how this class starts RotateCoroutine, so only one turn runs at a time.
        StopCoroutine("RotateCoroutine");
        StartCoroutine("RotateCoroutine", direction);
    }

    /// <summary>
    /// Turns _playerTransform toward the direction a little each frame until its forward vector is
    /// close enough to the target.
    /// </summary>
    IEnumerator RotateCoroutine(Vector3 direction)
    {
        // A zero vector ends the coroutine at once. AutoRun uses this: FaceDirection(zero) stops
        // any turn in progress without starting a new one.
        if (direction == Vector3.zero)
            yield break;
        // Quaternion.LookRotation keeps Vector3.up as the up axis, so the turn is a yaw for flat
        // directions such as the normalised movement vector.
        Quaternion _lookRotation = Quaternion.LookRotation(direction);
        do
        {
            // Lerp clamps t at 1, so when deltaTime × ROTATE_SPEED is at least 1 the turn
            // completes in this single step.
            _playerTransform.rotation = Quaternion.Lerp(_playerTransform.rotation, _lookRotation, Time.deltaTime * ROTATE_SPEED);
            yield return null;
        } while ((direction - _playerTransform.forward).sqrMagnitude > 0.1f);
    }
    #endregion
    #region 방어막 브레이크 & 방어막 회복 함수
    //캐릭터 파츠 캐릭터 전진 서기
    private void ArmorBreak()
    {
        // With 3D sound on, both break sounds play at this transform; otherwise both play as 2D
        // sounds.
        if (Common.Option_3DSound == 1) {
                MasterAudio.PlaySound3DAndForget("Player_ArmorBreak2", this.transform);
                MasterAudio.PlaySound3DAndForget("Player_ArmorBreak", this.transform);
            }
            else {
                MasterAudio.PlaySoundAndForget("Player_ArmorBreak");
                MasterAudio.PlaySoundAndForget("Player_ArmorBreak2");
            }

        // Clears every forward-drift flag so the break cannot carry the character along with an
        // attack, evade or skill movement.
        evadeAttackMove = false;
        evadeAttacking = false;
        evadeMoveCheck = false;
        skillMoveCheck = false;
        attackMoveCheck = false;

        // While true, MezDamageHit, GetOnLift and ResqueHostage do nothing. It is cleared 2 s
        // after ArmorBreakBack through an Invoke.
        armorBreakUnbeatable = true;
        armor.SetActive(false);

        // Runs the shake with an argument of 0; MezDamageHit passes 0.4.
        shake.ShakingStart(0);

        // Bone threshold is set back to 0.01, the value used outside the evade dash.
        for (int i = 0; i < boneSetting.Length; i++)
		{
			boneSetting[i].threshold = 0.01f;
		}
        
        //방어막 깨지는 이펙트
        Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);

        //캐릭터 별 알맞은 파츠 연출 소환
        if (Common_CharacterDB.characterID == 1)
            PoolBoss.SpawnInPool("BattleGirl_01_PartsBreak_Prefab", bulletPosition, Quaternion.Euler(-90, 0, 0));
        if (Common_CharacterDB.characterID == 2)
            PoolBoss.SpawnInPool("BattleGirl_02_PartsBreak_Prefab", bulletPosition, Quaternion.Euler(-90, 0, 0));
        if (Common_CharacterDB.characterID == 3)
            PoolBoss.SpawnInPool("BattleGirl_03_PartsBreak_Prefab", bulletPosition, Quaternion.Euler(-90, 0, 0));
        if (Common_CharacterDB.characterID == 4)
            PoolBoss.SpawnInPool("BattleGirl_04_PartsBreak_Prefab", bulletPosition, Quaternion.Euler(-90, 0, 0));
        if (Common_CharacterDB.characterID == 5)
            PoolBoss.SpawnInPool("BattleGirl_05_PartsBreak_Prefab", bulletPosition, Quaternion.Euler(-90, 0, 0));

        // Only IDs 1–5 and 101–105 have their own parts-break prefab; any other ID shows the break
        // without a parts effect.
        if (Common_CharacterDB.characterID == 101)
            PoolBoss.SpawnInPool("HammerGirl_01_PartsBreak_Prefab", bulletPosition, Quaternion.Euler(-90, 0, 0));
        if (Common_CharacterDB.characterID == 102)
            PoolBoss.SpawnInPool("HammerGirl_02_PartsBreak_Prefab", bulletPosition, Quaternion.Euler(-90, 0, 0));
        if (Common_CharacterDB.characterID == 103)
            PoolBoss.SpawnInPool("HammerGirl_03_PartsBreak_Prefab", bulletPosition, Quaternion.Euler(-90, 0, 0));
        if (Common_CharacterDB.characterID == 104)
            PoolBoss.SpawnInPool("HammerGirl_04_PartsBreak_Prefab", bulletPosition, Quaternion.Euler(-90, 0, 0));
        if (Common_CharacterDB.characterID == 105)
            PoolBoss.SpawnInPool("HammerGirl_05_PartsBreak_Prefab", bulletPosition, Quaternion.Euler(-90, 0, 0));

        // The Lerp factor is set to 100 before the turn below so that its first step lands on the
        // target direction.
        ROTATE_SPEED = 100.0f;
        
        Vector3 rotateDirection = new Vector3(0, 0, -1.0f);   
        // StartCoroutine runs RotateCoroutine up to its first yield immediately, so one
        // full-strength Lerp step toward -Z is already applied before AttackingDirectionStop below
        // halts the coroutine.
        FaceDirection(rotateDirection);

        anim.SetTrigger("ArmorBreak");
        isArmorBreak = true;

        // Halts the turn started above and locks the facing so movement input cannot rotate the
        // character during the break.
        AttackingDirectionStop();

        PS = PlayerState.ArmorBreak;
        attackingDirection = true;
        
        movePossible = false;
        // Evades, movement and attacks stay locked until ArmorBreakBack runs.
        EvadePossible = false;
        DontAttack = true;

        // The regeneration panel is shown at 0%. ArmorRegenerate fills it only after
        // ArmorBreakBack has set the timer.
        UI.armorRegeneratePanel.SetActive(true);
        UI.ArmorRegenerateUpdate(0);
    }

    /// <summary>
    /// Protection after an armor break, checked by MezDamageHit and the lift and hostage methods.
    /// Hit does not check it.
    /// </summary>
    public bool armorBreakUnbeatable = false;
    /// <summary>
    /// Called through Invoke 2 s after ArmorBreakBack.
    /// </summary>
    private void EndArmorBreakUnbeatable()
    {
        armorBreakUnbeatable = false;
    }

    //캐릭터 방어력 없이 서있는 모습 효과
    private void ArmorBreakBack()
    {
        // The protection lasts 2 s after the character stands up again, not 2 s from the moment of
        // the break.
        Invoke("EndArmorBreakUnbeatable", 2f);

        anim.SetTrigger("ArmorBreakBack");
        attackingDirection = false;
        movePossible = true;
        EvadePossible = true;
        evadeTiming = false;
        DontAttack = false;
        isHitStuck = false;
        // ComboReset puts comboSet back to 0, so the next press starts at Attack1.
        ComboReset();
        isArmorBreak = false;

        //방어회복을 위한 스텟 변수
        armorRegenerateTime = Common_CharacterDB.playerArmorRegenerateTime + costumeIncreaseArmorRegenerate;
        armorRegenerateMaxTime = armorRegenerateTime;

        // Auto-battle has no stick to release, so IdleWait returns the character to Idle.
        if (autoBattle == true)
        {
            StartCoroutine("IdleWait");
        }
        AttackingDirectionStart();
    }
    #endregion
    #region 캐릭터 Idle(ArmorBreak 연출 가능) 연출 함수
    // 캐릭터 Idle 연출
    public void Idle()
    {
        // Sets the Idle state and animator flags and clears the drift flags. Unlike IdleWait, it
        // does not check input or reset the combo.
        PS = PlayerState.Idle;

        anim.SetBool("Run", false);
        anim.SetBool("Idle", true);

        // Clears the attack, evade and skill drift flags, so ComboAttackMove stops moving the
        // character.
        AttackMoveInit();

        attackMoveCheck = false;
    }

    /// <summary>
    /// Started by name from many places. It goes idle only if movement is allowed and both input
    /// sources read exactly zero after the wait.
    /// </summary>
    IEnumerator IdleWait()
    {
        // The 0.05 s wait lets short gaps in input, such as a stick passing through centre, pass
        // without dropping into Idle.
        yield return new WaitForSeconds(0.05f);

        // Reads the keyboard again; the vector that started this coroutine is not used.
        float x1 = Input.GetAxisRaw("Vertical");
        float z1 = Input.GetAxisRaw("Horizontal");

        float x2 = MovementJoystick.GetAxis("Vertical");
        float z2 = MovementJoystick.GetAxis("Horizontal");

        float xx = x1+x2;
        float zz = z1+z2;

        // Exact float comparison: any small joystick drift keeps the character out of Idle.
        if((xx == 0) && (zz == 0))
        {
            // Locked states such as attacks, evades, stuns and skills are left alone, so their
            // Back methods keep control of the state.
            if (movePossible == true)
            {
                PS = PlayerState.Idle;

                anim.SetBool("Run", false);
                anim.SetBool("Idle", true);

                // Going idle also resets the combo, so a pause between presses restarts the chain
                // at Attack1.
                ComboReset();
            }
        }
    }

    private void RunSound(){
        // At 60 fps the countdown lasts about 18 frames, plus one frame for the reset, so a step
        // plays roughly every 0.32 s while Run keeps being called.
        if (runSoundTime == 0.3f)
        {
            if (Common.Option_3DSound == 1) {
                    MasterAudio.PlaySound3DAndForget("Player_Run", this.transform);
                }
                else {
                    MasterAudio.PlaySoundAndForget("Player_Run");
                }
        }

        // The countdown moves only on frames when Run calls this, so stopping and starting again
        // continues from where it stopped.
        if (runSoundTime > 0)
        {
            runSoundTime -= Time.deltaTime;
        }
        else
        {
            // Back at 0.3, the check above plays the next step sound.
            runSoundTime = 0.3f;
        }
    }
    #endregion
    #region 캐릭터 움직임(AttackMove, Run) 처리
    /// <summary>
    /// Clears the attack, evade and skill drift flags so ComboAttackMove adds no movement.
    /// </summary>
    private void AttackMoveInit()
    {
        attackMoveCheck = false;
        evadeMoveCheck = false;
        skillMoveCheck = false;
    }

    //캐릭터 달리기 처리
    private void Run()
    {
        // Footsteps are timed from here, so they play only on frames when the character actually
        // runs.
        RunSound();

        // Every running frame also releases the combo, evade, stun and skill flags, so any frame
        // of movement cancels combo progress and unlocks attacking.
        PS = PlayerState.Run;
        
        anim.SetBool("Run", true);
        anim.SetBool("Idle", false);

        ROTATE_SPEED = 100.0f;

        // ComboReset sets comboSet to 0; after running, the next attack press starts at Attack1.
        ComboReset();

        // EvadePossible is set and evadeTiming cleared, so an evade is available again while
        // running.
        EvadePossible = true;
        evadeTiming = false;

        AttackMoveInit();

        // DontAttack, isHitStuck and isSkillUse are cleared here as well; a Run call in the middle
        // of a locked state releases those locks too.
        DontAttack = false;
        isHitStuck = false;
        isSkillUse = false;
    }

    /// <summary>
    /// 
    /// 이벤트 관리자
    /// Animation에 이벤트로 지정되어 있음
    /// 
    /// </summary>

    #region 회피 공격 함수
    public bool evadeAttackMove = false;

    /// <summary>
    /// Enables the 0.85 × EvadeMoveRange forward drift in ComboAttackMove, which also needs PS
    /// EvadeAttack and evadeAttacking.
    /// </summary>
    private void EvadeAttackMoveOn()
    {
        evadeAttackMove = true;
    }

    private void EvadeAttackMoveOff()
    {
        evadeAttackMove = false;
    }
    /// <summary>
    /// Turns an open evade window into an attack: the dash stops, the evade-attack drift starts and
    /// the EvadeAttack trigger fires.
    /// </summary>
    private void EvadeAttack()
    {
        evadeAttacking = false;
        evadeAttackCheck = false;
        evadeAttackMove = false;

        PS = PlayerState.EvadeAttack;
        attackEnemyAutoDirection = false;

        movePossible = false;

        // The evade dash stops here, so the two drifts never add up on the same frame.
        EvadeMoveEnd();
        // The forward drift starts here; EvadeAttackBack turns it off.
        EvadeAttackMoveOn();
        AttackingDirectionStart();

        evadeTiming = false;

        evadeAttackCheck = false;
        // Set last, after the flag resets above, so the drift condition in ComboAttackMove and the
        // guard in ButtonAttack see it as true.
        evadeAttacking = true;
        anim.SetTrigger("EvadeAttack");
    
        // Spring-bone threshold goes back to 0.01 from the evade value of 1.0.
        for (int i = 0; i < boneSetting.Length; i++)
		{
			boneSetting[i].threshold = 0.01f;
		}
    }

    /// <summary>
    /// Releases the evade-attack locks and restores the fast turn speed. It does not change PS,
    /// which stays EvadeAttack until the next action or IdleWait sets it.
    /// </summary>
    public void EvadeAttackBack()
    {
        EvadePossible = true;
        // Enables movement, so the next input frame calls Run and sets the state to Run.
        EnterMoveInput();
        DontAttack = false;
        attackingDirection = false;
        ROTATE_SPEED = 100.0f;
        evadeAttackCheck = false;
        evadeAttacking = false;
        EvadeAttackMoveOff();
        evadeMoveCheck = false;
        attackEnemyAutoDirection = false;

        evadeTiming = false;
    }
    #endregion
    #region Attack 1, 2, 3 함수
    //기본 공격 1번 콤보
    private void Attack1()
    {
        // The drift flag is cleared and then set again by StartAttackMove, so Attack1 always
        // begins with forward drift enabled.
        attackMoveCheck = false;

        // StartAttackMove also locks movement. Attack2 and Attack3 do not call it, so their drift
        // starts only when something else sets attackMoveCheck.
        StartAttackMove();

        // Attack1 turns instantly (factor 100); Attack2 and Attack3 use 6, which at 60 fps moves
        // only about 10% of the way per frame.
        ROTATE_SPEED = 100.0f;

        PS = PlayerState.Attack1;
        movePossible = false;
				
        anim.SetBool("Run", false);
        anim.SetBool("Idle", false);
        anim.SetTrigger("Attack1");
        attackEnemyAutoDirection = false;
				
		//공격 하는 동안에 캐릭터 방향 고정
		AttackingDirectionStart();
    }

    //기본 공격 2번 콤보
    private void Attack2()
    {
        attackMoveCheck = false;

        // With a Lerp factor of 6, input still turns the second hit, but gradually.
        ROTATE_SPEED = 6.0f;

        PS = PlayerState.Attack2;
        movePossible = false;

        anim.SetBool("Run", false);
        anim.SetBool("Idle", false);
        anim.SetTrigger("Attack2");

        attackEnemyAutoDirection = false;

        //공격 하는 동안에 캐릭터 방향 고정
        AttackingDirectionStart();
    }

    //기본 공격 3번 콤보
    private void Attack3()
    {
        attackMoveCheck = false;

        // Same slow turn as Attack2 for the third hit.
        ROTATE_SPEED = 6.0f;

        PS = PlayerState.Attack3;
        movePossible = false;
				
        anim.SetBool("Run", false);
        anim.SetBool("Idle", false);
        anim.SetTrigger("Attack3");

        attackEnemyAutoDirection = false;

		//공격 하는 동안에 캐릭터 방향 고정
		AttackingDirectionStart();

    }

    //애니매이션 이벤트 종료시 콤보수 초기화
    private void ComboReset()
    {
        // Resets the combo chain to Attack1 and stops the attack drift.
        comboSet = 0;
				
		attackMoveCheck = false;
    }
    /// <summary>
    /// Advances the chain: ButtonAttack moves to Attack2 only at comboSet 1 and to Attack3 only at
    /// 2.
    /// </summary>
    private void IncreaseCombo()
    {
        comboSet += 1;
    }

    /// <summary>
    /// Re-enables movement input; CommonMovementMethod and AutoRun check movePossible.
    /// </summary>
    private void EnterMoveInput()
    {
        movePossible = true;
    }
    //애니매이션 종료시 Idle로 캐릭터 돌림
    private void Attack1Back()
    {
        // The end of Attack1 is ignored once the combo has moved on to Attack2 or been replaced by
        // an evade or skill, so a late end call does not cancel the next action.
        if (PS != PlayerState.Attack2 && PS != PlayerState.Evade && PS != PlayerState.Skill_GiantSpanner) {

            anim.SetTrigger("Attack1Back");

            // The next movement input can call Run at once.
            EnterMoveInput();
            attackingDirection = false;
            attackEnemyAutoDirection = false;
            attackMoveCheck = false;
            movePossible = true;
            EvadePossible = true;
            evadeTiming = false;
            DontAttack = false;

            ComboReset();

            if (autoBattle == true)
            {
                StartCoroutine("IdleWait");
            }
        }
    }
    private void Attack2Back()
    {
        // The end of Attack2 is ignored once Attack3, an evade or a skill has taken over.
        if (PS != PlayerState.Attack3 && PS != PlayerState.Evade && PS != PlayerState.Skill_GiantSpanner) {

            anim.SetTrigger("Attack2Back");

            EnterMoveInput();
            attackingDirection = false;
            attackEnemyAutoDirection = false;
            ROTATE_SPEED = 100.0f;
            attackMoveCheck = false;
            movePossible = true;
            EvadePossible = true;
            evadeTiming = false;
            DontAttack = false;

            ComboReset();

            if (autoBattle == true)
            {
                StartCoroutine("IdleWait");
            }
        }
    }
    private void Attack3Back()
    {
        // Attack3 ends the chain, so only an evade or skill blocks this reset.
        if (PS != PlayerState.Evade && PS != PlayerState.Skill_GiantSpanner) {

            anim.SetTrigger("Attack3Back");
            EnterMoveInput();
            
            attackingDirection = false;
            attackEnemyAutoDirection = false;
            ROTATE_SPEED = 100.0f;
            
            attackMoveCheck = false;
            movePossible = true;
            EvadePossible = true;
            evadeTiming = false;
            DontAttack = false;
            
            ComboReset();

            if (autoBattle == true)
            {
                StartCoroutine("IdleWait");
            }
        }
    }
    #endregion
    #region 스킬 관련 앰숀

    /// <summary>
    /// Turns on Attack drift and locks movement input.
    /// </summary>
    private void StartAttackMove()
    {
        attackMoveCheck = true;
        // Movement stays locked until an Attack Back method or another reset calls EnterMoveInput.
        movePossible = false;
    }
    private void StopAttackMove()
    {
        attackMoveCheck = false;
    }

    //스킬 멀리 앞으로 나가기 위한 on,off 판정시간
    private void SkillMoveCheckOn()
    {
        // Enables the skill forward push in ComboAttackMove; SkillMoveCheckOff or a reset turns it
        // off.
        skillMoveCheck = true;
    }

    private void SkillMoveCheckOff()
    {
        skillMoveCheck = false;
    }
    #endregion
    #endregion
    #region 공격 인풋(MoveInput, Evade, Attack)을 막기 위한 변수

    //아머블레이크 공격시 멀리 나가는 처리
    private void ArmorBreakMoveOn()
    {
        // The stun is cleared because Update skips ComboAttackMove while isHitStuck is set, which
        // would stop the pushback.
        isHitStuck = false;
        armorBreakMove = true;
    }

    private void ArmorBreakMoveOff()
    {
        armorBreakMove = false;
    }

    //캐릭터 공격시 앞으로 움직이게 하는 처리
    private void ComboAttackMove()
    {
        // Translate moves in local space, so Vector3.back pushes opposite to the facing at 5 units
        // per second. This runs even during an armor break.
        if(armorBreakMove)
        {
            // Scaled by deltaTime, so the distance depends on how long the flag stays on, not on
            // the frame rate.
            this.transform.Translate(Vector3.back * Time.deltaTime * 5f);
        }
        // During an armor break, all forward drifts below are suppressed, even if their flags are
        // still set.
        if (!isArmorBreak)
        {
            // The dash runs only while PS is Evade and no evade attack has started; EvadeAttack
            // ends it by clearing evadeMoveCheck.
            if (PS == PlayerState.Evade && evadeMoveCheck && !evadeAttacking)
            {
                this.transform.Translate(Vector3.forward * Time.deltaTime * EvadeMoveRange);
            }

            // Evade-attack drift is 85% of the evade speed; with EvadeMoveRange 1 that is 0.85
            // units per second.
            if (PS == PlayerState.EvadeAttack && evadeAttackMove && evadeAttacking)
            {
                this.transform.Translate(Vector3.forward * Time.deltaTime * EvadeMoveRange * 0.85f);
            }

            // The skill push does not depend on PS, so it can add to an attack or evade drift on
            // the same frame.
            if (skillMoveCheck)
            {
                this.transform.Translate(Vector3.forward * Time.deltaTime * SkillGiantSpannerMoveRange);
            }

            // Combo drift is kept out of the evade states so it cannot add to the dash.
            if (PS != PlayerState.Evade && PS != PlayerState.EvadeAttack)
            {

                // Only one combo drift applies per frame, chosen by PS. For example, Attack1 at 8
                // units per second over a 0.1 s window covers 0.8 units.
                if (PS == PlayerState.Attack1 && attackMoveCheck)
                {
                    this.transform.Translate(Vector3.forward * Time.deltaTime * Attack1MoveRange);
                }
                else if (PS == PlayerState.Attack2 && attackMoveCheck)
                {
                    this.transform.Translate(Vector3.forward * Time.deltaTime * Attack2MoveRange);
                }
                else if (PS == PlayerState.Attack3 && attackMoveCheck)
                {
                    this.transform.Translate(Vector3.forward * Time.deltaTime * Attack3MoveRange);
                }
            }
        }
    }

    /// <summary>
    /// Public, so inspector values replace these defaults. Each is a speed in units per second, not
    /// a distance; distance is speed × the time the matching flag stays on.
    /// </summary>
    public float Attack1MoveRange = 8f, Attack2MoveRange = 6f, Attack3MoveRange = 4f,
        EvadeMoveRange = 1f, SkillGiantSpannerMoveRange = 1f;

    #endregion
    #endregion 캐릭터 Anim Event 함수
    #region 캐릭터 공격(발사체) 및 회피 공격 처리
    //이펙트 캐릭터 별 사운드 처리
    private void BattleGirlVoice()
    {
        // Option_3DSound 1 plays the voice at this transform; any other value plays it as a 2D
        // sound.
        if (Common.Option_3DSound == 1) {
				MasterAudio.PlaySound3DAndForget("BattleGirl_Attack_Voice", this.transform);
			}
			else {
				MasterAudio.PlaySoundAndForget("BattleGirl_Attack_Voice");
			}
    }

    private void HammerGirlVoice()
    {
        if (Common.Option_3DSound == 1) {
				MasterAudio.PlaySound3DAndForget("HammerGirl_Attack_Voice", this.transform);
			}
			else {
				MasterAudio.PlaySoundAndForget("HammerGirl_Attack_Voice");
			}
    }
    //각 캐릭터 공격및 스킬 타입은 다 다름. 각 캐릭터 스킬은 캐릭터 별 컨트롤러에서 처리함.


    //기본 공격(콤보) 발사체 처리
    private void BasicAttackShot1()
    {
        // Projectiles spawn 1 unit above the pivot and face the character's forward direction at
        // that moment.
        Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
        // PoolBoss.SpawnInPool returns a pooled Transform. The next line expects a
        // PlayerBasicAttack component on it and calls it directly.
        Transform _attackEffect = PoolBoss.SpawnInPool("PlayerBasicAttack_Prefab", bulletPosition, Quaternion.LookRotation(transform.forward));
        PlayerBasicAttack _script = _attackEffect.GetComponent<PlayerBasicAttack>();

        // IDs 1–100 use the BattleGirl voice and 101–200 the HammerGirl voice; IDs outside both
        // ranges attack without a voice.
        if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100) {
            BattleGirlVoice();
        }
        if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200) {
            HammerGirlVoice();
        }

        // First combo hit: 0.8 × playerPower, so power 100 deals 80. The fourth argument is 1 only
        // for the heavy shots in this class (third hits, evade attacks and the skill) and 0
        // otherwise.
        _script.SetAttackType(playerPower * 0.8f, playerBasicAttackSpeed, "Hit_Enemy1", 0, 0);
    }

    private void BasicAttackShot2_1()
    {
        Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
        Transform _attackEffect = PoolBoss.SpawnInPool("PlayerBasicAttack_Prefab", bulletPosition, Quaternion.LookRotation(transform.forward));
        PlayerBasicAttack _script = _attackEffect.GetComponent<PlayerBasicAttack>();

        if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100) {
            BattleGirlVoice();
        }
        if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200) {
            HammerGirlVoice();
        }

        // The second hit is split into two shots of 0.5 × power each, so with power 100 both land
        // for a total of 100.
        _script.SetAttackType(playerPower * 0.5f, playerBasicAttackSpeed, "Hit_Enemy2", 0, 0);
    }

    private void BasicAttackShot2_2()
    {
        Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
        Transform _attackEffect = PoolBoss.SpawnInPool("PlayerBasicAttack_Prefab", bulletPosition, Quaternion.LookRotation(transform.forward));
        PlayerBasicAttack _script = _attackEffect.GetComponent<PlayerBasicAttack>();

        if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100) {
            BattleGirlVoice();
        }
        if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200) {
            HammerGirlVoice();
        }

        // Same strength as BasicAttackShot2_1 but with the Hit_Enemy1 hit name.
        _script.SetAttackType(playerPower * 0.5f, playerBasicAttackSpeed, "Hit_Enemy1", 0, 0);
    }

    private void BasicAttackShot3()
    {
        Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
        Transform _attackEffect = PoolBoss.SpawnInPool("PlayerBasicAttack_Prefab", bulletPosition, Quaternion.LookRotation(transform.forward));
        PlayerBasicAttack _script = _attackEffect.GetComponent<PlayerBasicAttack>();

        if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100) {
            BattleGirlVoice();
        }
        if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200) {
            HammerGirlVoice();
        }

        ObscuredFloat critcalRandomPower = Random.Range(1.3f, 2.5f);

        // Final combo hit at a fixed 1.3 × power; the random multiplier rolled above is not used
        // in this call.
        _script.SetAttackType(playerPower * 1.3f, playerBasicAttackSpeed, "Hit_Enemy3", 1, 0);
    }

    //회피(점멸) 공격 발사체 처리
    private void EvadeAttackShot1()
    {
        // First evade-attack shot: spawns the first evade prefab, charges the evade SP cost and
        // deals 0.7 × power.
        Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
        Transform _attackEffect = PoolBoss.SpawnInPool("PlayerEvadeAttack01_Prefab", bulletPosition, Quaternion.LookRotation(transform.forward));
        PlayerBasicAttack _script = _attackEffect.GetComponent<PlayerBasicAttack>();

        
        if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100) {
            BattleGirlVoice();
        }
        if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200) {
            HammerGirlVoice();
        }
       
        ObscuredFloat critcalRandomPower = Random.Range(1.3f, 2.5f);

        // SP is charged when the shot fires, not when the evade attack starts, and is clamped at
        // 0.
        playerSp -= Common_CharacterDB.playerEvadeAttackSpendSpPoint;

        if(playerSp <= 0){
			playerSp = 0;
		}

		UI.PlayerSpUpdate(playerSp, playerMaxSp);

        _script.SetAttackType(playerPower * 0.7f, playerBasicAttackSpeed, "Hit_Enemy3", 1, 0);
    }

    private void EvadeAttackShot2()
    {
        Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
        Transform _attackEffect = PoolBoss.SpawnInPool("PlayerEvadeAttack02_Prefab", bulletPosition, Quaternion.LookRotation(transform.forward));
        PlayerBasicAttack _script = _attackEffect.GetComponent<PlayerBasicAttack>();

        
         if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100) {
            BattleGirlVoice();
        }
        if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200) {
            HammerGirlVoice();
        }
                
        // Unlike the other random multipliers in this class, this one is used. The float Range
        // gives 1.0–2.5, so power 100 deals between 100 and 250.
        ObscuredFloat critcalRandomPower = Random.Range(1f, 2.5f);
						
        if (Common.Option_3DSound == 1) {
				MasterAudio.PlaySound3DAndForget("Enemy_RushAttackHit", this.transform);
			}
			else {
				MasterAudio.PlaySoundAndForget("Enemy_RushAttackHit");
			}

        playerSp -= Common_CharacterDB.playerEvadeAttackSpendSpPoint;

        if(playerSp <= 0){
			playerSp = 0;
		}

		UI.PlayerSpUpdate(playerSp, playerMaxSp);

        // The ObscuredFloat roll is converted implicitly when multiplied with playerPower.
        _script.SetAttackType(playerPower * critcalRandomPower, playerBasicAttackSpeed, "Hit_Enemy3", 1, 0);
    }
    #endregion    
    #region Player2 Unique AnimationEvent

    private void Player2_AttackShot1()
    {
        Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
        // The wide-prefab versions of the combo shots use the same spawn point and voice rules as
        // the basic ones.
        Transform _attackEffect = PoolBoss.SpawnInPool("PlayerBasicAttackWide_Prefab", bulletPosition, Quaternion.LookRotation(transform.forward));
        PlayerBasicAttack _script = _attackEffect.GetComponent<PlayerBasicAttack>();

        if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100) {
            BattleGirlVoice();
        }
        if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200) {
            HammerGirlVoice();
        }

        // Wide first hit: 0.8 × power.
        _script.SetAttackType(playerPower * 0.8f, playerBasicAttackSpeed, "Hit_Enemy1", 0, 0);
    }

    private void Player2_AttackShot2()
    {
        Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
        Transform _attackEffect = PoolBoss.SpawnInPool("PlayerBasicAttackWide_Prefab", bulletPosition, Quaternion.LookRotation(transform.forward));
        PlayerBasicAttack _script = _attackEffect.GetComponent<PlayerBasicAttack>();

        if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100) {
            BattleGirlVoice();
        }
        if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200) {
            HammerGirlVoice();
        }

        // Wide second hit: one shot at 1.0 × power instead of two half-power shots.
        _script.SetAttackType(playerPower * 1f, playerBasicAttackSpeed, "Hit_Enemy2", 0, 0);
    }

    private void Player2_AttackShot3()
    {
        
        Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
        Transform _attackEffect = PoolBoss.SpawnInPool("PlayerBasicAttackWide_Prefab", bulletPosition, Quaternion.LookRotation(transform.forward));
        PlayerBasicAttack _script = _attackEffect.GetComponent<PlayerBasicAttack>();

        if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100) {
            BattleGirlVoice();
        }
        if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200) {
            HammerGirlVoice();
        }

        ObscuredFloat critcalRandomPower = Random.Range(1.3f, 2.5f);

        // Wide third hit at a fixed 1.5 × power.
        _script.SetAttackType(playerPower * 1.5f, playerBasicAttackSpeed, "Hit_Enemy3", 1, 0);
    }

    private void Player2_AttackShot3_1()
    {
        // Rotating forward by 180° around Y aims this extra shot straight behind the character.
        Vector3 direction = Quaternion.Euler(0, 180, 0) * transform.forward;
        direction.Normalize();

        Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
        Transform _attackEffect = PoolBoss.SpawnInPool("PlayerBasicAttackWide_Prefab", bulletPosition, Quaternion.LookRotation(direction));
        PlayerBasicAttack _script = _attackEffect.GetComponent<PlayerBasicAttack>();

        if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100) {
            BattleGirlVoice();
        }
        if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200) {
            HammerGirlVoice();
        }

        // The rear shot deals 0.6 × power with the heavy-hit flag.
        _script.SetAttackType(playerPower * 0.6f, playerBasicAttackSpeed, "Hit_Enemy3", 1, 0);
    }
    #endregion
    #region 캐릭터 이펙트 발사 및 피격시 데미지simul 처리
    private void EffectPlay(string effectName)
    {
        // Spawns the named pooled effect at the pivot height (not raised like the projectiles),
        // facing forward.
        PoolBoss.SpawnInPool(effectName, new Vector3(transform.position.x,transform.position.y, transform.position.z), Quaternion.LookRotation(transform.forward));
    }

    public void MezDamageHit(float power, float spGet)
    {
        // Mez damage is ignored during Common.GameProgress false, an armor break, the 2 s after
        // one, a skill or with the costume's Mez immunity.
        if (Common.GameProgress && !isArmorBreak && !armorBreakUnbeatable && !isSkillUse && !costumeIncreaseNoMez) {
            if (!overDriveCheck) {
                // The cast drops the fraction before subtracting: power 12.9 removes 12 HP. Armor
                // is never reduced by Mez damage.
                playerHp -= (int)power;
            }
            else {
                // The cast binds to power alone: power 12.9 with a factor of 1.5 removes 12 × 1.5
                // = 18 HP.
                playerHp -= (int)power * Common_CharacterDB.playerOverDriveDamageUp;
            }
            // A Mez hit can also grant SP, clamped to the maximum.
            playerSp += (int)spGet;
            if(playerSp >= playerMaxSp){
                playerSp = playerMaxSp;        
            }

            // Values 51–99 pass, so the balloon appears on about 49% of hits, and not again until
            // MezMessageInit runs 9 s later.
            ObscuredInt MezMessageRandonPercent = Random.Range(0 , 100);
            if(MezMessageRandonPercent > 50 && !mezMessageCheck) {
                UI.BallonTextShow(Localization.Get("EMPHitPlayer01"), 1.5f);
                mezMessageCheck = true;
                // Invoke uses scaled time, so slow motion stretches the cooldown.
                Invoke("MezMessageInit", 9f);
            }

            UI.PlayerHpUpdate(playerHp, playerMaxHp);
            UI.PlayerSpUpdate(playerSp, playerMaxSp);
            UI.PlayerArmorUpdate(playerArmor, playerMaxArmor);
            //카메라 흔들림 Hit 캐릭터 별 사운드 처리
            shake.ShakingStart(0.4F);


            if (Common.Option_3DSound == 1) {
				MasterAudio.PlaySound3DAndForget("Shot_EMP", this.transform);
			}
			else {
				MasterAudio.PlaySoundAndForget("Shot_EMP");
			}

            Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y+0.7f, transform.position.z);
            Transform _attackEffect = PoolBoss.SpawnInPool("Eff_MezHit_01_Prefab", bulletPosition, Quaternion.Euler(-90, 0, 0));
            // Parented to the player so the Mez effect follows the character while it plays.
            _attackEffect.transform.parent = transform;

            // Flashes both materials red for 0.2 s; Hit uses the same coroutine.
            StartCoroutine("HitMaterialBlink");

            if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100) {
				if (Common.Option_3DSound == 1) {
					MasterAudio.PlaySound3DAndForget("BattleGirl_Damage_Voice", this.transform);
				}
				else {
					MasterAudio.PlaySoundAndForget("BattleGirl_Damage_Voice");
				}
			}
			if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200) {
				if (Common.Option_3DSound == 1) {
					MasterAudio.PlaySound3DAndForget("HammerGirl_Damage_Voice", this.transform);
				}
				else {
					MasterAudio.PlaySoundAndForget("HammerGirl_Damage_Voice");
				}
			}
            

            // HP reaching 0 or below calls Die; nothing here prevents Die being called again on
            // later hits.
            if (playerHp <= 0)
            {
                Die();
            }
        }
    }

    private void MezMessageInit()
    {
        mezMessageCheck = false;
    }

    public void AttackFail(int skillID){
        // skillID 0 and 1 each show their own failure text; 2 and any other unlisted id show
        // nothing.
        if (skillID == 0)
        {
//IDS_REFERENCE  : Do not erase this comment and keep it as reference.
            UI.BallonTextShow(Localization.Get("FailAttakcText01"), 2f);
        }
        if (skillID == 1)
        {
//IDS_REFERENCE  : Do not erase this comment and keep it as reference.
            UI.BallonTextShow(Localization.Get("FailAttakcText02"), 2f);
        }
        // For id 3 the text depends on the character range: 1–100, 101–200 or any other ID.
        if (skillID == 3)
        {
            if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100) {
//IDS_REFERENCE  : Do not erase this comment and keep it as reference.
                UI.BallonTextShow(Localization.Get("FailAttakcText03"), 2f);
            }
			else if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200) {
//IDS_REFERENCE  : Do not erase this comment and keep it as reference.
                UI.BallonTextShow(Localization.Get("FailAttakcText04"), 2f);
			}
			else {
//IDS_REFERENCE  : Do not erase this comment and keep it as reference.
                UI.BallonTextShow(Localization.Get("FailAttakcText05"), 2f);
			}
        }
    }
    /// <summary>
    /// 
    ///Player HIT
    ///
    /// </summary>
    #region PlayerHit...
    public void Hit(float Power, float armorPower, string hitEffectName, int hitStuckType)
    {
        // Hit is refused during a skill, but armor-break protection does not block it, unlike
        // MezDamageHit.
        if (Common.GameProgress && Common.GameProgressPlayer && !isSkillUse && !isSkillUse)
        {

            // The flag is cleared by the first hit that gets past the guard above, whatever the
            // damage.
            if(isPerfectGame){
                isPerfectGame = false;
            }

            ROTATE_SPEED = 100.0f;

            // Any hit ends the kill streak; KillComboCheck shows the 0 on the next Update.
            contunuousKillCount = 0;

            // SP rises before damage is applied: Power 25 gives 12.5, truncated to 12 SP, clamped
            // to the maximum.
            float spPoint = Power * 0.5f;
            playerSp += (int)spPoint;

            if(playerSp >= playerMaxSp){
                playerSp = playerMaxSp;        
            }

            UI.PlayerSpUpdate(playerSp, playerMaxSp);

            //카메라 흔들림 Hit 캐릭터 별 사운드 처리
            if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100) {
				if (Common.Option_3DSound == 1) {
					MasterAudio.PlaySound3DAndForget("BattleGirl_Damage_Voice", this.transform);
				}
				else {
					MasterAudio.PlaySoundAndForget("BattleGirl_Damage_Voice");
				}
			}
			if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200) {
				if (Common.Option_3DSound == 1) {
					MasterAudio.PlaySound3DAndForget("HammerGirl_Damage_Voice", this.transform);
				}
				else {
					MasterAudio.PlaySoundAndForget("HammerGirl_Damage_Voice");
				}
			}
            
            
            //맞을 때 나는 이펙트 
            Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y+1, transform.position.z);
            // The hit effect prefab is chosen by the caller through hitEffectName and appears 1
            // unit above the feet.
            PoolBoss.SpawnInPool(hitEffectName, bulletPosition, Quaternion.Euler(-90, 0, 0));

            //스텟연산
            if (Common.GameProgressPlayer)
            {
                StartCoroutine("HitMaterialBlink");

                CameraShakeStart(0.1f);

                // Normally both HP and armor drop. During overdrive only HP drops, by the int part
                // of Power times the overdrive factor, and armor is untouched.
                if (!overDriveCheck) {
                    playerHp -= (int)Power;
                    playerArmor -= (int)armorPower;
                }
                else {
                    playerHp -= (int)Power * Common_CharacterDB.playerOverDriveDamageUp;                    
                }

                UI.PlayerHpUpdate(playerHp, playerMaxHp);
                UI.PlayerArmorUpdate(playerArmor, playerMaxArmor);

                // Death is checked before armor, so a killing blow never also starts an armor
                // break.
                if (playerHp <= 0)
                {
                    Die();
                }
                else
                {
                    // Armor can break only once until ArmorRegenerateSuccess clears
                    // armorBreakCheck; later hits with armor at or below 0 fall through to the
                    // stun rules.
                    if (!armorBreakCheck && playerArmor <= 0)
                    {
                        ArmorBreak();
                        StartCoroutine(UI.ArmorBreak());
                        armorBreakCheck = true;
                    }
                    else
                    {
                        // A negative hitStuckType means no stun at all.
                        if (hitStuckType >= 0)
                        {
                            // With superArmor set, types 0 and 1 cause no stun; only type 2 causes
                            // one.
                            if (superArmor)
                            {
                                // EvadeBack runs before HitStuck here, so movePossible ends false.
                                // In the branches below the order is reversed, and EvadeBack's
                                // EnterMoveInput leaves movePossible true while isHitStuck still
                                // blocks running.
                                if(hitStuckType == 2) {
                                    EvadeBack();
                                    HitStuck(1);
                                }
                            }
                            else
                            {
                                // Without superArmor, types other than 2 are ignored while a combo
                                // hit or evade attack plays; in every other state they stun with
                                // their own type.
                                if(hitStuckType != 2) {
                                    //현재 자기의 상태(공격 모션 중일시 히트스턴에 면역)
                                    if ((PS == PlayerState.Attack1) || (PS == PlayerState.Attack2) || (PS == PlayerState.Attack3)
                                        || (PS == PlayerState.EvadeAttack)) {}
                                    else {
                                        HitStuck(hitStuckType);
                                        EvadeBack();
                                    }
                                }
                                else {
                                    // Type 2 always stuns, using stun type 1, whatever the current
                                    // state.
                                    HitStuck(1);
                                    EvadeBack();
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    private IEnumerator HitMaterialBlink()
    {
        // Setting .material on a Renderer gives it its own material instance, so the red flash
        // changes only this character.
        bodyMat.material.SetColor ("_Color", Color.red);
        armorMat.material.SetColor ("_Color", Color.red);
        bodyMat.material.SetColor ("_HColor", Color.red);
        armorMat.material.SetColor ("_HColor", Color.red);
        // WaitForSeconds uses scaled time, so during slow motion the flash lasts longer in real
        // time.
        yield return new WaitForSeconds (0.2f);

        bodyMat.material.SetColor ("_Color", SetBasicColor);
        armorMat.material.SetColor ("_Color", SetBasicColor);
        bodyMat.material.SetColor ("_HColor", SetBasicHColor);
        armorMat.material.SetColor ("_HColor", SetBasicHColor);
    }

    private IEnumerator GoodMaterialBlink()
    {
        // Cyan flash for good events (evade success, heal), with the same 0.2 s timing and restore
        // as HitMaterialBlink.
        bodyMat.material.SetColor ("_Color", Color.cyan);
        armorMat.material.SetColor ("_Color", Color.cyan);
        bodyMat.material.SetColor ("_HColor", Color.cyan);
        armorMat.material.SetColor ("_HColor", Color.cyan);
        yield return new WaitForSeconds (0.2f);

        bodyMat.material.SetColor ("_Color", SetBasicColor);
        armorMat.material.SetColor ("_Color", SetBasicColor);
        bodyMat.material.SetColor ("_HColor", SetBasicHColor);
        armorMat.material.SetColor ("_HColor", SetBasicHColor);
    }
    #endregion
    #region Character Hit Stuck 처리 함수들
    private void HitStuck(int hitStuckType)
    {
        // The animation restarts only for the first stun; further stun hits during a stun or armor
        // break only reset the flags below.
        if (!isHitStuck && !isArmorBreak) {
            anim.SetTrigger("HitStuck");

            //키입력을 이용한 회피나 공격 처리가 들어가서 다른 모션으로 초기화 시킴
            anim.SetInteger("HitStuckID", hitStuckType);
        }		
		
		// The evade attack is cancelled so its drift condition in ComboAttackMove can no longer
		// hold.
		evadeAttacking = false;
		
        // Update skips ComboAttackMove and movement input while this is true; HitStuckBack and
        // ArmorBreakMoveOn clear it.
        isHitStuck = true;
        movePossible = false;
        evadeMoveCheck = false;
        attackMoveCheck = false;
        PS = PlayerState.HitStuck;
			
    }

    private void HitStuckBack()
    {
        // Clears the stun, re-enables movement, evasion and attacks, and resets the combo.
        anim.SetTrigger("HitBack");
        movePossible = true;
        EvadePossible = true;
        evadeTiming = false;
        DontAttack = false;
        isHitStuck = false;
        attackingDirection = false;

        ComboReset();

        // EvadeBack also starts IdleWait in auto-battle, so the character returns to Idle after
        // the stun.
        EvadeBack();

        evadeAttackMove = false;
        evadeAttacking = false;
        evadeMoveCheck = false;
        skillMoveCheck = false;
        attackMoveCheck = false;
    }
    #endregion
    public void Die()
    {
        // Sets isDie and the Die state; nothing in this class resets them.
        isDie = true;
        PS = PlayerState.Die;

        // WaitForSeconds counts scaled time, so 0.3 s at timeScale 0.3 lasts about 1 second in
        // real time before normal speed returns.
        StartCoroutine("EndSlowTime");

        // Clearing both global progress flags blocks Hit, MezDamageHit, all input and the skills
        // that check them.
        Common.GameProgress = false;
        Common.GameProgressPlayer = false;

        // With the capsule collider off, physics queries and collisions no longer find the player.
        this.gameObject.GetComponent<CapsuleCollider>().enabled = false;
        anim.SetTrigger("Die");

        // After Common.resultWaitTime, the character is reset in place for the result screen.
        StartCoroutine("PositionInit");

        for (int i = 0; i < boneSetting.Length; i++)
		{
			boneSetting[i].threshold = 0.01f;
		}
    }

    IEnumerator EndSlowTime()
    {
        // Sets the global time scale, which slows every system that uses scaled time.
        Time.timeScale = 0.3f;
        // Measured in scaled time: 0.3 / 0.3 gives about 1 real second.
        yield return new WaitForSeconds(0.3f);
        Time.timeScale = 1.0f;
    }

    public void playerGameEnd()
    {
        // Brings the character to the same reset pose as after death, with the same wait.
        StartCoroutine("PositionInit");
    }
       
    IEnumerator PositionInit()
    {
        // The wait uses scaled time, so a time scale set by another method stretches it.
        yield return new WaitForSeconds(Common.resultWaitTime);
        Common.GameProgressPlayer = false;

        attackingDirection = true;
        movePossible = false;
        EvadePossible = false;
        DontAttack = true;
        // Speed is set to 0 instead of relying only on the input lock, so any later Run call moves
        // nothing.
        playerSpeed = 0;

        // All three combo back triggers fire, so the animator leaves whichever attack it is in.
        anim.SetTrigger("Attack1Back");
        anim.SetTrigger("Attack2Back");
        anim.SetTrigger("Attack3Back");
        anim.SetBool("Idle", true);
        anim.SetBool("Run", false);
        PS = PlayerState.Idle;

        // With Option_VR 0 the character snaps to its parent's origin facing -180° on Y; in VR
        // mode the position and rotation are left as they are.
        if (Common.Option_VR == 0)
        {
            Vector3 direction = new Vector3(0, 0, -1.0f);
            FaceDirection(direction);
            transform.localPosition = new Vector3(0f, 0f, 0f);
            // Setting the local angles directly after FaceDirection replaces whatever turn step
            // the coroutine has applied.
            transform.localEulerAngles = new Vector3(0f, -180f, 0f);
        }
    }   
    #endregion
    #region 캐릭터 스킬(필살기) 공격 함수
    public void Skill_GiantSpanner()
    {
        // The skill cannot start during an evade, a stun, another skill, or while the giant
        // spanner state is active.
        if (Common.GameProgress && Common.GameProgressPlayer && !isSkillUse && PS != PlayerState.Evade
            && PS != PlayerState.HitStuck && PS != PlayerState.Skill_GiantSpanner)
        {
            // Closes any open speech balloon before the skill camera plays.
            UI.BallonTextClose();
            /// <summary>
            /// 
            /// 스킬 사용시 해주어야 하는 세팅
            /// 
            /// </summary>
            StopAttackMove();

            ComboReset();
            DontAttack = true;
            movePossible = false;
            EvadePossible = false;

            anim.SetBool("Idle", false);
            anim.SetBool("Run", false);

            skillMoveCheck = false;

            // The facing is locked for the whole skill; Skill_GiantSpannerBack releases it.
            AttackingDirectionStop();

            //skill_Camera Event  

            ObscuredInt randomCamera = Random.Range(0, 3);

            // The int Range(0, 3) returns 0, 1 or 2, so each of the three camera animations has a
            // one-in-three chance.
            if(randomCamera == 0)
                UI.SkillCameraStart("Skill_GiantSpanner_Camera_Animation1", 0.8f);
            if (randomCamera == 1)
                UI.SkillCameraStart("Skill_GiantSpanner_Camera_Animation2", 0.8f);
            if (randomCamera == 2)
                UI.SkillCameraStart("Skill_GiantSpanner_Camera_Animation3", 0.8f);

            PS = PlayerState.Skill_GiantSpanner;
            // A factor of 3 makes any remaining turn during the skill slow.
            ROTATE_SPEED = 3.0f;

            playerSp -= Common_CharacterDB.player1_SkillGiantSpannerSpendSp;
            UI.PlayerSpUpdate(playerSp, playerMaxSp);

            // The spanner model becomes visible; Skill_GiantSpannerEffectOff or
            // Skill_GiantSpannerBack hides it.
            giantSpnner.SetActive(true);

            // Set after the SP charge; from here on, buff timers and SP regeneration are paused
            // until a Back method clears it.
            isSkillUse = true;
            anim.SetTrigger("Skill_GiantSpanner");
        }
    }

    private void Skill_GiantSpannerEffectOff()
    {
        // Hides the spanner before the skill fully ends; Skill_GiantSpannerBack hides it again
        // anyway.
        giantSpnner.SetActive(false);
    }

    private void Skill_GiantSpannerBack()
    {
        // Releases every skill lock and restores the fast turn speed; PS is left for the next
        // action or IdleWait to change.
        EvadePossible = true;
        DontAttack = false;
        movePossible = true;
        attackingDirection = false;
        isSkillUse = false;
        
        giantSpnner.SetActive(false);

        ROTATE_SPEED = 100.0f;

        if (autoBattle == true)
        {
            StartCoroutine("IdleWait");
        }
    }

    private void Skill_RemoteBombBack()
    {
        // Releases the same locks as Skill_GiantSpannerBack but leaves the spanner model alone;
        // Skill_RemoteBotBomb sets the same locks.
        EvadePossible = true;
        DontAttack = false;
        movePossible = true;
        attackingDirection = false;
        isSkillUse = false;

        ROTATE_SPEED = 100.0f;

        if (autoBattle == true) {
            StartCoroutine("IdleWait");
        }
    }

    private void Skill_GiantSpanner_Shot()
    {
        // The skill projectile uses skillGiantSpannerPower from Start, not playerPower, so the
        // buff multipliers are applied here.
        Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
        Transform _attackEffect = PoolBoss.SpawnInPool("Player_Skill_GiantSpannerShot_Prefab", bulletPosition, Quaternion.LookRotation(transform.forward));
        PlayerBasicAttack _script = _attackEffect.GetComponent<PlayerBasicAttack>();

        // This shot always plays the BattleGirl voice, whatever the character ID.
        BattleGirlVoice();
				
		if (Common.Option_3DSound == 1) {
			MasterAudio.PlaySound3DAndForget("Hit_Skill_GiantSpanner_Pop", this.transform);
		}
		else {
			MasterAudio.PlaySoundAndForget("Hit_Skill_GiantSpanner_Pop");
		}

        // The multiplier depends on the active buffs: overdrive alone uses playerOverDrivePowerUp,
        // the power item alone playerItemPowerUp, both together overDriveItemPowerUp, and neither
        // leaves the base power.
        if (item_PowerUpCheck || overDriveCheck) {
            if (!item_PowerUpCheck) {
                _script.SetAttackType(skillGiantSpannerPower * Common_CharacterDB.playerOverDrivePowerUp,
                    playerBasicAttackSpeed, "Hit_Skill_GiantSpanner", 1, 0);
            }
            else if (!overDriveCheck) {
                _script.SetAttackType(skillGiantSpannerPower * Common_CharacterDB.playerItemPowerUp,
                    playerBasicAttackSpeed, "Hit_Skill_GiantSpanner", 1, 0);
            }
            else {
                _script.SetAttackType(skillGiantSpannerPower * Common_CharacterDB.overDriveItemPowerUp,
                    playerBasicAttackSpeed, "Hit_Skill_GiantSpanner", 1, 0);
            }
        }
        else {
            _script.SetAttackType(skillGiantSpannerPower, playerBasicAttackSpeed, "Hit_Skill_GiantSpanner", 1, 0);
        }
    }

    public void Skill_Heal()
    {
        // SP must cover the heal cost before anything happens.
        if (Common.GameProgress && Common.GameProgressPlayer && playerSp >= Common_CharacterDB.playerSkillHealSpendSp)
        {
            // With HP and armor both full, the heal does nothing and costs no SP.
            if (playerHp < playerMaxHp || playerArmor < playerMaxArmor)
            {
                // Armor is restored only while it is not broken; during a break, only HP can be
                // healed.
                if (playerArmor < playerMaxArmor && !armorBreakCheck)
                {
                    // The bonus is Common.rescueNumber capped at 50: with a base heal of 30,
                    // rescueNumber 12 heals 42 and rescueNumber 70 heals 80.
                    if (Common.rescueNumber > 50){
                        playerArmor += Common_CharacterDB.playerSkillHealPoint + 50;
                    }
                    else{
                        playerArmor += Common_CharacterDB.playerSkillHealPoint + Common.rescueNumber;
                    }

                    if (playerArmor >= playerMaxArmor)
                    {
                        playerArmor = playerMaxArmor;
                    }

                    UI.PlayerArmorUpdate(playerArmor, playerMaxArmor);
                }

                // HP uses the same formula and cap, applied separately from armor.
                if (playerHp < playerMaxHp)
                {
                    if (Common.rescueNumber > 50){
                        playerHp += Common_CharacterDB.playerSkillHealPoint + 50;
                    }
                    else{
                        playerHp += Common_CharacterDB.playerSkillHealPoint + Common.rescueNumber;
                    }

                    if (playerHp >= playerMaxHp)
                    {
                        playerHp = playerMaxHp;
                    }

                    UI.PlayerHpUpdate(playerHp, playerMaxHp);
                }

                Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
                Transform _attackEffect = PoolBoss.SpawnInPool("Eff_Skill_Heal_Prefab", bulletPosition, Quaternion.LookRotation(transform.forward));
                // The heal effect is parented to the player so it follows the character.
                _attackEffect.transform.parent = transform;

                // SP is charged only after something was healed.
                playerSp -= Common_CharacterDB.playerSkillHealSpendSp;

                if(playerSp <= 0){
                    playerSp = 0;
                }

                StartCoroutine("GoodMaterialBlink");

                UI.captionBig.gradientTop = new Color(0f,1f,0.58f);
                UI.captionBig.gradientBottom = new Color(0f,0.34f,0.38f);
//IDS_REFERENCE  : Do not erase this comment and keep it as reference.
                UI.CaptionView(Localization.Get("WarningCaption12_1"), Localization.Get("WarningCaption12_2"));
                if (Common.Option_3DSound == 1) {
				    MasterAudio.PlaySound3DAndForget("Player_ArmorBreak2", this.transform);
			    }
			    else {
				    MasterAudio.PlaySoundAndForget("Player_ArmorBreak2");
			    }

                UI.PlayerSpUpdate(playerSp, playerMaxSp);                
            }
        }
    }
    //스킬 공격시 카메라 흔들림
    private void CameraShakeStart(float time)
    {
        // Writes a shared value in Common; the shake itself happens wherever cameraShakeTime is
        // read.
        Common.cameraShakeTime = time;
    }

    //방어막 회복 시간
    private float armorRegenerateTime, armorRegenerateMaxTime, armorRegeneratepercent;

    private void ArmorRegenerate()
    {
        // Runs only while the timer is positive. It starts at 0, so nothing happens until
        // ArmorBreakBack sets it.
        if (armorRegenerateTime > 0)
        {
            armorRegenerateTime -= Time.deltaTime;
            // Percent = (1 − remaining / max) × 100; with a 12 s maximum and 3 s left this gives
            // 75.
            armorRegeneratepercent = (1-(armorRegenerateTime / armorRegenerateMaxTime)) * 100;
            UI.ArmorRegenerateUpdate(armorRegeneratepercent);
            // On the frame the timer runs out, the bar is forced to exactly 100 and the caption
            // colours turn blue. Armor itself comes back only through ArmorRegenerateSuccess.
            if(armorRegenerateTime <= 0) {
                armorRegeneratepercent = 100f;
                UI.ArmorRegenerateUpdate(armorRegeneratepercent);
                UI.captionBig.gradientTop = new Color(0f, 0.83f, 1f);
                UI.captionBig.gradientBottom = new Color(0f, 0.27f, 0.85f);
            }
        }
    }

    public void ArmorRegenerateSuccess()
    {
        // Plays both sounds at this transform with 3D sound on, otherwise as 2D sounds.
        if (Common.Option_3DSound == 1) {
					MasterAudio.PlaySound3DAndForget("Skill_CallRemoteBot", this.transform);
                    MasterAudio.PlaySound3DAndForget("Skill_Shield", this.transform);
				}
				else {
					MasterAudio.PlaySoundAndForget("Skill_CallRemoteBot");
                    MasterAudio.PlaySoundAndForget("Skill_Shield");
				}

        // Shows the armor mesh again and clears both break flags; armorBreakUnbeatable is not
        // changed here.
        armor.SetActive(true);
        // Clearing armorBreakCheck allows a later hit to break the armor again.
        armorBreakCheck = false;
        isArmorBreak = false;
        

        // Armor returns at 60% of its maximum: a maximum of 200 gives 120.
        playerArmor = playerMaxArmor * 0.6f;

        armorRegeneratepercent = 0f;

        UI.PlayerArmorUpdate(playerArmor, playerMaxArmor);
        UI.captionBig.gradientTop = new Color(0f,1f,0.58f);
        UI.captionBig.gradientBottom = new Color(0f,0.34f,0.38f);
//IDS_REFERENCE  : Do not erase this comment and keep it as reference.
        UI.CaptionView(Localization.Get("WarningCaption11_1"), Localization.Get("WarningCaption11_2"));

        Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        Transform _attackEffect = PoolBoss.SpawnInPool("Eff_ArmorRegenerate_Prefab", bulletPosition, Quaternion.Euler(-90, 0, 0));
        _attackEffect.transform.parent = transform;
    }
    //킬 콤보 체크 
    private int checkKillNum = 0;
    private void KillComboCheck()
    {
        // The UI is told only when the streak changes, including the drop to 0 after a hit.
        if (checkKillNum != contunuousKillCount)
        {
            UI.KillComboUpdate(contunuousKillCount);
            checkKillNum = contunuousKillCount;
        }
    }
    #endregion
    #region 캐릭터 별 스킬    
    public void Skill_Mine()
    {
        // The mine costs player1_SkillMineSpendSp and needs at least that much SP.
        if (Common.GameProgress && Common.GameProgressPlayer && playerSp >= Common_CharacterDB.player1_SkillMineSpendSp)
        {
            if (Common.Option_3DSound == 1) {
					MasterAudio.PlaySound3DAndForget("Skill_CallRemoteBot", this.transform);
				}
				else {
					MasterAudio.PlaySoundAndForget("Skill_CallRemoteBot");
				}

            // The mine gets a random Y rotation of 0–160 degrees; the float Range returns values
            // in that span.
            Skill_MineObject _mine = PoolBoss.SpawnInPool("Skill_MineObject_01_Prefab", transform.position, Quaternion.Euler(0, Random.Range(0, 160), 0)).GetComponent<Skill_MineObject>();

            // Both the mine's own power and a share based on playerPower get the same multiplier,
            // chosen by the same buff rules as Skill_GiantSpanner_Shot.
            if (item_PowerUpCheck || overDriveCheck)
            {
                if (!item_PowerUpCheck) {
                    _mine.SetMineType(skillMinePower * Common_CharacterDB.playerOverDrivePowerUp,
                        playerPower * Common_CharacterDB.playerOverDrivePowerUp);
                }
                else if (!overDriveCheck) {
                    _mine.SetMineType(skillMinePower * Common_CharacterDB.playerItemPowerUp,
                        playerPower * Common_CharacterDB.playerItemPowerUp);
                }
                else {
                    _mine.SetMineType(skillMinePower * Common_CharacterDB.overDriveItemPowerUp,
                        playerPower * Common_CharacterDB.overDriveItemPowerUp);
                }
            }
            else { _mine.SetMineType(skillMinePower, playerPower); }

            // SP is charged after the mine is placed and clamped at 0.
            playerSp -= Common_CharacterDB.player1_SkillMineSpendSp;

            if(playerSp <= 0){
                playerSp = 0;
            }

            UI.PlayerSpUpdate(playerSp, playerMaxSp);
        }
    }

    public void Skill_Shield()
    {
        // Unlike the giant spanner skill, the shield checks SP first and does not change PS or any
        // lock.
        if (Common.GameProgress && Common.GameProgressPlayer && playerSp >= Common_CharacterDB.player2SkillShieldSpendSp)
        {
            if (Common.Option_3DSound == 1) {
					MasterAudio.PlaySound3DAndForget("Skill_Shield", this.transform);
				}
				else {
					MasterAudio.PlaySoundAndForget("Skill_Shield");
				}

            // The shield object is spawned at the feet with a random 0–160° yaw, like the mine.
            PoolBoss.SpawnInPool("Skill_ShieldObject_01_Prefab", transform.position, Quaternion.Euler(0, Random.Range(0, 160), 0));

            playerSp -= Common_CharacterDB.player2SkillShieldSpendSp;

            if (playerSp <= 0) {
                playerSp = 0;
            }

            UI.PlayerSpUpdate(playerSp, playerMaxSp);
        }
    }

    public void Skill_Magnet()
    {
        // Only GameProgressPlayer is checked here, not Common.GameProgress.
        if (Common.GameProgressPlayer && playerSp >= Common_CharacterDB.playerSkillMagnetSpendSp)
        {
            if (Common.Option_3DSound == 1) {
					MasterAudio.PlaySound3DAndForget("Skill_CallRemoteBot", this.transform);
				}
				else {
					MasterAudio.PlaySoundAndForget("Skill_CallRemoteBot");
				}

            PoolBoss.SpawnInPool("Skill_MagnetObject_01_Prefab", transform.position, Quaternion.Euler(0, Random.Range(0, 160), 0));

            playerSp -= Common_CharacterDB.playerSkillMagnetSpendSp;

            if (playerSp <= 0) {
                playerSp = 0;
            }

            UI.PlayerSpUpdate(playerSp, playerMaxSp);
        }
    }

    // remotBot Skill
    private GameObject remoteBot;
    
    private void RemoteBotBombShot()
    {
        // Uses the remoteBot found by Skill_RemoteBotBomb, so that method must have run first.
        remoteBot.GetComponent<RemoteBot_AI_Controller>().RemoteBotBomob();
    }

    /// 몬스터 리모트 폭파 스킬
    public void Skill_CallRemoteBot()
    {
        // The bot is summoned and its SP cost is charged whenever player progress is on; the
        // current SP amount is not checked.
        if (Common.GameProgressPlayer)
        {
            if (Common.Option_3DSound == 1) {
                MasterAudio.PlaySound3DAndForget("Skill_CallRemoteBot", this.transform);
            }
            else {
                MasterAudio.PlaySoundAndForget("Skill_CallRemoteBot");
            }

            // Spawned at the player's feet with a random yaw between 0 and 160 degrees.
            PoolBoss.SpawnInPool("RemoteBot01_01_Prefab", transform.position, Quaternion.Euler (0, Random.Range (0, 160), 0));

            // The charge is not clamped, so SP can drop below 0 here.
            playerSp -= Common_CharacterDB.player2_SkillCallRemoteBotSpendSp;
            UI.PlayerSpUpdate(playerSp, playerMaxSp);
        }
    }
    
    /// 몬스터 폭파 스킬 실행
    public void Skill_RemoteBotBomb()
    {
        // Has the same state conditions as Skill_GiantSpanner, minus the Common.GameProgress
        // check.
        if (Common.GameProgressPlayer && !isSkillUse && PS != PlayerState.Evade && PS != PlayerState.HitStuck && PS != PlayerState.Skill_GiantSpanner) {

            // FindWithTag returns one object tagged RemoteBot. The next line uses it directly, so
            // a summoned bot must exist.
            remoteBot = GameObject.FindWithTag("RemoteBot");

            // The bomb skill runs only while the bot still has HP left.
            if (remoteBot.GetComponent<RemoteBot_AI_Controller>().hp > 0) {
                UI.BallonTextClose();
                /// <summary>
                /// 
                /// 스킬 사용시 해주어야 하는 세팅
                /// 
                /// </summary>
                StopAttackMove();

                ComboReset();
                DontAttack = true;
                movePossible = false;
                EvadePossible = false;

                anim.SetBool("Idle", false);
                anim.SetBool("Run", false);

                skillMoveCheck = false;

                // The facing is locked directly, without AttackingDirectionStop, so a turn
                // coroutine that is already running can keep turning the character.
                attackingDirection = true;

                //skill_Camera Event  

                ObscuredInt randomCamera = Random.Range(0, 3);

                if (randomCamera == 0)
                    UI.SkillCameraStart("Skill_RemoteBomb_Camera_Animation1", 1f);
                if (randomCamera == 1)
                    UI.SkillCameraStart("Skill_RemoteBomb_Camera_Animation2", 1f);
                if (randomCamera == 2)
                    UI.SkillCameraStart("Skill_RemoteBomb_Camera_Animation3", 1f);

                // The giant spanner state and animation trigger are reused, so every guard that
                // blocks during Skill_GiantSpanner also blocks during the bomb.
                PS = PlayerState.Skill_GiantSpanner;
                // A factor of 2 makes turning during the bomb even slower than during the spanner
                // skill (3).
                ROTATE_SPEED = 2.0f;

                // Charged with the same cost as summoning the bot, and not clamped.
                playerSp -= Common_CharacterDB.player2_SkillCallRemoteBotSpendSp;
                UI.PlayerSpUpdate(playerSp, playerMaxSp);
                isSkillUse = true;
                anim.SetTrigger("Skill_GiantSpanner");
            }
        }
    }
    
    // remote bot hacking Skill
    private float hackingFailNumber = 0;
    /// <summary>
    /// Set only when a Mez object in range was hacked during this call; it is reset at the end of
    /// the call.
    /// </summary>
    private bool mezHackingCheck = false;
    public void Skill_RemoteHacking()
    {
       
        // Each use rolls against every ItemBox within 1.5 units, then hacks every Mez object in
        // that radius.
        if (Common.GameProgressPlayer && !isSkillUse && PS != PlayerState.Evade && PS != PlayerState.HitStuck && PS != PlayerState.Skill_GiantSpanner)
        {
            // 해킹이 성공할지 실패할지 결정하는 변수
            float hackingSuccessPercent = Common_CharacterDB.player2_SkillRemoteBotBombPower * 0.15f * 1 + hackingFailNumber;
            
            // Centred on the player (not ahead of it like ButtonAttack) with a 1.5-unit radius.
            Collider[] overlapped = Physics.OverlapSphere(transform.position, 1.5f);
            // Counts successful box hacks; it picks the success or failure balloon below.
            ObscuredInt checkItemNum = 0;

            for (var i = 0; i < overlapped.Length; i++)
            {
                if (overlapped[i].CompareTag("ItemBox"))
                {
                    ItemBox itemBoxIS = overlapped[i].GetComponent<ItemBox>();

                    // 해킹에 성공하는 구문
                    ObscuredInt hackingPercent = Random.Range(0, 100);
                    // The percent is fixed at the start of the call. For example, a bomb power of
                    // 200 gives 30, and values 0–30 of the 0–99 roll pass, so 31%; after one
                    // failure the next call uses 40.
                    if(hackingPercent <= hackingSuccessPercent){

                        itemBoxIS.HackingSuccess();
                        // A success sets the failure bonus back to 0 for the next call.
                        hackingFailNumber = 0;// 해킹 성공시 실패 퍼센트는 다시 0으로 초기화 시켜준다.
                        checkItemNum++;
                    }
                    else{
                        itemBoxIS.HackingFail();
                        // Each failed box adds 10 points to the next call's chance; boxes later in
                        // the same call still use this call's percent.
                        hackingFailNumber += 10;

                    }
                }
            }
            
            // The balloon reports success when at least one box was hacked; with no boxes in range
            // it reports failure.
            if(checkItemNum > 0) {                
//IDS_REFERENCE  : Do not erase this comment and keep it as reference.
                UI.BallonTextShow(Localization.Get("HackSuccess"), 2f);
            }
            else {
//IDS_REFERENCE  : Do not erase this comment and keep it as reference.
                UI.BallonTextShow(Localization.Get("HackFail"), 2f);
            }

            // EMP 오브젝트 해킹

            GameObject[] checkMezObject = GameObject.FindGameObjectsWithTag("Mez");

            // Mez objects are counted across the whole scene, but only the ones inside the
            // 1.5-unit sphere are hacked.
            if (checkMezObject.Length > 0) {
                for (var i = 0; i < overlapped.Length; i++)
                {
                    if (overlapped[i].CompareTag("Mez"))
                    {
                        StageGimmick_MezObject mezObjectIS = overlapped[i].GetComponent<StageGimmick_MezObject>();

                        mezObjectIS.HackingSuccess();

                        // The remaining count is shown as total minus one: with 3 Mez objects in
                        // the scene the balloon reads 2 followed by the localised text.
                        if (checkMezObject.Length - 1 > 0) {
//IDS_REFERENCE  : Do not erase this comment and keep it as reference.
                            UI.BallonTextShow((checkMezObject.Length - 1) + " " + Localization.Get("EMPPlayer02Text02"), 2f);
                            mezHackingCheck = true;
                        }
                        else {
//IDS_REFERENCE  : Do not erase this comment and keep it as reference.
                            UI.BallonTextShow(Localization.Get("EMPPlayer02Text01"), 2f);
                            mezHackingCheck = true;
                        }
                    }
                }
            }

            // Hacking a Mez object refills SP through MezObjectDestroyGetSp instead of charging
            // the skill's cost.
            if (mezHackingCheck)
            {
                MezObjectDestroyGetSp();
            }
            else {
                // Without a Mez hack the cost is charged, not clamped, even when no box was
                // hacked.
                playerSp -= Common_CharacterDB.player2_SkillRemoteHackingSpendSp;
            }

            UI.PlayerSpUpdate(playerSp, playerMaxSp);

            // Reset so the next call starts without the flag.
            mezHackingCheck = false;
        }
    }

    public void Skill_RemoteBotBombMAnimation()
    {
        // Passes the skill on to the bot found earlier by Skill_RemoteBotBomb.
        remoteBot.GetComponent<RemoteBot_AI_Controller>().RemoteBotSkill();
    }
    #endregion
    #region 캐릭터 별 오버드라이브 스킬 관련 함수
    /// <summary>
    /// No method in this class sets this back to false, so within this class overdrive can be
    /// started once.
    /// </summary>
    public bool overDriveCheck = false;

    public void Skill_OverDrive()
    {        
        // A second call while overdrive is active does nothing.
        if (!overDriveCheck)
        {
            UI.BallonTextClose();
            // The camera shot lasts 0.4 for IDs 1–100 and 0.6 for 101–200; other IDs get no skill
            // camera.
            UI.OverDriveIcon();

            if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100) {
                UI.SkillCameraStart("Skill_OverDrive_Camera_Animation", 0.4f);
            }

            if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200) {
                UI.SkillCameraStart("Skill_OverDrive_Camera_Animation", 0.6f);
            }

            // While PS is Skill_OverDrive, ButtonAttack refuses to attack, and the lift and
            // hostage methods stay idle.
            PS = PlayerState.Skill_OverDrive;
            anim.SetTrigger("Skill_OverDrive");

            // Armor is refilled to full, and Hit does not reduce it while overdrive is active.
            playerArmor = playerMaxArmor;
            UI.PlayerArmorUpdate(playerArmor, playerMaxArmor);

            // Power and speed are multiplied on top of any active item buff. For example, base
            // power 100 with a 1.5 item buff is 150, and with overdrive at ×2 it becomes 300; when
            // the item ends, Item_PowerUpEnd rebuilds it as 100 × 2 = 200.
            playerPower *= Common_CharacterDB.playerOverDrivePowerUp;
            playerSpeed *= Common_CharacterDB.playerOverDriveSpeedUp;

            // Set before the skill plays; Hit and MezDamageHit use it to apply the extra damage
            // factor.
            overDriveCheck = true;

            isSkillUse = true;
            ROTATE_SPEED = 100.0f;

            Vector3 direction = new Vector3(0, 0, -1.0f);
            // The character turns to face -Z for the overdrive scene.
            FaceDirection(direction);

            // Every input lock is set; Skill_OverDriveBack releases them.
            attackingDirection = true;
            movePossible = false;
            EvadePossible = false;
            DontAttack = true;
            evadeTiming = false;
            evadeMoveCheck = false;
        }
    }

    //오버드라이브 스킬 액션에서 스로우 모션 연출
    private void TimeScaleChange(float time)
    {
        // Changes the global time scale; Skill_OverDriveBack puts it back to 1.
        Time.timeScale = time;
    }

    /// <summary>
    /// Hides the armor mesh and shows the overdrive break effects; playerArmor itself stays at the
    /// full value set by Skill_OverDrive.
    /// </summary>
    private void OverDriveBlowArmor()
    {
        if (Common.Option_3DSound == 1) {
                MasterAudio.PlaySound3DAndForget("Player_ArmorBreak", this.transform);
                MasterAudio.PlaySound3DAndForget("Player_ArmorBreak2", this.transform);
            }
            else {
                MasterAudio.PlaySoundAndForget("Player_ArmorBreak");
                MasterAudio.PlaySoundAndForget("Player_ArmorBreak2");
            }

        // Only the mesh is hidden; armorBreakCheck and isArmorBreak stay as they are, so this is
        // not treated as an armor break.
        armor.SetActive(false);
        //방어막 깨지는 이펙트
        Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y + 1.5f, transform.position.z);
        // The overdrive effects spawn 1.5 units up, higher than the 1-unit offset used for the
        // normal armor break.
        PoolBoss.SpawnInPool("Eff_OverDriveArmorBreak_Prefab", bulletPosition, Quaternion.identity);

        //캐릭터 별 알맞은 파츠 연출 소환
        if (Common_CharacterDB.characterID == 1)
            PoolBoss.SpawnInPool("BattleGirl_01_PartsBreak_Prefab", bulletPosition, Quaternion.Euler(-90, 0, 0));
        if (Common_CharacterDB.characterID == 2)
            PoolBoss.SpawnInPool("BattleGirl_02_PartsBreak_Prefab", bulletPosition, Quaternion.Euler(-90, 0, 0));
        if (Common_CharacterDB.characterID == 3)
            PoolBoss.SpawnInPool("BattleGirl_03_PartsBreak_Prefab", bulletPosition, Quaternion.Euler(-90, 0, 0));
        if (Common_CharacterDB.characterID == 4)
            PoolBoss.SpawnInPool("BattleGirl_04_PartsBreak_Prefab", bulletPosition, Quaternion.Euler(-90, 0, 0));
        if (Common_CharacterDB.characterID == 5)
            PoolBoss.SpawnInPool("BattleGirl_05_PartsBreak_Prefab", bulletPosition, Quaternion.Euler(-90, 0, 0));

        if (Common_CharacterDB.characterID == 101)
            PoolBoss.SpawnInPool("HammerGirl_01_PartsBreak_Prefab", bulletPosition, Quaternion.Euler(-90, 0, 0));
        if (Common_CharacterDB.characterID == 102)
            PoolBoss.SpawnInPool("HammerGirl_02_PartsBreak_Prefab", bulletPosition, Quaternion.Euler(-90, 0, 0));
        if (Common_CharacterDB.characterID == 103)
            PoolBoss.SpawnInPool("HammerGirl_03_PartsBreak_Prefab", bulletPosition, Quaternion.Euler(-90, 0, 0));
        if (Common_CharacterDB.characterID == 104)
            PoolBoss.SpawnInPool("HammerGirl_04_PartsBreak_Prefab", bulletPosition, Quaternion.Euler(-90, 0, 0));
        if (Common_CharacterDB.characterID == 105)
            PoolBoss.SpawnInPool("HammerGirl_05_PartsBreak_Prefab", bulletPosition, Quaternion.Euler(-90, 0, 0));
    }

    private void Skill_OverDriveBack()
    {
        // Time scale is restored first in case a TimeScaleChange call left it slowed.
        Time.timeScale = 1.0f;
        // Overdrive keeps running afterwards (overDriveCheck stays true); only the skill locks are
        // released.
        isSkillUse = false;
        attackingDirection = false;
        movePossible = true;
        EvadePossible = true;
        evadeTiming = false;
        DontAttack = false;
        isHitStuck = false;
        ComboReset();
    }
    #endregion
    #region 캐릭터 ItemAnimation 관련 함수
    public void PlayerWin()
    {
        // Fires only the Win trigger; no state or flags change.
        anim.SetTrigger("Win");
    }

    //아이템 버프 상태 및 지속 시간
    public bool item_PowerUpCheck, item_SpeedUpCheck;
    /// <summary>
    /// Remaining buff time in seconds, counted down by PowerUpKeepTime and SpeedUpKeepTime.
    /// </summary>
    private float powerKeepTimeMax, speedKeepTimeMax;

    #region Attack Power Up
    public void Item_PowerUp()
    {
        // A second pickup while the buff is active is ignored; the timer is not refreshed.
        if (item_PowerUpCheck == false)
        {
            Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y+1, transform.position.z);
            Transform _attackEffect = PoolBoss.SpawnInPool("Eff_ItemGet_Prefab", bulletPosition, Quaternion.LookRotation(transform.forward));
            _attackEffect.transform.parent = transform;

            // Duration is the shared buff time plus the costume bonus; for example 10 + 3 gives 13
            // seconds.
            powerKeepTimeMax = Common.itemBuffKeepTime + costumeIncreaseItemKeepTime;
            item_PowerUpCheck = true;
            // Multiplies the current power, which may already include overdrive; Item_PowerUpEnd
            // rebuilds it from temp_PlayerPower.
            playerPower *= Common_CharacterDB.playerItemPowerUp;

            UI.captionBig.gradientTop = new Color(0f,1f,0.58f);
            UI.captionBig.gradientBottom = new Color(0f,0.34f,0.38f);
//IDS_REFERENCE  : Do not erase this comment and keep it as reference.
            UI.CaptionView(Localization.Get("WarningCaption04_1"), Localization.Get("WarningCaption04_2"));
            UI.powerUpIcon.SetActive(true);

            if (Common.Option_3DSound == 1) {
					MasterAudio.PlaySound3DAndForget("Item_StatUp", this.transform);
				}
				else {
					MasterAudio.PlaySoundAndForget("Item_StatUp");
				}
        }
    }
    #endregion
    #region Sp Restore
    public void Item_SpUp()
    {
        // A full SP bar skips the pickup entirely, with no effect or caption.
        if (playerSp != playerMaxSp) {
            // Grants 60% of the maximum, truncated: a maximum of 150 gives 90, clamped below.
            float spGetPoint = playerMaxSp * 0.6f;
            playerSp += (int)spGetPoint;
            if(playerSp >= playerMaxSp){
                playerSp = playerMaxSp;        
            }

            Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y+1, transform.position.z);
            Transform _attackEffect = PoolBoss.SpawnInPool("Eff_ItemGet_Prefab", bulletPosition, Quaternion.LookRotation(transform.forward));
            _attackEffect.transform.parent = transform;

            UI.PlayerSpUpdate(playerSp, playerMaxSp);

            UI.captionBig.gradientTop = new Color(0f,1f,0.58f);
            UI.captionBig.gradientBottom = new Color(0f,0.34f,0.38f);
//IDS_REFERENCE  : Do not erase this comment and keep it as reference.
            UI.CaptionView(Localization.Get("WarningCaption06_1"), Localization.Get("WarningCaption06_2"));

           if (Common.Option_3DSound == 1) {
					MasterAudio.PlaySound3DAndForget("Item_StatUp", this.transform);
				}
				else {
					MasterAudio.PlaySoundAndForget("Item_StatUp");
				}
        }
    }
    #endregion
    #region Hp Restore
    public void Item_HpUp()
    {
        // Full HP skips the pickup entirely.
        if (playerHp != playerMaxHp) {
            // Grants 50% of the maximum, truncated: a maximum of 333 gives 166, clamped to the
            // maximum.
            float hpGetPoint = playerMaxHp * 0.5f;
            playerHp += (int)hpGetPoint;
            if(playerHp >= playerMaxHp){
                playerHp = playerMaxHp;        
            }

            Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y+1, transform.position.z);
            Transform _attackEffect = PoolBoss.SpawnInPool("Eff_ItemGet_Prefab", bulletPosition, Quaternion.LookRotation(transform.forward));
            _attackEffect.transform.parent = transform;

            UI.PlayerHpUpdate(playerHp, playerMaxHp);

            UI.captionBig.gradientTop = new Color(0f,1f,0.58f);
            UI.captionBig.gradientBottom = new Color(0f,0.34f,0.38f);
//IDS_REFERENCE  : Do not erase this comment and keep it as reference.
            UI.CaptionView(Localization.Get("WarningCaption07_1"), Localization.Get("WarningCaption07_2"));

            if (Common.Option_3DSound == 1) {
					MasterAudio.PlaySound3DAndForget("Item_StatUp", this.transform);
				}
				else {
					MasterAudio.PlaySoundAndForget("Item_StatUp");
				}
        }
    }
    #endregion
    #region Move Speed Up
    public void Item_SpeedUp()
    {
        // Works like Item_PowerUp: ignored while active, with no timer refresh.
        if (item_SpeedUpCheck == false)
        {
            Vector3 bulletPosition = new Vector3(transform.position.x, transform.position.y+1, transform.position.z);
            Transform _attackEffect = PoolBoss.SpawnInPool("Eff_ItemGet_Prefab", bulletPosition, Quaternion.LookRotation(transform.forward));
            _attackEffect.transform.parent = transform;

            // Setting this positive also pauses SP regeneration, because SpRegenerate only works
            // while speedKeepTimeMax is 0 or less.
            speedKeepTimeMax = Common.itemBuffKeepTime + costumeIncreaseItemKeepTime;
            item_SpeedUpCheck = true;
            // Multiplies the current speed; Item_SpeedUpEnd rebuilds it from temp_PlayerSpeed.
            playerSpeed *= Common_CharacterDB.playerItemSpeedUp;

            UI.captionBig.gradientTop = new Color(0f,1f,0.58f);
            UI.captionBig.gradientBottom = new Color(0f,0.34f,0.38f);
//IDS_REFERENCE  : Do not erase this comment and keep it as reference.
            UI.CaptionView(Localization.Get("WarningCaption05_1"), Localization.Get("WarningCaption05_2"));
            UI.speedUpIcon.SetActive(true);

            if (Common.Option_3DSound == 1) {
					MasterAudio.PlaySound3DAndForget("Item_StatUp", this.transform);
				}
				else {
					MasterAudio.PlaySoundAndForget("Item_StatUp");
				}
        }
    }
    #endregion
    #region Power, Speed Utill func
    //Attack Power Up, Move Speed Up 지속 시간     
    private void PowerUpKeepTime()
    {
        // The countdown pauses during skills, so a skill extends the buff's real duration.
        if (item_PowerUpCheck == true && !isSkillUse)
        {
            // Scaled time is used, so slow motion also slows the countdown.
            powerKeepTimeMax -= Time.deltaTime; 
            if (powerKeepTimeMax <= 0)
            {
                Item_PowerUpEnd();
            }
        }
    }
    private void SpeedUpKeepTime()
    {
        // Paused during skills, like the power buff.
        if (item_SpeedUpCheck == true && !isSkillUse)
        {
            speedKeepTimeMax -= Time.deltaTime;
            if (speedKeepTimeMax <= 0)
            {
                Item_SpeedUpEnd();
            }
        }
    }
    #endregion
    #region Sp Regenerate
    // Sp 자동 회복   
    private float SpRegenerateCheck;
    /// <summary>
    /// Adds a fixed SP amount each time its timer runs out, starting at playerSpRegenerateTime from
    /// Start.
    /// </summary>
    private void SpRegenerate()
    {
        // Regeneration stops while the bar is full, during skills or when player progress is off;
        // the timer then holds its value.
        if (Common.GameProgressPlayer && !isSkillUse && playerSp < playerMaxSp)
        {
            // The timer counts down first; the gain happens on the frame after it reaches 0 or
            // below.
            if (SpRegenerateCheck > 0)
            {
                SpRegenerateCheck -= Time.deltaTime;
            }
            else
            {
                // No SP is added while a speed buff timer is running; the timer then stays at 0 or
                // below, so the gain happens on the first frame after the buff ends.
                if (speedKeepTimeMax <= 0)
                {
                    if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100)
                    {
                        // Gain per tick is 3 + costume bonus + SP grade: grade 2 with a costume
                        // bonus of 1 gives 6 SP.
                        playerSp += 3 + costumeIncreaseSpRegenerate + Common_CharacterDB.player1_SpGrade;
                    }

                    if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200)
                    {
                        playerSp += 3 + costumeIncreaseSpRegenerate + Common_CharacterDB.player2_SpGrade;
                    }

                    if (playerSp >= playerMaxSp)
                    {
                        playerSp = playerMaxSp;
                    }

                    UI.PlayerSpUpdate(playerSp, playerMaxSp);

                    // The timer restarts only after a gain; the pause branches above leave it as
                    // it is.
                    SpRegenerateCheck = Common_CharacterDB.playerSpRegenerateTime;
                }
            }
        }
    }
    #endregion
    #region Power Up, Speed Up End
    // AttackPower Up effect endTime
    private void Item_PowerUpEnd()
    {
        // The power is rebuilt from the unbuffed value and, if overdrive is active, multiplied by
        // the overdrive factor again so that buff stays.
        if (overDriveCheck == false)
        {
            playerPower = temp_PlayerPower;
        }
        else
        {
            // For example, base 100 with overdrive ×2 gives 200 after the item ends.
            playerPower = temp_PlayerPower;
            playerPower *= Common_CharacterDB.playerOverDrivePowerUp;
        }
        UI.captionBig.gradientTop = Color.red;
        UI.captionBig.gradientBottom = new Color(0.4f, 0f, 0f);
//IDS_REFERENCE  : Do not erase this comment and keep it as reference.
        UI.CaptionView(Localization.Get("WarningCaption08_1"), Localization.Get("WarningCaption08_2"));
        UI.powerUpIcon.SetActive(false);
        item_PowerUpCheck = false;
    }

    // Move Spped Up effect endTime
    private void Item_SpeedUpEnd()
    {
        // Speed is rebuilt the same way as power: the base value, times the overdrive factor when
        // overdrive is active.
        if (overDriveCheck == false)
        {
            playerSpeed = temp_PlayerSpeed;
        }
        else
        {
            playerSpeed = temp_PlayerSpeed;
            playerSpeed *= Common_CharacterDB.playerOverDriveSpeedUp;
        }
        UI.captionBig.gradientTop = Color.red;
        UI.captionBig.gradientBottom = new Color(0.4f, 0f, 0f);
//IDS_REFERENCE  : Do not erase this comment and keep it as reference.
        UI.CaptionView(Localization.Get("WarningCaption09_1"), Localization.Get("WarningCaption09_2"));
        UI.speedUpIcon.SetActive(false);
        item_SpeedUpCheck = false;
    }
    #endregion
    #endregion
    #region 캐릭터 오토 배틀 관련 함수
    //캐릭터 오토 배틀 구현 게임성을 위해서
    public bool autoBattle = false;
    /// <summary>
    /// Target chosen by FindEnemy; DistaceCheck, AutoRun and AutoAttack use its position.
    /// </summary>
    private Transform enemy;
    /// <summary>
    /// Enemy_AI_Controller of the current target; AutoAttack reads its hp.
    /// </summary>
    private Enemy_AI_Controller ec;

    /// <summary>
    /// Runs every frame in auto-battle and takes whichever object FindGameObjectWithTag returns for
    /// Enemy at that moment.
    /// </summary>
    private void FindEnemy()
    {
        // With no Enemy in the scene, enemy and ec keep their previous values.
        if (GameObject.FindGameObjectWithTag("Enemy") == null)
        {
            return;
        }

        // The search is repeated rather than cached, so the target can change from frame to frame.
        enemy = GameObject.FindGameObjectWithTag("Enemy").transform;
        ec = enemy.GetComponent<Enemy_AI_Controller>();

        if (ec.hp <= 0)
        {
            enemy = null;
            ec = null;

            enemy = GameObject.FindGameObjectWithTag("Enemy").transform;
            ec = enemy.GetComponent<Enemy_AI_Controller>();
            return;
        }

        if (ec.ES == EnemyState.Die)
        {
            enemy = GameObject.FindGameObjectWithTag("Enemy").transform;
            ec = enemy.GetComponent<Enemy_AI_Controller>();
        }

        if (GameObject.FindGameObjectWithTag("Enemy") == null)  {
            Idle();
        }
    }
    //적과의 거리체크해서 자동으로 행동 하도록 하기
    private void DistaceCheck()
    {
        // With no Enemy in the scene, auto-battle does nothing this frame.
        if (GameObject.FindGameObjectWithTag("Enemy") == null) {
            return;
        }

        // No auto action runs during a skill or armor break.
        if (!isSkillUse && !isArmorBreak) {
            // The first test takes every distance above 3, so the character runs at 3.2 and
            // attacks only at 3 or less.
            if (Vector3.Distance(enemy.position, this.transform.position) > 3) {
                AutoRun();
            }
            else if(Vector3.Distance(enemy.position, this.transform.position) <= 3.5f) {
                AutoAttack();
            }
        }
    }
    //자동 전투 시 자동으로 적에게 향함
    private void AutoRun()
    {
        // Uses the same conditions as manual running; when they fail, IdleWait runs instead.
        if (!isHitStuck && movePossible && !evadeTiming && !isArmorBreak && !isSkillUse) {

            // Faces the enemy on the horizontal plane by using the character's own Y for the
            // target point.
            transform.rotation = Quaternion.LookRotation(new Vector3(enemy.position.x, transform.position.y, enemy.position.z) - transform.position);
            Vector3 direction = new Vector3(0, 0, 0);
            // FaceDirection with a zero vector stops any turn in progress, so it cannot undo the
            // snap above.
            FaceDirection(direction);

            Run();

            Vector3 pos = transform.position;
            // Moves along the new forward direction at playerSpeed units per second.
            pos += transform.forward * playerSpeed * Time.deltaTime;
            transform.position = pos;
        }
        else
        {
            StartCoroutine("IdleWait");
        }
    }
    //자동 전투 시 자동으로 공격을 하게 됨.
    private void AutoAttack()
    {
        // Attacks only outside skills and armor breaks, like DistaceCheck.
        if (!isSkillUse && !isArmorBreak) {
            // An enemy at exactly 0 HP still counts as a target; only negative HP goes back to
            // IdleWait.
            if (ec.hp >= 0) {
                ButtonAttack();
                // The snap to face the enemy happens after ButtonAttack, so it changes the facing
                // that ButtonAttack's own target search set.
                transform.rotation = Quaternion.LookRotation(new Vector3(enemy.position.x, transform.position.y, enemy.position.z) - transform.position);
            }
            else {
                StartCoroutine("IdleWait");
            }
        }
    }

    //자기장에 빨려 들어가는 처리 부분
    public bool isDrag = false;

    /// <summary>
    /// Point the character is pulled toward while isDrag is set.
    /// </summary>
    private Transform magnetPosition;

    /// <summary>
    /// Ignored during a skill. Each call restarts the pull at full speed 30.
    /// </summary>
    public void DragStart(Transform position)
    {
        if (!isSkillUse) {

            isDrag = true;

            // Resetting to 30 makes a repeated pull start strong again, even if one is already
            // running.
            dragSpeed = 30.0f;

            magnetPosition = position;
        }
    }

    /// <summary>
    /// Pull speed in units per second; DragMe reduces it each frame.
    /// </summary>
    private float dragSpeed = 30.0f;
    /// <summary>
    /// Runs every Update. The character faces the magnet and moves toward it while the speed
    /// decays.
    /// </summary>
    private void DragMe()
    {
        if (isDrag)
        {
            // Flattened to the character's height so the pull never tilts the character.
            transform.rotation = Quaternion.LookRotation(new Vector3(magnetPosition.position.x, transform.position.y, magnetPosition.position.z) - transform.position);

			Vector3 pos = transform.position;
			// Decay is per frame, not per second: from 30 it falls below 0.1 after 55 frames. At
			// 60 fps the total pull is at most about 30 × 9 / 60 = 4.5 units.
			dragSpeed *= 0.9f;
			pos += transform.forward * dragSpeed * Time.deltaTime;
			transform.position = pos;

            // The pull ends within 1 unit of the magnet, or below, once the speed has decayed.
            if(Vector3.Distance(transform.position, magnetPosition.position) < 1) {
                DragForceOff();
            }

            if (dragSpeed <= 0.1f) {
                DragForceOff();
            }
		}
    }

    private void DragForceOff()
    {
        isDrag = false;
    }
    #endregion

    /// <summary>
    /// Re-sends the current HP to UI without changing it.
    /// </summary>
    public void PlayerHpSetting()
    {
        UI.PlayerHpUpdate(playerHp, playerMaxHp);
    }

    /// <summary>
    /// Re-sends the current armor to UI without changing it.
    /// </summary>
    public void PlayerArmorSetting()
    {
        UI.PlayerArmorUpdate(playerArmor, playerMaxArmor);
    }

    #region Player Update...
    /// <summary>
    /// Sets every stat and component reference that the rest of the class uses. In Unity, Start
    /// runs after the first OnEnable.
    /// </summary>
    void Start()
    {
        // Must be cached before any FaceDirection call, because RotateCoroutine rotates
        // _playerTransform.
        _playerTransform = transform;
        /// <summary>
        /// 피아 식별 컬러 처리
        /// </summary>
        SetBasicColor = new Color (1.0f, 1.0f, 1.0f);
		// Base colours that both blink coroutines restore.
		SetBasicHColor = new Color (0.6f, 0.6f, 0.6f);

        /// <summary>
        /// 게임 시작시 세팅되어야할 초기값
        /// 
        /// 그냥 게임시작시 세팅되면 아지트 이동 후 초기화 필요로 함수화 시킴
        /// </summary>
        checkKillNum = 0;

        // Clears the global best streak for this run.
        Common.bestContunuousKill = 0;
        // Player input stays off from here until GameProgressPlayer is turned on again.
        Common.GameProgressPlayer = false;

        /// <summary>
        /// 
        /// 캐릭터 기본 설정
        /// 
        /// </summary>
        SpRegenerateCheck = Common_CharacterDB.playerSpRegenerateTime;

        //SkillCamera Setting
        if (GameObject.Find("PoolBoss") == null) {
            // The skill camera is switched off when no PoolBoss object exists in the scene.
            SkillCamera.SetActive(false);
        }
        
        // Fetched before MainMenuIdle, which fires animator triggers.
        anim = GetComponent<Animator>();

        ///
        /// 캐릭터들의 스킬 파워 초기화 함수 실행
        ///
        skillMinePower = Common_CharacterDB.player1_SkillMinePower + Common_CharacterDB.player1_SkillMinePowerGrade * Common_CharacterDB.player1_SkillMineIncreasePower;
        // Both skill powers are base + grade × increase: a base of 100, grade 3 and an increase of
        // 20 give 160. The mine power on the line above uses the same form.
        skillGiantSpannerPower = Common_CharacterDB.player1_SkillGiantSpannerPower + Common_CharacterDB.player1_SkillGiantSpannerPowerGrade * Common_CharacterDB.player1_SkillGiantSpannerIncreasePower;

        /// <summary>
        /// 
        /// Costume Add Up Stats
        /// 
        /// </summary>
        
        if(Common_CharacterDB.characterID == 1) {
            // Costume bonuses come from per-ID fields for IDs 1–10 and 101–110; any other ID
            // leaves all bonuses at 0 and costumeIncreaseNoMez false.
            costumeIncreaseHp = Common_CharacterDB.chID001_IncreaseHp;
            costumeIncreaseSp = Common_CharacterDB.chID001_IncreaseSp;
            costumeIncreaseArmorHp = Common_CharacterDB.chID001_IncreaseArmorHp;
            costumeIncreasePower = Common_CharacterDB.chID001_IncreasePower;
            costumeIncreaseSpeed = Common_CharacterDB.chID001_IncreaseSpeed;
            costumeIncreaseNoMez = Common_CharacterDB.chID001_IncreaseNoMez;
            costumeIncreaseItemKeepTime = Common_CharacterDB.chID001_IncreaseItemKeepTime;
            costumeIncreaseSpRegenerate = Common_CharacterDB.chID001_IncreaseSpRegenerate;
            costumeIncreaseArmorRegenerate = Common_CharacterDB.chID001_IncreaseArmorRegenerate;
        }
        if(Common_CharacterDB.characterID == 2) {
            costumeIncreaseHp = Common_CharacterDB.chID002_IncreaseHp;
            costumeIncreaseSp = Common_CharacterDB.chID002_IncreaseSp;
            costumeIncreaseArmorHp = Common_CharacterDB.chID002_IncreaseArmorHp;
            costumeIncreasePower = Common_CharacterDB.chID002_IncreasePower;
            costumeIncreaseSpeed = Common_CharacterDB.chID002_IncreaseSpeed;
            costumeIncreaseNoMez = Common_CharacterDB.chID002_IncreaseNoMez;
            costumeIncreaseItemKeepTime = Common_CharacterDB.chID002_IncreaseItemKeepTime;
            costumeIncreaseSpRegenerate = Common_CharacterDB.chID002_IncreaseSpRegenerate;
            costumeIncreaseArmorRegenerate = Common_CharacterDB.chID002_IncreaseArmorRegenerate;
        }
        if(Common_CharacterDB.characterID == 3) {
            costumeIncreaseHp = Common_CharacterDB.chID003_IncreaseHp;
            costumeIncreaseSp = Common_CharacterDB.chID003_IncreaseSp;
            costumeIncreaseArmorHp = Common_CharacterDB.chID003_IncreaseArmorHp;
            costumeIncreasePower = Common_CharacterDB.chID003_IncreasePower;
            costumeIncreaseSpeed = Common_CharacterDB.chID003_IncreaseSpeed;
            costumeIncreaseNoMez = Common_CharacterDB.chID003_IncreaseNoMez;
            costumeIncreaseItemKeepTime = Common_CharacterDB.chID003_IncreaseItemKeepTime;
            costumeIncreaseSpRegenerate = Common_CharacterDB.chID003_IncreaseSpRegenerate;
            costumeIncreaseArmorRegenerate = Common_CharacterDB.chID003_IncreaseArmorRegenerate;
        }
        if(Common_CharacterDB.characterID == 4) {
            costumeIncreaseHp = Common_CharacterDB.chID004_IncreaseHp;
            costumeIncreaseSp = Common_CharacterDB.chID004_IncreaseSp;
            costumeIncreaseArmorHp = Common_CharacterDB.chID004_IncreaseArmorHp;
            costumeIncreasePower = Common_CharacterDB.chID004_IncreasePower;
            costumeIncreaseSpeed = Common_CharacterDB.chID004_IncreaseSpeed;
            costumeIncreaseNoMez = Common_CharacterDB.chID004_IncreaseNoMez;
            costumeIncreaseItemKeepTime = Common_CharacterDB.chID004_IncreaseItemKeepTime;
            costumeIncreaseSpRegenerate = Common_CharacterDB.chID004_IncreaseSpRegenerate;
            costumeIncreaseArmorRegenerate = Common_CharacterDB.chID004_IncreaseArmorRegenerate;
        }
        if(Common_CharacterDB.characterID == 5) {
            costumeIncreaseHp = Common_CharacterDB.chID005_IncreaseHp;
            costumeIncreaseSp = Common_CharacterDB.chID005_IncreaseSp;
            costumeIncreaseArmorHp = Common_CharacterDB.chID005_IncreaseArmorHp;
            costumeIncreasePower = Common_CharacterDB.chID005_IncreasePower;
            costumeIncreaseSpeed = Common_CharacterDB.chID005_IncreaseSpeed;
            costumeIncreaseNoMez = Common_CharacterDB.chID005_IncreaseNoMez;
            costumeIncreaseItemKeepTime = Common_CharacterDB.chID005_IncreaseItemKeepTime;
            costumeIncreaseSpRegenerate = Common_CharacterDB.chID005_IncreaseSpRegenerate;
            costumeIncreaseArmorRegenerate = Common_CharacterDB.chID005_IncreaseArmorRegenerate;
        }
        if(Common_CharacterDB.characterID == 6) {
            costumeIncreaseHp = Common_CharacterDB.chID006_IncreaseHp;
            costumeIncreaseSp = Common_CharacterDB.chID006_IncreaseSp;
            costumeIncreaseArmorHp = Common_CharacterDB.chID006_IncreaseArmorHp;
            costumeIncreasePower = Common_CharacterDB.chID006_IncreasePower;
            costumeIncreaseSpeed = Common_CharacterDB.chID006_IncreaseSpeed;
            costumeIncreaseNoMez = Common_CharacterDB.chID006_IncreaseNoMez;
            costumeIncreaseItemKeepTime = Common_CharacterDB.chID006_IncreaseItemKeepTime;
            costumeIncreaseSpRegenerate = Common_CharacterDB.chID006_IncreaseSpRegenerate;
            costumeIncreaseArmorRegenerate = Common_CharacterDB.chID006_IncreaseArmorRegenerate;
        }
        if(Common_CharacterDB.characterID == 7) {
            costumeIncreaseHp = Common_CharacterDB.chID007_IncreaseHp;
            costumeIncreaseSp = Common_CharacterDB.chID007_IncreaseSp;
            costumeIncreaseArmorHp = Common_CharacterDB.chID007_IncreaseArmorHp;
            costumeIncreasePower = Common_CharacterDB.chID007_IncreasePower;
            costumeIncreaseSpeed = Common_CharacterDB.chID007_IncreaseSpeed;
            costumeIncreaseNoMez = Common_CharacterDB.chID007_IncreaseNoMez;
            costumeIncreaseItemKeepTime = Common_CharacterDB.chID007_IncreaseItemKeepTime;
            costumeIncreaseSpRegenerate = Common_CharacterDB.chID007_IncreaseSpRegenerate;
            costumeIncreaseArmorRegenerate = Common_CharacterDB.chID007_IncreaseArmorRegenerate;
        }
        if(Common_CharacterDB.characterID == 8) {
            costumeIncreaseHp = Common_CharacterDB.chID008_IncreaseHp;
            costumeIncreaseSp = Common_CharacterDB.chID008_IncreaseSp;
            costumeIncreaseArmorHp = Common_CharacterDB.chID008_IncreaseArmorHp;
            costumeIncreasePower = Common_CharacterDB.chID008_IncreasePower;
            costumeIncreaseSpeed = Common_CharacterDB.chID008_IncreaseSpeed;
            costumeIncreaseNoMez = Common_CharacterDB.chID008_IncreaseNoMez;
            costumeIncreaseItemKeepTime = Common_CharacterDB.chID008_IncreaseItemKeepTime;
            costumeIncreaseSpRegenerate = Common_CharacterDB.chID008_IncreaseSpRegenerate;
            costumeIncreaseArmorRegenerate = Common_CharacterDB.chID008_IncreaseArmorRegenerate;
        }
        if(Common_CharacterDB.characterID == 9) {
            costumeIncreaseHp = Common_CharacterDB.chID009_IncreaseHp;
            costumeIncreaseSp = Common_CharacterDB.chID009_IncreaseSp;
            costumeIncreaseArmorHp = Common_CharacterDB.chID009_IncreaseArmorHp;
            costumeIncreasePower = Common_CharacterDB.chID009_IncreasePower;
            costumeIncreaseSpeed = Common_CharacterDB.chID009_IncreaseSpeed;
            costumeIncreaseNoMez = Common_CharacterDB.chID009_IncreaseNoMez;
            costumeIncreaseItemKeepTime = Common_CharacterDB.chID009_IncreaseItemKeepTime;
            costumeIncreaseSpRegenerate = Common_CharacterDB.chID009_IncreaseSpRegenerate;
            costumeIncreaseArmorRegenerate = Common_CharacterDB.chID009_IncreaseArmorRegenerate;
        }
        if(Common_CharacterDB.characterID == 10) {
            costumeIncreaseHp = Common_CharacterDB.chID010_IncreaseHp;
            costumeIncreaseSp = Common_CharacterDB.chID010_IncreaseSp;
            costumeIncreaseArmorHp = Common_CharacterDB.chID010_IncreaseArmorHp;
            costumeIncreasePower = Common_CharacterDB.chID010_IncreasePower;
            costumeIncreaseSpeed = Common_CharacterDB.chID010_IncreaseSpeed;
            costumeIncreaseNoMez = Common_CharacterDB.chID010_IncreaseNoMez;
            costumeIncreaseItemKeepTime = Common_CharacterDB.chID010_IncreaseItemKeepTime;
            costumeIncreaseSpRegenerate = Common_CharacterDB.chID010_IncreaseSpRegenerate;
            costumeIncreaseArmorRegenerate = Common_CharacterDB.chID010_IncreaseArmorRegenerate;
        }

        // IDs 101–110 fill the same nine bonus fields from their own entries.
        if(Common_CharacterDB.characterID == 101) {
            costumeIncreaseHp = Common_CharacterDB.chID101_IncreaseHp;
            costumeIncreaseSp = Common_CharacterDB.chID101_IncreaseSp;
            costumeIncreaseArmorHp = Common_CharacterDB.chID101_IncreaseArmorHp;
            costumeIncreasePower = Common_CharacterDB.chID101_IncreasePower;
            costumeIncreaseSpeed = Common_CharacterDB.chID101_IncreaseSpeed;
            costumeIncreaseNoMez = Common_CharacterDB.chID101_IncreaseNoMez;
            costumeIncreaseItemKeepTime = Common_CharacterDB.chID101_IncreaseItemKeepTime;
            costumeIncreaseSpRegenerate = Common_CharacterDB.chID101_IncreaseSpRegenerate;
            costumeIncreaseArmorRegenerate = Common_CharacterDB.chID101_IncreaseArmorRegenerate;
        }
        if(Common_CharacterDB.characterID == 102) {
            costumeIncreaseHp = Common_CharacterDB.chID102_IncreaseHp;
            costumeIncreaseSp = Common_CharacterDB.chID102_IncreaseSp;
            costumeIncreaseArmorHp = Common_CharacterDB.chID102_IncreaseArmorHp;
            costumeIncreasePower = Common_CharacterDB.chID102_IncreasePower;
            costumeIncreaseSpeed = Common_CharacterDB.chID102_IncreaseSpeed;
            costumeIncreaseNoMez = Common_CharacterDB.chID102_IncreaseNoMez;
            costumeIncreaseItemKeepTime = Common_CharacterDB.chID102_IncreaseItemKeepTime;
            costumeIncreaseSpRegenerate = Common_CharacterDB.chID102_IncreaseSpRegenerate;
            costumeIncreaseArmorRegenerate = Common_CharacterDB.chID102_IncreaseArmorRegenerate;
        }
        if(Common_CharacterDB.characterID == 103) {
            costumeIncreaseHp = Common_CharacterDB.chID103_IncreaseHp;
            costumeIncreaseSp = Common_CharacterDB.chID103_IncreaseSp;
            costumeIncreaseArmorHp = Common_CharacterDB.chID103_IncreaseArmorHp;
            costumeIncreasePower = Common_CharacterDB.chID103_IncreasePower;
            costumeIncreaseSpeed = Common_CharacterDB.chID103_IncreaseSpeed;
            costumeIncreaseNoMez = Common_CharacterDB.chID103_IncreaseNoMez;
            costumeIncreaseItemKeepTime = Common_CharacterDB.chID103_IncreaseItemKeepTime;
            costumeIncreaseSpRegenerate = Common_CharacterDB.chID103_IncreaseSpRegenerate;
            costumeIncreaseArmorRegenerate = Common_CharacterDB.chID103_IncreaseArmorRegenerate;
        }
        if(Common_CharacterDB.characterID == 104) {
            costumeIncreaseHp = Common_CharacterDB.chID104_IncreaseHp;
            costumeIncreaseSp = Common_CharacterDB.chID104_IncreaseSp;
            costumeIncreaseArmorHp = Common_CharacterDB.chID104_IncreaseArmorHp;
            costumeIncreasePower = Common_CharacterDB.chID104_IncreasePower;
            costumeIncreaseSpeed = Common_CharacterDB.chID104_IncreaseSpeed;
            costumeIncreaseNoMez = Common_CharacterDB.chID104_IncreaseNoMez;
            costumeIncreaseItemKeepTime = Common_CharacterDB.chID104_IncreaseItemKeepTime;
            costumeIncreaseSpRegenerate = Common_CharacterDB.chID104_IncreaseSpRegenerate;
            costumeIncreaseArmorRegenerate = Common_CharacterDB.chID104_IncreaseArmorRegenerate;
        }
        if(Common_CharacterDB.characterID == 105) {
            costumeIncreaseHp = Common_CharacterDB.chID105_IncreaseHp;
            costumeIncreaseSp = Common_CharacterDB.chID105_IncreaseSp;
            costumeIncreaseArmorHp = Common_CharacterDB.chID105_IncreaseArmorHp;
            costumeIncreasePower = Common_CharacterDB.chID105_IncreasePower;
            costumeIncreaseSpeed = Common_CharacterDB.chID105_IncreaseSpeed;
            costumeIncreaseNoMez = Common_CharacterDB.chID105_IncreaseNoMez;
            costumeIncreaseItemKeepTime = Common_CharacterDB.chID105_IncreaseItemKeepTime;
            costumeIncreaseSpRegenerate = Common_CharacterDB.chID105_IncreaseSpRegenerate;
            costumeIncreaseArmorRegenerate = Common_CharacterDB.chID105_IncreaseArmorRegenerate;
        }
        if(Common_CharacterDB.characterID == 106) {
            costumeIncreaseHp = Common_CharacterDB.chID106_IncreaseHp;
            costumeIncreaseSp = Common_CharacterDB.chID106_IncreaseSp;
            costumeIncreaseArmorHp = Common_CharacterDB.chID106_IncreaseArmorHp;
            costumeIncreasePower = Common_CharacterDB.chID106_IncreasePower;
            costumeIncreaseSpeed = Common_CharacterDB.chID106_IncreaseSpeed;
            costumeIncreaseNoMez = Common_CharacterDB.chID106_IncreaseNoMez;
            costumeIncreaseItemKeepTime = Common_CharacterDB.chID106_IncreaseItemKeepTime;
            costumeIncreaseSpRegenerate = Common_CharacterDB.chID106_IncreaseSpRegenerate;
            costumeIncreaseArmorRegenerate = Common_CharacterDB.chID106_IncreaseArmorRegenerate;
        }
        if(Common_CharacterDB.characterID == 107) {
            costumeIncreaseHp = Common_CharacterDB.chID107_IncreaseHp;
            costumeIncreaseSp = Common_CharacterDB.chID107_IncreaseSp;
            costumeIncreaseArmorHp = Common_CharacterDB.chID107_IncreaseArmorHp;
            costumeIncreasePower = Common_CharacterDB.chID107_IncreasePower;
            costumeIncreaseSpeed = Common_CharacterDB.chID107_IncreaseSpeed;
            costumeIncreaseNoMez = Common_CharacterDB.chID107_IncreaseNoMez;
            costumeIncreaseItemKeepTime = Common_CharacterDB.chID107_IncreaseItemKeepTime;
            costumeIncreaseSpRegenerate = Common_CharacterDB.chID107_IncreaseSpRegenerate;
            costumeIncreaseArmorRegenerate = Common_CharacterDB.chID107_IncreaseArmorRegenerate;
        }
        if(Common_CharacterDB.characterID == 108) {
            costumeIncreaseHp = Common_CharacterDB.chID108_IncreaseHp;
            costumeIncreaseSp = Common_CharacterDB.chID108_IncreaseSp;
            costumeIncreaseArmorHp = Common_CharacterDB.chID108_IncreaseArmorHp;
            costumeIncreasePower = Common_CharacterDB.chID108_IncreasePower;
            costumeIncreaseSpeed = Common_CharacterDB.chID108_IncreaseSpeed;
            costumeIncreaseNoMez = Common_CharacterDB.chID108_IncreaseNoMez;
            costumeIncreaseItemKeepTime = Common_CharacterDB.chID108_IncreaseItemKeepTime;
            costumeIncreaseSpRegenerate = Common_CharacterDB.chID108_IncreaseSpRegenerate;
            costumeIncreaseArmorRegenerate = Common_CharacterDB.chID108_IncreaseArmorRegenerate;
        }
        if(Common_CharacterDB.characterID == 109) {
            costumeIncreaseHp = Common_CharacterDB.chID109_IncreaseHp;
            costumeIncreaseSp = Common_CharacterDB.chID109_IncreaseSp;
            costumeIncreaseArmorHp = Common_CharacterDB.chID109_IncreaseArmorHp;
            costumeIncreasePower = Common_CharacterDB.chID109_IncreasePower;
            costumeIncreaseSpeed = Common_CharacterDB.chID109_IncreaseSpeed;
            costumeIncreaseNoMez = Common_CharacterDB.chID109_IncreaseNoMez;
            costumeIncreaseItemKeepTime = Common_CharacterDB.chID109_IncreaseItemKeepTime;
            costumeIncreaseSpRegenerate = Common_CharacterDB.chID109_IncreaseSpRegenerate;
            costumeIncreaseArmorRegenerate = Common_CharacterDB.chID109_IncreaseArmorRegenerate;
        }
        if(Common_CharacterDB.characterID == 110) {
            costumeIncreaseHp = Common_CharacterDB.chID110_IncreaseHp;
            costumeIncreaseSp = Common_CharacterDB.chID110_IncreaseSp;
            costumeIncreaseArmorHp = Common_CharacterDB.chID110_IncreaseArmorHp;
            costumeIncreasePower = Common_CharacterDB.chID110_IncreasePower;
            costumeIncreaseSpeed = Common_CharacterDB.chID110_IncreaseSpeed;
            costumeIncreaseNoMez = Common_CharacterDB.chID110_IncreaseNoMez;
            costumeIncreaseItemKeepTime = Common_CharacterDB.chID110_IncreaseItemKeepTime;
            costumeIncreaseSpRegenerate = Common_CharacterDB.chID110_IncreaseSpRegenerate;
            costumeIncreaseArmorRegenerate = Common_CharacterDB.chID110_IncreaseArmorRegenerate;
        }

        // Stats for IDs 1–100 are base + grade × upgrade step + costume bonus; for example HP 500
        // + 4 × 25 + 50 = 650. IDs outside both ranges keep all stats at 0.
        if(Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100) {
            //이름
            playerName = Localization.Get("Player1Name");

            //Hp
            playerHp = Common_CharacterDB.player1_Hp + Common_CharacterDB.player1_HpGrade *
            Common_CharacterDB.PlayerUpgradeIncreaseHp + costumeIncreaseHp;
            // Each maximum equals the starting value, so the character begins with full HP, SP and
            // armor.
            playerMaxHp = playerHp;

            //Sp
            playerSp = Common_CharacterDB.player1_Sp + Common_CharacterDB.player1_SpGrade *
            Common_CharacterDB.PlayerUpgradeIncreaseSp + costumeIncreaseSp;
            playerMaxSp = playerSp;

            //Power
            playerPower = Common_CharacterDB.player1_Power + Common_CharacterDB.player1_PowerGrade *
            Common_CharacterDB.PlayerUpgradeIncreasePower + costumeIncreasePower;
            // Unbuffed copies are kept so the item buffs can be undone by rebuilding.
            temp_PlayerPower = playerPower;

            //Speed
            playerSpeed = Common_CharacterDB.player1_Speed + costumeIncreaseSpeed;
            // Speed gets the costume bonus but no upgrade grade.
            temp_PlayerSpeed = playerSpeed;

            // Fixed per character range, with no grade or costume bonus.
            playerBasicAttackSpeed = Common_CharacterDB.player1_BasicAttackSpeed;

            //Armor
            playerArmor = Common_CharacterDB.player1_ArmorHp + Common_CharacterDB.player1_ArmorHpGrade *
            Common_CharacterDB.PlayerUpgradeIncreaseArmorHp + costumeIncreaseArmorHp;
            playerMaxArmor = playerArmor;
        }

        // IDs 101–200 use the player2 values with the same formulas.
        if(Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200) {
            //이름
            playerName = Localization.Get("Player2Name");

            //Hp
            playerHp = Common_CharacterDB.player2_Hp + Common_CharacterDB.player2_HpGrade * Common_CharacterDB.PlayerUpgradeIncreaseHp + costumeIncreaseHp;
            playerMaxHp = playerHp;

            //Sp
            playerSp = Common_CharacterDB.player2_Sp + Common_CharacterDB.player2_SpGrade * Common_CharacterDB.PlayerUpgradeIncreaseSp + costumeIncreaseSp;
            playerMaxSp = playerSp;

            //Power
            playerPower = Common_CharacterDB.player2_Power + Common_CharacterDB.player2_PowerGrade * Common_CharacterDB.PlayerUpgradeIncreasePower + costumeIncreasePower;
            temp_PlayerPower = playerPower;

            //Speed
            playerSpeed = Common_CharacterDB.player2_Speed + costumeIncreaseSpeed;
            temp_PlayerSpeed = playerSpeed;

            playerBasicAttackSpeed = Common_CharacterDB.player2_BasicAttackSpeed;

            //Armor
            playerArmor = Common_CharacterDB.player2_ArmorHp + Common_CharacterDB.player2_ArmorHpGrade * Common_CharacterDB.PlayerUpgradeIncreaseArmorHp + costumeIncreaseArmorHp;
            playerMaxArmor = playerArmor;
        }

        // ObjectShake on this GameObject; used without a check, so the component must be present.
        shake = gameObject.GetComponent<ObjectShake>();

        if(GameObject.Find("GameManager") != null) {
            // Find is called twice, once for the test and once for the lookup.
            UI = GameObject.Find("GameManager").GetComponent<UI_Controller>();
        }

        if (GameObject.Find("CNJoystickMovement") != null) {
            // Replaces any inspector value when a joystick object named CNJoystickMovement exists.
            MovementJoystick = GameObject.Find("CNJoystickMovement").GetComponent<CNAbstractController>();
        }

        // Starts facing 180° around Y, the same facing PositionInit and MainMenuIdle-driven scenes
        // expect.
        transform.localRotation = Quaternion.Euler(new Vector3(0, -180.0f, 0));

        // Renderers used by the colour blinks; body and armor must be set in the inspector.
        bodyMat = body.GetComponent<Renderer>();
        armorMat = armor.GetComponent<Renderer>();

        // Runs last, after anim is fetched, so the scene's pose trigger reaches the right
        // Animator.
        MainMenuIdle();

        // Option_TargetLock 1 enables ButtonAttack's auto-facing; any other value disables it.
        if (Common.Option_TargetLock == 1){
            TargetLockOn();
        }else{
            TargetLockOff();
        }

        // Loads the saved language index into Common through ObscuredPrefs.
        Common.Option_Language = ObscuredPrefs.GetInt("Option_Language");

        //190801 같은 캐릭터 구현.
        if (Common.extraCostume == 81){
            // Costume 81 uses basicTexture on both meshes; every other costume value uses
            // extraTexture.
            bodyMesh.GetComponent<Renderer>().material.mainTexture = basicTexture;
            armorMesh.GetComponent<Renderer>().material.mainTexture = basicTexture;
        }else{
            bodyMesh.GetComponent<Renderer>().material.mainTexture = extraTexture;
            armorMesh.GetComponent<Renderer>().material.mainTexture = extraTexture;
        }
    }

    /// <summary>
    /// Unity calls OnEnable before the first Start, when mainIdle is still 0, so the replay happens
    /// only on later re-enables after the CameraOrbitPoint branch of MainMenuIdle has set it to 2.
    /// </summary>
    void OnEnable()
    {
        if (mainIdle > 1)
            MainMenuIdle();
    }

    /// <summary>
    /// Fixed order per frame: buff and regeneration timers, UI counters, drag, then movement, then
    /// auto-battle.
    /// </summary>
    void Update()
    {
        #region 영구적인 아이템 관련 함수 작업
        // Both buff timers run first, so an expiring speed buff already lets SpRegenerate run in
        // the same frame.
        PowerUpKeepTime();
        SpeedUpKeepTime();
        SpRegenerate();
        #endregion
        #region 킬 컴보 체크 및 캐릭터 방어력 회복 영역
        // Streak display and armor regeneration run every frame, even outside active play.
        KillComboCheck();
        ArmorRegenerate();
        #endregion
        #region 플레이어 인풋 연산 및 행동제어
        // Drag runs even while stunned, so a magnet can pull a stunned character.
        DragMe();

        // A stun blocks attack drift and input, but not drag or auto-battle.
        if (!isHitStuck)
        {
            ComboAttackMove();

            // In auto-battle, manual input is not read at all; DistaceCheck drives movement
            // instead.
            if (!autoBattle)
            {
                MoveInput();
            }
        }
        #endregion
        #region 자동 전투 구현 부분
        // Auto-battle needs Common.GameProgress; after Die clears it the automatic search stops.
        if (Common.GameProgress && autoBattle)
        {
            FindEnemy();
            DistaceCheck();
        }        
        #endregion
    }    
    #endregion
}
