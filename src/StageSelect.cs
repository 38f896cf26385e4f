/*
 * Drives one stage-select button. On Start it picks a range from GameStageID: 1–100, 101–200 or
 * 1001–2000. For that range it reads the saved progress, hides the lock overlay if the stage is
 * reached, and shows a floor number relative to the range. It then lights zero to three grade
 * stars, plus per-character clear marks for challenge stages. When pressed,
 * startSceneMoveCoroutine runs NextScene only for unlocked stages; NextScene stores the ID in
 * Common.gameMode, blocks repeat presses through Common.buttonTwice, plays a load transition and
 * loads "Scene_Battle".
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Security.Cryptography;

public class StageSelect : MonoBehaviour {

    /// <summary>
    /// Episode 1 uses 1–100, episode 2 uses 101–200 and challenges use 1001–2000; an ID outside
    /// these ranges gets only the grade stars.
    /// </summary>
    public int GameStageID;

    public UILabel floorNumber;
    public GameObject unlock;

    public GameObject GradeStar1;
    public GameObject GradeStar2;
    public GameObject GradeStar3;

    public GameObject character1Clear;
    public GameObject character2Clear;

    int stageGrade;


    bool isLocked;
    string StageID;

    UI_MainMenu UI;

    // Use this for initialization
    void Start () {
        UI = GameObject.Find("GameManager").GetComponent<UI_MainMenu>();

        GradeStar1.SetActive(false);
        GradeStar2.SetActive(false);
        GradeStar3.SetActive(false);


        if(GameStageID >= 1 && GameStageID <= 100)
        {
            // Saved progress is reloaded only when the cached value is at or below the range
            // start, so a higher cached value wins over storage.
            if (Common.stageEpisode1FloorNumber <= 1)
            {
                Common.stageEpisode1FloorNumber = ObscuredPrefs.GetInt("ClearEpisode1FloorNumber");
            }

            // A stage counts as reached when the saved number is at least its ID; a saved 5
            // unlocks stages 1–5.
            if (Common.stageEpisode1FloorNumber >= GameStageID)
            {
                unlock.SetActive(false);
            }
            else if (Common.stageEpisode1FloorNumber < GameStageID)
            {
                isLocked = true;
            }

            floorNumber.text = "# " + GameStageID;
        }

        if (GameStageID >= 101 && GameStageID <= 200)
        {
            if (Common.stageEpisode2FloorNumber <= 101)
            {
                Common.stageEpisode2FloorNumber = ObscuredPrefs.GetInt("ClearEpisode2FloorNumber");
            }

            if (Common.stageEpisode2FloorNumber >= GameStageID)
            {
                unlock.SetActive(false);
            }
            else if (Common.stageEpisode2FloorNumber < GameStageID)
            {
                isLocked = true;
            }

            // Shown number is relative to the range: ID 105 displays "# 5".
            int floorNumberSet = GameStageID - 100;

            floorNumber.text = "# " + floorNumberSet;
        }

        if (GameStageID >= 1001 && GameStageID <= 2000)
        {
            if (Common.ChallengeLevelNumber <= 1001)
            {
                Common.ChallengeLevelNumber = ObscuredPrefs.GetInt("ClearChallengeNumber");
            }

            if (Common.ChallengeLevelNumber >= GameStageID)
            {
                unlock.SetActive(false);
            }

            else if (Common.ChallengeLevelNumber < GameStageID)
            {
                isLocked = true;
            }

            // Key embeds the full ID, giving for example "Character11005Grade" for ID 1005.
            string character1 = String.Format("Character1{0}Grade", GameStageID);

            if (ObscuredPrefs.GetInt(character1) >= 1)
            {
                character1Clear.SetActive(true);
            }
            else
            {
                character1Clear.SetActive(false);
            }

            string character2 = String.Format("Character2{0}Grade", GameStageID);

            if (ObscuredPrefs.GetInt(character2) >= 1)
            {
                character2Clear.SetActive(true);
            }
            else
            {
                character2Clear.SetActive(false);
            }


            floorNumber.text = "# " + (GameStageID - 1000);
        }



        //stageGrade 설정
        StageID = String.Format("Stage{0}Grade", GameStageID);

        // Grade key reads like "Stage12Grade"; stored values below 1 count as 0.
        if (ObscuredPrefs.GetInt(StageID) >= 1)
        {
            stageGrade = ObscuredPrefs.GetInt(StageID);
        }
        else
        {
            stageGrade = 0;
        }


        //별 활성화용
        if (stageGrade > 0)
        {
            // Stars fill cumulatively: grade 2 lights stars 1 and 2, and grade 3 or more lights
            // all three.
            GradeStar1.SetActive(true);
        }

        if (stageGrade > 1)
        {
            GradeStar2.SetActive(true);
        }

        if (stageGrade > 2)
        {
            GradeStar3.SetActive(true);
        }
    }

    public void startSceneMoveCoroutine()
    {
        // Locked stages ignore the press and play no sound.
        if (!isLocked)
        {
            StartCoroutine("NextScene");
            DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
        }
    }

    public IEnumerator NextScene()
    {
        if (!Common.buttonTwice)
        {
            // buttonTwice is never cleared here, so once set, every button's NextScene does
            // nothing until other code resets it.
            Common.buttonTwice = true;

            Common.gameMode = GameStageID;

            // Outside VR the curtain plays only if an object named "Loading" exists; in VR the
            // loadOn and loadOff objects are swapped instead.
            if (Common.Option_VR == 0)
            {
                if (GameObject.Find("Loading") != null)
                {
                    UI.loadScreen.SetTrigger("LoadStart");
                    yield return new WaitForSeconds(1f);      //화면 가리기 코루틴의 대기시간과 동일
                }
            }
            else
            {
                UI.loadOn.SetActive(false);
                UI.loadOff.SetActive(true);

                yield return new WaitForSeconds(1f);
            }
            // This second wait always runs, so a press takes at least 1 s, or 2 s with a
            // transition, before loading begins.
            yield return new WaitForSeconds(1);

            // Yields every frame until the async load reports isDone.
            AsyncOperation async = Application.LoadLevelAsync("Scene_Battle");
            //화면 전환이 완료되기 전까지는 대기합니다.
            while (!async.isDone)
            {
                yield return true;
            }
        }
    }
}
