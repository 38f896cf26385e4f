/*
 * Runs a costume purchase popup. Purchase loads the costume name and price for the shared
 * characterID, resets the popup and shows it over a fade, with the camera area hidden.
 * ItemPanelUpdate records which ChangeCharacterCostume slot Button_Buy charges. Button_Buy and
 * Button_Close reverse the fade and tweens and then schedule ClosePanel. ClosePanel deactivates
 * everything and sets the tweens to play forward, so the next opening animates in.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class BuyItem : MonoBehaviour {
	public GameObject Costume_PopUp;
	public UILabel costumeNameLabel;
	public UILabel costumeEffectLabel;
	
	public int itemPrice;
	public int itemSpecialPrice;
	
	public GameObject button_Character1_Buy;
	public GameObject button_Character2_Buy;
	public GameObject button_Close;
	public GameObject blackFade;

	public UI_MainMenu UI;
	public GameObject itemPanel;
	public ChangeCharacterCostume itemInfo;

	void Start () {
		
	}

	/// <summary>
	/// Only IDs 1–7, 101 and 102 update the label and prices. Any other characterID keeps the
	/// values from the previous call.
	/// </summary>
	public void Purchase() {
		if(Common_CharacterDB.characterID == 1) {
			costumeNameLabel.text = Common_CharacterDB.chID001_CostumeName;
			itemPrice = Common_CharacterDB.chID001_CostumePrice;
			itemSpecialPrice = Common_CharacterDB.chID001_CostumeSpecialPrice;
		}
		if(Common_CharacterDB.characterID == 2) {
			costumeNameLabel.text = Common_CharacterDB.chID002_CostumeName;
			itemPrice = Common_CharacterDB.chID002_CostumePrice;
			itemSpecialPrice = Common_CharacterDB.chID002_CostumeSpecialPrice;
		}
		if(Common_CharacterDB.characterID == 3) {
			costumeNameLabel.text = Common_CharacterDB.chID003_CostumeName;
			itemPrice = Common_CharacterDB.chID003_CostumePrice;
			itemSpecialPrice = Common_CharacterDB.chID003_CostumeSpecialPrice;
		}
		if(Common_CharacterDB.characterID == 4) {
			costumeNameLabel.text = Common_CharacterDB.chID004_CostumeName;
			itemPrice = Common_CharacterDB.chID004_CostumePrice;
			itemSpecialPrice = Common_CharacterDB.chID004_CostumeSpecialPrice;
		}
		if(Common_CharacterDB.characterID == 5) {
			costumeNameLabel.text = Common_CharacterDB.chID005_CostumeName;
			itemPrice = Common_CharacterDB.chID005_CostumePrice;
			itemSpecialPrice = Common_CharacterDB.chID005_CostumeSpecialPrice;
		}
		if(Common_CharacterDB.characterID == 6) {
			costumeNameLabel.text = Common_CharacterDB.chID006_CostumeName;
			itemPrice = Common_CharacterDB.chID006_CostumePrice;
			itemSpecialPrice = Common_CharacterDB.chID006_CostumeSpecialPrice;
		}
		if(Common_CharacterDB.characterID == 7) {
			costumeNameLabel.text = Common_CharacterDB.chID007_CostumeName;
			itemPrice = Common_CharacterDB.chID007_CostumePrice;
			itemSpecialPrice = Common_CharacterDB.chID007_CostumeSpecialPrice;
		}
		//망치
		if(Common_CharacterDB.characterID == 101) {
			costumeNameLabel.text = Common_CharacterDB.chID101_CostumeName;
			itemPrice = Common_CharacterDB.chID101_CostumePrice;
			itemSpecialPrice = Common_CharacterDB.chID101_CostumeSpecialPrice;
		}
		if(Common_CharacterDB.characterID == 102) {
			costumeNameLabel.text = Common_CharacterDB.chID102_CostumeName;
			itemPrice = Common_CharacterDB.chID102_CostumePrice;
			itemSpecialPrice = Common_CharacterDB.chID102_CostumeSpecialPrice;
		}

		if(itemPrice > Common.ownSpecialCoin) {
		}

		if(itemPrice <= Common.ownSpecialCoin) {
		}

		// Cancelling any pending delayed close and closing at once resets the popup. This stops a
		// close scheduled by an earlier Button_Close from hiding the popup just opened.
		CancelInvoke("ClosePanel");
		ClosePanel();
		Costume_PopUp.SetActive(true);
		blackFade.SetActive(true);
		UI.cameraArea.SetActive(false);
		UI.OperatorBallonShow("Costume");
	}

	void Character1_BuyButtonType() {
		button_Character1_Buy.SetActive(true);
		button_Character2_Buy.SetActive(false);
	}
	
	void Character2_BuyButtonType() {
		button_Character1_Buy.SetActive(false);
		button_Character2_Buy.SetActive(true);
	}

	/// <summary>
	/// Must run before Button_Buy, because Button_Buy calls BuyItemSuccess on the stored slot.
	/// </summary>
	public void ItemPanelUpdate(GameObject currentItem) {
		itemPanel = currentItem;
		itemInfo = itemPanel.GetComponent<ChangeCharacterCostume>();
	}

	/// <summary>
	/// The popup hides immediately while the fade reverses. ClosePanel follows 0.4 s later.
	/// </summary>
	public void Button_Buy() {
		itemInfo.BuyItemSuccess();
		Invoke ("ClosePanel", 0.4f);
		blackFade.GetComponent<TweenAlpha>().PlayReverse();
		UI.OperatorBallonOff();
		Costume_PopUp.SetActive(false);
		UI.cameraArea.SetActive(true);
	}

	/// <summary>
	/// Unlike Button_Buy, the popup stays active to tween out by position and alpha before
	/// ClosePanel deactivates it.
	/// </summary>
	public void Button_Close() {
		Invoke ("ClosePanel", 0.4f);
		UI.cameraArea.SetActive(true);
		blackFade.GetComponent<TweenAlpha>().PlayReverse();
		Costume_PopUp.GetComponent<TweenPosition>().PlayReverse();
		Costume_PopUp.GetComponent<TweenAlpha>().PlayReverse();
		UI.OperatorBallonOff();
	}
	
	/// <summary>
	/// PlayForward runs after SetActive(false), so the tweens start again only when the objects are
	/// reactivated.
	/// </summary>
	public void ClosePanel() {
		blackFade.SetActive(false);
		Costume_PopUp.SetActive(false);
		blackFade.GetComponent<TweenAlpha>().PlayForward();
		Costume_PopUp.GetComponent<TweenAlpha>().PlayForward();
		Costume_PopUp.GetComponent<TweenPosition>().PlayForward();
	}
}
