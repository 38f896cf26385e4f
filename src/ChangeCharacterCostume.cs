/*
 * Runs one costume slot of the shop. PriceInfoInit fills the slot's name, price, bonus and owned
 * state from Common_CharacterDB, and highlights the slot if it is the equipped one; it runs on
 * Start, enable and disable. ChangeCostume clears the other highlights by broadcast, equips the
 * costume on the PlayerPool model for preview and picks which UI_MainMenu button shows.
 * BuyItemSuccess, called from the popup, spends coins, saves ownership, coins and character ID
 * through ObscuredPrefs, and refreshes every slot. Common_CharacterDB.characterID is the shared
 * equipped state that all of these read and write.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using DarkTonic.MasterAudio;

public class ChangeCharacterCostume : MonoBehaviour {
	/// <summary>
	/// IDs 1–100 index battleGirlCostume directly. IDs 101–200 index hammerGirlCostume after
	/// subtracting 100.
	/// </summary>
	public int currentCharacterID;
	private PlayerCharacterSelect playerCharacterInfo;
	public UILabel itemNameLabel;
	public string itemName;
	public int priceSpecialCoin;
	/// <summary>
	/// 1 when owned. It is loaded from Common_CharacterDB and set to 1 by a purchase.
	/// </summary>
	public int isGet;
	public GameObject noPurchase;
	public string bonus;
	public UILabel bonusLabel;
	public UILabel priceSpecialCoinLabel;
	public UIToggle buttonToggle;
	public GameObject purchase_PopUp;
	public UI_MainMenu UI;
	/// <summary>
	/// The ObscuredPrefs key for ownership. It is assigned per ID in PriceInfoInit, and an ID
	/// without a case leaves it unassigned.
	/// </summary>
	private string saveItemID;
	private UIToggle toggle;
	public ChangeCharacterCostumeInfo costumeInfo;
	private Player_Controller PC;

	void Start () {
		playerCharacterInfo = GameObject.Find("PlayerPool").GetComponent<PlayerCharacterSelect>();
		PriceInfoInit();
	}

	public void PriceInfoInit() {
		UI.CostumeGetInfoInit();
		GetComponent<UIKeyNavigation>().startsSelected = false;
		buttonToggle.activeSprite.enabled = false;
		buttonToggle.value = false;

		// The toggle is cleared first. It is then set only when this slot's ID equals the equipped
		// characterID, so only the equipped slot starts selected for key navigation.
		if(currentCharacterID != Common_CharacterDB.characterID) {
			buttonToggle.activeSprite.enabled = false;
			buttonToggle.value = false;
			GetComponent<UIKeyNavigation>().startsSelected = false;
		}
		if(currentCharacterID == Common_CharacterDB.characterID) {
			buttonToggle.activeSprite.enabled = true;
			buttonToggle.value = true;
			GetComponent<UIKeyNavigation>().startsSelected = true;
		}

		if(currentCharacterID == 1) {
			itemName = Localization.Get("CostumeName1_1");
			priceSpecialCoin = Common_CharacterDB.chID001_CostumePrice;
			isGet = Common_CharacterDB.chID001_Get;
			saveItemID = "ChID001Get";
			// Nothing here re-activates noPurchase, so an owned slot keeps it hidden.
			if(isGet == 1) {
				noPurchase.SetActive(false);
			}
			bonus = Localization.Get("CostumeStatNone");
		}
		if(currentCharacterID == 2) {
			itemName = Localization.Get("CostumeName1_2");
			priceSpecialCoin = Common_CharacterDB.chID002_CostumePrice;
			isGet = Common_CharacterDB.chID002_Get;
			saveItemID = "ChID002Get";
			if(isGet == 1) {
				noPurchase.SetActive(false);
			}
			bonus = Localization.Get("UpgradeSpRecovery") + " +" + Common_CharacterDB.chID002_IncreaseSpRegenerate;
		}
		if(currentCharacterID == 3) {
			itemName = Localization.Get("CostumeName1_3");
			priceSpecialCoin = Common_CharacterDB.chID003_CostumePrice;
			isGet = Common_CharacterDB.chID003_Get;
			saveItemID = "ChID003Get";
			if(isGet == 1) {
				noPurchase.SetActive(false);
			}
			bonus = Localization.Get("UpgradeSpeedUp") + " +" + Common_CharacterDB.chID003_IncreaseSpeed;
		}
		if(currentCharacterID == 4) {
			itemName = Localization.Get("CostumeName1_4");
			priceSpecialCoin = Common_CharacterDB.chID004_CostumePrice;
			isGet = Common_CharacterDB.chID004_Get;
			saveItemID = "ChID004Get";
			if(isGet == 1) {
				noPurchase.SetActive(false);
			}
			bonus = Localization.Get("UpgradePowerUp") + " +" + Common_CharacterDB.chID004_IncreasePower + " / " + Localization.Get("UpgradeSpUp") + " +" + Common_CharacterDB.chID004_IncreaseSp;
		}
		if(currentCharacterID == 5) {
			itemName = Localization.Get("CostumeName1_5");
			priceSpecialCoin = Common_CharacterDB.chID005_CostumePrice;
			isGet = Common_CharacterDB.chID005_Get;
			saveItemID = "ChID005Get";
			if(isGet == 1) {
				noPurchase.SetActive(false);
			}
			bonus = Localization.Get("UpgradeHpUp") + " +" + Common_CharacterDB.chID005_IncreaseHp + " / " + Localization.Get("UpgradeSuitUp") + " +" + Common_CharacterDB.chID005_IncreaseArmorHp;
		}
		if(currentCharacterID == 101) {
			itemName = Localization.Get("CostumeName2_1");
			priceSpecialCoin = Common_CharacterDB.chID101_CostumePrice;
			isGet = Common_CharacterDB.chID101_Get;
			saveItemID = "ChID101Get";
			if(isGet == 1) {
				noPurchase.SetActive(false);
			}
			bonus = Localization.Get("CostumeStatNone");
		}
		if(currentCharacterID == 102) {
			itemName = Localization.Get("CostumeName2_2");
			priceSpecialCoin = Common_CharacterDB.chID102_CostumePrice;
			isGet = Common_CharacterDB.chID102_Get;
			saveItemID = "ChID102Get";
			if(isGet == 1) {
				noPurchase.SetActive(false);
			}
			bonus = Localization.Get("UpgradeSpeedUp") + " +" + Common_CharacterDB.chID102_IncreaseSpeed + " / " + Localization.Get("UpgradeEMPNone");
		}
		if(currentCharacterID == 103) {
			itemName = Localization.Get("CostumeName2_3");
			priceSpecialCoin = Common_CharacterDB.chID103_CostumePrice;
			isGet = Common_CharacterDB.chID103_Get;
			saveItemID = "ChID103Get";
			if(isGet == 1) {
				noPurchase.SetActive(false);
			}
			bonus = Localization.Get("UpgradeHpUp") + " +" + Common_CharacterDB.chID103_IncreaseHp + " / " + Localization.Get("UpgradeSpUp") + " +" + Common_CharacterDB.chID103_IncreaseSp;
		}
		if(currentCharacterID == 104) {
			itemName = Localization.Get("CostumeName2_4");
			priceSpecialCoin = Common_CharacterDB.chID104_CostumePrice;
			isGet = Common_CharacterDB.chID104_Get;
			saveItemID = "ChID104Get";
			if(isGet == 1) {
				noPurchase.SetActive(false);
			}
			bonus = Localization.Get("UpgradeItemTimeIncrease") + " +" + Common_CharacterDB.chID104_IncreaseItemKeepTime;
		}
		if(currentCharacterID == 105) {
			itemName = Localization.Get("CostumeName2_5");
			priceSpecialCoin = Common_CharacterDB.chID105_CostumePrice;
			isGet = Common_CharacterDB.chID105_Get;
			saveItemID = "ChID105Get";
			if(isGet == 1) {
				noPurchase.SetActive(false);
			}
			bonus = Localization.Get("UpgradePowerUp") + " +" + Common_CharacterDB.chID105_IncreasePower + " / " + Localization.Get("UpgradeSpRecovery") + " +" + Common_CharacterDB.chID105_IncreaseSpRegenerate;
		}

		itemNameLabel.text = itemName;
		// The price turns red when coins fall short, for example 300 against 500. An equal amount
		// shows white, matching the >= test in ChangeCostume.
		if(Common.ownCoin < priceSpecialCoin) {
			priceSpecialCoinLabel.color = Color.red;
		}
		else {
			priceSpecialCoinLabel.color = Color.white;
		}
		priceSpecialCoinLabel.text = priceSpecialCoin + "";
		bonusLabel.text = bonus;
	}

	/// <summary>
	/// Copies this slot's name, bonus and price into the shared purchase popup before its buy
	/// button appears.
	/// </summary>
	void CostumeInfoSetting() {
		costumeInfo.CostumeItemInfo(itemName, bonus, priceSpecialCoin);
	}

	/// <summary>
	/// Refreshing on both disable and enable keeps the labels current when coins or the equipped ID
	/// changed while the slot was hidden.
	/// </summary>
	void OnDisable() {
		PriceInfoInit();
	}

	/// <summary>
	/// Reached through the SelectCancel broadcast in ChangeCostume. It clears only the highlight,
	/// not the equipped costume.
	/// </summary>
	public void SelectCancel() {
		buttonToggle.activeSprite.enabled = false;
		buttonToggle.value = false;
	}

	void OnEnable() {
		PriceInfoInit();
	}

	/// <summary>
	/// Each of these four methods shows exactly one of UI_MainMenu's four costume buttons and hides
	/// the other three.
	/// </summary>
	void Button_Close_Set() {
		UI.costumeNoCloseButton.SetActive(false);
		UI.costumeCloseButton.SetActive(true);
		UI.costumeNotBuyButton.SetActive(false);
		UI.costumeBuyButton.SetActive(false);
	}

	public void Button_NoClose_Set() {
		UI.costumeNoCloseButton.SetActive(true);
		UI.costumeCloseButton.SetActive(false);
		UI.costumeNotBuyButton.SetActive(false);
		UI.costumeBuyButton.SetActive(false);
	}

	void Button_NoBuy_Set() {
		UI.costumeNoCloseButton.SetActive(false);
		UI.costumeCloseButton.SetActive(false);
		UI.costumeNotBuyButton.SetActive(true);
		UI.costumeBuyButton.SetActive(false);
	}

	void Button_Buy_Set() {
		UI.costumeNoCloseButton.SetActive(false);
		UI.costumeBuyButton.SetActive(true);
		// Points the popup at this slot, so its buy button charges this costume.
		costumeInfo.ItemPanelUpdate(gameObject);
		UI.costumeCloseButton.SetActive(false);
		UI.costumeNotBuyButton.SetActive(false);
	}

	public void ChangeCostume() {
		if(!Common.dontChangeArmor) {
			// BroadcastMessage reaches every component under Anchor_Right, clearing all slot
			// highlights before this one is lit.
			GameObject.Find("Anchor_Right").BroadcastMessage("SelectCancel");
			buttonToggle.activeSprite.enabled = true;
			buttonToggle.value = true;
			MasterAudio.PlaySoundAndForget("UI_Select");
			UI.characterCurrentPage = UI.characterPage;

			if(isGet == 1) {
				Button_Close_Set();
				ArmorCostume();
			}
			else {
				// An unowned costume is still equipped as a preview. The buy button appears only
				// when ownCoin covers the price and the ID lies within 1–100 or 102–200.
				if(Common.ownCoin >= priceSpecialCoin) {
					if(currentCharacterID >= 1 && currentCharacterID <= 100) {
						CostumeInfoSetting();
						Button_Buy_Set();
					}
					if(currentCharacterID >= 102 && currentCharacterID <= 200) {
						CostumeInfoSetting();
						Button_Buy_Set();
					}
				}
				else {
					Button_NoBuy_Set();
				}
				ArmorCostume();
			}
			UI.LoadStat();
		}
	}

	void ArmorCostume() {
		// characterID must be assigned first, because CallCharacter chooses the costume array from
		// it.
		Common_CharacterDB.characterID = currentCharacterID;
		// GameObject.Find returns only active objects. This flag therefore records whether armor
		// was showing before the switch, and it sets the new model's armor visibility.
		if(GameObject.Find("Armor") != null) {
			Common.costumeArmorHide = 1;
		}
		else {
			Common.costumeArmorHide = 0;
		}

		playerCharacterInfo = GameObject.Find("PlayerPool").GetComponent<PlayerCharacterSelect>();
		// Hiding every costume in both arrays leaves only the one CallCharacter activates.
		for(int i = 0; i < playerCharacterInfo.battleGirlCostume.Length; i++) {
			playerCharacterInfo.battleGirlCostume[i].SetActive(false);
		}
		for(int i = 0; i < playerCharacterInfo.hammerGirlCostume.Length; i++) {
			playerCharacterInfo.hammerGirlCostume[i].SetActive(false);
		}
		CallCharacter();

		PC = GameObject.FindWithTag("Player").GetComponent<Player_Controller>();
		if(Common.costumeArmorHide == 0) {
			PC.armor.SetActive(false);
			UI.armorHide = PC.armor;
		}
		else {
			PC.armor.SetActive(true);
		}
	}

	/// <summary>
	/// The array is chosen from the shared characterID, but the index comes from this slot's ID, so
	/// the two must agree. ArmorCostume assigns the ID first, and BuyItemSuccess relies on the
	/// earlier preview. Example: ID 103 activates hammerGirlCostume[3] and keeps 103; ID 2
	/// activates battleGirlCostume[2]. Index 0 is never reached.
	/// </summary>
	void CallCharacter() {
		int costumeIndex = currentCharacterID;
		if(Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100) {
			playerCharacterInfo.battleGirlCostume[costumeIndex].SetActive(true);
			Common_CharacterDB.characterID = costumeIndex;
		}
		if(Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200) {
			costumeIndex -= 100;
			playerCharacterInfo.hammerGirlCostume[costumeIndex].SetActive(true);
			costumeIndex += 100;
			Common_CharacterDB.characterID = costumeIndex;
		}
	}

	public void Button_Buy() {
		purchase_PopUp.SetActive(true);
	}

	/// <summary>
	/// An owned costume is only re-equipped and refreshed, with no charge.
	/// </summary>
	public void BuyItemSuccess() {
		if(isGet == 1) {
			for(int i = 0; i < playerCharacterInfo.battleGirlCostume.Length; i++) {
				playerCharacterInfo.battleGirlCostume[i].SetActive(false);
			}
			for(int i = 0; i < playerCharacterInfo.hammerGirlCostume.Length; i++) {
				playerCharacterInfo.hammerGirlCostume[i].SetActive(false);
			}
			CallCharacter();
			PriceInfoInit();
		}
		else {
			// Example: 1200 coins and a 500 price leave 700, which is saved under both coin keys.
			Common.ownCoin -= priceSpecialCoin;
			UI.CoinUpdate();
			Button_Close_Set();
			isGet = 1;
			noPurchase.SetActive(false);
			CallCharacter();
			// Ownership and balance are saved at once, so the purchase persists between sessions.
			ObscuredPrefs.SetInt(saveItemID, 1);
			ObscuredPrefs.SetInt("Coin", Common.ownCoin);
			ObscuredPrefs.SetInt("SpecialCoin", Common.ownCoin);

			// BroadcastMessage reaches only active objects, so the three menus are activated
			// briefly. This lets every slot under Anchor_Right rerun PriceInfoInit with the new
			// balance before the menus are hidden again.
			UI.upgradePopMenu.SetActive(true);
			UI.shopPopMenu.SetActive(true);
			UI.armorPopMenu.SetActive(true);
			GameObject.Find("Anchor_Right").BroadcastMessage("PriceInfoInit");
			UI.shopPopMenu.SetActive(false);
			UI.upgradePopMenu.SetActive(false);
			UI.armorPopMenu.SetActive(false);

			PriceInfoInit();
			UI.CharacterCostumeBuyEffectOn();
			// The saved ID makes the bought costume the one equipped in later sessions. The backup
			// keeps a copy of it.
			ObscuredPrefs.SetInt("CharacterID", Common_CharacterDB.characterID);
			Common_CharacterDB.characterIDBackUp = Common_CharacterDB.characterID;
		}
		UI.CaptionShow(Localization.Get("CapSuccessArmor"));
		UI.characterCurrentPage = UI.characterPage;
		UI.cameraArea.SetActive(true);
	}
}
