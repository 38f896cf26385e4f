using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Xunit;

namespace Game.Tests {
	// The main menu's jobs (M1-M10), reached from the title as a player reaches it, and the rules they rest on.
	public class MainMenuTests {
		const int Rich = 9999999;

		// A save past the first start: the title (with the hidden command when RICH: all coins, every floor
		// open), the prologue skipped, the menu reached.
		static void NewSave(bool rich) {
			HostRun.FreshSave();
			var commands = new List<string> { "click Title ButtonClickOn" };
			if (rich) for (int i = 0; i < 4; i++) commands.AddRange(new[] { "key Space", "frames 1", "unkey Space", "wait 1.1" });
			commands.AddRange(new[] { "click Title GameStart", "wait 2", PrologueSkip, "wait 3" });
			Assert.Contains("scene: Scene_MainMenu", Play(commands.ToArray()));
		}

		const string PrologueSkip = "click Conversation Button_Skip";

		// A start of the program at the title.
		static string Play(string[] commands) {
			return HostRun.Play("Scene_Title", commands);
		}

		// The menu reached from the title, then COMMANDS.
		static string Menu(params string[] commands) {
			return Play(new[] { "click Title ButtonClickOn", "click Title GameStart", "wait 2" }.Concat(commands).ToArray());
		}

		// What `show NAME` printed last, from "active" on.
		static string Shown(string output, string name) {
			var line = HostRun.Lines(output, "show " + name + ":").Last();
			return line.Substring(line.IndexOf(':') + 2);
		}

		static string Pref(string output, string key) {
			return HostRun.Lines(output, "prefs: " + key + " = ").Last().Split(" = ")[1];
		}

		static string Text(string key) => Localization.Get(key);

		// The menu as Menu gives it, with the purchase check answering "paid" (set after each engine reset).
		static string PaidMenu(params string[] commands) {
			System.Action pay = () => MyU3dCallJava.Answer = 1;
			MyU3dCallJava.Answer = 0; // the stand-in's own reset is registered first, so pay runs after it
			UnityEngine.Engine.OnReset += pay;
			try { return Menu(commands); } finally { UnityEngine.Engine.OnReset -= pay; }
		}

		[Fact]
		public void M1_MenuOpensWithTheSaveAndShowsEachClearPopUpOnce() {
			NewSave(rich: true);
			var first = Menu("show coin", "show playerHpUpgradeInfo", "show BattleGirl1", "show HostageOn",
				"show ClearEpisode1Panel", "show ClearEpisode2Panel", "show ClearChallengePanel",
				"click GameManager clearEpisode1PopUpClose", "click GameManager clearEpisode2PopUpClose", "click GameManager clearChallengePopUpClose", "wait 1");
			Assert.Contains("scene: Scene_MainMenu", first);
			Assert.Contains("playlist: Main", first);
			Assert.Contains("text \"" + Rich + "\"", Shown(first, "coin"));
			Assert.Contains("text \"" + Common_CharacterDB.player1_Hp + "\"", Shown(first, "playerHpUpgradeInfo"));
			Assert.StartsWith("active", Shown(first, "BattleGirl1"));
			Assert.StartsWith("inactive", Shown(first, "HostageOn"));
			foreach (var panel in new[] { "ClearEpisode1Panel", "ClearEpisode2Panel", "ClearChallengePanel" })
				Assert.StartsWith("active", Shown(first, panel));
			var again = Menu("show ClearEpisode1Panel", "show ClearEpisode2Panel", "show ClearChallengePanel");
			foreach (var panel in new[] { "ClearEpisode1Panel", "ClearEpisode2Panel", "ClearChallengePanel" })
				Assert.StartsWith("inactive", Shown(again, panel));
		}

		[Fact]
		public void M2_StagePagesShowTheSavedFloorLockedAndOpen() {
			NewSave(rich: false);
			var output = Menu("click GameManager Mode_Stage", "frames 1", "show StagePage1", "show Stage1.floorNumber", "show Stage1.unlock", "show Stage2.unlock",
				"click GameManager StagePrev", "frames 1", "show StagePage3", "show stageListPage", "click GameManager StageNext", "frames 1", "show StagePage1");
			Assert.StartsWith("active", Shown(output, "StagePage1"));
			Assert.Contains("text \"# 1\"", Shown(output, "Stage1.floorNumber"));
			Assert.StartsWith("inactive", Shown(output, "Stage1.unlock"));
			Assert.StartsWith("active", Shown(output, "Stage2.unlock"));
			Assert.StartsWith("active", Shown(output, "StagePage3"));
			Assert.EndsWith("3/3\"", Shown(output, "stageListPage"));
		}

