// Scene_MainMenu as Unity would load it: "GameManager" with UI_MainMenu and its panels, the stage,
// challenge, costume, upgrade, shop, document and mission slots, the menu's model in "PlayerPool",
// the options and the small helpers. The "Loading" fader comes from the title (DontDestroy).
using System.Linq;
using UnityEngine;
using DarkTonic.MasterAudio;

namespace Host {
	public static class Scene_MainMenu {
		public static void Build() {
			if (!Kit.Named("MasterAudio").Any()) Kit.Make<MasterAudio>("MasterAudio");

			// The menu's model (first, so that PlayerPool reads the saved character before the menu does):
			// the costumes of both characters, one shown by PlayerPool.
			var orbit = Kit.Make("CameraOrbitPoint");
			Kit.Make<RightStickRotate>("VRRig", orbit.transform).speed = 90;
			var camera = Kit.Make("MainCamera", orbit.transform);
			Kit.Add<Camera>(camera);
			Kit.Add<CC_LookupFilter>(camera);
			Kit.Add<CC_RGBSplit>(camera);
			var board = Kit.Make<Billboard>("Billboard");
			board.mainMenu = true;
			board.Target = camera.transform;

			var pool = Kit.Make<PlayerCharacterSelect>("PlayerPool");
			var player = Kit.Make("Player", pool.transform, "Player");
			Kit.Add<Animator>(player);
			Kit.Add<ObjectShake>(player);
			var pc = Kit.Add<Player_Controller>(player);
			pc.armor = pc.armorMesh = Kit.Make<Renderer>("Armor", player.transform).gameObject;
			pc.body = pc.bodyMesh = Kit.Make<Renderer>("Body", player.transform).gameObject;
			Kit.Fill(pc);
			pool.battleGirlCostume = Enumerable.Range(0, 11).Select(i => Kit.Make("BattleGirl" + i, player.transform)).ToArray();
			pool.hammerGirlCostume = Enumerable.Range(0, 11).Select(i => Kit.Make("HammerGirl" + i, player.transform)).ToArray();

			var gm = Kit.Make("GameManager");
			var ui = Kit.Add<UI_MainMenu>(gm);
			var root = Kit.Make("UI Root").transform;
			var right = Kit.Make("Anchor_Right", root).transform;
			var center = Kit.Make("Anchor_Center", root).transform;

			ui.mainCamera = camera;
			ui.playerSelect = pool;

			// Main menu buttons (first-selected entries 0 stage .. 7 mission).
			var check = Kit.Add<MainMenuFirstCheck>(gm);
			ui.firstCheck = check;
			ui.menuButton = Kit.Make("MenuButton", root);
			Kit.Add<UIPanel>(ui.menuButton).alpha = 1;
			check.menuList = new[] { "Stage", "Challenge", "Character", "Upgrade", "Shop", "Secret", "FanArt", "Mission" }
				.Select(n => Kit.Make<UIKeyNavigation>("Button_" + n, ui.menuButton.transform)).ToArray();

			ui.blackFade = Kit.Make<TweenAlpha>("BlackFade", root).gameObject;
			ui.caption = Kit.Make("Caption", root, null, false);
			ui.captionLabel = Kit.Make<UILabel>("CaptionLabel", ui.caption.transform);
			ui.Operator = Panel("Operator", root);
			ui.OperatorBallon = Kit.Make<UILabel>("OperatorBallon", ui.Operator.transform);
			Kit.Add<TweenAlpha>(ui.OperatorBallon.gameObject);
			ui.cameraArea = Kit.Make("CameraArea", root);
			ui.characterUpgradeEffect = Kit.Make("CharacterUpgradeEffect", root, null, false);
			ui.characterCostumeEffect = Kit.Make("CharacterCostumeEffect", root, null, false);
			ui.thanks = Kit.Make("Thanks", root, null, false);
			ui.clearEpisode1Panel = Panel("ClearEpisode1Panel", root);
			ui.clearEpisode2Panel = Panel("ClearEpisode2Panel", root);
			ui.clearChallengePanel = Panel("ClearChallengePanel", root);
			ui.staffPopMenu = Panel("StaffPopMenu", root);
			ui.entitledAccessFail = Kit.Make("EntitledAccessFail", root, null, false);
			ui.rankingAccessFail = Kit.Make("RankingAccessFail", root, null, false);
			var hostage = Kit.Make<HostageOn>("HostageOn", root);
			ui.resqueNumbers = Kit.Make<UILabel>("RescueNumbers", hostage.transform);
			Kit.Make<SecretDocPrice>("SecretDocPrice", root).price = Kit.Make<UILabel>("SecretDocPriceLabel", root);
			ui.armorHideButton = Kit.Make("ArmorHideButton", root);
			Kit.Add<TweenPosition>(ui.armorHideButton);
			ui.armorCheckToggle = Kit.Add<UIToggle>(ui.armorHideButton);
			ui.armorCheckToggle.value = true;
			Kit.Toggle(ui.armorHideButton, ui, "HideArmor");

			// Stages: 3 pages of 10 floors an episode; challenges: 8 pages of 10.
			ui.stagePopMenu = Panel("StagePopMenu", center);
			Close("StageClose", ui.stagePopMenu, ui);
			ui.stageEpisode1List = Pages("StagePage", ui.stagePopMenu, 3, 10, i => Stage(1 + i));
			ui.stageEpisode2List = Pages("Stage2Page", ui.stagePopMenu, 3, 10, i => Stage(101 + i));
			ui.challengePopMenu = Panel("ChallengePopMenu", center);
			Close("ChallengeClose", ui.challengePopMenu, ui);
			ui.challengeList = Pages("ChallengePage", ui.challengePopMenu, 8, 10, i => Stage(1001 + i));

			// Character choice, then costumes: a page of 5 costumes a character (the second pages empty).
			ui.characterChangePanel = Kit.Make("CharacterChangePanel", root, null, false);
			Kit.Add<TweenAlpha>(ui.characterChangePanel);
			ui.character1Button = Kit.Make("Character1Button", ui.characterChangePanel.transform);
			ui.character2Button = Kit.Make("Character2Button", ui.characterChangePanel.transform);
			foreach (var b in new[] { ui.character1Button, ui.character2Button }) { Kit.Add<UIToggle>(b); Kit.Add<UIKeyNavigation>(b); }
			ui.character2LockPanel = Kit.Make("Character2LockPanel", ui.characterChangePanel.transform);

			ui.armorPopMenu = Panel("ArmorPopMenu", right);
			var costumeInfo = Kit.Make<ChangeCharacterCostumeInfo>("CostumeInfo", right);
			costumeInfo.UI = ui;
			costumeInfo.Costume_PopUp = Panel("CostumePopUp", costumeInfo.transform);
			costumeInfo.blackFade = ui.blackFade;
			Kit.Fill(costumeInfo);
			ui.characterArmor1List = Pages("Costume1Page", ui.armorPopMenu, 2, 0, null);
			ui.characterArmor2List = Pages("Costume2Page", ui.armorPopMenu, 2, 0, null);
			for (int i = 1; i <= 5; i++) {
				Costume(i, ui.characterArmor1List[0], ui, costumeInfo);
				Costume(100 + i, ui.characterArmor2List[0], ui, costumeInfo);
			}
			ui.costumeBuyButton = Kit.Make("CostumeBuyButton", ui.armorPopMenu.transform, null, false);
			ui.costumeNotBuyButton = Kit.Make("CostumeNotBuyButton", ui.armorPopMenu.transform, null, false);
			ui.costumeCloseButton = Close("CostumeClose", ui.armorPopMenu, ui).gameObject;
			ui.costumeCloseButton.GetComponent<ModePopUpClose>().saveCostume = true;
			ui.costumeNoCloseButton = Close("CostumeNoClose", ui.armorPopMenu, ui).gameObject;
			ui.costumeNoCloseButton.SetActive(false);
			ui.characterGrid = Kit.Make<UIGrid>("CharacterGrid", ui.armorPopMenu.transform);

			// The older costume pop-up (nothing in the scripts opens it with a slot).
			var buyItem = Kit.Make<BuyItem>("BuyItem", right);
			buyItem.UI = ui;
			buyItem.Costume_PopUp = Panel("BuyItemPopUp", buyItem.transform);
			buyItem.blackFade = ui.blackFade;
			Kit.Fill(buyItem);

			// Upgrades: the four stats, then the skills of character 1 and of character 2.
			ui.upgradePopMenu = Panel("UpgradePopMenu", right);
			Close("UpgradeClose", ui.upgradePopMenu, ui);
			ui.upgradeSkillGrid = Kit.Make<UIGrid>("UpgradeSkillGrid", ui.upgradePopMenu.transform);
			var popInfo = Kit.Make<CharacterUpGradePopInfo>("UpgradePopInfo", right);
			popInfo.upgrade_PopUp = Panel("UpgradePopUp", popInfo.transform);
			popInfo.blackFade = ui.blackFade;
			Kit.Fill(popInfo);
			var upgrades = new[] { "hp", "sp", "armor", "power", "GiantSpanner", "Mine", "CallRemoteBot", "Shield" }.Select(type => {
				var slot = Kit.Make<CharacterUpGrade>("Upgrade_" + type, ui.upgradeSkillGrid.transform);
				slot.upgradeTypeName = type;
				slot.upgradePopInfo = popInfo;
				slot.UI = ui;
				Parts(slot);
				return slot.gameObject;
			}).ToArray();
			check.menuUpgradeList = upgrades.Select(u => Kit.Add<UIKeyNavigation>(u)).ToArray();
			ui.player1_UpgradeSlot = upgrades.Skip(4).Take(2).ToArray();
			ui.player2_UpgradeSlot = upgrades.Skip(6).ToArray();

			// Shop.
			ui.shopPopMenu = Panel("ShopPopMenu", right);
			Close("ShopClose", ui.shopPopMenu, ui);
			var shopInfo = Kit.Make<ShopItemInfo>("ShopInfo", right);
			shopInfo.UI = ui;
			shopInfo.ShopBuyPopUp = Panel("ShopBuyPopUp", shopInfo.transform);
			shopInfo.blackFade = ui.blackFade;
			Kit.Fill(shopInfo);
			foreach (var item in new[] { "Key", "SpecialCoin", "Coin", "Money1", "Money2", "Money3" }) {
				var slot = Kit.Make<ShopItemSelect>("Shop_" + item, ui.shopPopMenu.transform);
				slot.itemName = item;
				slot.shopInfo = shopInfo;
				slot.UI = ui;
				Parts(slot);
			}

			// Secret documents: 20, with the reading panel and the unlock prompt.
			ui.secretDocumentPopMenu = Panel("SecretDocumentPopMenu", center);
			Close("SecretClose", ui.secretDocumentPopMenu, ui);
			var docInfo = Kit.Make<SecretDocumentInfo>("SecretDocumentInfo", center);
			docInfo.UI = ui;
			docInfo.secretDocumentShowPanel = Panel("DocumentShowPanel", docInfo.transform);
			docInfo.documentDesc = Kit.Make<UILabel>("DocumentDesc", docInfo.secretDocumentShowPanel.transform);
			docInfo.documentDescEffect = Kit.Add<TypewriterEffect>(docInfo.documentDesc.gameObject);
			docInfo.documentSubject = Kit.Make<UILabel>("DocumentSubject", docInfo.secretDocumentShowPanel.transform);
			docInfo.documentWriter = Kit.Make<UILabel>("DocumentWriter", docInfo.secretDocumentShowPanel.transform);
			var showClose = Close("DocumentShowClose", docInfo.secretDocumentShowPanel, ui);
			showClose.ResetTweenAni = docInfo.secretDocumentShowPanel;
			showClose.closeBlackFade = showClose.secretDocumentClose = true;
			showClose.BlackFade = ui.blackFade;
			docInfo.secretDocumentUnlockPanel = Panel("DocumentUnlockPanel", docInfo.transform);
			docInfo.unlockDocumentName = Kit.Make<UILabel>("UnlockDocumentName", docInfo.secretDocumentUnlockPanel.transform);
			for (int n = 1; n <= 20; n++) {
				var doc = Kit.Make<SecretDocumentSelect>("Document" + n, ui.secretDocumentPopMenu.transform);
				doc.secretDocumentNumber = n;
				doc.secretDocumentInfo = docInfo;
				doc.UI = ui;
				Parts(doc);
			}

			// Fan art (2 pages) and missions (4 pages of 5).
			ui.fanartPopMenu = Panel("FanartPopMenu", center);
			Close("FanartClose", ui.fanartPopMenu, ui);
			ui.fanartList = Pages("FanartPage", ui.fanartPopMenu, 2, 0, null);
			ui.missionPopMenu = Panel("MissionPopMenu", center);
			Close("MissionClose", ui.missionPopMenu, ui);
			ui.missionList = Pages("MissionPage", ui.missionPopMenu, 4, 5, i => {
				var m = Kit.Make<MissionSelect>("Mission" + (i + 1));
				m.missionNumber = i + 1;
				m.UI = ui;
				Parts(m);
				return m.gameObject;
			});

			// Options, as on every screen.
			var option = Kit.Make<Option>("Option");
			option.mainMenu = true;
			option.UI = ui;
			option.OptionPanel = Panel("OptionPanel", root);
			option.blackFade = ui.blackFade;
			OptionToggles(option, option.OptionPanel.transform, PanelToggles);
			option.gamePause = Kit.Make("GamePause", root, null, false);
			OptionToggles(option, option.gamePause.transform, PadToggles);
			option.fakeButton = Kit.Make("FakeButton", root);

			ui.loadOn = Kit.Make("LoadOn", root, null, false);
			ui.loadOff = Kit.Make("LoadOff", root, null, false);
			ui.UIRoot = root.gameObject;
			ui.UICamera = Kit.Make<Camera>("UICamera", root);
			Kit.Fill(ui);
		}

