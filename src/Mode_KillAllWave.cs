/*
 * Runs a wave-based kill-all mode. It shows the current wave and the remaining enemy count on
 * labels, and it watches Common.enemyCountCheck each frame while Common.GameProgress is true. When
 * the count reaches zero it pauses play, shows a strength warning and, five seconds later,
 * restarts spawning and calls WaveIncrease. WaveIncrease raises Common.enemyStrengthIncrease and
 * spawns a boss on the final wave. When the count reaches zero on the final wave, GameEnd ends
 * play through the player and UI controllers. State is shared with EnemySpawn and the static
 * Common fields.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using UnityEngine;

public class Mode_KillAllWave : MonoBehaviour {
    public GameObject UI_KillAllWave;
    public UILabel kill_Wave;
    public UILabel kill_EnemyRemind;
    public UILabel kill_ClearObjective;

    private UI_Controller UI;
    public EnemySpawn enemySpawn;
    /// <summary>
    /// This is the 1-based wave shown as current/max. It is compared against kill_MaxWave to decide
    /// when the boss wave starts and when a cleared wave wins the game.
    /// </summary>
    public int kill_CurrentWave = 1;
    public string clearSubject;
    public int kill_MaxWave;
    // 이건 처음에 스폰될 적의 강도 세팅 이것은 웨이브 첫 시작 강도입니다.
    public float kill_enemyStrenth;
    // 웨이브마다 강도 상승 수치
    public float kill_WaveEnemyStrengthIncrease = 1;
    public GameObject enemyStrengthIncreaseWarning;
    
    private Player_Controller player;
    /// <summary>
    /// The count the remaining-enemy label last reflected. EnemyAmountCheck refreshes the label
    /// whenever Common.enemyCountCheck differs and then lowers this by one. A drop from 10 to 8
    /// therefore takes two frames (10→9→8) and replays the tweens each time.
    /// </summary>
    private int knownEnemyCount;

    private TweenAlpha enemyRemindAlpha;
    private TweenPosition enemyRemindPosition;

    private TweenAlpha waveAlpha;
    private TweenPosition wavePosition;

    /// <summary>
    /// Set once the single-wave boss has been scheduled, so FisrtBossCheck does not schedule it
    /// again every frame.
    /// </summary>
    private bool firstBoss;
    /// <summary>
    /// Set by WaveIncrease when the final wave begins. With it set, a later zero count ends the
    /// game instead of scheduling another wave.
    /// </summary>
    private bool lastWave;
    /// <summary>
    /// Running multiplier applied to kill_enemyStrenth. It compounds by
    /// kill_WaveEnemyStrengthIncrease each wave.
    /// </summary>
    private float increaseStrengthNumber;
    /// <summary>
    /// Guards GameEnd against running its end sequence more than once.
    /// </summary>
    private bool gameEndCheck;

    /// <summary>
    /// Starts the mode at wave 1 with the base strength, finds the GameManager UI and the tagged
    /// player, and fills the labels. The tween components are cached here because EnemyAmountCheck
    /// and WaveIncrease replay them.
    /// </summary>
    public void Start() {
        Common.currentWave = 1;
        Common.enemyStrengthIncrease = kill_enemyStrenth;
        increaseStrengthNumber = 1;

        UI = GameObject.Find("GameManager").GetComponent<UI_Controller>();
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player_Controller>();

        kill_ClearObjective.text = clearSubject;
        kill_Wave.text = string.Format("{0:N0}/{1:N0}", kill_CurrentWave, kill_MaxWave);
        kill_EnemyRemind.text = string.Format("{0:N0}", enemySpawn.maxEnemyAmount1);
        enemyStrengthIncreaseWarning.SetActive(false);

        if (enemySpawn.maxEnemyAmount <= 5) {
            kill_EnemyRemind.color = Color.red;
        }

        if (kill_CurrentWave >= kill_MaxWave) {
            kill_Wave.color = Color.red;
        }
        UI_KillAllWave.SetActive(true);
        // Seeds the tracked count from the spawner. The first frame's comparison then refreshes
        // the label only if the live count already differs.
        knownEnemyCount = enemySpawn.maxEnemyAmount1;
        enemyRemindAlpha = kill_EnemyRemind.GetComponent<TweenAlpha>();
        enemyRemindPosition = kill_EnemyRemind.GetComponent<TweenPosition>();
        waveAlpha = kill_Wave.GetComponent<TweenAlpha>();
        wavePosition = kill_Wave.GetComponent<TweenPosition>();
    }

    void Update() {
        // Nothing is checked while play is paused. This keeps a zero count from scheduling the
        // next wave again during the five-second warning.
        if (Common.GameProgress) {
            EnemyAmountCheck();
            FisrtBossCheck();
        }
    }

    private void FisrtBossCheck() {
            // Only a single-wave stage spawns its boss this way, two seconds after play starts.
            // Multi-wave stages get their boss from WaveIncrease.
            if (!firstBoss && kill_MaxWave == 1) {
                Invoke("CallBoss", 2f);
                firstBoss = true;
            }
    }

    private void CallBoss() {
        enemySpawn.BossSpawn();
        // Counts the boss into the tracked total that EnemyAmountCheck compares against.
        knownEnemyCount++;
    }

    /// <summary>
    /// Called by Invoke five seconds after a wave is cleared. After EnemySpawn switches its list,
    /// the tracked count is reset to the spawner's maxEnemyAmount and the label shows the live
    /// Common.enemyCountCheck.
    /// </summary>
    public void WaveIncrease() {
        kill_CurrentWave++;
        Common.currentWave++;
        enemySpawn.SpawnEnemyListChange();
        knownEnemyCount = enemySpawn.maxEnemyAmount;
        
        enemyRemindAlpha.ResetToBeginning();
        enemyRemindPosition.ResetToBeginning();
        kill_EnemyRemind.text = string.Format("{0:N0}", Common.enemyCountCheck);
        enemyRemindAlpha.PlayForward();
        enemyRemindPosition.PlayForward();

        // Five or fewer remaining is shown in red; otherwise the label is white at font size 47.
        if (Common.enemyCountCheck <= 5) {
            kill_EnemyRemind.color = Color.red;
        } else if (Common.enemyCountCheck > 5) {
            kill_EnemyRemind.color = Color.white;
            kill_EnemyRemind.fontSize = 47;
           
        }

        // Example with kill_enemyStrenth 2 and kill_WaveEnemyStrengthIncrease 1.5: wave 2 gives
        // multiplier 1.5 and strength 3, and wave 3 gives 2.25 and strength 4.5. An increase of 1
        // or less resets the multiplier to 1 each wave.
        if (kill_CurrentWave < kill_MaxWave) {
            // 강도 증폭 및 웨이브 클리어 문구 확인
            // 처음 등장 웨이브 일 때
            if (kill_CurrentWave == 1) {
                increaseStrengthNumber = 1;
            } else {
                // 첫 웨이브가 아닐 시 웨이브 강도 상승 숫자 확인
                if (kill_WaveEnemyStrengthIncrease > 1) {
                    increaseStrengthNumber *= kill_WaveEnemyStrengthIncrease;
                } else {
                    increaseStrengthNumber = 1;
                }
            }

            // 적 강도 계산
            Common.enemyStrengthIncrease = increaseStrengthNumber * kill_enemyStrenth;

            waveAlpha.ResetToBeginning();
            wavePosition.ResetToBeginning();
            kill_Wave.text = string.Format("{0:N0}/{1:N0}", kill_CurrentWave, kill_MaxWave);
            waveAlpha.PlayForward();
            wavePosition.PlayForward();

            // Random.Range with int arguments excludes the upper bound, so one of the three clear
            // lines (0, 1 or 2) is picked.
            int RandomNum = Random.Range(0, 3);

            // 웨이브 클리어 문구 창
            if (RandomNum == 0) {
                UI.OperatorBallonShow(Localization.Get("WaveClearOperatorText01"), 2);
            }
            if (RandomNum == 1) {
                UI.OperatorBallonShow(Localization.Get("WaveClearOperatorText02"), 2);
            }
            if (RandomNum == 2) {
                UI.OperatorBallonShow(Localization.Get("WaveClearOperatorText03"), 2);
            }
        } else if (kill_CurrentWave >= kill_MaxWave) {

            // Reaching the final wave spawns the boss and counts it into the tracked total. It
            // also compounds the multiplier once more, the same way as earlier waves.
            UI.OperatorBallonShow(Localization.Get("WaveClearOperatorText04"), 2);

            enemySpawn.BossSpawn();
            knownEnemyCount++;

            Common.enemyStrengthIncrease = 1;
            if (kill_WaveEnemyStrengthIncrease > 1) {
                increaseStrengthNumber *= kill_WaveEnemyStrengthIncrease;
            } else {
                increaseStrengthNumber = 1;
            }
            Common.enemyStrengthIncrease = increaseStrengthNumber * kill_enemyStrenth;

            Debug.Log(Common.enemyStrengthIncrease);

            kill_Wave.color = Color.red;
            kill_Wave.text = string.Format("{0:N0}/{1:N0}", kill_CurrentWave, kill_MaxWave);
            // With this set, EnemyAmountCheck ends the game rather than scheduling another wave.
            lastWave = true;
        }
    }

    private void EnemyAmountCheck() {
        if (knownEnemyCount != Common.enemyCountCheck) {

            if (Common.enemyCountCheck <= 5) {
                kill_EnemyRemind.color = Color.red;
            } else if (Common.enemyCountCheck > 5) {
                kill_EnemyRemind.color = Color.white;
                kill_EnemyRemind.fontSize = 47;
            }

            enemyRemindAlpha.ResetToBeginning();
            enemyRemindPosition.ResetToBeginning();
            kill_EnemyRemind.text = string.Format("{0:N0}", Common.enemyCountCheck);
            enemyRemindAlpha.PlayForward();
            enemyRemindPosition.PlayForward();

            // When the count reaches zero with kill_CurrentWave equal to kill_MaxWave, the game is
            // won and the method returns before the decrement. StartCoroutine runs GameEnd up to
            // its first yield at once, so its gameEndCheck test passes before gameEndCheck is set
            // here. Later calls find the flag already set.
            if (Common.enemyCountCheck <= 0) {
                if (kill_CurrentWave == kill_MaxWave) {
                    StartCoroutine(GameEnd("gameWin"));
                    gameEndCheck = true;

                    return;
                }

                if (!lastWave) {
                    // 강도 경고창 등장시 몬스터들은 일단 가만히 멈추기
                        Common.GameProgress = false;
                    StartCoroutine("EnemyStrengthWarningActive");
                    Invoke("EnemySpawnInit", 5);
                    // 스폰 기다리고 웨이브 증가하기
                    Invoke("WaveIncrease", 5);
                } else if (lastWave) {
                    StartCoroutine(GameEnd("gameWin"));
                    gameEndCheck = true;
                }
            }

            // Moves the tracked count one step down toward the live count. This also runs after a
            // wave clear has been scheduled.
            knownEnemyCount--;
        }
    }

    // 적 스폰 전에 몬스터 강도 인식시키기
    IEnumerator EnemyStrengthWarningActive() {
        // The warning appears half a second after play pauses.
        yield return new WaitForSeconds(0.5f);
        enemyStrengthIncreaseWarning.SetActive(true);
    }

    // 강도 경고 창이 등장한 후에 강도 경고 창이 다시 닫히고 몬스터 스폰을 다시 해준다.
    void EnemySpawnInit() {
        // Resumes play before restarting the spawner, then hides the warning.
        Common.GameProgress = true;
        enemySpawn.EnemySpawnInit();
        StartCoroutine("EnemyStrengthWarningOff");
    }

    // 강도 경고 창 꺼지기
    IEnumerator EnemyStrengthWarningOff() {
        // The position tween plays in reverse to slide the warning out. After half a second the
        // object is hidden and the tween direction is set back to forward.
        enemyStrengthIncreaseWarning.GetComponent<TweenPosition>().PlayReverse();
        yield return new WaitForSeconds(0.5f);
        enemyStrengthIncreaseWarning.SetActive(false);
        enemyStrengthIncreaseWarning.GetComponent<TweenPosition>().PlayForward();
    }

    // 게임 종료 설정
    IEnumerator GameEnd(string type) {
        // Only the first call does anything. The 0.1 second wait comes before play is stopped and
        // the player and UI are told the result.
        if (!gameEndCheck) {
            yield return new WaitForSeconds(0.1f);
            Common.GameProgress = false;

            if (type == "gameOver") {
                player.playerGameEnd();
                UI.GameOver();
            } else if (type == "gameWin") {
                player.playerGameEnd();
                UI.GameWin();
            }
        }
    }
}
