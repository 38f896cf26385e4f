using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using UnityEngine;

public class Mode_StageBattle : MonoBehaviour
{
    public GameObject UI_StageBattlePlayTime;
    public UILabel stageBattlePlayTimeText;
    public UILabel stageBattle_ClearObjective;
    private UI_Controller UI;
    private Player_Controller player;

    public string clearSubject;
    // 적의 강도 세팅 이것은 시작 강도입니다.
    public float enemyStrenth = 1;
    float increaseStrengthNumber;
    // Zone의 최대 숫자
    public int stageZoneMax;
    // 문 오브젝트
    public GameObject door;

    // 타임어택 모드 기능
    public bool timeAttackMode;
    public float timeAttackMaxTime;

    bool remindTimeCheck;
    bool zoneClearCheck;
    System.TimeSpan playTime;

    bool gameEndCheck;

    public void Start()
    {
        MyU3dCallJava.JavaEvent(552);
        stageBattle_ClearObjective.text = clearSubject;
        Common.stageBattleZoneNumber = 0;
        Common.enemyStrengthIncrease = enemyStrenth;

        UI = GameObject.Find("GameManager").GetComponent<UI_Controller>();
        player = GameObject.FindWithTag("Player").GetComponent<Player_Controller>();
        door = GameObject.Find("Door");
        door.SetActive(false);

        if (timeAttackMode)
        {
            playTime = System.TimeSpan.FromSeconds(timeAttackMaxTime);
            UI_StageBattlePlayTime.SetActive(true);
            stageBattlePlayTimeText.text = string.Format("{0:00}:{1:00}:{2:00}", playTime.Minutes, playTime.Seconds, playTime.Milliseconds / 10);
        }
        else
        {
            stageBattlePlayTimeText.text = string.Format("{0:00}:{1:00}:{2:00}", playTime.Minutes, playTime.Seconds, playTime.Milliseconds / 10);
        }
    }

    void EnemyAmountCheck()
    {
        if (Common.GameProgress == true)
        {
            // 타임어택
            if (timeAttackMode == true)
            {
                //타임 어택 모드로 돌입할 때 수행
                if (Common.GameProgressPlayer == true && Common.GameProgress == true)
                {
                    playTime -= System.TimeSpan.FromSeconds(Time.deltaTime);
                    stageBattlePlayTimeText.text = string.Format("{0:00}:{1:00}:{2:00}", playTime.Minutes, playTime.Seconds, playTime.Milliseconds / 10);
                }

                // 타이머가 20초 이하일 때 한 번만 말풍선 뜨기
                if (playTime.TotalSeconds <= 20)
                {
                    stageBattlePlayTimeText.color = Color.red;
                    if (remindTimeCheck == false)
                    {
                        UI.OperatorBallonShow(Localization.Get("TimeRemindOperatorText"), 3);
                        stageBattlePlayTimeText.GetComponent<TweenAlpha>().enabled = true;
                        remindTimeCheck = true;
                    }
                }

                if (playTime.TotalSeconds <= 0)
                {
                    stageBattlePlayTimeText.text = string.Format("{0:00}:{1:00}:{2:00}", 0, 0, 0);

                    StartCoroutine(GameEnd("gameOver"));
                }
            }
            // 스테이지 클리어 모드로 돌입
            else
            {
                playTime += System.TimeSpan.FromSeconds(Time.deltaTime);
                stageBattlePlayTimeText.text = string.Format("{0:00}:{1:00}:{2:00}", playTime.Minutes, playTime.Seconds, playTime.Milliseconds / 10);
            }
        }

        // 스테이지가 전투가 일어나는 스테이지 안에 있으면, 몬스터의 수가 0이 되었을 때 문이 열림
        if (Common.stageBattleZoneNumber > 0)
        {
            // 스테이지 전투 존 안에서 몬스터가 모두 사라짐
            if (Common.enemyCountCheck <= 0 && zoneClearCheck == false)
            {
                door.SetActive(false);

                // 마지막 존일 경우 아래가 작동되지 않음.
                if (Common.stageBattleZoneNumber != stageZoneMax)
                {
                    UI.ZoneClear();

                    //적이 모두 사라진 상태에서 플레이어의 Hp가 60%이상일 때
                    if(player.playerHp > 60)
                    {
                        int RandomNum = Random.Range(0, 2);

                        if(RandomNum == 0)
                        {
                            UI.OperatorBallonShow(Localization.Get("ZoneClearOperatorText01"), 3.5f);
                        }
                        if (RandomNum == 1)
                        {
                            UI.OperatorBallonShow(Localization.Get("ZoneClearOperatorText02"), 3.5f);
                        }
                    }
                    else
                    {
                        UI.OperatorBallonShow(Localization.Get("ZoneClearOperatorText03"), 3.5f);
                    }
                }

                zoneClearCheck = true;

                // 현재 마지막 존이라면 게임 승리
                if (Common.stageBattleZoneNumber == stageZoneMax)
                {
                    StartCoroutine(GameEnd("gameWin"));
                }
            }
            // 적이 생성되었을 때, 방 싹 청소하면 그 방은 clear되어 다음 방에 적이 들어온 상황이 되어도 clear됨으로 다시 초기화
            else if (Common.enemyCountCheck >= 1 && zoneClearCheck == true)
            {
                zoneClearCheck = false;
            }
        }
    }

    // 적이 존재하는 하는 스테이지일 때, 적이 없을 경우 Door가 열리기 때문에 FixUpdate을 활용하기로 하였다
    void FixedUpdate()
    {
        EnemyAmountCheck();
    }

    //게임오버 시 약간의 대기 시간이 있게 됨.
    IEnumerator GameEndSlow()
    {
        UI.SkillCameraStart("BattleEndZoom_01_Animation", 0.3f);
        Time.timeScale = 0.3f;
        Common.GameProgressPlayer = false;

        yield return new WaitForSeconds(0.3f);

        Time.timeScale = 1;
    }

    // 게임 종료 설정
    IEnumerator GameEnd(string type)
    {
        if (gameEndCheck == false)
        {
            gameEndCheck = true;

            yield return new WaitForSeconds(0.1f);
            Common.GameProgress = false;
            
            if (type == "gameOver")
            {
                player.playerGameEnd();

                if (timeAttackMode == true)
                {
                    player.Die();
                    UI.TimeOut();
                }
                else
                {
                    UI.GameOver();
                }
            }
            else if (type == "gameWin")
            {
                player.playerGameEnd();
                UI.GameWin();
            }
        }
    }
}
