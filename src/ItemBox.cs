/*
 * Runs a breakable or hackable item box. Hit lowers hp, shows it in the enemy hp bar, and at zero
 * calls OpenBox to drop a random reward. HackingSuccess drops coins plus all four power items, and
 * HackingFail drops nothing. Each ending either returns the box to PoolBoss, in the wave and
 * time-attack modes detected at Start, or just deactivates it. Start must run before Hit, since
 * UI, player and maxHp come from it.
 */
using UnityEngine;

public class ItemBox : MonoBehaviour
{
    string objectName;
    float maxHp;
    float hp;
    UI_Controller UI;
    /// <summary>
    /// True in wave and time-attack modes, where boxes come from PoolBoss and must go back through
    /// Despawn instead of being deactivated.
    /// </summary>
    bool useObjectPool;

    public Player_Controller player;

    // Use this for initialization
    void Start()
    {
        UI = GameObject.Find("GameManager").GetComponent<UI_Controller>();

        objectName = Localization.Get("ItemboxName");

        hp = 5;
        maxHp = hp;

        if (GameObject.Find("KillAllWave_Mode") != null ||
            GameObject.Find("TimeAttack_Mode") != null)
        {
            useObjectPool = true;
        }

        player = GameObject.FindWithTag("Player").GetComponent<Player_Controller>();
    }

    // A box spawned again from the pool starts with full hp (maxHp is 0 until the first Start).
    void OnEnable()
    {
        hp = maxHp;
    }
    
    public void Hit(float power)
    {
        Vector3 effPos = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);

        PoolBoss.SpawnInPool("Eff_HitCircle_01_Prefab", effPos, Quaternion.identity);

        // Power is cut to whole points before subtracting. With 5 hp, hits of 2.7 leave 3, then 1,
        // then -1, which is clamped to 0 and opens the box on the third hit.
        hp -= (int)power;
        
        UI.EnemyHpUIUpdate(objectName, hp, maxHp);