		[Fact]
		public void M3_AnOpenStageStartsTheBattleALockedOneDoesNothing() {
			NewSave(rich: false);
			var output = Menu("click GameManager Mode_Stage", "frames 1", "click Stage2 startSceneMoveCoroutine", "wait 3", "click Stage1 startSceneMoveCoroutine", "wait 3");
			Assert.Single(HostRun.Lines(output, "scene: Scene_Battle"));
			Assert.Equal(1, (int)Common.gameMode);
		}

		[Fact]
		public void StageSlotsShowLocksStarsAndChallengeMarksFromTheSave() {
			NewSave(rich: false);
			ObscuredPrefs.SetInt("ClearEpisode1FloorNumber", 12);
			ObscuredPrefs.SetInt("Stage11Grade", 2);
			ObscuredPrefs.SetInt("Character21001Grade", 1);
			var output = Menu("click GameManager Mode_Stage", "frames 1", "show StagePage2", "show Stage11.unlock", "show Stage12.unlock", "show Stage13.unlock",
				"show Stage11.GradeStar1", "show Stage11.GradeStar2", "show Stage11.GradeStar3", "click StageClose ModePopUpCloseButton", "wait 0.5",
				"click GameManager Mode_Challenge", "frames 1", "show Stage1001.unlock", "show Stage1002.unlock", "show Stage1001.character1Clear", "show Stage1001.character2Clear",
				"click Stage1001 startSceneMoveCoroutine", "wait 3");
			Assert.Equal(new[] { "active", "inactive", "inactive", "active", "active", "active", "inactive", "inactive", "active", "inactive", "active" },
				new[] { "StagePage2", "Stage11.unlock", "Stage12.unlock", "Stage13.unlock", "Stage11.GradeStar1", "Stage11.GradeStar2", "Stage11.GradeStar3",
					"Stage1001.unlock", "Stage1002.unlock", "Stage1001.character1Clear", "Stage1001.character2Clear" }.Select(n => Shown(output, n).Split(' ')[0]));
			Assert.Equal(1001, (int)Common.gameMode);
		}

		[Fact]
		public void PagesWrapAround() {
			NewSave(rich: true);
			var output = Menu("click GameManager Mode_Challenge", "frames 1", "show ChallengePage8", "click GameManager ChallengeNext", "frames 1", "show ChallengePage1",
				"click GameManager ChallengePrev", "frames 1", "show challengeListPage", "click ChallengeClose ModePopUpCloseButton", "wait 0.5",
				"click GameManager Mode_Mission", "frames 1", "click GameManager MissionPrev", "frames 1", "show MissionPage4", "show missionListPage", "click GameManager MissionNext", "frames 1", "show MissionPage1");
			foreach (var page in new[] { "ChallengePage8", "ChallengePage1", "MissionPage4", "MissionPage1" }) Assert.StartsWith("active", Shown(output, page));
			Assert.EndsWith("8/8\"", Shown(output, "challengeListPage"));
			Assert.EndsWith("4/4\"", Shown(output, "missionListPage"));
		}

		[Fact]
		public void M4_CharacterTwoNeedsEpisodeOneThenStopsAtThePurchaseCheck() {
			NewSave(rich: false);
			var locked = Menu("click GameManager Mode_Character", "click GameManager Character2Select", "show CaptionLabel", "click GameManager Character1Select", "frames 1", "show ArmorPopMenu");
			Assert.Contains(Text("CapClearEp1"), Shown(locked, "CaptionLabel"));
			Assert.StartsWith("active", Shown(locked, "ArmorPopMenu"));
			NewSave(rich: true);
			var unpaid = Menu("click GameManager Mode_Character", "click GameManager Character2Select", "prefs CharacterID");
			Assert.Contains("java: 554", unpaid);
			Assert.Equal("1", Pref(unpaid, "CharacterID"));
			var paid = PaidMenu("click GameManager Mode_Character", "click GameManager Character2Select", "prefs CharacterID", "show HammerGirl1", "show BattleGirl1");
			Assert.Equal("101", Pref(paid, "CharacterID"));
			Assert.StartsWith("active", Shown(paid, "HammerGirl1"));
			Assert.StartsWith("inactive", Shown(paid, "BattleGirl1"));
		}

