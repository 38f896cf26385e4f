/*
 * Closes a main-menu pop-up in two stages: the button plays the open tweens backwards, then 0.3
 * seconds later ClosePanel hides the panel and replays the tweens forward. Flags set on the
 * component choose extra steps, such as saving the chosen costume, fading the black backdrop, or
 * reopening the fan art or secret document menu.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DarkTonic.MasterAudio;
using UnityEngine;

public class ModePopUpClose : MonoBehaviour
{
	public GameObject ResetTweenAni;

	public UI_MainMenu UI;

	public GameObject BlackFade;

	public bool saveCostume;

	public bool closeBlackFade;

	public bool fanArtClose;

	public bool secretDocumentClose;

	public bool costumeLock;

	public void ModePopUpCloseButton()
	{
		// The close is skipped while Common.buttonTwice is set.
		if (!Common.buttonTwice)
		{
			this.ResetTweenAni.GetComponent<TweenPosition>().PlayReverse();
			this.ResetTweenAni.GetComponent<TweenAlpha>().PlayReverse();
			if (this.closeBlackFade)
			{
				this.BlackFade.GetComponent<TweenAlpha>().PlayReverse();
				this.UI.cameraArea.SetActive(true);
			}
			if (this.saveCostume)
			{
				Common.dontChangeArmor = true;
				ObscuredPrefs.SetInt("CharacterID", Common_CharacterDB.characterID);
				MasterAudio.PlaySoundAndForget("UI_Buy", 1f, null, 0f, null);
			}
			else
			{
				MasterAudio.PlaySoundAndForget("UI_Cancel", 1f, null, 0f, null);
			}
			if (this.costumeLock)
			{
				Common.dontChangeArmor = true;
			}
			Common_CharacterDB.characterIDBackUp = Common_CharacterDB.characterID;
			Common.GameUpgradeMenuFirstCheck = 0;
			this.UI.firstCheck.FirstUpgradeMenuCheck();
			// The delay lets the reverse tweens play before the panel is hidden.
			base.Invoke("ClosePanel", 0.3f);
		}
	}

	public void ClosePanel()
	{
		this.ResetTweenAni.SetActive(false);
		// Clears the flag that the button set for the close.
		Common.dontChangeArmor = false;
		this.ResetTweenAni.GetComponent<TweenPosition>().PlayForward();
		this.ResetTweenAni.GetComponent<TweenAlpha>().PlayForward();
		if (this.closeBlackFade)
		{
			this.BlackFade.SetActive(false);
			this.BlackFade.GetComponent<TweenAlpha>().PlayForward();
		}
		else
		{
			this.UI.alreadyPopMenu = false;
			this.UI.menuButton.SetActive(true);
		}
		if (this.fanArtClose)
		{
			this.UI.fanartPopMenu.SetActive(true);
			Common.dontControlPad = false;
		}
		if (this.secretDocumentClose)
		{
			this.UI.secretDocumentPopMenu.SetActive(true);
			Common.dontControlPad = false;
		}
	}
}
