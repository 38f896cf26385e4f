// The characters' data: base stats, upgrade grades and prices, skills and costumes.
using CodeStage.AntiCheat.ObscuredTypes;

public static class Common_CharacterDB
{
	// Selected costume: 1-10 are character 1's, 101-110 character 2's (loaded from the saved data).
	public static ObscuredInt characterID = 1;
	public static int characterIDBackUp = 1;

	// Upgrades: a stat is base + grade x increase (+ costume bonus). Grades are saved as grade + 1,
	// so these start at 1 (a first start saves 1, the menu then loads grade 0).
	public static int upgradeMaxGrade = 10;
	public static int upgradeStatPrice = 100;
	public static int upgradeSkillPrice = 150;
	public static int PlayerUpgradeIncreaseHp = 10;
	public static int PlayerUpgradeIncreaseSp = 5;
	public static int PlayerUpgradeIncreaseArmorHp = 10;
	public static int PlayerUpgradeIncreasePower = 3;
	public static float playerMaxUpgradeStat = 250;

	// Character 1 (spanner).
	public static float player1_Hp = 100;
	public static float player1_Sp = 100;
	public static float player1_ArmorHp = 100;
	public static float player1_Power = 20;
	public static float player1_Speed = 6;
	public static float player1_BasicAttackSpeed = 10;
	public static int player1_HpGrade = 1;
	public static int player1_SpGrade = 1;
	public static int player1_ArmorHpGrade = 1;
	public static int player1_PowerGrade = 1;
	public static float player1_SkillGiantSpannerPower = 60;
	public static int player1_SkillGiantSpannerIncreasePower = 10;
	public static int player1_SkillGiantSpannerPowerGrade = 1;
	public static float player1_SkillGiantSpannerCoolTime = 10;
	public static float player1_SkillGiantSpannerSpendSp = 30;
	public static float player1_SkillMinePower = 40;
	public static int player1_SkillMineIncreasePower = 8;
	public static int player1_SkillMinePowerGrade = 1;
	public static float player1_SkillMineCoolTime = 8;
	public static float player1_SkillMineSpendSp = 20;

	// Character 2 (hammer).
	public static float player2_Hp = 120;
	public static float player2_Sp = 90;
	public static float player2_ArmorHp = 110;
	public static float player2_Power = 24;
	public static float player2_Speed = 5.5f;
	public static float player2_BasicAttackSpeed = 9;
	public static int player2_HpGrade = 1;
	public static int player2_SpGrade = 1;
	public static int player2_ArmorHpGrade = 1;
	public static int player2_PowerGrade = 1;
	public static string player2_SkillCallRemoteBotName = "Remote Bot";
	public static float player2_SkillCallRemoteBotStat = 100;
	public static int player2_SkillCallRemoteBotIncreaseStat = 10;
	public static int player2_SkillCallRemoteBotStatGrade = 1;
	public static float player2_SkillCallRemoteBotSpeed = 5;
	public static float player2_SkillCallRemoteBotCoolTime = 20;
	public static float player2_SkillCallRemoteBotSpendSp = 40;
	public static int player2_SkillRemoteBotBombPower = 100;
	public static float player2_SkillRemoteBotBombCoolTime = 5;
	public static float player2_SkillRemoteBotBombSpendSp = 10;
	public static float player2_SkillRemoteHackingCoolTime = 3;
	public static float player2_SkillRemoteHackingSpendSp = 10;
	public static float player2SkillShieldKeepTime = 8;
	public static int player2_SkillShieldIncreaseStat = 1;
	public static int player2_SkillShieldGrade = 1;
	public static float player2SkillShieldCoolTime = 15;
	public static float player2SkillShieldSpendSp = 30;

	// Both characters.
	public static float playerSkillHealPoint = 30;
	public static float playerSkillHealCoolTime = 20;
	public static float playerSkillHealSpendSp = 40;
	public static float playerSkillMagnetCoolTime = 12;
	public static float playerSkillMagnetSpendSp = 25;
	public static float playerSkillOverDriveSpendSp = 80;
	public static float playerSpRegenerateTime = 1;
	public static float playerArmorRegenerateTime = 5;
	public static float playerAttackSuccessGetSpPoint = 2;
	public static float playerEvadeSuccessGetSpPoint = 5;
	public static float playerEvadeAttackSpendSpPoint = 10;
	public static float playerItemPowerUp = 1.5f;
	public static float playerItemSpeedUp = 1.3f;
	public static float playerOverDrivePowerUp = 1.5f;
	public static float playerOverDriveSpeedUp = 1.3f;
	public static float playerOverDriveDamageUp = 0.5f;
	public static float overDriveItemPowerUp = 2;

