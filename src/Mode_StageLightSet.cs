/*
 * Darkens the stage when this object is activated and restores the original lighting after a
 * countdown. Awake caches the directional light's color and intensity, the ambient color and the
 * main and skill camera backgrounds, and LightOn puts these back later. OnEnable either goes dark
 * at once or flickers off first and plays character lines. FixedUpdate counts changeTime down,
 * flickers the lights back on and then deactivates this object, which clears lightOnCheck for the
 * next activation.
 */
using System.Collections;
using UnityEngine;

public class Mode_StageLightSet : MonoBehaviour {
    // 어두운 스테인지 설정
    public bool stageDark;

    public Light mainLight;
    /// <summary>
    /// Not looked up in Awake, so it must be assigned before Awake reads its background color.
    /// </summary>
    public Camera mainCamera;

    // 현재 라이트 색 받아오기 (원래의 라이트 색)
    public Color currentMainLightColor;
    public float currentMainLightIntensity;
    public Color currentMainCameraBackGroundColor;
    public Color currentAmbientColor;
    public Color currentSkillCameraBackGroundColor;

    private Player_Controller player;
    public GameObject[] StagePointLight;

    // blink 시간 설정
    private float blinkTime = 0.05f;

    /// <summary>
    /// Seconds the stage stays dark before the lights return. It is set by the spawn trigger and
    /// counted down in FixedUpdate.
    /// </summary>
    public float changeTime;
    /// <summary>
    /// When set, the stage goes dark without a flicker and the countdown never restores it.
    /// </summary>
    public bool isAllwaysLightOff;
    /// <summary>
    /// Also not looked up here; the blink coroutines need it assigned.
    /// </summary>
    public UI_Controller UI;

    /// <summary>
    /// Keeps FixedUpdate from starting the restore more than once; cleared in OnDisable.
    /// </summary>
    public bool lightOnCheck;

    /// <summary>
    /// Awake runs before the first OnEnable, so the cached values are the lighting before any
    /// darkening.
    /// </summary>
    void Awake() {
        mainLight = GameObject.Find("Directional light").GetComponent<Light>();
        if (GameObject.FindGameObjectsWithTag("StagePointLight") != null) {
            StagePointLight = GameObject.FindGameObjectsWithTag("StagePointLight");
        }
        player = GameObject.FindWithTag("Player").GetComponent<Player_Controller>();

        currentMainLightColor = mainLight.color;
        currentMainLightIntensity = mainLight.intensity;
        currentAmbientColor = RenderSettings.ambientLight;
        currentMainCameraBackGroundColor = mainCamera.backgroundColor;
        currentSkillCameraBackGroundColor = player.SkillCamera.GetComponent<Camera>().backgroundColor;
    }

    void OnEnable() {
        // 항상 어두운 스테이지일 경우
        if (isAllwaysLightOff) {
            LightOff();
        } else {
            StartCoroutine("LightBlinkOff");
            
        }
    }

    // simple LightOff
    void SimpleLightOff() {
        // Only ambient color and intensity are touched, so flicker steps leave colors, point
        // lights and the lamp alone.
        RenderSettings.ambientLight = Color.black;
        mainLight.intensity = 0.07f;
    }

    void LightOff() {
        if(stageDark == true)
        {
            mainCamera.backgroundColor = Color.black;
            RenderSettings.ambientLight = Color.black;

            // The point lights are switched off only if an active object with the tag is found.
            if (GameObject.FindWithTag("StagePointLight") != null)
            {
                for (int i = 0; i < StagePointLight.Length; i++)
                {
                    StagePointLight[i].SetActive(false);
                }
            }

            // The player's lamp is switched on while the stage is dark.
            player.lamp.SetActive(true);
            player.SkillCamera.GetComponent<Camera>().backgroundColor = Color.black;

            mainLight.intensity = 0.07f;
            mainLight.color = new Color(0.46f, 0.7f, 1.0f);
        }
    }

