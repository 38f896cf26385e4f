using Common_Define;
using DarkTonic.MasterAudio;
using UnityEngine;

public class CharacterUpGrade : MonoBehaviour
{
	public string upgradeTypeName = string.Empty;

	public UILabel upgradeName;
	public UILabel upgradeGrade;
	public UILabel upgradeCoinPrice;
	public UILabel upgradeSpecialCoinPrice;

	public GameObject pricePanel;
	public GameObject priceMaxPanel;

	public int coinPrice;
	private int upgradeGradeStat;

	//Upgrade 스텟
	private int increaseStat;//Upgrade 클릭 시 업그레이드 증가량
	private int upgradeStat;//현재 Upgrade 스텟
	private int upgradeMaxStat;//Upgrade 스텟치 최대
	private int upgradeIncreaseStat;
	private string upgradeIncreaseType = string.Empty;

	private string prefsUpgradeName = string.Empty;
	private string prefsUpgradeGrade = string.Empty;

	public GameObject noCoinUpgrade;
	public GameObject maxUpgrade;

	public UILabel PopUp_UpgradeName;
	public UILabel PopUp_UpgradeEffect;
	public CharacterUpGradePopInfo upgradePopInfo;
	public UI_MainMenu UI;
	private bool maxUpgradeCheck;

	void Start()
	{
		PriceInfoInit();
	}