		[Fact]
		public void M5_CostumesPreviewBuyEquipHideArmorAndKeepOrCancel() {
			NewSave(rich: true);
			int price = Common_CharacterDB.chID002_CostumePrice;
			var output = Menu("click GameManager Mode_Character", "click GameManager Character1Select", "frames 1",
				"click Costume2 ChangeCostume", "show CostumeBuyButton", "show BattleGirl2",
				"click CostumeInfo Button_CostumePopUpMenu", "click CostumeInfo Button_Buy", "wait 0.5", "show CaptionLabel", "prefs ChID002Get", "prefs Coin",
				"toggle ArmorHideButton off", "show Armor", "click Costume3 ChangeCostume", "show BattleGirl3",
				"click GameManager Button_Quit", "click CostumeNoClose ModePopUpCloseButton", "show BattleGirl2", "prefs CharacterID",
				"click BuyItem Purchase", "show BuyItemPopUp", "click BuyItem Button_Close", "wait 0.5", "show BuyItemPopUp");
			Assert.StartsWith("active", Shown(output, "CostumeBuyButton"));
			Assert.Contains(Text("CapSuccessArmor"), Shown(output, "CaptionLabel"));
			Assert.Equal("1", Pref(output, "ChID002Get"));
			Assert.Equal((Rich - price).ToString(), Pref(output, "Coin"));
			Assert.StartsWith("inactive", Shown(output, "Armor"));
			Assert.StartsWith("active", Shown(output, "BattleGirl3"));
			Assert.StartsWith("active", Shown(output, "BattleGirl2"));
			Assert.Equal("2", Pref(output, "CharacterID"));
			Assert.Equal(new[] { "active", "inactive" }, HostRun.Lines(output, "show BuyItemPopUp:").Select(l => l.Split(' ')[2]));
			var kept = Menu("click GameManager Mode_Character", "click GameManager Character1Select", "frames 1", "click Costume1 ChangeCostume", "show CostumeClose",
				"click CostumeClose ModePopUpCloseButton", "prefs CharacterID");
			Assert.StartsWith("active", Shown(kept, "CostumeClose"));
			Assert.Contains("sound: UI_Buy", kept);
			Assert.Equal("1", Pref(kept, "CharacterID"));
		}

		[Fact]
		public void M6_UpgradeSpendsCoinsAndSavesTheGrade() {
			NewSave(rich: true);
			var output = Menu("click GameManager Mode_Upgrade", "frames 1", "show Upgrade_hp.upgradeCoinPrice", "click Upgrade_hp PopUpUpgrade", "show UpgradePopUp",
				"click UpgradePopInfo Button_UpgradeCoinUseSuccess", "wait 0.5", "show Upgrade_hp.upgradeGrade", "show playerHpUpgradeInfo",
				"prefs Player1_UpgradeHpGrade", "prefs Coin", "prefs upgradeSuccessNumbers");
			int price = Common_CharacterDB.upgradeStatPrice;
			Assert.Contains("text \"" + price + "\"", Shown(output, "Upgrade_hp.upgradeCoinPrice"));
			Assert.Contains("java: 561", output);
			Assert.StartsWith("active", Shown(output, "UpgradePopUp"));
			Assert.Contains("text \"2\"", Shown(output, "Upgrade_hp.upgradeGrade"));
			Assert.Contains("text \"" + (Common_CharacterDB.player1_Hp + Common_CharacterDB.PlayerUpgradeIncreaseHp) + "\"", Shown(output, "playerHpUpgradeInfo"));
			Assert.Equal("2", Pref(output, "Player1_UpgradeHpGrade"));
			Assert.Equal((Rich - price).ToString(), Pref(output, "Coin"));
			Assert.Equal("1", Pref(output, "upgradeSuccessNumbers"));
		}

