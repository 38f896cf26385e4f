/*
 * Drives the costume purchase popup. A slot fills it through CostumeItemInfo and registers through
 * ItemPanelUpdate. Button_CostumePopUpMenu opens it over a fade, replacing armorPopMenu and
 * locking pad control. Button_Buy or Button_Close tweens it out and unlocks the pad. ClosePanel
 * runs 0.3 s later to reset the popup and bring armorPopMenu back.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using DarkTonic.MasterAudio;

public class ChangeCharacterCostumeInfo : MonoBehaviour {
	public GameObject Costume_PopUp;
	public UILabel costumeNameLabel;
	public UILabel costumeEffectLabel;

	public int itemSpecialPrice;

	public GameObject button_Buy;
	public GameObject button_Close;
	public GameObject blackFade;

	public UI_MainMenu UI;
	public GameObject itemPanel;
	public ChangeCharacterCostume itemInfo;

	void Start () {

	}

	public void CostumeItemInfo(string itemName, string itemBonus, int itemSpecialCoin) {
		costumeNameLabel.text = itemName;
		costumeEffectLabel.text = itemBonus;
		itemSpecialPrice = itemSpecialCoin;
	}

	public void NoMoney() {
		MasterAudio.PlaySoundAndForget("UI_Page");
		UI.CaptionShow(Localization.Get("CapNeedMaterial"));
	}

	public void Button_CostumePopUpMenu() {
		MasterAudio.PlaySoundAndForget("UI_Select");
		// Cancels a close still pending from the last use, so it cannot hide the popup being
		// opened.
		CancelInvoke("ClosePanel");
		ClosePanel();
		UI.armorPopMenu.SetActive(false);
		Costume_PopUp.SetActive(true);
		blackFade.SetActive(true);
		UI.cameraArea.SetActive(false);
		Common.dontControlPad = true;
		UI.OperatorBallonShow("Costume");
	}

	public void ItemPanelUpdate(GameObject currentItem) {
		itemPanel = currentItem;
		itemInfo = itemPanel.GetComponent<ChangeCharacterCostume>();
	}

	public void Button_Buy() {
		// Common.buttonTwiceDont stays set until ClosePanel clears it 0.3 s later, so a double tap
		// buys only once.
		if(!Common.buttonTwiceDont) {
			MasterAudio.PlaySoundAndForget("UI_Buy");
			itemInfo.BuyItemSuccess();
			Invoke ("ClosePanel", 0.3f);
			blackFade.GetComponent<TweenAlpha>().PlayReverse();
			UI.OperatorBallonOff();
			Costume_PopUp.SetActive(false);
			UI.cameraArea.SetActive(true);
			Common.dontControlPad = false;

			// The purchase count stops rising at costumeBuyNumbersMax and is saved whenever it
			// changes.
			if(Common.costumeBuyNumbers < Common.costumeBuyNumbersMax) {
				Common.costumeBuyNumbers = Common.costumeBuyNumbers + 1;
				ObscuredPrefs.SetInt("costumeBuyNumbers", Common.costumeBuyNumbers);
			}
			Common.buttonTwiceDont = true;
		}
	}

	public void Button_Close() {
		MasterAudio.PlaySoundAndForget("UI_Cancel");
		Invoke ("ClosePanel", 0.3f);
		UI.cameraArea.SetActive(true);
		blackFade.GetComponent<TweenAlpha>().PlayReverse();
		Costume_PopUp.GetComponent<TweenPosition>().PlayReverse();
		Costume_PopUp.GetComponent<TweenAlpha>().PlayReverse();
		UI.OperatorBallonOff();
		Common.dontControlPad = false;
	}

	/// <summary>
	/// Also clears the double-buy guard and reshows armorPopMenu, which was hidden on opening.
	/// </summary>
	public void ClosePanel() {
		blackFade.SetActive(false);
		Costume_PopUp.SetActive(false);
		blackFade.GetComponent<TweenAlpha>().PlayForward();
		Costume_PopUp.GetComponent<TweenAlpha>().PlayForward();
		Costume_PopUp.GetComponent<TweenPosition>().PlayForward();
		Common.buttonTwiceDont = false;
		UI.armorPopMenu.SetActive(true);
	}
}
