/*
 * Pooled magnet object: 1.3 seconds after being enabled it plays a sound, shows its effect and
 * calls DragStart on each living Enemy-tagged collider in range; 0.6 seconds later it plays a warp
 * sound, spawns a pooled effect and despawns itself.
 */
using UnityEngine;

public class Skill_MagnetObject : MonoBehaviour 
{
	//effect
	public GameObject effectMagnetStart;
	
	void OnEnable () 
	{
		//effect on
		Invoke("PullEnemy" , 1.3f);
	}

	void OnDisable () 
	{
		// Cancelling both here keeps a pending call from firing on a despawned instance that is
		// later re-enabled.
		CancelInvoke("PullEnemy");
		CancelInvoke("Despawn");
	}

	private void PullEnemy()
	{
		//sound
		if(Common.Option_3DSound == 1)
		{
			//effect sound
			DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("Skill_MagnetActivate", this.transform);
		}
		else
		{
			//effect sound
			DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Skill_MagnetActivate");
		}

		//enemy collecting
		Collider[] targets = null;
		
		//player1 - direct center area
		if(Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100)
		{
			// IDs 1 to 100 pull within 15 units, IDs 101 to 200 within 10.
			targets = Physics.OverlapSphere(this.transform.position , 15f);
		}
		//player2 - meele two side area
		else if(Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200)
		{
			targets = Physics.OverlapSphere(this.transform.position , 10f);
		}
		
		//effect
		effectMagnetStart.SetActive(true);
		
		//targeting
		for(int i = 0 ; i < targets.Length ; i++)
		{
			//target Filter
			if(targets[i].CompareTag("Enemy"))
			{
				Enemy_AI_Controller enemy = targets[i].gameObject.GetComponent<Enemy_AI_Controller>();
				
				//alive target
				if(enemy.hp > 0)
				{
					//direction , input
					enemy.DragStart();
				}
			}
		}

		// Total lifetime is about 1.3 + 0.6 = 1.9 seconds after enabling.
		Invoke("Despawn" , 0.6f);
	}
	
	private void Despawn()
	{
		//despawn sound
		if(Common.Option_3DSound == 1)
		{
			//spawn sound
			DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("Skill_Warp", this.transform);
		}
		else
		{
			//spawn sound
			DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Skill_Warp");
		}

		//despawn eff
		Vector3 effPos = new Vector3(this.transform.position.x, 1f, this.transform.position.z);
		PoolBoss.SpawnInPool("Eff_RemoteHacking_01_Prefab", effPos, Quaternion.Euler(-90f, 0f, 0f));

		// Hiding the effect before pooling means the next spawn starts with it off until
		// PullEnemy.
		effectMagnetStart.SetActive(false);
		PoolBoss.Despawn(this.transform);
	}
}
