/*
 * Runs a single-use lift that carries the player in an arc from the platform's start to movePoint.
 * Walking into the trigger shows the lift prompt and sets liftOn. GetOnLift then spends a key
 * unless this is an exit lift, freezes the player, records their offset and starts StartJump.
 * StartJump plays a line, effects and the door-close animation, then sets transformPlayer so that
 * Update moves player and platform along the arc every frame. Once the platform is within 0.01 of
 * its target, Destination returns control and opens the doors. closeLift latches on boarding, so
 * later trigger and board calls do nothing.
 */
using UnityEngine;
using System.Collections;

public class StagebyStageJump : MonoBehaviour
{

    /// <summary>
    /// Fraction of the trip covered per second; 0.3 gives about 3.3 s.
    /// </summary>
    public float moveSpeed = 0.3F;
    /// <summary>
    /// Extra height added at the midpoint of the arc.
    /// </summary>
    public float moveHeight = 4;

    Transform player;
    Player_Controller playerInfo;

    public UI_Controller UI;

    public Transform movePoint;
    public Transform lookObject;
    public GameObject destinationEffect;
    public GameObject liftIcon;
    public Animator anim;
    public GameObject colliderWall;

    bool transformPlayer;
    public bool exitLift;

    float distance;
    /// <summary>
    /// Arc progress: 0 at the start and 1 on arrival; it is never reset, which fits a single ride.
    /// </summary>
    float cTime = 0;

    Vector3 playerCurrentPos;
    Vector3 platformCurrentPos;

    Vector3 movePointPos;
    Vector3 movePointCurrentPos;

    Vector3 liftPanelPos;
    Vector3 liftPanelCurrentPos;

    bool closeLift;

    public GameObject activeButton;

    public bool liftOn;


    // Use this for initialization
    void Start()
    {
        UI = GameObject.Find("GameManager").GetComponent<UI_Controller>();

        player = GameObject.FindWithTag("Player").transform;

        // Replaces any inspector value with the scene object named "Collider".
        colliderWall = GameObject.Find("Collider");
        playerInfo = player.GetComponent<Player_Controller>();


        liftPanelPos = new Vector3(lookObject.transform.position.x, lookObject.transform.position.y, lookObject.transform.position.z);
        platformCurrentPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        // Target uses movePoint's X and Z but the player's Y at Start, and the platform is driven
        // to this point.
        movePointPos = new Vector3(movePoint.transform.position.x, player.transform.position.y, movePoint.transform.position.z);

        destinationEffect.SetActive(false);
    }

    void Update()
    {
        if (transformPlayer)
        {
            ShotMove_Arc();
        }

        // The arrival test compares the platform with this target; once cTime reaches 1, Lerp
        // clamps and the sine term is about 0, so it passes.
        distance = Vector3.Distance(transform.position, movePointPos);

        if (distance <= 0.01f && transformPlayer)
        {
            transformPlayer = false;
            StartCoroutine("Destination");
        }
    }

    IEnumerator Destination()
    {

        // Turning the effect off and then on again makes it re-enable, even though StartJump left
        // it active.
        destinationEffect.SetActive(false);

        destinationEffect.SetActive(true);

        // Restores the wall that GetOnLift turned off for the ride.
        colliderWall.SetActive(true);

        Common.cameraShakeTime = 0.3f;

        if (Common.Option_3DSound == 1)
        {
            DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("Lift_Off", this.transform);
            DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("Lift_On", this.transform);
        }
        else
        {
            DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Lift_Off");
            DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Lift_On");
        }

        yield return new WaitForSeconds(0.5f);

        // Player control returns half a second after landing.
        Common.GameProgressPlayer = true;
        playerInfo.movePossible = true;

        anim.SetTrigger("Open");

        // liftOn is cleared while closeLift stays set, so the prompt never returns for this lift.
        liftOn = false;

        // Characters 1–100 and 101–200 use separate line sets; any other ID shows no line.
        if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100)
        {
            // The int overload of Random.Range gives 0, 1 or 2, one per arrival line.
            int randomLine = UnityEngine.Random.Range(0, 3);

            if (randomLine == 0)
            {
                UI.BallonTextShow(Localization.Get("LiftPlayer01Text04"), 1.5f);
            }
            if (randomLine == 1)
            {
                UI.BallonTextShow(Localization.Get("LiftPlayer01Text05"), 1.5f);
            }
            if (randomLine == 2)
            {
                UI.BallonTextShow(Localization.Get("LiftPlayer01Text06"), 1.5f);
            }
        }