		[Fact]
		public void WithoutCoinsCostumesUpgradesAndDocumentsAreRefused() {
			NewSave(rich: false);
			var output = Menu("click GameManager Mode_Character", "click GameManager Character1Select", "frames 1", "click Costume2 ChangeCostume",
				"show CostumeNotBuyButton", "show CostumeBuyButton", "click CostumeInfo NoMoney", "show CaptionLabel", "click CostumeClose ModePopUpCloseButton", "wait 0.5",
				"click GameManager Mode_Upgrade", "frames 1", "show Upgrade_Mine.noCoinUpgrade", "click Upgrade_Mine PopUpUpgrade", "show CaptionLabel", "show UpgradePopUp",
				"click UpgradeClose ModePopUpCloseButton", "wait 0.5", "click GameManager Mode_secretDocument", "frames 1", "click Document1 SelectDocument",
				"show CaptionLabel", "show DocumentUnlockPanel", "prefs Coin");
			Assert.Equal(new[] { "active", "inactive", "active", "inactive", "inactive" },
				new[] { "CostumeNotBuyButton", "CostumeBuyButton", "Upgrade_Mine.noCoinUpgrade", "UpgradePopUp", "DocumentUnlockPanel" }.Select(n => Shown(output, n).Split(' ')[0]));
			Assert.Equal(new[] { Text("CapNeedMaterial"), Text("CapNeedCoin"), Text("CapNeedCoin") },
				HostRun.Lines(output, "show CaptionLabel:").Select(l => l.Split('"')[1]));
			Assert.Equal("0", Pref(output, "Coin"));
		}

		[Fact]
		public void UpgradeIsRefusedAtTheTopGrade() {
			NewSave(rich: true);
			var commands = new List<string> { "click GameManager Mode_Upgrade", "frames 1" };
			for (int grade = 1; grade < Common_CharacterDB.upgradeMaxGrade; grade++)
				commands.AddRange(new[] { "click Upgrade_Mine PopUpUpgrade", "click UpgradePopInfo Button_UpgradeCoinUseSuccess", "wait 0.5" });
			commands.AddRange(new[] { "prefs Coin", "click Upgrade_Mine PopUpUpgrade", "show CaptionLabel", "show UpgradePopUp", "prefs Skill_MineGrade", "prefs Coin" });
			var top = Menu(commands.ToArray());
			int max = Common_CharacterDB.upgradeMaxGrade, spent = Common_CharacterDB.upgradeSkillPrice * (max - 1) * max / 2;
			Assert.Equal(max.ToString(), Pref(top, "Skill_MineGrade"));
			Assert.Equal(new[] { (Rich - spent).ToString() }, HostRun.Lines(top, "prefs: Coin = ").Select(l => l.Split(" = ")[1]).Distinct());
			Assert.Contains(Text("NoMoreUpgrade"), Shown(top, "CaptionLabel"));
			Assert.StartsWith("inactive", Shown(top, "UpgradePopUp"));
		}