		// A pop-up: shown and hidden by tweens of position and alpha, hidden at first.
		static GameObject Panel(string name, Transform parent) {
			var go = Kit.Make(name, parent, null, false);
			Kit.Add<TweenPosition>(go);
			Kit.Add<TweenAlpha>(go);
			return go;
		}

		// A pop-up's close button.
		static ModePopUpClose Close(string name, GameObject panel, UI_MainMenu ui) {
			var close = Kit.Make<ModePopUpClose>(name, panel.transform);
			close.ResetTweenAni = panel;
			close.UI = ui;
			close.BlackFade = ui.blackFade;
			return close;
		}

		// COUNT hidden pages NAME1.. under MENU, each holding PER slots made by SLOT(index).
		static GameObject[] Pages(string name, GameObject menu, int count, int per, System.Func<int, GameObject> slot) {
			var pages = new GameObject[count];
			for (int p = 0; p < count; p++) {
				pages[p] = Kit.Make(name + (p + 1), menu.transform, null, false);
				for (int i = 0; i < per; i++) slot(p * per + i).transform.parent = pages[p].transform;
			}
			return pages;
		}

		// A stage or challenge slot "Stage<ID>": the lock shown and the challenge clear marks hidden until its Start.
		static GameObject Stage(int id) {
			var slot = Kit.Make<StageSelect>("Stage" + id);
			slot.GameStageID = id;
			Parts(slot);
			foreach (var mark in new[] { slot.character1Clear, slot.character2Clear }) mark.SetActive(false);
			return slot.gameObject;
		}