    IEnumerator LightBlinkOff() {
        // Three off/on pairs of 0.05 seconds give a 0.3 second flicker before the full LightOff.
        SimpleLightOff();
        yield return new WaitForSeconds(blinkTime);

        SimpleLightOn();
        yield return new WaitForSeconds(blinkTime);

        SimpleLightOff();
        yield return new WaitForSeconds(blinkTime);

        SimpleLightOn();
        yield return new WaitForSeconds(blinkTime);

        SimpleLightOff();
        yield return new WaitForSeconds(blinkTime);

        SimpleLightOn();
        yield return new WaitForSeconds(blinkTime);
        LightOff();

        // Character IDs 1–100 and 101–200 get different dialogue; other IDs get none.
        if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100)
        {
            UI.BallonTextShow(Localization.Get("PowerDownPlayer1Text01"), 1.5f);
            yield return new WaitForSeconds(2f);

            UI.OperatorBallonShow(Localization.Get("PowerDownOperatorText01"), 1.5f);
        }
        // 캐릭터 2
        if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200)
        {
            UI.BallonTextShow(Localization.Get("PowerDownPlayer2Text01"), 1.5f);
            yield return new WaitForSeconds(2f);

            UI.BallonTextShow(Localization.Get("PowerDownPlayer2Text02"), 1.5f);
        }
    }

    IEnumerator LightBlinkOn() {
        // Three on/off pairs over 0.3 seconds, then LightOn restores everything cached in Awake.
        SimpleLightOn();
        yield return new WaitForSeconds(blinkTime);

        SimpleLightOff();
        yield return new WaitForSeconds(blinkTime);

        SimpleLightOn();
        yield return new WaitForSeconds(blinkTime);

        SimpleLightOff();
        yield return new WaitForSeconds(blinkTime);

        SimpleLightOn();
        yield return new WaitForSeconds(blinkTime);

        SimpleLightOff();
        yield return new WaitForSeconds(blinkTime);
        LightOn();

        // PowerDownOperatorText02 = 전기 복구 말풍선
        if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100)
        {
            UI.OperatorBallonShow(Localization.Get("PowerDownOperatorText02"), 1.5f);
        }
        // 캐릭터 2
        if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200)
        {
            UI.BallonTextShow(Localization.Get("PowerDownPlayer2Text03"), 1.5f);
        }
    }

    // simple LightOn
    void SimpleLightOn() {
        RenderSettings.ambientLight = currentAmbientColor;
        mainLight.intensity = currentMainLightIntensity;
    }

    // LightSet이 원래의 색으로 돌아옴
    void LightOn() {
        RenderSettings.ambientLight = currentAmbientColor;
        mainLight.intensity = currentMainLightIntensity;
        mainLight.color = currentMainLightColor;
        mainCamera.backgroundColor = currentMainCameraBackGroundColor;
        player.SkillCamera.GetComponent<Camera>().backgroundColor = currentSkillCameraBackGroundColor;
        // Restoring also turns the player's lamp off and reactivates each cached point light.
        player.lamp.SetActive(false);

        if (GameObject.FindGameObjectsWithTag("StagePointLight") != null) {
            for (int i = 0; i < StagePointLight.Length; i++) {
                StagePointLight[i].SetActive(true);
            }
        }
    }

    void StageLightObjectOff() {
        gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        // Clearing the flag lets the next activation restore the lights again.
        lightOnCheck = false;
    }

    /// <summary>
    /// Time.deltaTime inside FixedUpdate is the fixed step. Example: with changeTime 10, the lights
    /// start returning about 10 seconds after activation, the flicker ends 0.3 seconds later and
    /// the object deactivates at about 11 seconds.
    /// </summary>
    void FixedUpdate() {
        if(isAllwaysLightOff == false)
        {
            if (changeTime > 0)
            {
                changeTime -= Time.deltaTime;
            }
            else if(lightOnCheck == false)
            {
                StartCoroutine("LightBlinkOn");
                lightOnCheck = true;
                if (GameObject.FindWithTag("RemoteBot") != null)
                {
                    // The remote bot's lamp is switched off when the lights return.
                    GameObject.FindWithTag("RemoteBot").GetComponent<RemoteBot_AI_Controller>().lamp.SetActive(false);
                }
                // The one-second delay lets the 0.3 second LightBlinkOn finish first; deactivating
                // the object stops its coroutines.
                Invoke("StageLightObjectOff", 1f);
            }
        }
    }
}