	// Costumes: name, coin price, material price, owned flag (loaded) and stat bonuses.
	// 001: Standard Suit (no bonus)
	public static string chID001_CostumeName = "Standard Suit";
	public static int chID001_CostumePrice = 0;
	public static int chID001_CostumeSpecialPrice = 0;
	public static int chID001_Get = 0;
	public static float chID001_IncreaseHp = 0;
	public static float chID001_IncreaseSp = 0;
	public static float chID001_IncreaseArmorHp = 0;
	public static float chID001_IncreasePower = 0;
	public static float chID001_IncreaseSpeed = 0;
	public static bool chID001_IncreaseNoMez = false;
	public static float chID001_IncreaseItemKeepTime = 0;
	public static float chID001_IncreaseSpRegenerate = 0;
	public static float chID001_IncreaseArmorRegenerate = 0;

	// 002: Recovery Suit (SpRegenerate +1)
	public static string chID002_CostumeName = "Recovery Suit";
	public static int chID002_CostumePrice = 1500;
	public static int chID002_CostumeSpecialPrice = 10;
	public static int chID002_Get = 0;
	public static float chID002_IncreaseHp = 0;
	public static float chID002_IncreaseSp = 0;
	public static float chID002_IncreaseArmorHp = 0;
	public static float chID002_IncreasePower = 0;
	public static float chID002_IncreaseSpeed = 0;
	public static bool chID002_IncreaseNoMez = false;
	public static float chID002_IncreaseItemKeepTime = 0;
	public static float chID002_IncreaseSpRegenerate = 1;
	public static float chID002_IncreaseArmorRegenerate = 0;

	// 003: Sprint Suit (Speed +1)
	public static string chID003_CostumeName = "Sprint Suit";
	public static int chID003_CostumePrice = 2500;
	public static int chID003_CostumeSpecialPrice = 20;
	public static int chID003_Get = 0;
	public static float chID003_IncreaseHp = 0;
	public static float chID003_IncreaseSp = 0;
	public static float chID003_IncreaseArmorHp = 0;
	public static float chID003_IncreasePower = 0;
	public static float chID003_IncreaseSpeed = 1;
	public static bool chID003_IncreaseNoMez = false;
	public static float chID003_IncreaseItemKeepTime = 0;
	public static float chID003_IncreaseSpRegenerate = 0;
	public static float chID003_IncreaseArmorRegenerate = 0;

	// 004: Assault Suit (Power +3, Sp +10)
	public static string chID004_CostumeName = "Assault Suit";
	public static int chID004_CostumePrice = 3500;
	public static int chID004_CostumeSpecialPrice = 30;
	public static int chID004_Get = 0;
	public static float chID004_IncreaseHp = 0;
	public static float chID004_IncreaseSp = 10;
	public static float chID004_IncreaseArmorHp = 0;
	public static float chID004_IncreasePower = 3;
	public static float chID004_IncreaseSpeed = 0;
	public static bool chID004_IncreaseNoMez = false;
	public static float chID004_IncreaseItemKeepTime = 0;
	public static float chID004_IncreaseSpRegenerate = 0;
	public static float chID004_IncreaseArmorRegenerate = 0;

	// 005: Guardian Suit (Hp +20, ArmorHp +20)
	public static string chID005_CostumeName = "Guardian Suit";
	public static int chID005_CostumePrice = 5000;
	public static int chID005_CostumeSpecialPrice = 40;
	public static int chID005_Get = 0;
	public static float chID005_IncreaseHp = 20;
	public static float chID005_IncreaseSp = 0;
	public static float chID005_IncreaseArmorHp = 20;
	public static float chID005_IncreasePower = 0;
	public static float chID005_IncreaseSpeed = 0;
	public static bool chID005_IncreaseNoMez = false;
	public static float chID005_IncreaseItemKeepTime = 0;
	public static float chID005_IncreaseSpRegenerate = 0;
	public static float chID005_IncreaseArmorRegenerate = 0;

	// 006: Prototype Suit (no bonus)
	public static string chID006_CostumeName = "Prototype Suit";
	public static int chID006_CostumePrice = 6000;
	public static int chID006_CostumeSpecialPrice = 50;
	public static int chID006_Get = 0;
	public static float chID006_IncreaseHp = 0;
	public static float chID006_IncreaseSp = 0;
	public static float chID006_IncreaseArmorHp = 0;
	public static float chID006_IncreasePower = 0;
	public static float chID006_IncreaseSpeed = 0;
	public static bool chID006_IncreaseNoMez = false;
	public static float chID006_IncreaseItemKeepTime = 0;
	public static float chID006_IncreaseSpRegenerate = 0;
	public static float chID006_IncreaseArmorRegenerate = 0;

