/*
 * Runs a stage hazard ball that trails the player across the ground plane and periodically drops
 * onto the spot. Each physics step, FixedUpdate first checks whether a player skill should cancel
 * a pending drop. While the player is free, it then moves the ball toward the player and counts
 * down to the next drop roll. isDropAttack is shared state: it freezes following and further rolls
 * until DropAttackBack clears it. DropPowerWave does the landing hit, damaging enemies and the
 * player within a 2.1-unit sphere and crediting the player with an evade when evading.
 */
using UnityEngine;
using System.Security.Cryptography;
using System;
using XInputDotNetPure;

public class StageGimmick_SteelBall : MonoBehaviour
{

    public float power;
    public float armorPower;
    /// <summary>
    /// Seconds between drop rolls; Start copies it into attackTimeCheck, and so does every roll.
    /// </summary>
    public float steelBallAttacCheckDelay;

    int percent;

    Vector3 playerPosition;
    Vector3 ballPosition;

    Transform playerCurrentPosition;
    Player_Controller player;
    Animator anim;
    ObjectShake shakeStart;

    /// <summary>
    /// Countdown to the next drop roll; Start replaces this 1.0 with steelBallAttacCheckDelay.
    /// </summary>
    float attackTimeCheck = 1.0f;

    /// <summary>
    /// Marker shown from the moment a drop is triggered until DropAttackBack hides it.
    /// </summary>
    public GameObject attackRound;

    /// <summary>
    /// Latch that lets PlayerUseSkill cancel a drop once per skill use; it is cleared again
    /// whenever the drop countdown runs.
    /// </summary>
    public bool initCheck;
    /// <summary>
    /// True from the "Drop" trigger until "Return"; while set, the ball neither follows nor rolls
    /// for another drop.
    /// </summary>
    public bool isDropAttack;

    void Start()
    {
        attackRound.SetActive(false);

        // Needs an object tagged "Player" that carries a Player_Controller, because every later
        // step reads the cached player.
        playerCurrentPosition = GameObject.FindGameObjectWithTag("Player").transform;
        player = playerCurrentPosition.GetComponent<Player_Controller>();
        attackTimeCheck = steelBallAttacCheckDelay;
        anim = GetComponent<Animator>();
        shakeStart = GetComponent<ObjectShake>();

    }

    void FixedUpdate()
    {
        // Runs before the progress checks, so a skill cancels a pending drop even while game
        // progress is stopped.
        PlayerUseSkill();

        if (player.isSkillUse == false && Common.GameProgress && Common.GameProgressPlayer)
        {
            FollowPlayer();

            // Drop countdown advances only while no drop is pending and the player's armor is
            // intact; clearing initCheck re-arms the skill cancel for the next drop.
            if (Common.GameProgress && Common.GameProgressPlayer && !isDropAttack && !player.isArmorBreak)
            {
                initCheck = false;
                DropAttack();
            }
        }

    }


    void PlayerUseSkill()
    {

        // Fires only while a drop is pending; setting initCheck keeps later frames of the same
        // skill from re-sending "Return".
        if (player.isSkillUse && initCheck == false && isDropAttack)
        {
            DropAttackBack();
            initCheck = true;
        }


    }

    void ColliderOn()
    {
        GetComponent<SphereCollider>().enabled = true;
        // The collider stays on for a half-second window, then ColliderOff turns it off.
        Invoke("ColliderOff", 0.5f);
    }

    void ColliderOff()
    {
        GetComponent<SphereCollider>().enabled = false;
    }

