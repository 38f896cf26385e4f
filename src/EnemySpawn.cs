// Spawns the stage's enemies from the pool: the waves of Mode_KillAllWave, the zones of
// Mode_StageBattle and the bosses, and keeps Common.enemyCountCheck (the enemies left to beat).
using System.Collections;
using UnityEngine;

public class EnemySpawn : MonoBehaviour
{
	// The pool names of one wave's or zone's enemies, one enemy each.
	[System.Serializable]
	public class SpawnList
	{
		public string[] names;
	}

	// Centre of the spawn area (in a stage battle, the current zone's) and its radius.
	public Transform spawnPosition;
	public float stageSpawnRoundSize = 10;
	// Mode_KillAllWave: the enemies of wave 1, 2, ... (the last list repeats if waves run longer).
	public SpawnList[] waveList;
	// Mode_StageBattle: the enemies of zone 1, 2, ... and the centre of each zone.
	public SpawnList[] zoneList;
	public Transform[] zoneSpawnPoints;
	// The bosses, one per BossSpawn/StageBattleBossSpawn call, in order.
	public string[] bossList;

	// Enemies of the current wave and of the first wave.
	public int maxEnemyAmount;
	public int maxEnemyAmount1;

	int waveIndex;
	int bossIndex;
	bool firstWaveSpawned;

	void Awake()
	{
		maxEnemyAmount1 = Count(waveList, 0);
		maxEnemyAmount = maxEnemyAmount1;
		Common.enemyCountCheck = maxEnemyAmount1;
	}

	// The first wave appears when the battle begins.
	void Update()
	{
		if (!firstWaveSpawned && Common.GameProgress)
		{
			firstWaveSpawned = true;
			SpawnAll(waveList, 0);
		}
	}

	// Next wave: Mode_KillAllWave calls it together with EnemySpawnInit.
	public void SpawnEnemyListChange()
	{
		waveIndex++;
		maxEnemyAmount = Count(waveList, waveIndex);
		Common.enemyCountCheck = maxEnemyAmount;
	}

	// Spawns the current wave one frame later, after SpawnEnemyListChange has chosen it.
	public void EnemySpawnInit()
	{
		firstWaveSpawned = true;
		StartCoroutine(SpawnWaveNextFrame());
	}

	IEnumerator SpawnWaveNextFrame()
	{
		yield return null;
		SpawnAll(waveList, waveIndex);
	}

	public void BossSpawn()
	{
		SpawnBoss();
	}

	// The zone Common.stageBattleZoneNumber (1, 2, ...) was entered: its enemies appear around its centre.
	public void StageBattleEnemySpawnInit()
	{
		int zone = Common.stageBattleZoneNumber - 1;
		if (zoneSpawnPoints != null && zone >= 0 && zone < zoneSpawnPoints.Length && zoneSpawnPoints[zone] != null)
		{
			spawnPosition = zoneSpawnPoints[zone];
		}
		Common.enemyCountCheck = Count(zoneList, zone);
		SpawnAll(zoneList, zone);
	}

	public void StageBattleBossSpawn()
	{
		SpawnBoss();
	}

	void SpawnBoss()
	{
		if (bossList == null || bossList.Length == 0)
		{
			return;
		}
		string name = bossList[bossIndex % bossList.Length];
		bossIndex++;
		Common.enemyCountCheck++;
		Spawn(name, spawnPosition.position);
	}

	// The list at index (the last one past the end), or null.
	static SpawnList At(SpawnList[] lists, int index)
	{
		if (lists == null || lists.Length == 0 || index < 0)
		{
			return null;
		}
		return lists[index < lists.Length ? index : lists.Length - 1];
	}

	static int Count(SpawnList[] lists, int index)
	{
		SpawnList list = At(lists, index);
		return list == null || list.names == null ? 0 : list.names.Length;
	}

	// Each enemy at a random point of the spawn area.
	void SpawnAll(SpawnList[] lists, int index)
	{
		SpawnList list = At(lists, index);
		if (list == null || list.names == null)
		{
			return;
		}
		float radius = stageSpawnRoundSize - 1;
		foreach (string name in list.names)
		{
			Vector3 pos = spawnPosition.position + new Vector3(Random.insideUnitSphere.x * radius, 0, Random.insideUnitSphere.z * radius);
			Spawn(name, pos);
		}
	}

	void Spawn(string name, Vector3 pos)
	{
		Transform enemy = PoolBoss.SpawnInPool(name, pos, Quaternion.identity);
		if (enemy == null)
		{
			return;
		}
		// The enemy's skills (magnets, mines, bots) land around the point it came from.
		Enemy_AI_Controller ai = enemy.GetComponent<Enemy_AI_Controller>();
		if (ai != null)
		{
			ai.spawnPointPosition = spawnPosition;
		}
	}
}