        if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200)
        {
            int randomLine = UnityEngine.Random.Range(0, 3);

            if (randomLine == 0)
            {
                UI.BallonTextShow(Localization.Get("LiftPlayer02Text04"), 1.5f);
            }
            if (randomLine == 1)
            {
                UI.BallonTextShow(Localization.Get("LiftPlayer02Text05"), 1.5f);
            }
            if (randomLine == 2)
            {
                UI.BallonTextShow(Localization.Get("LiftPlayer02Text06"), 1.5f);
            }
        }


    }

    void ShotMove_Arc()
    {

        // At moveSpeed 0.3 and 60 fps, cTime grows by 0.005 per frame and reaches 1 after about
        // 200 frames.
        cTime += Time.deltaTime * moveSpeed;

        // The player's end point keeps the offset from the platform that was captured in
        // GetOnLift, so the player stays in the same spot on the platform.
        Vector3 currentPlayerPos = Vector3.Lerp(playerCurrentPos, movePointCurrentPos, cTime);
        Vector3 currentPlatformPos = Vector3.Lerp(platformCurrentPos, movePointPos, cTime);

        // sin(t·π) is 0 at both ends and 1 at t = 0.5, so at the midpoint both rise by moveHeight,
        // which is 4 units by default.
        currentPlayerPos.y += moveHeight * Mathf.Sin(Mathf.Clamp01(cTime) * Mathf.PI);
        currentPlatformPos.y += moveHeight * Mathf.Sin(Mathf.Clamp01(cTime) * Mathf.PI);

        player.transform.position = currentPlayerPos;
        transform.position = currentPlatformPos;

        // Called every frame of the ride to keep the player in the idle state.
        playerInfo.Idle();
    }

    IEnumerator StartJump()
    {

        // Prompts are hidden before the ride; the key icon stays as it is.
        UI.actionLiftButton.SetActive(false);
        UI.actionCaption.SetActive(false);
        UI.actionHostageButton.SetActive(false);

        yield return new WaitForSeconds(0.3f);

        if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100)
        {
            int randomLine = UnityEngine.Random.Range(0, 3);

            if (randomLine == 0)
            {
                UI.BallonTextShow(Localization.Get("LiftPlayer01Text01"), 1.5f);
            }
            if (randomLine == 1)
            {
                UI.BallonTextShow(Localization.Get("LiftPlayer01Text02"), 1.5f);
            }
            if (randomLine == 2)
            {
                UI.BallonTextShow(Localization.Get("LiftPlayer01Text03"), 1.5f);
            }
        }

        if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200)
        {
            int randomLine = UnityEngine.Random.Range(0, 3);

            if (randomLine == 0)
            {
                UI.BallonTextShow(Localization.Get("LiftPlayer02Text01"), 1.5f);
            }
            if (randomLine == 1)
            {
                UI.BallonTextShow(Localization.Get("LiftPlayer02Text02"), 1.5f);
            }
            if (randomLine == 2)
            {
                UI.BallonTextShow(Localization.Get("LiftPlayer02Text03"), 1.5f);
            }
        }

        yield return new WaitForSeconds(0.5f);

        // The sequence runs: a line, 0.5 s, effect and shake, 0.5 s, "Close", then 1 s before the
        // arc begins.
        liftIcon.SetActive(false);

        destinationEffect.SetActive(true);

        Common.cameraShakeTime = 0.3f;

        if (Common.Option_3DSound == 1)
        {
            DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("Lift_On", this.transform);
        }
        else
        {
            DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Lift_On");
        }

        yield return new WaitForSeconds(0.5f);

        anim.SetTrigger("Close");

        yield return new WaitForSeconds(1f);

        transformPlayer = true;

    }

    public void GetOnLift()
    {
        if (liftOn)
        {
            // Boarding needs at least one key, unless this is an exit lift, which is free.
            if (Common.ownKey > 0 || exitLift)
            {
                if (!closeLift)
                {
                    playerInfo.movePossible = false;
                    playerInfo.anim.SetBool("Idle", true);
                    playerInfo.anim.SetBool("Run", false);

                    playerInfo.Idle();
                    playerInfo.anim.SetTrigger("LiftControl");
                    
                    StartCoroutine("StartJump");

                    playerCurrentPos = new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z);
                    // Example: platform at (0,0,0), player at (1,0,0) and target (10,0,0) give a
                    // player end point of (11,0,0).
                    movePointCurrentPos = movePointPos - (platformCurrentPos - playerCurrentPos);
                    // Direction from the player to the lift panel, which is used only to turn the
                    // player.
                    liftPanelCurrentPos = liftPanelPos - playerCurrentPos;

                    playerInfo.FaceDirection(liftPanelCurrentPos);

                    colliderWall.SetActive(false);
                    // Latch: a second GetOnLift call, or any later trigger event, leaves the lift
                    // alone.
                    closeLift = true;

                    // Also halts player-gated logic elsewhere, such as the steel ball's following
                    // and drop timer, for the whole ride.
                    Common.GameProgressPlayer = false;

                    if (!exitLift)
                    {
                        // Only key lifts spend and save a key, and then the shown count is
                        // refreshed.
                        Common.ownKey--;
                        PlayerPrefsElite.SetInt("Key", Common.ownKey, 1);

                        UI.GetCoinUpdate();
                    }
                }
            }
            else if (Common.ownKey <= 0 || !exitLift)
            {
                // This branch runs only on a key lift with no keys; it shows the need-key line
                // until the player has boarded.
                if (!closeLift)
                {
                    UI.BallonTextShow(Localization.Get("LiftNeedKey"), 1.5f);
                }
            }
        }
    }

    void OnTriggerEnter(Collider Get)
    {
        // Both entry branches show the same prompt; only the key lift also shows the key-use icon.
        if (Get.tag == "Player" && !closeLift && !exitLift)
        {
            if (Common.Option_3DSound == 1)
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", this.transform);
            }
            else
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
            }

            if (Common.Option_ControllerType == 1)
            {
                UI.actionCaptionText.text = Localization.Get("LiftPad");
            }
            else
            {
                UI.actionCaptionText.text = Localization.Get("LiftButton");
            }

            UI.actionUseKey.SetActive(true);
            UI.actionLiftButton.SetActive(true);
            UI.actionHostageButton.SetActive(false);
            UI.actionCaption.SetActive(true);

            liftOn = true;
        }

        else if (Get.tag == "Player" && !closeLift && exitLift)
        {
            if (Common.Option_3DSound == 1)
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", this.transform);
            }
            else
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
            }

            if (Common.Option_ControllerType == 1)
            {
                UI.actionCaptionText.text = Localization.Get("LiftPad");
            }
            else
            {
                UI.actionCaptionText.text = Localization.Get("LiftButton");
            }

            UI.actionUseKey.SetActive(false);
            UI.actionLiftButton.SetActive(true);
            UI.actionHostageButton.SetActive(false);
            UI.actionCaption.SetActive(true);

            liftOn = true;
        }

    }

    void OnTriggerExit(Collider Get)
    {
        // Leaving before boarding withdraws the prompt; after boarding, the latch leaves the UI
        // alone.
        if (Get.tag == "Player" && !closeLift)
        {
            liftOn = false;
            UI.actionLiftButton.SetActive(false);
            UI.actionCaption.SetActive(false);
        }
    }

}
