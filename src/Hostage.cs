/*
 * Handles a hostage point. When the Player enters its trigger, it shows a rescue prompt and sets
 * hostageOn, and leaving hides the prompt. RescueHostage, called from outside while hostageOn
 * holds, pays out coins, plays the rescue animation and caption, and shuts the trigger off. A
 * rescue happens once per instance through isResqueSuccess, and each success adds one to
 * Common.rescueNumber. RandomAppear sets the object active or inactive from Common.gameMode.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class Hostage : MonoBehaviour
{
    UI_Controller UI;
    public bool hostageOn;
    public Animator anim;
    int gameModeNumber;

    bool isResqueSuccess;

    void Start()
    {
        UI = GameObject.Find("GameManager").GetComponent<UI_Controller>();
    }

    void RandomAppear()
    {
        // The chance is a percentage taken from the mode. gameMode 105 gives gameModeNumber 5 and
        // a 40% chance, while anything above 1000 gives 800, so the hostage always shows. Modes
        // outside both ranges keep the previous gameModeNumber (0 at first), which falls to the
        // 30% floor.
        int randomAppear = Random.Range(0, 100);

        if (Common.gameMode > 100 && Common.gameMode < 1000)
        { 
            gameModeNumber = Common.gameMode - 100;
        }

        if (Common.gameMode > 1000)
        {
            gameModeNumber = 100;
        }

        int appearChance = gameModeNumber * 8;

        if (appearChance <= 30)
        {
            appearChance = 30;
        }
        if (randomAppear < appearChance)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void ResqueSuccess()
    {
        // Fifteen coin items are spawned and the coin total is raised on every pass. One rescue
        // therefore credits 375 in modes 1 to 200 and 525 in modes 1001 to 2000, with the UI
        // refreshed each pass.
        for(int i = 0; i < 15; i++)
        {
           
            PoolBoss.SpawnInPool("Item_Coin_01_Prefab", transform.position, Quaternion.identity);

            if (Common.gameMode >= 1 && Common.gameMode <= 200)
            {
                Common.currentGetCoin += 25;
            }
            if (Common.gameMode >= 1001 && Common.gameMode <= 2000)
            {
                Common.currentGetCoin += 35;
            }

            UI.GetCoinUpdate();
        }

        Common.rescueNumber += 1;
    }

    public void RescueHostage()
    {
        if (hostageOn && !isResqueSuccess)
        {
            Vector3 effPos = new Vector3(transform.position.x, transform.position.y + 0.2f, transform.position.z);
            PoolBoss.SpawnInPool("Eff_RemoteHacking_01_Prefab", effPos, Quaternion.Euler(-90f, 0f, 0f));
            UI.actionLiftButton.SetActive(false);
            UI.actionCaption.SetActive(false);
            UI.actionHostageButton.SetActive(false);
            ResqueSuccess();
            anim.SetTrigger("Resque");
            // Turning the collider off stops further trigger events, so the prompt cannot come
            // back for this hostage.
            GetComponent<SphereCollider>().enabled = false;

            UI.captionBig.gradientTop = new Color(0f, 1f, 0.58f);
            UI.captionBig.gradientBottom = new Color(0f, 0.34f, 0.38f);
            UI.CaptionView(Localization.Get("WarningCaption13_1"), Localization.Get("WarningCaption13_2"));
            isResqueSuccess = true;
        }
    }

    void OnTriggerEnter(Collider Get)
    {
        if (Get.tag == "Player")
        {
            if(Common.Option_3DSound == 1)
            {
                MasterAudio.PlaySound3DAndForget("UI_Page", transform);
            }
            else
            {
                MasterAudio.PlaySoundAndForget("UI_Page");
            }
            

            if(Common.Option_ControllerType == 1)
            {
                UI.actionCaptionText.text = Localization.Get("RescuePad");
            }
            else
            {
                UI.actionCaptionText.text = Localization.Get("RescueButton");
            }

            UI.actionHostageButton.SetActive(true);
            UI.actionLiftButton.SetActive(false);
            UI.actionCaption.SetActive(true);
            hostageOn = true;
        }
    }

    void OnTriggerExit(Collider Get)
    {
        if (Get.tag == "Player")
        {
            UI.actionUseKey.SetActive(false);
            UI.actionCaption.SetActive(false);
            UI.actionHostageButton.SetActive(false);
            hostageOn = false;
        }
    }
}
