/*
 * Starts a stage-battle zone the first time the player enters this trigger. It removes any remote
 * bot, closes the door held by Mode_StageBattle and records this zone's number in
 * Common.stageBattleZoneNumber. It then has EnemySpawn set up the zone's enemies and, for a boss
 * room, its boss. Dark zones also switch on the stage light set with this trigger's countdown.
 */
using UnityEngine;

public class Mode_StageBattle_SpawnTrigger : MonoBehaviour
{
    GameObject StageInfo;
    Mode_StageBattle StageBattleInfo;
    EnemySpawn ES;
    public int spawnNumber;
    public bool isBossRoom;
    bool spawnIntoCheck;

    // dark 구현을 위한 변수
    public float darkChangeTime;
    public bool darkArea;

    void Start()
    {
        StageInfo = GameObject.Find("StageBattle_Mode");
        ES = GameObject.Find("EnemySpawn").GetComponent<EnemySpawn>();
        StageBattleInfo = StageInfo.GetComponent<Mode_StageBattle>();
    }

    void OnTriggerEnter(Collider Get)
    {
        if (Get.CompareTag("Player"))
        {
            // spawnIntoCheck keeps re-entry from spawning the zone again.
            if (spawnIntoCheck == false)
            {
                // 리모트 봇 있다면 파괴
                if(GameObject.FindWithTag("RemoteBot") != null)
                {
                    RemoteBot_AI_Controller remoteBot = GameObject.FindWithTag("RemoteBot").GetComponent<RemoteBot_AI_Controller>();
                    remoteBot.DestroyImmediately();
                }

                // 해당 타겟 스테이지에 있는 문 닫힘
                StageBattleInfo.door.SetActive(true);
                // Mode_StageBattle reopens the door once the enemy count reaches zero, and
                // declares a win when the zone number equals its stageZoneMax.
                spawnIntoCheck = true;
                
                // 적의 수 스카우터 창으로 확인하기 위해 Zone이 어느지역에 있는지 GETSET
                Common.stageBattleZoneNumber = spawnNumber;

                // 해당 룸에 맞는 적 마리 수 설정 초기화
                ES.StageBattleEnemySpawnInit();
                if (isBossRoom)
                {
                    ES.StageBattleBossSpawn();
                }

                if(darkArea == true)
                {
                    GameModeSelect gameModeSelect = GameObject.Find("GameModeSelect").GetComponent<GameModeSelect>();
                    // Activating the light set runs its OnEnable before changeTime is assigned.
                    // The countdown is only read later in its FixedUpdate, so the assignment still
                    // takes effect.
                    gameModeSelect.mode_StageLightSet.SetActive(true);
                    gameModeSelect.mode_StageLightSet.GetComponent<Mode_StageLightSet>().changeTime = darkChangeTime;
                }

            }
        }
    }
}
