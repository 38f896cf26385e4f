/*
 * Moves a short-lived attack hitbox forward and applies damage to whatever it touches. After
 * spawning, SetAttackType must be called to set power, speed, hit sound, stuck type and owner type
 * and to restart the lifetime. Update counts the lifetime down and returns the object to PoolBoss
 * once it expires.
 */
using UnityEngine;

public class PlayerBasicAttack : MonoBehaviour
{
    float speed;
    float power;
    float backMoveDistance;
    string hitSound;
    int stuckType;
    int playerType;
    /// <summary>
    /// Lifetime in seconds; at 0.05 and a speed of 20 the hitbox travels about one unit.
    /// </summary>
    float Life = 0.05f;

    void Update()
    {
        Life-= Time.deltaTime;

        if (Life <= 0.0f)
        {
            PoolBoss.Despawn(transform);
        }

        transform.Translate(Vector3.forward * speed * Time.deltaTime);
    }

    public void SetAttackType(float currentPower, float currentAttackSpeed,string soundChoose,int currentStuckType,int type)
    {
        power = currentPower;
        speed = currentAttackSpeed;
        hitSound = soundChoose;
        stuckType = currentStuckType;
        // Resetting here gives a reused pooled instance its full lifetime again.
        Life = 0.05f;
        playerType = type;
    }

    void OnTriggerEnter(Collider Get)
    {
        // Only owner type 0 can damage item boxes.
        if (Get.CompareTag("ItemBox") && playerType == 0)
        {
            Get.GetComponent<ItemBox>().Hit(power);

            // A value of 1 plays the sound positioned at the hitbox; any other value plays it
            // without position.
            if (Common.Option_3DSound == 1) {
                DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget(hitSound, transform);
            }
            else {
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget(hitSound);
            }
        }

        if (Get.CompareTag ("Mez")) {
			Get.GetComponent<StageGimmick_MezObject>().Hit (power);
		}

        if (Get.CompareTag("EnemyBot"))
        {
            Get.gameObject.GetComponent<EnemyBot_AI_Controller>().Hit(power);

            if (Common.Option_3DSound == 1) {
                DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget(hitSound, transform);
            }
            else {
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget(hitSound);
            }
        }

        Enemy_AI_Controller enemyController = Get.gameObject.GetComponent<Enemy_AI_Controller>();
        // Dead enemies are skipped, and the knockback along the attack's direction is applied
        // before the damage.
        if (Get.CompareTag("Enemy") && enemyController.ES != EnemyState.Die)
        {
            enemyController.HitBackMove(transform.forward);
            enemyController.Hit(power,stuckType);

            if (Common.Option_3DSound == 1) {
                DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget(hitSound, transform);
            }
            else {
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget(hitSound);
            }
        }

    }
}