	// 007: Parade Suit (no bonus)
	public static string chID007_CostumeName = "Parade Suit";
	public static int chID007_CostumePrice = 8000;
	public static int chID007_CostumeSpecialPrice = 60;
	public static int chID007_Get = 0;
	public static float chID007_IncreaseHp = 0;
	public static float chID007_IncreaseSp = 0;
	public static float chID007_IncreaseArmorHp = 0;
	public static float chID007_IncreasePower = 0;
	public static float chID007_IncreaseSpeed = 0;
	public static bool chID007_IncreaseNoMez = false;
	public static float chID007_IncreaseItemKeepTime = 0;
	public static float chID007_IncreaseSpRegenerate = 0;
	public static float chID007_IncreaseArmorRegenerate = 0;

	// 008: unused costume slot
	public static float chID008_IncreaseHp = 0;
	public static float chID008_IncreaseSp = 0;
	public static float chID008_IncreaseArmorHp = 0;
	public static float chID008_IncreasePower = 0;
	public static float chID008_IncreaseSpeed = 0;
	public static bool chID008_IncreaseNoMez = false;
	public static float chID008_IncreaseItemKeepTime = 0;
	public static float chID008_IncreaseSpRegenerate = 0;
	public static float chID008_IncreaseArmorRegenerate = 0;

	// 009: unused costume slot
	public static float chID009_IncreaseHp = 0;
	public static float chID009_IncreaseSp = 0;
	public static float chID009_IncreaseArmorHp = 0;
	public static float chID009_IncreasePower = 0;
	public static float chID009_IncreaseSpeed = 0;
	public static bool chID009_IncreaseNoMez = false;
	public static float chID009_IncreaseItemKeepTime = 0;
	public static float chID009_IncreaseSpRegenerate = 0;
	public static float chID009_IncreaseArmorRegenerate = 0;

	// 010: unused costume slot
	public static float chID010_IncreaseHp = 0;
	public static float chID010_IncreaseSp = 0;
	public static float chID010_IncreaseArmorHp = 0;
	public static float chID010_IncreasePower = 0;
	public static float chID010_IncreaseSpeed = 0;
	public static bool chID010_IncreaseNoMez = false;
	public static float chID010_IncreaseItemKeepTime = 0;
	public static float chID010_IncreaseSpRegenerate = 0;
	public static float chID010_IncreaseArmorRegenerate = 0;

	// 101: Standard Overalls (no bonus)
	public static string chID101_CostumeName = "Standard Overalls";
	public static int chID101_CostumePrice = 0;
	public static int chID101_CostumeSpecialPrice = 0;
	public static int chID101_Get = 0;
	public static float chID101_IncreaseHp = 0;
	public static float chID101_IncreaseSp = 0;
	public static float chID101_IncreaseArmorHp = 0;
	public static float chID101_IncreasePower = 0;
	public static float chID101_IncreaseSpeed = 0;
	public static bool chID101_IncreaseNoMez = false;
	public static float chID101_IncreaseItemKeepTime = 0;
	public static float chID101_IncreaseSpRegenerate = 0;
	public static float chID101_IncreaseArmorRegenerate = 0;

	// 102: Insulated Overalls (Speed +1, no EMP stun)
	public static string chID102_CostumeName = "Insulated Overalls";
	public static int chID102_CostumePrice = 1500;
	public static int chID102_CostumeSpecialPrice = 10;
	public static int chID102_Get = 0;
	public static float chID102_IncreaseHp = 0;
	public static float chID102_IncreaseSp = 0;
	public static float chID102_IncreaseArmorHp = 0;
	public static float chID102_IncreasePower = 0;
	public static float chID102_IncreaseSpeed = 1;
	public static bool chID102_IncreaseNoMez = true;
	public static float chID102_IncreaseItemKeepTime = 0;
	public static float chID102_IncreaseSpRegenerate = 0;
	public static float chID102_IncreaseArmorRegenerate = 0;