	public void PriceInfoInit()
	{
		// 업그레이드 타입에 따른 정보 초기화
		if (upgradeTypeName == "hp")
		{
			// CharacterID 1~100인 캐릭터
			if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100)
			{
				upgradeStat = (int)Common_CharacterDB.player1_Hp;
				upgradeGradeStat = Common_CharacterDB.player1_HpGrade + 1;
				prefsUpgradeName = "Player1_UpgradeHp";
				prefsUpgradeGrade = "Player1_UpgradeHpGrade";
			}

			// CharacterID 101~200인 캐릭터
			if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200)
			{
				upgradeStat = (int)Common_CharacterDB.player2_Hp;
				upgradeGradeStat = Common_CharacterDB.player2_HpGrade + 1;
				prefsUpgradeName = "Player2_UpgradeHp";
				prefsUpgradeGrade = "Player2_UpgradeHpGrade";
			}
			increaseStat = Common_CharacterDB.PlayerUpgradeIncreaseHp;
			upgradeName.text = Localization.Get("StatusHp");
			upgradeGrade.text = $"{upgradeGradeStat}";
			upgradeIncreaseType = Localization.Get("UpgradeHpUp");
			coinPrice = upgradeGradeStat * Common_CharacterDB.upgradeStatPrice;
			upgradeCoinPrice.text = $"{coinPrice}";
		}

		if (upgradeTypeName == "sp")
		{
			// CharacterID 1~100인 캐릭터
			if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100)
			{
				upgradeStat = (int)Common_CharacterDB.player1_Sp;
				upgradeGradeStat = Common_CharacterDB.player1_SpGrade + 1;
				prefsUpgradeName = "Player1_UpgradeSp";
				prefsUpgradeGrade = "Player1_UpgradeSpGrade";
			}

			// CharacterID 101~200인 캐릭터
			if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200)
			{
				upgradeStat = (int)Common_CharacterDB.player2_Sp;
				upgradeGradeStat = Common_CharacterDB.player2_SpGrade + 1;
				prefsUpgradeName = "Player2_UpgradeSp";
				prefsUpgradeGrade = "Player2_UpgradeSpGrade";
			}
			increaseStat = Common_CharacterDB.PlayerUpgradeIncreaseSp;
			upgradeName.text = Localization.Get("StatusSp");
			upgradeGrade.text = $"{upgradeGradeStat}";
			upgradeIncreaseType = Localization.Get("UpgradeSpUp");
			coinPrice = upgradeGradeStat * Common_CharacterDB.upgradeStatPrice;
			upgradeCoinPrice.text = $"{coinPrice}";
		}

		if (upgradeTypeName == "armor")
		{
			// CharacterID 1~100인 캐릭터
			if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100)
			{
				upgradeStat = (int)Common_CharacterDB.player1_ArmorHp;
				upgradeGradeStat = Common_CharacterDB.player1_ArmorHpGrade + 1;
				prefsUpgradeName = "Player1_UpgradeArmorHp";
				prefsUpgradeGrade = "Player1_UpgradeArmorHpGrade";
			}

			// CharacterID 101~200인 캐릭터
			if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200)
			{
				upgradeStat = (int)Common_CharacterDB.player2_ArmorHp;
				upgradeGradeStat = Common_CharacterDB.player2_ArmorHpGrade + 1;
				prefsUpgradeName = "Player2_UpgradeArmorHp";
				prefsUpgradeGrade = "Player2_UpgradeArmorHpGrade";
			}
			increaseStat = Common_CharacterDB.PlayerUpgradeIncreaseArmorHp;
			upgradeName.text = Localization.Get("UpgradeSuit");
			upgradeGrade.text = $"{upgradeGradeStat}";
			upgradeIncreaseType = Localization.Get("UpgradeSuitUp");
			coinPrice = upgradeGradeStat * Common_CharacterDB.upgradeStatPrice;
			upgradeCoinPrice.text = $"{coinPrice}";
		}

		if (upgradeTypeName == "power")
		{
			// CharacterID 1~100인 캐릭터
			if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100)
			{
				upgradeStat = (int)Common_CharacterDB.player1_Power;
				upgradeGradeStat = Common_CharacterDB.player1_PowerGrade + 1;
				prefsUpgradeName = "Player1_UpgradePower";
				prefsUpgradeGrade = "Player1_UpgradePowerGrade";
			}

			// CharacterID 101~200인 캐릭터
			if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200)
			{
				upgradeStat = (int)Common_CharacterDB.player2_Power;
				upgradeGradeStat = Common_CharacterDB.player2_PowerGrade + 1;
				prefsUpgradeName = "Player2_UpgradePower";
				prefsUpgradeGrade = "Player2_UpgradePowerGrade";
			}
			increaseStat = Common_CharacterDB.PlayerUpgradeIncreasePower;

			// CharacterID 1~100인 캐릭터
			if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100)
			{
				upgradeName.text = Localization.Get("UpgradeSpanner");
			}

			// CharacterID 101~200인 캐릭터
			if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200)
			{
				upgradeName.text = Localization.Get("UpgradeHammer");
			}

			if (Common.Option_Language == 3 || Common.Option_Language == 4)
			{
				upgradeName.text = Localization.Get("StatusPower");
			}

			upgradeGrade.text = $"{upgradeGradeStat}";
			upgradeIncreaseType = Localization.Get("UpgradePowerUp");
			coinPrice = upgradeGradeStat * Common_CharacterDB.upgradeStatPrice;
			upgradeCoinPrice.text = $"{coinPrice}";
		}


		if (upgradeTypeName == "GiantSpanner")
		{
			upgradeStat = (int)Common_CharacterDB.player1_SkillGiantSpannerPower;
			upgradeGradeStat = Common_CharacterDB.player1_SkillGiantSpannerPowerGrade + 1;
			prefsUpgradeName = "Skill_GiantSpanner";
			prefsUpgradeGrade = "Skill_GiantSpannerGrade";
			increaseStat = Common_CharacterDB.player1_SkillGiantSpannerIncreasePower;
			upgradeName.text = Localization.Get("UpgradeGiantSpanner");
			upgradeGrade.text = $"{upgradeGradeStat}";
			upgradeIncreaseType = Localization.Get("UpgradeGiantSpannerUp");
			coinPrice = upgradeGradeStat * Common_CharacterDB.upgradeSkillPrice;
			upgradeCoinPrice.text = $"{coinPrice}";
		}

		if (upgradeTypeName == "Mine")
		{
			upgradeStat = (int)Common_CharacterDB.player1_SkillMinePower;
			upgradeGradeStat = Common_CharacterDB.player1_SkillMinePowerGrade + 1;
			prefsUpgradeName = "Skill_Mine";
			prefsUpgradeGrade = "Skill_MineGrade";
			increaseStat = Common_CharacterDB.player1_SkillMineIncreasePower;
			upgradeName.text = Localization.Get("UpgradeMine");
			upgradeGrade.text = $"{upgradeGradeStat}";
			upgradeIncreaseType = Localization.Get("UpgradeMineUp");
			coinPrice = upgradeGradeStat * Common_CharacterDB.upgradeSkillPrice;
			upgradeCoinPrice.text = $"{coinPrice}";
		}

		if (upgradeTypeName == "CallRemoteBot")
		{
			upgradeStat = (int)Common_CharacterDB.player2_SkillCallRemoteBotStat;
			upgradeGradeStat = Common_CharacterDB.player2_SkillCallRemoteBotStatGrade + 1;
			prefsUpgradeName = "Skill_CallRemoteBot";
			prefsUpgradeGrade = "Skill_CallRemoteBotGrade";
			increaseStat = Common_CharacterDB.player2_SkillCallRemoteBotIncreaseStat;
			upgradeName.text = Localization.Get("UpgradeRemoteBot");
			upgradeGrade.text = $"{upgradeGradeStat}";
			upgradeIncreaseType = Localization.Get("UpgradeRemoteBotUp");
			coinPrice = upgradeGradeStat * Common_CharacterDB.upgradeSkillPrice;
			upgradeCoinPrice.text = $"{coinPrice}";
		}

		if (upgradeTypeName == "Shield")
		{
			upgradeStat = (int)Common_CharacterDB.player2SkillShieldKeepTime;
			upgradeGradeStat = Common_CharacterDB.player2_SkillShieldGrade + 1;
			prefsUpgradeName = "Skill_Shield";
			prefsUpgradeGrade = "Skill_ShieldGrade";
			increaseStat = Common_CharacterDB.player2_SkillShieldIncreaseStat;
			upgradeName.text = Localization.Get("UpgradeShield");
			upgradeGrade.text = $"{upgradeGradeStat}";
			upgradeIncreaseType = Localization.Get("UpgradeShieldUp");
			coinPrice = upgradeGradeStat * Common_CharacterDB.upgradeSkillPrice;
			upgradeCoinPrice.text = $"{coinPrice}";
		}
			
		if (coinPrice > Common.ownCoin) {
			noCoinUpgrade.SetActive (true);
		} else {
			noCoinUpgrade.SetActive (false);
		}

		if (coinPrice > Common.ownCoin) {
			upgradeCoinPrice.color = Color.red;
		} else {
			upgradeCoinPrice.color = Color.white;
		}

		if (upgradeGradeStat >= Common_CharacterDB.upgradeMaxGrade) {
			maxUpgradeCheck = true;
			maxUpgrade.SetActive (true);
			priceMaxPanel.SetActive (true);
			pricePanel.SetActive (false);
			upgradeGrade.color = Color.red;
		} else {
			maxUpgradeCheck = false;
			maxUpgrade.SetActive (false);
			priceMaxPanel.SetActive (false);
			pricePanel.SetActive (true);
			upgradeGrade.color = Color.white;
		}
			
		upgradeIncreaseStat = upgradeStat + increaseStat;
	}

	public void PopUpUpgrade()
	{
		MasterAudio.PlaySoundAndForget("UI_Page");
		if (!maxUpgradeCheck) {
			if (coinPrice <= Common.ownCoin) {
				upgradePopInfo.PopUpPanelOn (upgradeName.text, upgradeStat, increaseStat, upgradeGradeStat, upgradeIncreaseType, upgradeIncreaseStat, prefsUpgradeName, prefsUpgradeGrade, coinPrice);
				upgradePopInfo.UpgradePanelUpdate (gameObject, upgradeTypeName);
			} else {
				UI.CaptionShow (Localization.Get ("CapNeedCoin"));
			}
		}

		else {
			UI.CaptionShow (Localization.Get ("NoMoreUpgrade"));
		}

		if (upgradeTypeName == "hp") {
			Common.GameUpgradeMenuFirstCheck = 0;
		}
		if (upgradeTypeName == "sp") {
			Common.GameUpgradeMenuFirstCheck = 1;
		}
		if (upgradeTypeName == "armor") {
			Common.GameUpgradeMenuFirstCheck = 2;
		}
		if (upgradeTypeName == "power") {
			Common.GameUpgradeMenuFirstCheck = 3;
		}
		if (upgradeTypeName == "GiantSpanner") {
			Common.GameUpgradeMenuFirstCheck = 4;
		}
		if (upgradeTypeName == "Mine") {
			Common.GameUpgradeMenuFirstCheck = 5;
		}
		if (upgradeTypeName == "CallRemoteBot") {
			Common.GameUpgradeMenuFirstCheck = 6;
		}
		if (upgradeTypeName == "Shield") {
			Common.GameUpgradeMenuFirstCheck = 7;
		}
			
		UI.firstCheck.FirstUpgradeMenuCheck();
	}
}
