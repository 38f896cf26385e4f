/*
 * Drives a dropped pickup spawned from PoolBoss, whose kind comes from itemName. Each enable
 * launches it upward at a random velocity and keeps its colliders off for half a second.
 * FixedUpdate then counts down its life and, after DragStart, slides it toward the object tagged
 * Magnet. Touching the Player applies its effect, while an expired life or a stopped game credits
 * it automatically. Every path ends in Despawn back to the pool.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class ItemDrop : MonoBehaviour
{

    public string itemName;
    Rigidbody rb;
    float life;
    int coinValue = 1;

    Vector3 throwItemDistance;
    UI_Controller UI;
    public bool isDrag;
    float dragSpeed = 30f;
    Player_Controller player;

    void Start()
    {
        UI = GameObject.Find("GameManager").GetComponent<UI_Controller>();
        player = GameObject.FindWithTag("Player").GetComponent<Player_Controller>();
    }

    private void OnEnable()
    {
        // Coins live 0.7 to 1.2 seconds before they collect themselves, and every other kind gets
        // 7 seconds.
        if (itemName == "Coin" || itemName == "SpecialCoin")
        {
            life = Random.Range(0.7f, 1.2f);
        }
        else
        {
            life = 7;
        }

        rb = gameObject.GetComponent<Rigidbody>();
        rb.velocity = new Vector3(Random.Range(-3f, 3f), Random.Range(7.5f, 10.5f), Random.Range(-3f, 3f));

        // Colliders start off so a player standing at the spawn point cannot pick the item up the
        // moment it appears. ColliderOn turns them back on 0.5 seconds later.
        gameObject.GetComponent<SphereCollider>().enabled = false;
        if (itemName == "HpUp" || itemName == "SpUp" || itemName == "PowerUp" || itemName == "SpeedUp")
        {
            gameObject.GetComponent<CapsuleCollider>().enabled = false;
        }

        Invoke("ColliderOn", 0.5f);
    }

    void ColliderOn()
    {
        gameObject.GetComponent<SphereCollider>().enabled = true;
        if (itemName == "HpUp" || itemName == "SpUp" || itemName == "PowerUp" || itemName == "SpeedUp")
        {
            gameObject.GetComponent<CapsuleCollider>().enabled = true;
        }
    }

    void FixedUpdate()
    {
        LifeCheck();
        DragMe();
    }

    void LifeCheck()
    {
        // Once the player's progress flag is cleared, every live item of any kind becomes
        // coinValue coins and despawns on the next physics step.
        if (!Common.GameProgressPlayer)
        {
            Common.currentGetCoin += coinValue;
            UI.GetCoinUpdate();

            Vector3 effPos = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            PoolBoss.SpawnInPool("Eff_GetItem_01_Prefab", effPos, Quaternion.Euler(-90f, 0f, 0f));
            PoolBoss.Despawn(transform);
        }
        else
        {
            if (life <= 0)
            {
                // When life runs out, coins, special coins and keys are credited, while power,
                // speed, SP and HP items despawn with no effect.
                if (itemName == "Coin")
                {
                    Common.currentGetCoin += coinValue;
                }
                else if (itemName == "SpecialCoin")
                {
                    Common.currentGetSpecialCoin += 1;
                }

                if (itemName == "Key")
                {
                    Common.ownKey += 1;
                }

                UI.GetCoinUpdate();

                Vector3 effPos = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
                PoolBoss.SpawnInPool("Eff_GetItem_01_Prefab", effPos, Quaternion.Euler(-90f, 0f, 0f));
                PoolBoss.Despawn(transform);
                if (Common.Option_3DSound == 1)
                {
                    MasterAudio.PlaySound3DAndForget("Item_CoinGet", transform);
                }
                else
                {
                    MasterAudio.PlaySoundAndForget("Item_CoinGet");
                }
            }
            else
            {
                // Inside FixedUpdate, Time.deltaTime returns the fixed step, so life counts down
                // in seconds of game time.
                life -= Time.deltaTime;
            }
        }

    }

    /// <summary>
    /// This raises the start speed to 40, and DragMe decays it from there.
    /// </summary>
    public void DragStart()
    {
        isDrag = true;
        dragSpeed = 40;
    }

    /// <summary>
    /// The item turns to face the magnet on the horizontal plane only and moves along that heading,
    /// with its speed multiplied by 0.9 each step. From 40 it reaches 0.1 after 57 steps, about 1.1
    /// seconds at the default 0.02 second step. Drag ends 0.5 seconds after the item comes within
    /// 0.1 units or slows down, or at once if no Magnet object exists.
    /// </summary>
    void DragMe()
    {
        if (isDrag) {

            Transform MagnetPosition;

            if (GameObject.FindGameObjectWithTag("Magnet") != null)
            {
                MagnetPosition = GameObject.FindGameObjectWithTag("Magnet").transform;
            }
            else
            {
                isDrag = false;

                return;
            }

            transform.rotation = Quaternion.LookRotation(
                new Vector3(MagnetPosition.position.x, transform.position.y, MagnetPosition.position.z) - transform.position);

            Vector3 throwPosition = transform.position;

            dragSpeed *= 0.9f;
            throwPosition += transform.forward * dragSpeed * Time.deltaTime;
        
            transform.position = throwPosition;

            if (Vector3.Distance(transform.position, MagnetPosition.position) < 0.1f)
            {
                Invoke("DragForceOff", 0.5f);
            }

            if(dragSpeed <= 0.1f)
            {
                Invoke("DragForceOff", 0.5f);
            }
        }
    }

    void DragForceOff()
    {
        isDrag = false;
    }

    void OnTriggerEnter(Collider Get)
    {
        // Effects depend on itemName. A name that matches no case still refreshes the UI, plays
        // the pickup effect and sound, and despawns.
        if (Get.GetComponent<Collider>().tag == "Player")
        {
            if (itemName == "Coin")
            {
                Common.currentGetCoin += coinValue * 1;
            }

            if (itemName == "SpecialCoin")
            {
                Common.currentGetSpecialCoin += 1;
            }

            if (itemName == "Key")
            {
                UI.captionBig.gradientTop = new Color(0f, 1f, 0.58f);
                UI.captionBig.gradientBottom = new Color(0f, 0.34f, 0.38f);
                UI.CaptionView(Localization.Get("WarningCaption14_1"), Localization.Get("WarningCaption14_2"));

                Common.ownKey += 1;
                if (Common.Option_3DSound == 1)
                {
                    MasterAudio.PlaySound3DAndForget("UI_GoodThing", transform);
                }
                else
                {
                    MasterAudio.PlaySoundAndForget("UI_GoodThing");
                }
            }

            if (itemName == "PowerUp")
            {
                // Power, speed, SP and HP items hand off to the player controller, which applies
                // the effect.
                player.Item_PowerUp();
            }

            if (itemName == "SpeedUp")
            {
                player.Item_SpeedUp();
            }

            if (itemName == "SpUp")
            {
                player.Item_SpUp();
            }

            if (itemName == "HpUp")
            {
                player.Item_HpUp();
            }
            UI.GetCoinUpdate();

            Vector3 effPos = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            PoolBoss.SpawnInPool("Eff_GetItem_01_Prefab", effPos, Quaternion.Euler(-90f, 0f, 0f));
            if (Common.Option_3DSound == 1)
            {
                MasterAudio.PlaySound3DAndForget("Item_CoinGet", transform);
            }
            else
            {
                MasterAudio.PlaySoundAndForget("Item_CoinGet");
            }
            PoolBoss.Despawn(transform);
        }
    }
}
