/*
 * Opens a secret document chosen from a SecretDocumentSelect slot, either as readable text or as a
 * coin purchase prompt. SecretDocumentShow caches the slot's data and branches on lockState.
 * Button_Unlock spends the coins, stores the unlock under the slot's prefs key, refreshes the
 * slot, and reopens the same document as unlocked. The close paths play the panel tweens in
 * reverse and, 0.4 s later, deactivate the panel and play the tweens forward, so the next opening
 * animates in again.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SecretDocumentInfo : MonoBehaviour {

	public UI_MainMenu UI;

	public GameObject secretDocumentShowPanel;
	
	public UILabel documentSubject;
	public UILabel documentDesc;
	public TypewriterEffect documentDescEffect;
	public UILabel documentWriter;

	public GameObject secretDocumentUnlockPanel;
	public UILabel unlockDocumentName;

	SecretDocumentSelect currentDocumentPanel;

	/// <summary>
	/// Prefs key built only on the locked branch, e.g. document 3 gives "SecretDocument3", the same
	/// key SecretDocumentSelect.PriceInit reads.
	/// </summary>
	string secretDocumentID;

	/// <summary>
	/// Cached so Button_Unlock can reopen the document as unlocked.
	/// </summary>
	int secretDocumentNumber;
	string secretDocumentName;
	string secretDocumentDesc;
	string secretDocumentWriter;

	
	void Start () 
	{
		secretDocumentShowPanel.SetActive (false);
	}
	
	public void SecretDocumentShow (int number, string name, string desc, string writer, int lockState, SecretDocumentSelect documentSlot)
	{
		UI.secretDocumentPopMenu.SetActive (false);

		secretDocumentNumber = number;
		secretDocumentName = name;
		secretDocumentDesc = desc;
		secretDocumentWriter = writer;

		UI.cameraArea.SetActive (false);

		currentDocumentPanel = documentSlot;

		// Any positive lockState means unlocked and shows the text panel; 0 or less opens the
		// unlock prompt.
		if (lockState > 0)
		{
			documentDescEffect.ResetToBeginning ();
			documentDescEffect.enabled = false;
			documentDescEffect.enabled = true;

			documentSubject.text = name;
			documentDesc.text = secretDocumentDesc;
			documentWriter.text = writer;

			UI.blackFade.SetActive (true);
			secretDocumentShowPanel.SetActive (true);



			// Also stops RightStickRotate from turning the view while the document is open.
			Common.dontControlPad = true;
		}
		else
		{
			MyU3dCallJava.JavaEvent (561);

			// Resets the unlock panel to its hidden, forward-tweened state before it is shown
			// again.
			UnlockClosePanel ();

			secretDocumentID = string.Format ("SecretDocument{0}", number); 

			unlockDocumentName.text = name + " " + Localization.Get ("DocumentUnlock");

			UI.blackFade.SetActive (true);
			secretDocumentUnlockPanel.SetActive (true);
			UI.OperatorBallonShow ("Secret");
		}
	}

	public void Button_Unlock()
	{
		MyU3dCallJava.JavaEvent (562);

		// When this call returns 0, nothing is charged or saved.
		if (MyU3dCallJava.JavaEvent (554) == 0)
		{
			return;
		}

		DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget ("UI_Buy");

		// No balance check is made here, because SecretDocumentSelect only opens a locked document
		// when ownCoin covers the price.
		Common.ownCoin -= Common.secretDocumentCoinPrice;

		ObscuredPrefs.SetInt (secretDocumentID, 1);

		// PriceInit reads the flag saved above, so the slot shows as unlocked.
		currentDocumentPanel.PriceInit ();

		currentDocumentPanel.unlockEffect.SetActive (true);
		Invoke ("EffectClose", 0.5f);
		
		UnlockClose ();
		
		UI.key.text = Common.ownKey + " K";
		UI.CoinUpdate ();

		UpgradeInstall ();

		// lockState 1 switches straight to the text panel.
		SecretDocumentShow (secretDocumentNumber, secretDocumentName, secretDocumentDesc, secretDocumentWriter, 1, currentDocumentPanel);
		UI.OperatorBallonOff ();

		UI.CaptionShow (Localization.Get("CapSuccessSecret"));

		// Reads the stored unlock counter, adds ten and saves it back.
		Common.UnLockSecret = ObscuredPrefs.GetInt ("UnLockSecret");

		Common.UnLockSecret++;
		Common.UnLockSecret++;
		Common.UnLockSecret++;
		Common.UnLockSecret++;
		Common.UnLockSecret++;
		Common.UnLockSecret++;
		Common.UnLockSecret++;
		Common.UnLockSecret++;
		Common.UnLockSecret++;
		Common.UnLockSecret++;
		
		
		ObscuredPrefs.SetInt ("UnLockSecret", Common.UnLockSecret);
	}

	/// <summary>
	/// BroadcastMessage does not reach inactive objects, so the three pop menus are activated just
	/// long enough for their PriceInfoInit receivers to refresh.
	/// </summary>
	void UpgradeInstall()
	{
		UI.LoadStat ();
		
		UI.CharacterUpgradeEffectOn ();
		
		UI.upgradePopMenu.SetActive (true);
		UI.armorPopMenu.SetActive (true);
		UI.shopPopMenu.SetActive (true);
		
		GameObject.Find ("Anchor_Right").BroadcastMessage ("PriceInfoInit");
		
		UI.armorPopMenu.SetActive (false);
		UI.upgradePopMenu.SetActive (false);
		UI.shopPopMenu.SetActive (false);
	}
	
	void EffectClose()
	{
		currentDocumentPanel.unlockEffect.SetActive (false);
	}

	void UnlockClose()
	{
		documentDescEffect.Finish ();

		// The panel is deactivated after the 0.4 s reverse tweens have had time to play.
		Invoke ("UnlockClosePanel", 0.4f);
		
		secretDocumentUnlockPanel.GetComponent<TweenPosition>().PlayReverse();
		secretDocumentUnlockPanel.GetComponent<TweenAlpha>().PlayReverse();
	}

	public void UnlockClosePanel()
	{
		secretDocumentUnlockPanel.SetActive (false);
		
		secretDocumentUnlockPanel.GetComponent<TweenAlpha>().PlayForward();
		secretDocumentUnlockPanel.GetComponent<TweenPosition>().PlayForward();
	}
	
	
	public void Button_Close()
	{
		MyU3dCallJava.JavaEvent (562);

		documentDescEffect.Finish ();

		DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget ("UI_Cancel");

		// ClosePopUpPanel runs after the 0.4 s fade and shows the document list again.
		Invoke ("ClosePopUpPanel", 0.4f);
		
		UI.cameraArea.SetActive (true);
		
		UI.blackFade.GetComponent<TweenAlpha> ().PlayReverse();
		
		secretDocumentUnlockPanel.GetComponent<TweenPosition>().PlayReverse();
		secretDocumentUnlockPanel.GetComponent<TweenAlpha>().PlayReverse();
		
		UI.OperatorBallonOff ();
	}
	
	public void ClosePopUpPanel()
	{
		UI.blackFade.SetActive (false);
		
		secretDocumentUnlockPanel.SetActive (false);
		
		UI.blackFade.GetComponent<TweenAlpha>().PlayForward();
		
		secretDocumentUnlockPanel.GetComponent<TweenAlpha>().PlayForward();
		secretDocumentUnlockPanel.GetComponent<TweenPosition>().PlayForward();

		UI.secretDocumentPopMenu.SetActive (true);
	}
}