		[Fact]
		public void M7_ShopSellsKeysSpecialCoinsAndCoinPacks() {
			NewSave(rich: true);
			var output = Menu("click GameManager Mode_Shop", "frames 1", "show Shop_Key.coinPriceLabel", "show Shop_SpecialCoin.coinPriceLabel", "show Shop_Money1.coinPriceLabel", "show Shop_Coin.coinPriceLabel",
				"click Shop_Key ShopItemBuySelect", "click ShopInfo BuyItem", "wait 0.5", "click Shop_SpecialCoin ShopItemBuySelect", "click ShopInfo BuyItem", "wait 0.5",
				"click Shop_Money1 ShopItemBuySelect", "click ShopInfo BuyItem", "wait 0.5", "click Shop_Coin ShopItemBuySelect", "show itemEffect", "click ShopInfo BuyItem", "wait 0.5",
				"show CaptionLabel", "prefs Key", "prefs SpecialCoin", "prefs Coin", "prefs itemBuyNumbers");
			Assert.Equal(new[] { "6000", "5000", "100", "5000" }, new[] { "Shop_Key", "Shop_SpecialCoin", "Shop_Money1", "Shop_Coin" }.Select(s => Shown(output, s + ".coinPriceLabel").Split('"')[1]));
			Assert.Equal(Common.shopBuyKey.ToString(), Pref(output, "Key"));
			Assert.Equal(Common.shopBuySpecialCoin.ToString(), Pref(output, "SpecialCoin"));
			Assert.EndsWith("(+" + Common.shopBuyCoin + ")\"", Shown(output, "itemEffect"));
			Assert.Equal((Rich - 6000 - 5000 - 100 + Common.buyCoin1 - 5000 + Common.shopBuyCoin).ToString(), Pref(output, "Coin"));
			Assert.Equal("4", Pref(output, "itemBuyNumbers"));
			Assert.Contains(Text("CapSuccessItem"), Shown(output, "CaptionLabel"));

			// Without the coins the purchase is refused and the pop-up stays.
			NewSave(rich: false);
			var poor = Menu("click GameManager Mode_Shop", "frames 1", "click Shop_Key ShopItemBuySelect", "click ShopInfo BuyItem", "wait 0.5",
				"show CaptionLabel", "show ShopBuyPopUp", "prefs Key", "prefs Coin");
			Assert.Contains(Text("CapNeedCoin"), Shown(poor, "CaptionLabel"));
			Assert.StartsWith("active", Shown(poor, "ShopBuyPopUp"));
			Assert.Equal(new[] { "0", "0" }, new[] { "Key", "Coin" }.Select(k => Pref(poor, k)));
		}

		[Fact]
		public void M8_UnlockingADocumentStopsAtThePurchaseCheckThenItReads() {
			NewSave(rich: true);
			var unpaid = Menu("click GameManager Mode_secretDocument", "frames 1", "click Document1 SelectDocument", "show DocumentUnlockPanel", "click SecretDocumentInfo Button_Unlock", "prefs");
			Assert.StartsWith("active", Shown(unpaid, "DocumentUnlockPanel"));
			Assert.Contains("java: 554", unpaid);
			Assert.Empty(HostRun.Lines(unpaid, "prefs: SecretDocument1 ="));
			Assert.Equal(Rich.ToString(), Pref(unpaid, "Coin"));
			var paid = PaidMenu("click GameManager Mode_secretDocument", "frames 1", "click Document1 SelectDocument", "click SecretDocumentInfo Button_Unlock", "wait 1",
				"show DocumentShowPanel", "show DocumentSubject", "show CaptionLabel", "prefs SecretDocument1", "prefs UnLockSecret", "prefs Coin",
				"click DocumentShowClose ModePopUpCloseButton", "wait 0.5", "show SecretDocumentPopMenu");
			Assert.StartsWith("active", Shown(paid, "DocumentShowPanel"));
			Assert.Contains("text \"DOC #01\"", Shown(paid, "DocumentSubject"));
			Assert.Contains(Text("CapSuccessSecret"), Shown(paid, "CaptionLabel"));
			Assert.Equal(new[] { "1", "10", (Rich - Common.secretDocumentCoinPrice).ToString() },
				new[] { "SecretDocument1", "UnLockSecret", "Coin" }.Select(k => Pref(paid, k)));
			Assert.StartsWith("active", Shown(paid, "SecretDocumentPopMenu"));
			var read = Menu("click GameManager Mode_secretDocument", "frames 1", "click Document1 SelectDocument", "show DocumentShowPanel", "show DocumentDesc");
			Assert.DoesNotContain("java: 561", read);
			Assert.Contains(Text("Doc_Text_01"), Shown(read, "DocumentDesc"));
		}

