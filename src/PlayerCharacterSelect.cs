/*
 * Shows one costume object for the saved character ID and hides all the others. Awake seeds the
 * stored ID on a first play, copies it into both the live and backup IDs of Common_CharacterDB,
 * and shows its costume. ManualCharacterSelect redraws from a live ID changed elsewhere, and
 * CancelCharacterSelect redraws from the stored ID when the live one differs.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerCharacterSelect : MonoBehaviour {

	public GameObject[] battleGirlCostume;
	public GameObject[] hammerGirlCostume;


	PlayerCharacterSelect currentCharacter;

	void Awake()
	{
		Common.firstPlay = ObscuredPrefs.GetInt ("FirstPlay");

		// When FirstPlay reads 0, CharacterID is stored as 1 before it is read, so that load shows
		// battle girl costume 1.
		if (Common.firstPlay == 0)
		{
			ObscuredPrefs.SetInt ("CharacterID", 1);
		}
		
		
		
		Common_CharacterDB.characterID = ObscuredPrefs.GetInt ("CharacterID");		
		Common_CharacterDB.characterIDBackUp = ObscuredPrefs.GetInt ("CharacterID");

		Debug.Log (Common_CharacterDB.characterID);
		
		for (int i = 0; i < battleGirlCostume.Length; i++)
		{
			battleGirlCostume[i].SetActive (false);
		}

		for (int i = 0; i < hammerGirlCostume.Length; i++)
		{
			hammerGirlCostume[i].SetActive (false);
		}
		
		
		
		
		// IDs 1–100 index battleGirlCostume unchanged, so entry 0 is never shown and the array
		// needs at least ID+1 entries; IDs outside 1–200 leave every costume hidden.
		if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100)
		{
			int id = Common_CharacterDB.characterID;
			
			battleGirlCostume[id].SetActive (true);
			
		}
		
		if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200)
		{
			// Hammer girl IDs are offset by 100, e.g. ID 105 shows hammerGirlCostume[5].
			int id = Common_CharacterDB.characterID - 100;
			
			hammerGirlCostume[id].SetActive (true);
			
		}
	}

	public void ManualCharacterSelect()
	{
		for (int i = 0; i < battleGirlCostume.Length; i++)
		{
			battleGirlCostume[i].SetActive (false);
		}
		
		for (int i = 0; i < hammerGirlCostume.Length; i++)
		{
			hammerGirlCostume[i].SetActive (false);
		}

		if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100)
		{
			int id = Common_CharacterDB.characterID;
			
			battleGirlCostume[id].SetActive (true);
			
		}
		
		if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200)
		{
			int id = Common_CharacterDB.characterID - 100;
			
			hammerGirlCostume[id].SetActive (true);
			
		}
	}

	public void CancelCharacterSelect()
	{
		if (Common_CharacterDB.characterIDBackUp != Common_CharacterDB.characterID)
		{
			for (int i = 0; i < battleGirlCostume.Length; i++)
			{
				battleGirlCostume[i].SetActive (false);
			}
			
			for (int i = 0; i < hammerGirlCostume.Length; i++)
			{
				hammerGirlCostume[i].SetActive (false);
			}
			
			// Only the visuals are restored here; the live characterID keeps its changed value.
			int saveID = ObscuredPrefs.GetInt ("CharacterID");		
			
			if (saveID >= 1 && saveID <= 100)
			{
				int id = saveID;
				
				battleGirlCostume[id].SetActive (true);
				
			}
			
			if (saveID >= 101 && saveID <= 200)
			{
				int id = saveID - 100;
				
				hammerGirlCostume[id].SetActive (true);
				
			}
		}
	}
}
