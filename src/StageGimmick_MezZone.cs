/*
 * Holds drain settings for a zone. SetMezType stores power and armour power and draws mezTime
 * between 0.7 and 2 times the base.
 */
using UnityEngine;

public class StageGimmick_MezZone : MonoBehaviour
{

		public float power;
		public float armorPower;
		public float spGet;
		public float mezTime;
		public float mezTimeKeep;
	
		public void SetMezType (float currentMezTime,
				float currentPower, float currentArmorPower)
		{
				mezTime = Random.Range (currentMezTime * 0.7f, currentMezTime * 2);
				mezTimeKeep = currentMezTime;
				power = currentPower;
				armorPower = currentArmorPower;
		}
}