        if (hp <= 0)
        {
            hp = 0;
            OpenBox();
            if (useObjectPool)
            {
                PoolBoss.Despawn(transform);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }

    public void HackingSuccess()
    {
        Vector3 effPos = new Vector3(transform.position.x, transform.position.y + 0.2f, transform.position.z);
        PoolBoss.SpawnInPool("Eff_RemoteHacking_01_Prefab", effPos, Quaternion.Euler(-90f, 0f, 0f));

        // The loop bound is drawn again on every check, so the coin count is at least 10 and at
        // most 19.
        for (int i = 0; i < Random.Range(10, 20); i++)
        {
            PoolBoss.SpawnInPool("Item_Coin_01_Prefab", transform.position, Quaternion.identity);
        }

        PoolBoss.SpawnInPool("Item_PowerUp_01_Prefab", transform.position, Quaternion.identity);
        PoolBoss.SpawnInPool("Item_SpeedUp_01_Prefab", transform.position, Quaternion.identity);
        PoolBoss.SpawnInPool("Item_SpUp_01_Prefab", transform.position, Quaternion.identity);
        PoolBoss.SpawnInPool("Item_HpUp_01_Prefab", transform.position, Quaternion.identity);

        if (useObjectPool)
        {
            PoolBoss.Despawn(transform);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void HackingFail()
    {
        Vector3 effPos = new Vector3(transform.position.x, transform.position.y + 0.2f, transform.position.z);
        PoolBoss.SpawnInPool("Eff_RemoteHacking_01_Prefab", effPos, Quaternion.Euler(-90f, 0f, 0f));

        if (useObjectPool)
        {
            PoolBoss.Despawn(transform);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void OpenBox()
    {
        // The destroyed-box counter stops at its maximum instead of growing past it.
        if (Common.itemStorageDesroyNumbers < Common.itemStorageDesroyNumbersMax)
        {
            Common.itemStorageDesroyNumbers += 1;
        }

        Vector3 effPos = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
        PoolBoss.SpawnInPool("Eff_SmallBomb_01_Prefab", effPos, Quaternion.Euler(-90f, 0f, 0f));

        // The odds are even: 0 picks one power item and 1 drops only coins.
        int randomItem = Random.Range(0, 2);
        if (randomItem == 0)
        {
            int itemTypeAccurateNormal = 0;
            float healthCheck = player.playerMaxHp * 0.4f;
            // At or below 40 percent of max hp, rolls of 3 or 4 out of 0 to 4 force the heal slot
            // and the rest reroll evenly. The heal slot then comes up with chance 2/5 + 3/5 × 1/4
            // = 11/20 instead of 1/4. For example, max hp 100 with hp 40 takes this branch.
            if(player.playerHp <= healthCheck)
            {
                int accurateNormalType = Random.Range(0, 5); // 0, 1, (2, 3, 3) 

                if(accurateNormalType >= 3)
                {
                    itemTypeAccurateNormal = 3;
                }
                else
                {
                    itemTypeAccurateNormal = Random.Range(0, 4);
                }
            }
            else
            {
                itemTypeAccurateNormal = Random.Range(0, 4);
            }

            if (itemTypeAccurateNormal == 0)
            {
                PoolBoss.SpawnInPool("Item_PowerUp_01_Prefab", transform.position, Quaternion.identity);
            }

            if (itemTypeAccurateNormal == 1)
            {
                PoolBoss.SpawnInPool("Item_SpeedUp_01_Prefab", transform.position, Quaternion.identity);
            }

            if (itemTypeAccurateNormal == 2)
            {
                // When SP is already full, the SP item is replaced by a power item, a speed item
                // or a handful of coins, one third each.
                if (player.playerSp == player.playerMaxSp)
                {
                    int accurateNormalType = Random.Range(0, 3);

                    if (accurateNormalType == 0)
                    {
                        PoolBoss.SpawnInPool("Item_PowerUp_01_Prefab", transform.position, Quaternion.identity);
                    }

                    if (accurateNormalType == 1)
                    {
                        PoolBoss.SpawnInPool("Item_SpeedUp_01_Prefab", transform.position, Quaternion.identity);
                    }

                    if (accurateNormalType == 2)
                    {
                        // As in the hacking loop, the bound is redrawn on each check, giving 3 to
                        // 6 coins.
                        for (int i = 0; i < Random.Range(3, 7); i++)
                        {
                            PoolBoss.SpawnInPool("Item_Coin_01_Prefab", transform.position, Quaternion.identity);
                        }
                    }
                }
                else
                {
                    PoolBoss.SpawnInPool("Item_SpUp_01_Prefab", transform.position, Quaternion.identity);
                }
            }

            if (itemTypeAccurateNormal == 3)
            {
                // This is the same substitution as the SP slot, applied to hp, so no HpUp drops at
                // full hp.
                if (player.playerHp == player.playerMaxHp)
                {
                    int accurateNormalType = Random.Range(0, 3);

                    if (accurateNormalType == 0)
                    {
                        PoolBoss.SpawnInPool("Item_PowerUp_01_Prefab", transform.position, Quaternion.identity);
                    }

                    if (accurateNormalType == 1)
                    {
                        PoolBoss.SpawnInPool("Item_SpeedUp_01_Prefab", transform.position, Quaternion.identity);
                    }

                    if (accurateNormalType == 2)
                    {
                        for (int i = 0; i < Random.Range(3, 7); i++)
                        {
                            PoolBoss.SpawnInPool("Item_Coin_01_Prefab", transform.position, Quaternion.identity);
                        }
                    }
                }
                else
                {
                    PoolBoss.SpawnInPool("Item_HpUp_01_Prefab", transform.position, Quaternion.identity);
                }
            }
        }

        if (randomItem > 0)
        {
            // This is the coin-only outcome, with 3 to 6 coins.
            for (int i = 0; i < Random.Range(3, 7); i++)
            {
                PoolBoss.SpawnInPool("Item_Coin_01_Prefab", transform.position, Quaternion.identity);
            }
        }
    }    

}
