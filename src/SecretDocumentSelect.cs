/*
 * One slot in the secret document list. PriceInit reads the slot's unlock flag from prefs and sets
 * the label colour, the lock overlay, the "DOC #" title and the localized writer and text.
 * SelectDocument hands these to SecretDocumentInfo when the document is unlocked or affordable.
 * SecretDocumentInfo calls PriceInit again after a purchase to redraw the slot.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SecretDocumentSelect : MonoBehaviour {

	public int secretDocumentNumber;
	public UILabel secretDocumentNameLabel;

	string secretDocumentName;
	string secretDocumentDesc;
	string secretDocumentWriter;

	public GameObject secretDocumentLock;
	/// <summary>
	/// Unlock flag read from prefs; any value above 0 counts as unlocked and is passed on as
	/// lockState.
	/// </summary>
	public int checkDocumentUnlock;


	public SecretDocumentInfo secretDocumentInfo;

	public GameObject unlockEffect;

	public UI_MainMenu UI;

	void Start ()
	{
		PriceInit ();
	}

	public void PriceInit()
	{
		// After a purchase SecretDocumentInfo turns the effect back on right after this call and
		// hides it 0.5 s later.
		unlockEffect.SetActive (false);

		string secretDocumentInfo = string.Format ("SecretDocument{0}", secretDocumentNumber); 
		
		checkDocumentUnlock = ObscuredPrefs.GetInt (secretDocumentInfo);
		
		// The lock overlay is only hidden here; while the document is locked it keeps its scene
		// state.
		if (checkDocumentUnlock > 0)
		{
			secretDocumentLock.SetActive (false);
			secretDocumentNameLabel.color = Color.white;
		}
		
		else
		{
			secretDocumentNameLabel.color = Color.gray;
		}
		
		
		
		// Pads single digits to two places: 7 gives "DOC #07" and 12 gives "DOC #12".
		if (secretDocumentNumber <= 9)
		{
			secretDocumentName = "DOC #0" + secretDocumentNumber;
			secretDocumentNameLabel.text = secretDocumentName;
		}
		
		if (secretDocumentNumber >= 10)
		{
			secretDocumentName = "DOC #" + secretDocumentNumber;
			secretDocumentNameLabel.text = secretDocumentName;
		}
		
		// Only numbers 1–20 load a writer and text, from keys such as "Doc_Name_01" and
		// "Doc_Text_01"; any other number leaves both fields null.
		if (secretDocumentNumber == 1)
		{
			secretDocumentWriter = Localization.Get("Doc_Name_01");
			secretDocumentDesc = Localization.Get("Doc_Text_01");
		}
		
		if (secretDocumentNumber == 2)
		{
			secretDocumentWriter = Localization.Get("Doc_Name_02");
			secretDocumentDesc = Localization.Get("Doc_Text_02");
		}

		if (secretDocumentNumber == 3)
		{
			secretDocumentWriter = Localization.Get("Doc_Name_03");
			secretDocumentDesc = Localization.Get("Doc_Text_03");
		}

		if (secretDocumentNumber == 4)
		{
			secretDocumentWriter = Localization.Get("Doc_Name_04");
			secretDocumentDesc = Localization.Get("Doc_Text_04");
		}

		if (secretDocumentNumber == 5)
		{
			secretDocumentWriter = Localization.Get("Doc_Name_05");
			secretDocumentDesc = Localization.Get("Doc_Text_05");
		}

		if (secretDocumentNumber == 6)
		{
			secretDocumentWriter = Localization.Get("Doc_Name_06");
			secretDocumentDesc = Localization.Get("Doc_Text_06");
		}

		if (secretDocumentNumber == 7)
		{
			secretDocumentWriter = Localization.Get("Doc_Name_07");
			secretDocumentDesc = Localization.Get("Doc_Text_07");
		}

		if (secretDocumentNumber == 8)
		{
			secretDocumentWriter = Localization.Get("Doc_Name_08");
			secretDocumentDesc = Localization.Get("Doc_Text_08");
		}

		if (secretDocumentNumber == 9)
		{
			secretDocumentWriter = Localization.Get("Doc_Name_09");
			secretDocumentDesc = Localization.Get("Doc_Text_09");
		}

		if (secretDocumentNumber == 10)
		{
			secretDocumentWriter = Localization.Get("Doc_Name_10");
			secretDocumentDesc = Localization.Get("Doc_Text_10");
		}

		if (secretDocumentNumber == 11)
		{
			secretDocumentWriter = Localization.Get("Doc_Name_11");
			secretDocumentDesc = Localization.Get("Doc_Text_11");
		}

		if (secretDocumentNumber == 12)
		{
			secretDocumentWriter = Localization.Get("Doc_Name_12");
			secretDocumentDesc = Localization.Get("Doc_Text_12");
		}

		if (secretDocumentNumber == 13)
		{
			secretDocumentWriter = Localization.Get("Doc_Name_13");
			secretDocumentDesc = Localization.Get("Doc_Text_13");
		}

		if (secretDocumentNumber == 14)
		{
			secretDocumentWriter = Localization.Get("Doc_Name_14");
			secretDocumentDesc = Localization.Get("Doc_Text_14");
		}

		if (secretDocumentNumber == 15)
		{
			secretDocumentWriter = Localization.Get("Doc_Name_15");
			secretDocumentDesc = Localization.Get("Doc_Text_15");
		}

		if (secretDocumentNumber == 16)
		{
			secretDocumentWriter = Localization.Get("Doc_Name_16");
			secretDocumentDesc = Localization.Get("Doc_Text_16");
		}

		if (secretDocumentNumber == 17)
		{
			secretDocumentWriter = Localization.Get("Doc_Name_17");
			secretDocumentDesc = Localization.Get("Doc_Text_17");
		}

		if (secretDocumentNumber == 18)
		{
			secretDocumentWriter = Localization.Get("Doc_Name_18");
			secretDocumentDesc = Localization.Get("Doc_Text_18");
		}

		if (secretDocumentNumber == 19)
		{
			secretDocumentWriter = Localization.Get("Doc_Name_19");
			secretDocumentDesc = Localization.Get("Doc_Text_19");
		}

		if (secretDocumentNumber == 20)
		{
			secretDocumentWriter = Localization.Get("Doc_Name_20");
			secretDocumentDesc = Localization.Get("Doc_Text_20");
		}
	}

	public void SelectDocument ()
	{
		// The page sound plays whether or not the document opens.
		DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget ("UI_Page");

		// An unlocked document always opens; a locked one opens the purchase prompt only if the
		// player holds at least the price.
		if (Common.ownCoin >= Common.secretDocumentCoinPrice || checkDocumentUnlock > 0)		
		{
			// GetComponent returns this slot when it is the only SecretDocumentSelect on the
			// object, and SecretDocumentInfo keeps it for the refresh after an unlock.
			secretDocumentInfo.SecretDocumentShow (secretDocumentNumber, secretDocumentName, secretDocumentDesc, secretDocumentWriter, checkDocumentUnlock, GetComponent<SecretDocumentSelect>());
		}

		else
		{
			UI.CaptionShow (Localization.Get("CapNeedCoin"));
		}
	}
}