    void DropPowerWave()
    {

        // The whole landing is skipped, with no shake, effect or damage, if the player's armor is
        // broken or a skill is active.
        if (Common.GameProgress && player.isArmorBreak == false && player.isSkillUse == false)
        {
            shakeStart.ShakingStart(0.2f);
            DustEffect();

            Collider[] hitRange = Physics.OverlapSphere(this.transform.position, 2.1f);
            PoolBoss.SpawnInPool("Eff_Bomb_01_Prefab", this.transform.position, Quaternion.Euler(-90, 0, 0));

            for (int i = 0; i < hitRange.Length; i++)
            {

                if (hitRange[i].CompareTag("Enemy"))
                {

                    Enemy_AI_Controller enemyInfo = hitRange[i].GetComponent<Enemy_AI_Controller>();

                    // Enemies at zero hp are skipped; live ones are pushed opposite to their own
                    // facing and then damaged.
                    if (enemyInfo.hp > 0)
                    {
                        enemyInfo.HitBackMove(-enemyInfo.transform.forward);
                        enemyInfo.Hit(power, 1);
                    }
                }

                // Damage goes to the cached player, not to the hit collider's component; an
                // evading player instead gets EvadeSucccess below.
                if (hitRange[i].CompareTag("Player") && player.evadeTiming == false && player.armorBreakUnbeatable == false)
                {

                    if (Common.Option_3DSound == 1)
                    {
                        DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("Hit_Player", this.transform);
                    }
                    else
                    {
                        DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Hit_Player");
                    }

                    player.Hit(power, armorPower, "Eff_HitCircle_01_Prefab", 1);
                }


                if (hitRange[i].CompareTag("Player") && player.evadeTiming == true)
                {
                    player.EvadeSucccess();
                }
            }

            if (Common.Option_3DSound == 1)
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("Hit_Skill_GiantSpanner_Pop", this.transform);
            }
            else
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Hit_Skill_GiantSpanner_Pop");
            }
            Common.cameraShakeTime = 0.2f;
        }
    }

    void DropAttack()
    {
        if (Common.GameProgress)
        {
            if (attackTimeCheck <= 0.0f)
            {
                // The int overload of Random.Range excludes its maximum, so percent is 0–98 and
                // percent < 50 covers 50 of 99 values, about 50.5%.
                int percent = UnityEngine.Random.Range(0, 99);

                if (percent < 50)
                {
                    attackRound.SetActive(true);
                    anim.SetTrigger("Drop");
                    isDropAttack = true;
                    // Both outcomes reset the timer, so a roll happens once per delay and a miss
                    // simply waits a full delay again.
                    attackTimeCheck = steelBallAttacCheckDelay;
                    return;
                }
                else
                {
                    attackTimeCheck = steelBallAttacCheckDelay;
                    return;
                }
            }

            // The countdown only drops on frames with no roll; inside FixedUpdate, Time.deltaTime
            // is the fixed step.
            attackTimeCheck -= Time.deltaTime;
        }
    }

    void FollowPlayer()
    {
        if (!isDropAttack)
        {
            // Both Y values are zeroed, so each follow step also places the ball at height 0.
            ballPosition = new Vector3(gameObject.transform.position.x, 0.0f, gameObject.transform.position.z);
            playerPosition = new Vector3(player.transform.position.x, 0.0f, player.transform.position.z);

            // t is a random 1–2 times the step; with a 0.02 s step, the ball closes 2–4% of the
            // remaining gap, easing in rather than moving at constant speed.
            transform.position = Vector3.Lerp(ballPosition, playerPosition, UnityEngine.Random.Range(1.0f, 2.0f) * Time.deltaTime);
        }
    }


    void DropAttackBack()
    {
        // Clearing isDropAttack lets FollowPlayer and the drop countdown resume on the next step.
        anim.SetTrigger("Return");
        isDropAttack = false;
        attackRound.SetActive(false);
    }

    void CameraShake(float time)
    {
        if (player.isSkillUse == false)
        {
            // Shake requests are dropped while the player is using a skill.
            Common.cameraShakeTime = time;
        }
    }

    void DustEffect()
    {
        // Dust spawns on the ground directly beneath the ball.
        Vector3 dustPosition = new Vector3(transform.position.x, 0.0f, transform.position.z);

        PoolBoss.SpawnInPool("Eff_Bomb_01_Prefab", dustPosition, Quaternion.Euler(-90, 0, 0));

        if (Common.Option_3DSound == 1)
        {
            DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("Hit_Skill_GiantSpanner_Pop", this.transform);
        }
        else
        {
            DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Hit_Skill_GiantSpanner_Pop");
        }
    }

}
