/*
 * Runs a prologue cutscene in timed steps. Start shows only the first stage and the first
 * placement, starts the ambient playlist, and either fades out the loading screen or, in VR,
 * switches two marker objects. EnemyAppear, EMP, Move and WhiteOut each play one step and end by
 * calling conversation.ChatRestart so the dialogue resumes afterwards. These steps share the
 * enemys array, the camera animation and the Common option flags. NextScene saves a first-play
 * flag and loads the main menu only once, guarded by Common.buttonTwice, which Start resets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using CodeStage.AntiCheat.ObscuredTypes;

public class UI_Prologue : MonoBehaviour
{
    //初めのローディング(見えないけど)
    private Animator loadScreen;

    //プロローグで蠢く虫
    public GameObject startPrologue;

    //NPCと会話するプロローグ
    public GameObject movePrologue;

    //白く
    public GameObject whitePrologue;

    //敵
    public GameObject[] enemys;

    //EMP
    public GameObject emp;

    //カメラ
    public GameObject mainCamera;

    //仮置き
    public GameObject firstPlace;
    /// <summary>
    /// Move swaps this with firstPlace after one second, so only one placement is active at a time.
    /// </summary>
    public GameObject secondPlace;

    //アニメーション
    public Animation cameraAnimation;

    #region ロードシーン
    /// <summary>
    /// In VR these two objects replace the animated loading screen: Start activates loadOn, and
    /// NextScene flips to loadOff before loading.
    /// </summary>
    public GameObject loadOn;
    public GameObject loadOff;
    #endregion

    //会話
    public Conversation conversation;

    // Use this for initialization
    void Start()
    {
        //自機の行動(ナンバー0)
        startPrologue.SetActive(true);
        // The later stages stay hidden until Move and WhiteOut activate them.
        movePrologue.SetActive(false);
        whitePrologue.SetActive(false);

        //ボタンを2回押せないようにする
        Common.buttonTwice = false;

        //仮置き
        firstPlace.SetActive(true);
        secondPlace.SetActive(false);
        // The ambient playlist starts only when a MasterAudio object is in the scene.
        if (GameObject.Find("MasterAudio") != null)
        {
            MasterAudio.StartPlaylist("Ambient");
        }

        if (Common.Option_VR == 0)
        {
            if (GameObject.Find("Loading") != null)
            {
                // The cached Animator is what NextScene later uses for its LoadStart trigger;
                // outside this branch loadScreen stays unassigned.
                loadScreen = GameObject.Find("Loading").GetComponent<Animator>();
                StartCoroutine("LoadScreenDisappear");
            }
        }
        //VR
        else
        {
            loadOn.SetActive(true);
            loadOff.SetActive(false);
        }
    }

    //敵の出現
    public IEnumerator EnemyAppear()
    {
        if (Common.Option_VR == 0)
        {
            cameraAnimation.Play("Prologue_Camera_1");
        }
        // Enemies appear in the order 0, 2, 4, 6, 5, 1, 3, with 0.15 s between them, so enemys
        // needs at least seven entries. Each one plays a warp sound, which is placed at that enemy
        // when Option_3DSound is 1. The whole step takes 6 × 0.15 + 0.25 = 1.15 s before the chat
        // resumes.
        enemys[0].SetActive(true);
        if (Common.Option_3DSound == 1)
        {
            MasterAudio.PlaySound3DAndForget("Skill_Warp", enemys[0].transform);
        }
        else
        {
            MasterAudio.PlaySoundAndForget("Skill_Warp");
        }
        yield return new WaitForSeconds(0.15f);
        enemys[2].SetActive(true);
        if (Common.Option_3DSound == 1)
        {
            MasterAudio.PlaySound3DAndForget("Skill_Warp", enemys[2].transform);
        }
        else
        {
            MasterAudio.PlaySoundAndForget("Skill_Warp");
        }
        yield return new WaitForSeconds(0.15f);
        enemys[4].SetActive(true);
        if (Common.Option_3DSound == 1)
        {
            MasterAudio.PlaySound3DAndForget("Skill_Warp", enemys[4].transform);
        }
        else
        {
            MasterAudio.PlaySoundAndForget("Skill_Warp");
        }
        yield return new WaitForSeconds(0.15f);
        enemys[6].SetActive(true);
        if (Common.Option_3DSound == 1)
        {
            MasterAudio.PlaySound3DAndForget("Skill_Warp", enemys[6].transform);
        }
        else
        {
            MasterAudio.PlaySoundAndForget("Skill_Warp");
        }
        yield return new WaitForSeconds(0.15f);
        enemys[5].SetActive(true);
        if (Common.Option_3DSound == 1)
        {
            MasterAudio.PlaySound3DAndForget("Skill_Warp", enemys[5].transform);
        }
        else
        {
            MasterAudio.PlaySoundAndForget("Skill_Warp");
        }
        yield return new WaitForSeconds(0.15f);

        enemys[1].SetActive(true);
        if (Common.Option_3DSound == 1)
        {
            MasterAudio.PlaySound3DAndForget("Skill_Warp", enemys[1].transform);
        }
        else
        {
            MasterAudio.PlaySoundAndForget("Skill_Warp");
        }
        yield return new WaitForSeconds(0.15f);
        enemys[3].SetActive(true);
        if (Common.Option_3DSound == 1)
        {
            MasterAudio.PlaySound3DAndForget("Skill_Warp", enemys[3].transform);
        }
        else
        {
            MasterAudio.PlaySoundAndForget("Skill_Warp");
        }

        yield return new WaitForSeconds(0.25f);

        //会話起動
        conversation.ChatRestart();
    }

    //EMP
    public IEnumerator EMP()
    {
        if (Common.Option_VR == 0)
        {
            cameraAnimation.Play("Prologue_Camera_2");
        }
        yield return new WaitForSeconds(0.15f);
        emp.SetActive(true);
        if (Common.Option_3DSound == 1)
        {
            // The explosion sound is positioned at enemys[3], the last enemy EnemyAppear shows.
            MasterAudio.PlaySound3DAndForget("Explosion_1", enemys[3].transform);
        }
        else
        {
            MasterAudio.PlaySoundAndForget("Explosion_1");
        }
        Common.cameraShakeTime = 0.5f;
        // The radial blur acts as a 0.25 s flash and is turned off before the enemies are cleared.
        mainCamera.GetComponent<CC_RadialBlur>().enabled = true;
        yield return new WaitForSeconds(0.25f);
        mainCamera.GetComponent<CC_RadialBlur>().enabled = false;

        //敵を消す
        for (int i = 0; i < enemys.Length; i++)
        {
            enemys[i].SetActive(false);
        }
        // After every enemy is hidden, the step waits one more second before the chat resumes,
        // about 1.4 s in total.
        yield return new WaitForSeconds(1f);

        //会話起動
        conversation.ChatRestart();
    }

    //移動
    public IEnumerator Move()
    {
        yield return new WaitForSeconds(0.15f);
        // Timeline: the stage appears at 0.15 s and the placements swap at 1.15 s. Outside VR the
        // camera animation plays at 3.15 s and the chat resumes at 5.15 s; in VR it resumes at
        // 3.15 s.
        movePrologue.SetActive(true);

        yield return new WaitForSeconds(1f);
        firstPlace.SetActive(false);
        secondPlace.SetActive(true);

        yield return new WaitForSeconds(2f);
        if (Common.Option_VR == 0)
        {
            cameraAnimation.Play("Prologue_Camera_3");
            yield return new WaitForSeconds(2f);
        }

        //会話起動
        conversation.ChatRestart();
    }

    //白くする
    public IEnumerator WhiteOut()
    {
        // The next-conversation button is hidden first so the player cannot advance during the
        // roughly 4.65 s white-out.
        conversation.buttonNextConversation.SetActive(false);
        yield return new WaitForSeconds(0.15f);
        whitePrologue.SetActive(true);

        yield return new WaitForSeconds(4f);
        whitePrologue.SetActive(false);

        yield return new WaitForSeconds(0.5f);

        //会話起動
        conversation.ChatRestart();
    }


    //Scene移行時のローディング関連
    private IEnumerator LoadScreenDisappear()
    {
        //LoadScreenを消す
        loadScreen.SetTrigger("LoadEnd");
        // Nothing follows this wait, so it delays nothing else.
        yield return new WaitForSeconds(1f);
    }

    //オプションの時のみ実行
    public void OptionHigh()
    {
        //画質高ならエフェクト強
        if (Common.Option_Quality == 2)
        {
            // Only quality level 2 enables both filters; every other value disables them.
            mainCamera.GetComponent<CC_LookupFilter>().enabled = true;
            mainCamera.GetComponent<CC_RGBSplit>().enabled = true;
        }
        //それ以下ならエフェクト弱
        else
        {
            mainCamera.GetComponent<CC_LookupFilter>().enabled = false;
            mainCamera.GetComponent<CC_RGBSplit>().enabled = false;
        }
    }


    /// <summary>
    /// シーン遷移用の関数
    /// </summary>
    public IEnumerator NextScene()
    {
        //１回しかbuttonTwice = trueにならない
        if (Common.buttonTwice == false)
        {
            // Only the first call gets past the buttonTwice check; later calls do nothing until
            // Start resets the flag.
            ObscuredPrefs.SetInt("FirstPlay", 1);

            Common.startConversation = false;
            Common.startEndConversation = false;

            Common.buttonTwice = true;

            // Memory is collected before the loading transition begins.
            System.GC.Collect();

            //Scene遷移時のLoadScreen
            if (Common.Option_VR == 0)
            {
                if (GameObject.Find("Loading") != null)
                {
                    loadScreen.SetTrigger("LoadStart");
                    // This one-second wait gives the LoadStart animation time before the scene
                    // load begins.
                    yield return new WaitForSeconds(1f);
                }
            }
            //VR
            else
            {
                loadOn.SetActive(false);
                loadOff.SetActive(true);
                yield return new WaitForSeconds(1f);
            }

            // The coroutine yields once per frame until the main menu scene has finished loading.
            AsyncOperation async = Application.LoadLevelAsync("Scene_MainMenu");
            while (!async.isDone)
            {
                yield return true;
            }
        }
    }
}