		[Fact]
		public void M9_MissionsCountProgressAndTheRewardStopsAtThePurchaseCheck() {
			NewSave(rich: false);
			var unmet = Menu("click GameManager Mode_Mission", "frames 1", "show Mission1.missionGoalLabel", "show Mission1.missionLock", "click Mission1 GetReward", "show CaptionLabel");
			Assert.Contains("text \"0 / " + Common.gameEpisode1Max + "\"", Shown(unmet, "Mission1.missionGoalLabel"));
			Assert.StartsWith("active", Shown(unmet, "Mission1.missionLock"));
			Assert.Contains(Text("CapEnoughMission"), Shown(unmet, "CaptionLabel"));
			NewSave(rich: true);
			var unpaid = Menu("click GameManager clearEpisode1PopUpClose", "wait 1", "click GameManager Mode_Mission", "frames 1", "show Mission1.missionLock", "click Mission1 GetReward", "prefs");
			Assert.StartsWith("inactive", Shown(unpaid, "Mission1.missionLock"));
			Assert.Contains("java: 553", unpaid);
			Assert.Empty(HostRun.Lines(unpaid, "prefs: Mission_01 ="));
			var paid = PaidMenu("click GameManager Mode_Mission", "frames 1", "click Mission1 GetReward", "prefs Coin", "prefs Mission_01", "show Mission1.missionGet",
				"click Mission1 GetReward", "show CaptionLabel");
			Assert.Equal((Rich + 8000).ToString(), Pref(paid, "Coin"));
			Assert.Equal("1", Pref(paid, "Mission_01"));
			Assert.Contains("achievement: ACHIEVEMENT_ID_MISSION_01", paid);
			Assert.StartsWith("active", Shown(paid, "Mission1.missionGet"));
			Assert.Contains(Text("CapAlreadySuccessMission"), Shown(paid, "CaptionLabel"));
		}

		[Fact]
		public void MissionProgressCountsUpgradesShopBuysCostumesAndDocuments() {
			NewSave(rich: true);
			var output = Menu("click GameManager Mode_Upgrade", "frames 1", "click Upgrade_hp PopUpUpgrade", "click UpgradePopInfo Button_UpgradeCoinUseSuccess", "wait 0.5",
				"click UpgradeClose ModePopUpCloseButton", "wait 0.5", "click GameManager Mode_Shop", "frames 1", "click Shop_Key ShopItemBuySelect", "click ShopInfo BuyItem", "wait 0.5",
				"click ShopClose ModePopUpCloseButton", "wait 0.5", "click GameManager Mode_Character", "click GameManager Character1Select", "frames 1", "click Costume4 ChangeCostume",
				"click CostumeInfo Button_CostumePopUpMenu", "click CostumeInfo Button_Buy", "wait 0.5", "click CostumeClose ModePopUpCloseButton", "wait 0.5",
				"click GameManager Mode_Mission", "frames 1", "click GameManager MissionNext", "frames 1", "click GameManager MissionNext", "frames 1", "show Mission11.missionGoalLabel",
				"show Mission12.missionGoalLabel", "show Mission13.missionGoalLabel");
			Assert.Contains("text \"1 / " + Common.upgradeSuccessNumbersMax + "\"", Shown(output, "Mission11.missionGoalLabel"));
			Assert.Contains("text \"1 / " + Common.itemBuyNumbersMax + "\"", Shown(output, "Mission12.missionGoalLabel"));
			Assert.Contains("text \"1 / " + Common.costumeBuyNumbersMax + "\"", Shown(output, "Mission13.missionGoalLabel"));
		}

		[Fact]
		public void M10_FanArtStaffOperatorCaptionsAndQuit() {
			NewSave(rich: false);
			var output = Menu("click GameManager Mode_FanArt", "frames 1", "show FanartPage1", "click GameManager FanartPrev", "show FanartPage2", "click FanartClose ModePopUpCloseButton", "wait 0.5",
				"click GameManager OperatorBallonShow Shop", "show Operator", "show OperatorBallon", "click GameManager OperatorBallonOff", "wait 0.5", "show Operator",
				"click GameManager StaffPopUpClose", "wait 0.5", "show StaffPopMenu", "show MenuButton", "click Option Mode_GameQuit", "wait 1");
			Assert.StartsWith("active", Shown(output, "FanartPage1"));
			Assert.StartsWith("active", Shown(output, "FanartPage2"));
			Assert.Equal(new[] { "active", "inactive" }, HostRun.Lines(output, "show Operator:").Select(l => l.Split(' ')[2]));
			Assert.Contains(Shown(output, "OperatorBallon").Split('"')[1], new[] { Text("BuyShopItem1"), Text("BuyShopItem2") });
			Assert.StartsWith("inactive", Shown(output, "StaffPopMenu"));
			Assert.StartsWith("active", Shown(output, "MenuButton"));
			Assert.EndsWith("quit", output.TrimEnd());
		}
	}
}
