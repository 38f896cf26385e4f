/*
 * Scatters spawnNumber EMP objects around the stage origin. SetMezType stores the configuration.
 * FixedUpdate makes one spawn attempt per physics step until spawnedCount reaches spawnNumber. An attempt is
 * dropped when any Mez-tagged collider lies within 4 units of the chosen point.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class StageGimmick_Mez : MonoBehaviour
{
		public float mezTime;
		public float mezTimeKeep;
		public float hp;
		public float maxHp;
		public float power;
		public float armorPower;
		public int spawnNumber;
		public Vector3 spawnPoint;
		public string spawnPointName;
		public float zoneSize;
		public float spGet;
		int spawnedCount;
	
		public void SetMezType (int currentSpawnNumber, float currentHp, float currentMezTime,
				float currentPower, float currentArmorPower, float currentSpGet)
		{
				spawnNumber = currentSpawnNumber;
				// Draws a value between 0.7 and 2 times the base. A base of 10 gives 7 to 20.
				mezTime = Random.Range (currentMezTime * 0.7f, currentMezTime * 2);
				mezTimeKeep = currentMezTime;
				hp = currentHp;
				maxHp = currentHp;
				power = currentPower;
				armorPower = currentArmorPower;
				spGet = currentSpGet;
		}

		void FixedUpdate ()
		{
				Spawn ();
		}

		void Spawn ()
		{
				if (spawnedCount < spawnNumber) {
						// Each coordinate lies in -11 to 11 but is redrawn while its size is 2.5
						// or less. Spawns therefore avoid a cross-shaped band along both axes, not
						// just a circle around the centre.
						spawnPoint = new Vector3 (GetRandomHaveNotPlayerRound (11, 2.5f), 0,
								GetRandomHaveNotPlayerRound (11, 2.5f));
						Collider[] hitColliders = Physics.OverlapSphere (spawnPoint, 4f);
						bool spawnCheck = false;
						foreach (Collider hit in hitColliders) {
								if (hit.CompareTag ("Mez")) {
										spawnCheck = true;
								}
						}
						if (spawnCheck == false) {
								StageGimmick_MezObject mezObj = PoolBoss.SpawnInPool ("StageGimmick_MezObject_01_Prefab", spawnPoint,
					       Quaternion.Euler (0, Random.Range (0, 160), 0)).GetComponent<StageGimmick_MezObject> ();
								mezObj.SetMezType (hp, power, mezTime, spGet);
								// Only successful spawns advance spawnedCount, so a blocked point is simply
								// retried on the next physics step.
								spawnedCount++;
						}
				}
		}

		/// <summary>
		/// Uses rejection sampling. The loop only ends when exRange is smaller than range.
		/// </summary>
		private float GetRandomHaveNotPlayerRound (float range, float exRange)
		{
				float result = UnityEngine.Random.Range (-range, range);
		
				while (Mathf.Abs (result) <= exRange) {
						result = UnityEngine.Random.Range (-range, range);
				}
				return result;
		}
}