		static void Costume(int id, GameObject page, UI_MainMenu ui, ChangeCharacterCostumeInfo info) {
			var slot = Kit.Make<ChangeCharacterCostume>("Costume" + id, page.transform);
			slot.currentCharacterID = id;
			slot.UI = ui;
			slot.costumeInfo = info;
			slot.purchase_PopUp = info.Costume_PopUp;
			Kit.Add<UIKeyNavigation>(slot.gameObject);
			Parts(slot);
			slot.buttonToggle.activeSprite = Kit.Make<UIWidget>("Costume" + id + ".activeSprite", slot.transform);
		}

		// Option's toggles Button_NAME under PARENT, each in its radio GROUP and wired to Option's HANDLER.
		internal static void OptionToggles(Option option, Transform parent, params (string name, string handler, int group)[] toggles) {
			foreach (var (name, handler, group) in toggles) {
				var toggle = Kit.Make<UIToggle>("Button_" + name, parent);
				toggle.group = group;
				typeof(Option).GetField("Button_" + name).SetValue(option, toggle.gameObject);
				Kit.Toggle(toggle.gameObject, option, handler);
			}
		}

		// The options panel's quality, sound and target-lock toggles.
		internal static readonly (string, string, int)[] PanelToggles = { ("QualityHigh", "QulityHigh", 1), ("QualityNormal", "QulityNormal", 1),
			("QualityLow", "QulityLow", 1), ("SoundOn", "SoundOn", 2), ("SoundOff", "SoundOff", 2), ("TargetLockOn", "TargetLockOn", 3), ("TargetLockOff", "TargetLockOff", 3) };

		// The pad's copies of the sound and target-lock toggles (Option.Start ticks them with the panel's), in the pause
		// overlay that OptionPopUp opens in pad mode.
		internal static readonly (string, string, int)[] PadToggles = {
			("SoundOn_Pad", "SoundOn", 4), ("SoundOff_Pad", "SoundOff", 4), ("TargetLockOn_Pad", "TargetLockOn", 5), ("TargetLockOff_Pad", "TargetLockOff", 5) };

		// Fills a slot's placeholders and names them "SLOT.field", so that each slot's parts can be told apart.
		static void Parts(Component slot) {
			Kit.Fill(slot);
			foreach (Transform child in slot.transform) child.name = slot.name + "." + child.name;
		}
	}
}