	// 103: Sturdy Overalls (Hp +20, Sp +10)
	public static int chID103_CostumePrice = 2500;
	public static int chID103_Get = 0;
	public static float chID103_IncreaseHp = 20;
	public static float chID103_IncreaseSp = 10;
	public static float chID103_IncreaseArmorHp = 0;
	public static float chID103_IncreasePower = 0;
	public static float chID103_IncreaseSpeed = 0;
	public static bool chID103_IncreaseNoMez = false;
	public static float chID103_IncreaseItemKeepTime = 0;
	public static float chID103_IncreaseSpRegenerate = 0;
	public static float chID103_IncreaseArmorRegenerate = 0;

	// 104: Tool Belt Overalls (ItemKeepTime +5)
	public static int chID104_CostumePrice = 3500;
	public static int chID104_Get = 0;
	public static float chID104_IncreaseHp = 0;
	public static float chID104_IncreaseSp = 0;
	public static float chID104_IncreaseArmorHp = 0;
	public static float chID104_IncreasePower = 0;
	public static float chID104_IncreaseSpeed = 0;
	public static bool chID104_IncreaseNoMez = false;
	public static float chID104_IncreaseItemKeepTime = 5;
	public static float chID104_IncreaseSpRegenerate = 0;
	public static float chID104_IncreaseArmorRegenerate = 0;

	// 105: Heavy Overalls (Power +3, SpRegenerate +1)
	public static int chID105_CostumePrice = 5000;
	public static int chID105_Get = 0;
	public static float chID105_IncreaseHp = 0;
	public static float chID105_IncreaseSp = 0;
	public static float chID105_IncreaseArmorHp = 0;
	public static float chID105_IncreasePower = 3;
	public static float chID105_IncreaseSpeed = 0;
	public static bool chID105_IncreaseNoMez = false;
	public static float chID105_IncreaseItemKeepTime = 0;
	public static float chID105_IncreaseSpRegenerate = 1;
	public static float chID105_IncreaseArmorRegenerate = 0;

	// 106: unused costume slot
	public static int chID106_Get = 0;
	public static float chID106_IncreaseHp = 0;
	public static float chID106_IncreaseSp = 0;
	public static float chID106_IncreaseArmorHp = 0;
	public static float chID106_IncreasePower = 0;
	public static float chID106_IncreaseSpeed = 0;
	public static bool chID106_IncreaseNoMez = false;
	public static float chID106_IncreaseItemKeepTime = 0;
	public static float chID106_IncreaseSpRegenerate = 0;
	public static float chID106_IncreaseArmorRegenerate = 0;

	// 107: unused costume slot
	public static float chID107_IncreaseHp = 0;
	public static float chID107_IncreaseSp = 0;
	public static float chID107_IncreaseArmorHp = 0;
	public static float chID107_IncreasePower = 0;
	public static float chID107_IncreaseSpeed = 0;
	public static bool chID107_IncreaseNoMez = false;
	public static float chID107_IncreaseItemKeepTime = 0;
	public static float chID107_IncreaseSpRegenerate = 0;
	public static float chID107_IncreaseArmorRegenerate = 0;

	// 108: unused costume slot
	public static float chID108_IncreaseHp = 0;
	public static float chID108_IncreaseSp = 0;
	public static float chID108_IncreaseArmorHp = 0;
	public static float chID108_IncreasePower = 0;
	public static float chID108_IncreaseSpeed = 0;
	public static bool chID108_IncreaseNoMez = false;
	public static float chID108_IncreaseItemKeepTime = 0;
	public static float chID108_IncreaseSpRegenerate = 0;
	public static float chID108_IncreaseArmorRegenerate = 0;

	// 109: unused costume slot
	public static float chID109_IncreaseHp = 0;
	public static float chID109_IncreaseSp = 0;
	public static float chID109_IncreaseArmorHp = 0;
	public static float chID109_IncreasePower = 0;
	public static float chID109_IncreaseSpeed = 0;
	public static bool chID109_IncreaseNoMez = false;
	public static float chID109_IncreaseItemKeepTime = 0;
	public static float chID109_IncreaseSpRegenerate = 0;
	public static float chID109_IncreaseArmorRegenerate = 0;

	// 110: unused costume slot
	public static float chID110_IncreaseHp = 0;
	public static float chID110_IncreaseSp = 0;
	public static float chID110_IncreaseArmorHp = 0;
	public static float chID110_IncreasePower = 0;
	public static float chID110_IncreaseSpeed = 0;
	public static bool chID110_IncreaseNoMez = false;
	public static float chID110_IncreaseItemKeepTime = 0;
	public static float chID110_IncreaseSpRegenerate = 0;
	public static float chID110_IncreaseArmorRegenerate = 0;
}

