/*
 * Every 0.5 s, while the game runs, tries to place a mine at a random point within 15 units on x
 * and z. The attempt is skipped if a Mine-tagged collider lies within 1 unit. mineCount rises only
 * here and stops spawning at 20.
 */
using UnityEngine;

public class StageGimmick_Mine_Spawn : MonoBehaviour
{
		private float mineSpawnTime;
		public int mineCount;
		private Vector3 spawnPoint;

		void Start ()
		{
				mineSpawnTime = 0.5f;
				InvokeRepeating ("MineSpawn", 0, mineSpawnTime);
		}

		void MineSpawn ()
		{

				if (Common.GameProgress == true && mineCount < 20) {

						// x and z come from two separate insideUnitSphere samples, so the point
						// falls in a square of up to 15 on each side, not a disc.
						spawnPoint = new Vector3 (Random.insideUnitSphere.x * 15, 0, Random.insideUnitSphere.z * 15);
						Collider[] hitColliders = Physics.OverlapSphere (spawnPoint, 1f);
				
						foreach (var hit in hitColliders) {
								if (hit.CompareTag ("Mine")) {
										// A blocked attempt returns without counting, and the next
										// try comes 0.5 s later.
										return;
								}
						}
						PoolBoss.SpawnInPool ("StageGimmick_MineObject_01_Prefab", spawnPoint, Quaternion.identity);
						mineCount++;
				}
				return;
		}	
}
