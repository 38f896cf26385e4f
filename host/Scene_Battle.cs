// Scene_Battle as Unity would load it: the "Player", "GameManager" with UI_Controller and its HUD, the
// cameras ("SkillCamera" with its Animation), the attack and evade buttons, the options, "EnemySpawn",
// "GameModeSelect", "PoolBoss" with every prefab the scripts spawn by name (Prefabs), "MasterAudio",
// "Directional light", "CNJoystickMovement", and the stage's own layout, taken from Common.gameMode (Layouts).
// The "Loading" fader comes kept from the title (built here only when the battle is the first scene).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DarkTonic.MasterAudio;

namespace Host {
	public static partial class Scene_Battle {
		// What every stage has, handed to the layout that builds the rest.
		public class Stage {
			public int mode;
			public Player_Controller player;
			public UI_Controller ui;
			public GameModeSelect gm;
			public EnemySpawn spawn;
			public Transform hud;    // "Anchor_Center" of the HUD
			public Transform top;    // "Anchor_Top" (stage number, mode labels)
		}

		// The stages by Common.gameMode: the first row whose range holds the mode builds the stage.
		// Modes: 0 test zone, 1-100 episode 1, 101-200 episode 2, 1001-2000 challenges, 1234566-1234568 special.
		// The strengths keep every enemy's power, which the game cuts to whole points, at 1 or more.
		public static readonly List<(int from, int to, Action<Stage> build)> Layouts = new List<(int, int, Action<Stage>)> {
			// --- zone battles, time attack and stage gimmicks, before the defaults ---
			(21, 21, TalkStage), (121, 121, TalkStage),    // the talk, then the floor's row below (Scene_Battle_Stages.cs)
			(11, 20, Stages), (111, 120, Stages), (1011, 1020, Stages),    // Scene_Battle_Stages.cs

			// --- skill-lock stages and the hacking stage (Scene_Battle_Skills.cs) ---
			(3, 3, s => SkillLockStage(s, 2)), (101, 101, HackingStage),

			// --- kill all waves ---
			(1, 1, s => KillAllWave(s, 0.15f, 1f, "EnemyBoss_Attacker01", Melee)),
			(2, 2, s => KillAllWave(s, 0.15f, 2f, "EnemyBoss_Attacker01", Horde, Melee)),
			(4, 4, s => KillAllWave(s, 2f, 1f, "EnemyBoss_Attacker01", Melee)),
			(21, 21, s => KillAllWave(s, 0.15f, 1f, "EnemyBoss_Attacker01", Melee)),
			(130, 130, s => KillAllWave(s, 0.15f, 1f, "EnemyBoss_Attacker01", Melee)),    // the last floor: the boss's guard
			(0, 200, s => KillAllWave(s, 1f, 1.2f, Bosses[s.mode % Bosses.Length], Mixes[s.mode % Mixes.Length], Mixes[(s.mode + 1) % Mixes.Length])),
			(1001, 2000, s => KillAllWave(s, 1.5f, 1.2f, Bosses[s.mode % Bosses.Length], Mixes[s.mode % Mixes.Length], Mixes[(s.mode + 1) % Mixes.Length])),
			(1234566, 1234568, s => KillAllWave(s, 0.5f, 1f, Bosses[s.mode % Bosses.Length], Mixes[s.mode % Mixes.Length])),
		};

		// Enemy groups of the kill-all-waves stages (pool names, see Prefabs).
		static readonly string[] Melee = { "Enemy_Attacker01", "Enemy_Attacker01" };
		static readonly string[] Horde = Enumerable.Repeat("Enemy_Attacker01", 8).ToArray();
		static readonly string[][] Mixes = {
			new[] { "Enemy_Attacker01", "Enemy_Firer01", "Enemy_Arcshot01" },
			new[] { "Enemy_Laser01", "Enemy_Grenader01", "Enemy_Electron01" },
			new[] { "Enemy_Cutter01", "Enemy_Stamper01", "Enemy_Blaster01" },
			new[] { "Enemy_Firer02", "Enemy_Arcshot02", "Enemy_Laser02" },
			new[] { "Enemy_Firer03", "Enemy_Grenader02", "Enemy_Electron02" },
			new[] { "Enemy_Arcshot03", "Enemy_Laser03", "Enemy_Electron03" },
		};
		static readonly string[] Bosses = { "EnemyBoss_Attacker01", "EnemyBoss_Firer01", "EnemyBoss_Arcshot01", "EnemyBoss_Laser01",
			"EnemyBoss_Grenader01", "EnemyBoss_Electron01", "EnemyBoss_Cutter01", "EnemyBoss_Stamper01" };

		public static void Build() {
			if (!Kit.Named("MasterAudio").Any()) Kit.Make<MasterAudio>("MasterAudio");
			if (!Kit.Named("Loading").Any()) Scene_Title.Loading();
			Kit.Make<PoolBoss>("PoolBoss");
			Prefabs();
			var s = new Stage { mode = Common.gameMode };

			// The player first: the HUD reads the stats its Start sets.
			var skillCamera = Kit.Make("SkillCamera");
			s.player = Player(skillCamera);
			var light = Kit.Make("Directional light");
			Kit.Add<Light>(light);
			light.transform.position = new Vector3(0, 10, 0);

			var gm = Kit.Make("GameManager");
			s.ui = Kit.Add<UI_Controller>(gm);
			Hud(s);
			Cameras(s.ui, skillCamera);

			s.gm = Kit.Make<GameModeSelect>("GameModeSelect");
			s.spawn = Kit.Make<EnemySpawn>("EnemySpawn");
			s.spawn.spawnPosition = Kit.Make("SpawnPoint_1", s.spawn.transform).transform;
			s.spawn.spawnPosition.position = new Vector3(0, 0, -8);
			s.spawn.stageSpawnRoundSize = 3;
			s.ui.GM = s.gm;
			Skills(s);    // the skill bar, skill objects and remote bot (Scene_Battle_Skills.cs)

			var option = Kit.Make<Option>("Option");
			option.UI_Battle = s.ui;
			option.OptionPanel = Panel("OptionPanel", s.hud);
			Scene_MainMenu.OptionToggles(option, option.OptionPanel.transform, Scene_MainMenu.PanelToggles);
			option.blackFade = Kit.Make<TweenAlpha>("BlackFade", s.hud).gameObject;
			option.blackFade.SetActive(false);
			option.gamePause = Kit.Make("GamePause", s.hud, null, false);
			Kit.Make<GoToScene>("BackToMenu", option.gamePause.transform).sceneName = "Scene_MainMenu";    // the pause overlay's menu button
			Scene_MainMenu.OptionToggles(option, option.gamePause.transform, Scene_MainMenu.PadToggles);
			option.fakeButton = Kit.Make("OptionButton", s.ui.anchorTopRight.transform);
			var focus = Kit.Make<LostFocus>("LostFocus");
			focus.focusPanel = Kit.Make("FocusPanel", focus.transform, null, false);

			var tutorial = Kit.Make<TutorialControllerVisible>("Tutorial");
			tutorial.TutorialList = Enumerable.Range(1, 3).Select(i => Kit.Make<TweenAlpha>("TutorialImage" + i, tutorial.transform).gameObject).ToArray();
			Kit.Add<Billboard>(tutorial.gameObject);

			var layout = Layouts.FirstOrDefault(l => l.from <= s.mode && s.mode <= l.to).build;
			(layout ?? (x => KillAllWave(x, 1f, 1f, Bosses[0], Melee)))(s);
		}

		// ---------------------------------------------------------------- the player

		static Player_Controller Player(GameObject skillCamera) {
			var player = Kit.Make("Player", null, "Player");
			Kit.Add<Animator>(player);
			Kit.Add<ObjectShake>(player);
			var body = Kit.Add<CapsuleCollider>(player);
			body.center = new Vector3(0, 1, 0);
			// The hit box that rushing and self-destructing enemies touch.
			var hitBox = Kit.Make("PlayerHitBox", player.transform, "Player2");
			Kit.Add<CapsuleCollider>(hitBox).center = new Vector3(0, 1, 0);
			var pc = Kit.Add<Player_Controller>(player);
			pc.armor = pc.armorMesh = Kit.Make<Renderer>("Armor", player.transform).gameObject;
			pc.body = pc.bodyMesh = Kit.Make<Renderer>("Body", player.transform).gameObject;
			pc.lamp = Kit.Make("Lamp", player.transform, null, false);
			pc.SkillCamera = skillCamera;
			Kit.Fill(pc);
			return pc;
		}

		// ---------------------------------------------------------------- the HUD

		static void Hud(Stage s) {
			var ui = s.ui;
			var root = Kit.Make("UI Root");
			ui.UIRoot = Kit.Add<UIPanel>(root);
			ui.UIRoot.alpha = 1;
			var r = root.transform;
			s.top = (ui.anchorTop = Kit.Make("Anchor_Top", r)).transform;
			var topLeft = (ui.anchorTopLeft = Kit.Make("Anchor_TopLeft", r)).transform;
			var topRight = (ui.anchorTopRight = Kit.Make("Anchor_TopRight", r)).transform;
			var bottomRight = (ui.anchorBottomRight = Kit.Make("Anchor_BottomRight", r)).transform;
			var center = s.hud = Kit.Make("Anchor_Center", r).transform;
			ui.buttons = bottomRight.gameObject;

			ui.stageNumber = Kit.Make<UILabel>("StageNumber", s.top);

			// Player state (top left).
			ui.playerName = Kit.Make<UILabel>("PlayerName", topLeft);
			ui.player1_Portrait = Kit.Make("Player1Portrait", topLeft);
			ui.player2_Portrait = Kit.Make("Player2Portrait", topLeft);
			ui.playerHpGauge = Kit.Make<UISlider>("PlayerHpGauge", topLeft);
			ui.playerHpInfo = Kit.Make<UILabel>("PlayerHpInfo", topLeft);
			ui.playerSpGauge = Kit.Make<UISlider>("PlayerSpGauge", topLeft);
			ui.playerSpInfo = Kit.Make<UILabel>("PlayerSpInfo", topLeft);
			ui.playerArmorGauge = Kit.Make<UISlider>("PlayerArmorGauge", topLeft);
			ui.playerArmorInfo = Kit.Make<UILabel>("PlayerArmorInfo", topLeft);
			ui.playerSpGetPoint = Kit.Make<UILabel>("PlayerSpGetPoint", topLeft);
			ui.evadeSuccess = Kit.Make("EvadeSuccess", topLeft, null, false);
			ui.OverDriveStatIcon = Kit.Make("OverDriveIcon", topLeft, null, false);
			ui.powerUpIcon = Kit.Make("PowerUpIcon", topLeft, null, false);
			ui.speedUpIcon = Kit.Make("SpeedUpIcon", topLeft, null, false);

			// Haul (top right).
			ui.getCoin = Kit.Make<UILabel>("GetCoin", topRight);
			ui.getSpecialCoin = Kit.Make<UILabel>("GetSpecialCoin", topRight);
			ui.getKey = Kit.Make<UILabel>("GetKey", topRight);

			// The stick, the attack and evade buttons, the lift and rescue buttons (bottom right).
			ui.joystick = Kit.Make("CNJoystickMovement", r);
			Kit.Add<CNAbstractController>(ui.joystick);
			Kit.Make<ButtonSend>("AttackButton", bottomRight).MethodName = "ButtonAttack";
			Kit.Make<ButtonSend>("EvadeButton", bottomRight).MethodName = "ButtonEvade";
			ui.actionCaption = Kit.Make("ActionCaption", bottomRight);
			ui.actionCaptionText = Kit.Make<UILabel>("ActionCaptionText", ui.actionCaption.transform);
			ui.actionLiftButton = Kit.Make("ActionLiftButton", bottomRight);
			ui.actionHostageButton = Kit.Make("ActionHostageButton", bottomRight);
			ui.actionUseKey = Kit.Make("ActionUseKey", bottomRight);

			// Skill buttons: the character's own pair (Scene_Battle_Skills.cs puts the skill scripts on these and adds the shared ones).
			ui.skillButtons = Kit.Make("SkillButtons", r);
			var skills = ui.skillButtons.transform;
			ui.Player1_Skill_GiantSpanner = Kit.Make("Skill_GiantSpanner", skills);
			ui.Player1_Skill_Mine = Kit.Make("Skill_Mine", skills);
			ui.Player2_Skill_CallRemoteBot = Kit.Make("Skill_CallRemoteBot", skills);
			ui.Player2_Skill_RemoteBotBomb = Kit.Make("Skill_RemoteBotBomb", skills);

			// Enemy and boss bars.
			ui.enemyHpUI = Kit.Make("EnemyHpUI", center);
			ui.enemyName = Kit.Make<UILabel>("EnemyName", ui.enemyHpUI.transform);
			ui.enemyHpGauge = Kit.Make<UISlider>("EnemyHpGauge", ui.enemyHpUI.transform);
			ui.enemyHpInfo = Kit.Make<UILabel>("EnemyHpInfo", ui.enemyHpUI.transform);
			ui.enemyHpUIKill = Kit.Make("EnemyHpUIKill", ui.enemyHpUI.transform);
			ui.bossHpUI = Kit.Make("BossHpUI", center);
			ui.bossName = Kit.Make<UILabel>("BossName", ui.bossHpUI.transform);
			ui.bossHpGauge = Kit.Make<UISlider>("BossHpGauge", ui.bossHpUI.transform);
			ui.bossHpInfo = Kit.Make<UILabel>("BossHpInfo", ui.bossHpUI.transform);
			ui.bossHpUIKill = Kit.Make("BossHpUIKill", ui.bossHpUI.transform);

			// Banners.
			foreach (var (name, set) in new (string, Action<GameObject>)[] {
				("BossAppear", g => ui.bossAppear = g), ("BossKill", g => ui.bossKill = g), ("ZoneClear", g => ui.zoneClear = g),
				("MassiveKill", g => ui.massiveKill = g), ("BattleStart", g => ui.battleStart = g), ("BattleReady", g => ui.battleReady = g),
				("BattleEnd", g => ui.battleEnd = g), ("BattleTimeOut", g => ui.battleTimeOut = g),
				("GameResultMoodLight", g => ui.gameResultMoodLight = g), ("LoadOn", g => ui.loadOn = g), ("LoadOff", g => ui.loadOff = g) })
				set(Kit.Make(name, center, null, false));
			ui.enemyWaveStrengthWarning = Kit.Make<TweenPosition>("EnemyStrengthWarning", center).gameObject;
			ui.enemyWaveStrengthWarning.SetActive(false);
			ui.vinnetingBG = Kit.Make("VinnetingBG", center);
			ui.vinnetingDamage = Kit.Make("VinnetingDamage", center, null, false);

			// Captions, kill streak, the character's balloon, the operator.
			ui.caption = Kit.Make("Caption", center);
			ui.captionBig = Kit.Make<UILabel>("CaptionBig", ui.caption.transform);
			ui.captionSmall = Kit.Make<UILabel>("CaptionSmall", ui.caption.transform);
			ui.killComboPanel = Kit.Make("KillComboPanel", center);
			ui.killComboText = Kit.Make<UILabel>("KillComboText", ui.killComboPanel.transform);
			Kit.Add<TweenAlpha>(ui.killComboText.gameObject);
			Kit.Add<TweenScale>(ui.killComboText.gameObject);
			ui.ballonText = Kit.Make<TweenScale>("BallonText", center).gameObject;
			ui.ballonText.SetActive(false);
			ui.talkLabel = Kit.Make<UILabel>("TalkLabel", ui.ballonText.transform);
			ui.operatorPanel = Kit.Make<TweenPosition>("OperatorPanel", center).gameObject;
			ui.operator_Anim = Kit.Add<Animator>(ui.operatorPanel);
			ui.operator_Ballon = Kit.Make<TweenAlpha>("OperatorBallon", ui.operatorPanel.transform).gameObject;
			ui.operator_Text = Kit.Make<UILabel>("OperatorText", ui.operator_Ballon.transform);
			ui.operatorPanel.SetActive(false);

			// Suit repair.
			ui.armorRegeneratePanel = Panel("ArmorRegeneratePanel", center);
			ui.armorRegenerateText = Kit.Make<UILabel>("ArmorRegenerateText", ui.armorRegeneratePanel.transform);
			ui.armorRegeneratePercent = Kit.Make<UILabel>("ArmorRegeneratePercent", ui.armorRegeneratePanel.transform);
			ui.armorRegenrateButton = Kit.Make("ArmorRegenerateButton", ui.armorRegeneratePanel.transform, null, false);

			// The result screen (its buttons run GotoNextStage, GotoRestartStage, GotoMainMenu, EndingButton on GameManager).
			ui.gameResultUI = Kit.Make("GameResultUI", center, null, false);
			var res = ui.gameResultUI.transform;
			ui.gameResult_ClearUI = Kit.Make("ResultClear", res);
			ui.gameResult_DefeatUI = Kit.Make("ResultDefeat", res);
			ui.gameResult_GradePrize = Kit.Make("ResultPrize", res);
			ui.gameResult_GradeKey = Kit.Make("ResultKey", res);
			ui.gameResult_GradeStar1 = Kit.Make("ResultStar1", res);
			ui.gameResult_GradeStar2 = Kit.Make("ResultStar2", res);
			ui.gameResult_GradeStar3 = Kit.Make("ResultStar3", res);
			ui.gameResult_MassiveKill = Kit.Make<UILabel>("ResultMassiveKill", res);
			ui.gameResult_ContinuousKill = Kit.Make<UILabel>("ResultContinuousKill", res);
			ui.gameResult_EvadeSuccess = Kit.Make<UILabel>("ResultEvadeSuccess", res);
			ui.gameResult_GetCoin = Kit.Make<UILabel>("ResultGetCoin", res);
			Kit.Add<TweenScale>(ui.gameResult_GetCoin.gameObject);
			ui.gameResult_GetSpecialCoin = Kit.Make<UILabel>("ResultGetSpecialCoin", res);
			Kit.Add<TweenScale>(ui.gameResult_GetSpecialCoin.gameObject);
			ui.gameResult_NextStageButton = Kit.Make("NextStageButton", res);
			ui.gameResult_NextStageBigButton = Kit.Make("NextStageBigButton", res, null, false);
			ui.gameResult_ReStartStageButton = Kit.Make("RestartStageButton", res);
			ui.gameResult_EndingButton = Kit.Make("EndingButton", res);
			ui.gameResult_MainMenuButton = Kit.Make("MainMenuButton", res);
			ui.gameResult_MainMenuBigButton = Kit.Make("MainMenuBigButton", res);
		}

		static GameObject Panel(string name, Transform parent) {
			var go = Kit.Make(name, parent);
			Kit.Add<TweenPosition>(go);
			Kit.Add<TweenAlpha>(go);
			go.SetActive(false);
			return go;
		}

		// The follow camera (with its shake and filters), the mini map camera and the intro/skill/result camera.
		static void Cameras(UI_Controller ui, GameObject skill) {
			var main = Kit.Make("MainCamera");
			main.transform.position = new Vector3(0, 8, -5);
			main.transform.rotation = Quaternion.Euler(50, 0, 0);    // looking down on the player
			Kit.Add<Camera>(main);
			Kit.Add<Camera_Follow>(main);
			Kit.Add<CameraShake>(main);
			foreach (var filter in new[] { typeof(CC_LookupFilter), typeof(CC_RGBSplit), typeof(CC_RadialBlur), typeof(CC_ContrastVignette) }) main.AddComponent(filter);
			main.GetComponent<CC_RadialBlur>().enabled = false;
			ui.mainCamera = main;

			var mini = Kit.Make("MiniMapCamera");
			mini.transform.position = new Vector3(0, 8, -5);
			Kit.Add<Camera>(mini);
			Kit.Add<MiniCamera_Follow>(mini);
			ui.miniMapCamera = mini;

			Kit.Add<Camera>(skill);
			Kit.Add<Animation>(skill);
			Kit.Add<CC_LookupFilter>(skill);
			Kit.Add<CC_RGBSplit>(skill);
		}

		// ---------------------------------------------------------------- layouts

		// Kill all waves: WAVES (pool names, one list a wave) at STRENGTH, each next wave times INCREASE, the boss with the last.
		static void KillAllWave(Stage s, float strength, float increase, string boss, params string[][] waves) {
			s.spawn.waveList = waves.Select(w => new EnemySpawn.SpawnList { names = w }).ToArray();
			s.spawn.bossList = new[] { boss };
			if (waves[0].Length > 3) s.spawn.stageSpawnRoundSize = 1;    // a pack, packed close
			var mode = Kit.Make<Mode_KillAllWave>("KillAllWave_Mode");
			mode.enemySpawn = s.spawn;
			mode.kill_MaxWave = waves.Length;
			mode.kill_enemyStrenth = strength;
			mode.kill_WaveEnemyStrengthIncrease = increase;
			mode.clearSubject = "Defeat every wave and the boss";
			mode.enemyStrengthIncreaseWarning = s.ui.enemyWaveStrengthWarning;
			mode.UI_KillAllWave = Kit.Make("KillAllWaveUI", s.top, null, false);
			var labels = mode.UI_KillAllWave.transform;
			mode.kill_Wave = Kit.Make<UILabel>("KillWave", labels);
			mode.kill_EnemyRemind = Kit.Make<UILabel>("KillEnemyRemind", labels);
			foreach (var label in new[] { mode.kill_Wave, mode.kill_EnemyRemind }) {
				Kit.Add<TweenAlpha>(label.gameObject);
				Kit.Add<TweenPosition>(label.gameObject);
			}
			mode.kill_ClearObjective = Kit.Make<UILabel>("KillClearObjective", labels);
		}

		// ---------------------------------------------------------------- PoolBoss

		// Every item the scripts spawn by name, and the enemies the stages spawn. A builder makes one inactive copy.
		static void Prefabs() {
			// Enemies: pool name, enemyID, options (the prefab's inspector flags).
			Enemy("Enemy_Attacker01", 1);
			Enemy("Enemy_Firer01", 2);
			Enemy("Enemy_Firer02", 22);
			Enemy("Enemy_Firer03", 222, e => e.isEnemyMagnet = true);
			Enemy("Enemy_Arcshot01", 3);
			Enemy("Enemy_Arcshot02", 33);
			Enemy("Enemy_Arcshot03", 333, e => e.isRunAwayWarp = true);
			Enemy("Enemy_Laser01", 4);
			Enemy("Enemy_Laser02", 44, e => e.isCallEnemyBot = true);
			Enemy("Enemy_Laser03", 444, e => e.isHitWarp = true);
			Enemy("Enemy_Grenader01", 5);
			Enemy("Enemy_Grenader02", 55, e => e.isEnemyMine = true);
			Enemy("Enemy_Electron01", 6);
			Enemy("Enemy_Electron02", 66, e => { e.isRoundExplosionType = true; e.isEMPShotType = true; });
			Enemy("Enemy_Electron03", 666);
			Enemy("Enemy_Cutter01", 7);
			Enemy("Enemy_Stamper01", 8, e => e.isRoundExplosionType = true);
			Enemy("Enemy_Blaster01", 9, e => { e.isBlast = true; e.isNoDrag = true; });
			Enemy("EnemyBoss_Attacker01", 1001, e => e.isFollowAttack = true);
			Enemy("EnemyBoss_Firer01", 2001, e => e.isCallEnemyBot = true);
			Enemy("EnemyBoss_Arcshot01", 3001, e => e.isEnemyMagnet = true);
			Enemy("EnemyBoss_Laser01", 4001, e => e.isHitWarp = true);
			Enemy("EnemyBoss_Grenader01", 5001, e => e.isEnemyMine = true);
			Enemy("EnemyBoss_Electron01", 6001, e => { e.isRoundExplosionType = true; e.isEMPShotType = true; });
			Enemy("EnemyBoss_Cutter01", 7001, e => e.isSuperArmor = true);
			Enemy("EnemyBoss_Stamper01", 8001, e => { e.isRoundExplosionType = true; e.isSuperArmor = true; });

			// The enemies' shots (EnemyBasicAttack with its type flags), their EMP orbs, magnets, mines and turret bots.
			Shot("Enemy_MeleeAttack_Prefab", 1.5f, a => a.shotMeleeType = true);
			Shot("Enemy_MeleeAttack_Wide_Prefab", 2.5f, a => a.shotMeleeType = true);
			Shot("Enemy_RangeAttack_Fire_Prefab", 0.4f, a => a.shotLineType = a.isProjectile = true);
			Shot("Enemy_RangeAttack_Fire_Big_Prefab", 0.8f, a => a.shotLineType = a.isProjectile = true);
			Shot("Enemy_RangeAttack_Laser_Prefab", 0, a => {
				a.shotLaserType = true;
				var beam = Kit.Add<CapsuleCollider>(a.gameObject);    // a beam 12 long, from the muzzle along its direction
				beam.direction = 2;
				beam.radius = 0.4f;
				beam.height = 12;
				beam.center = new Vector3(0, 0, 6);
			});
			Shot("Enemy_RangeAttack_ArcFire_Prefab", 0.5f, a => a.shotArcType = a.isProjectile = true);
			Shot("Enemy_RangeAttack_ElectronicShock_Prefab", 0.5f, a => a.shotElectronicShotType = a.isProjectile = true);
			Shot("Enemy_RangeAttack_ElectronicShock_Big_Prefab", 0.9f, a => a.shotElectronicShotType = a.isProjectile = true);
			Shot("Enemy_MiddleAttack_Grenade_Prefab", 0.4f, a => {
				a.shotGrenadeType = true;
				Kit.Add<Rigidbody>(a.gameObject);
				a.blinkEffect = Kit.Make("BlinkEffect", a.transform);
			});
			PoolBoss.Register("Enemy_EMPShot_01_Prefab", () => {
				var emp = Item<Enemy_EMPShot>("Enemy_EMPShot_01_Prefab", 2f);
				Kit.Add<Rigidbody>(emp.gameObject);
				emp.areaRound = Kit.Make("AreaRound", emp.transform);
				emp.popPosition = Kit.Make("PopPosition", emp.transform).transform;
				return emp.gameObject;
			});
			PoolBoss.Register("Enemy_Magnet_01_Prefab", () => {
				var magnet = Item<Enemy_MagnetObject>("Enemy_Magnet_01_Prefab", 0);
				magnet.effectMagnetStart = Kit.Make("EffectMagnetStart", magnet.transform, null, false);
				return magnet.gameObject;
			});
			PoolBoss.Register("Enemy_Mine_01_Prefab", () => {
				var mine = Item<Enemy_MineAttack>("Enemy_Mine_01_Prefab", 2.2f, "EnemyMine");
				mine.mineReady = Kit.Make("MineReady", mine.transform, null, false);
				return mine.gameObject;
			});
			PoolBoss.Register("EnemyBot_01_Prefab", () => {
				var bot = Item<EnemyBot_AI_Controller>("EnemyBot_01_Prefab", 0.8f, "EnemyBot");
				bot.anim = Kit.Add<Animator>(bot.gameObject);
				bot.objectShake = Kit.Add<ObjectShake>(bot.gameObject);
				bot.AttackSign = Kit.Make("AttackSign", bot.transform, null, false);
				bot.RangeAttackSign = Kit.Make("RangeAttackSign", bot.transform, null, false);
				bot.hitBlinkObject = Kit.Make("HitBlink", bot.transform, null, false);
				bot.bodyMat = Kit.Make<Renderer>("Body", bot.transform);
				return bot.gameObject;
			});

			// The player's shots (tag AttackShot) and items.
			foreach (var (name, radius) in new[] { ("PlayerBasicAttack_Prefab", 3f), ("PlayerBasicAttackWide_Prefab", 3.5f),
				("PlayerEvadeAttack01_Prefab", 3f), ("PlayerEvadeAttack02_Prefab", 3f) })
				PoolBoss.Register(name, () => Item<PlayerBasicAttack>(name, radius, "AttackShot").gameObject);
			foreach (var (name, item) in new[] { ("Item_Coin_01_Prefab", "Coin"), ("Item_SpecialCoin_01_Prefab", "SpecialCoin"),
				("Item_HpUp_01_Prefab", "HpUp"), ("Item_SpUp_01_Prefab", "SpUp"), ("Item_PowerUp_01_Prefab", "PowerUp"), ("Item_SpeedUp_01_Prefab", "SpeedUp") })
				PoolBoss.Register(name, () => {
					var drop = Item<ItemDrop>(name, 0.6f);
					drop.itemName = item;
					Kit.Add<Rigidbody>(drop.gameObject);
					if (item.EndsWith("Up")) Kit.Add<CapsuleCollider>(drop.gameObject);
					return drop.gameObject;
				});

			// Effects: shown for their time, handed back by the scripts that hold them.
			foreach (var name in new[] { "Eff_ArmorRegenerate_Prefab", "Eff_AttackFail_Prefab", "Eff_BigBomb_01_Prefab",
				"Eff_BladeLine_RushAttack01_02_Prefab", "Eff_Bomb_01_Prefab", "Eff_CallRemoteBot_01_Prefab", "Eff_EnemyDestruction_01_Prefab",
				"Eff_EnemySpawn_01_Prefab", "Eff_EvadeSuccess_Prefab", "Eff_GetItem_01_Prefab", "Eff_Grenade_01_Prefab", "Eff_HitCircle_01_Prefab",
				"Eff_ItemGet_Prefab", "Eff_MezHit_01_Prefab", "Eff_OverDriveArmorBreak_Prefab", "Eff_RemoteHacking_01_Prefab",
				"Eff_RoundExplosion_01_Prefab", "Eff_RoundExplosion_02_Prefab", "Eff_Skill_Heal_Prefab", "Eff_SmallBomb_01_Prefab",
				"Eff_Warp_01_Prefab", "Enemy_RangeAttack_PopEnd_Prefab",
				"BattleGirl_01_PartsBreak_Prefab", "BattleGirl_02_PartsBreak_Prefab", "BattleGirl_03_PartsBreak_Prefab",
				"BattleGirl_04_PartsBreak_Prefab", "BattleGirl_05_PartsBreak_Prefab", "HammerGirl_01_PartsBreak_Prefab",
				"HammerGirl_02_PartsBreak_Prefab", "HammerGirl_03_PartsBreak_Prefab", "HammerGirl_04_PartsBreak_Prefab", "HammerGirl_05_PartsBreak_Prefab" })
				PoolBoss.Register(name, () => Item<AutoDespawn>(name, 0).gameObject);
			foreach (var name in new[] { "Enemy_RangeAttackArcSign_Prefab", "Enemy_RangeAttackArcSign3_Prefab" })
				PoolBoss.Register(name, () => Item<CFX_AutoDestructShuriken1>(name, 0).gameObject);
		}

		// An inactive object NAME with T and (RADIUS > 0) a sphere collider at body height.
		static T Item<T>(string name, float radius, string tag = null) where T : Component {
			var go = Kit.Make(name, null, tag, false);
			if (radius > 0) {
				var c = Kit.Add<SphereCollider>(go);
				c.radius = radius;
			}
			return Kit.Add<T>(go);
		}

		static void Shot(string name, float radius, Action<EnemyBasicAttack> type) {
			PoolBoss.Register(name, () => {
				var shot = Item<EnemyBasicAttack>(name, radius);
				type(shot);
				return shot.gameObject;
			});
		}

		// An enemy prefab: tag Enemy, its body collider, Animator, shake, attack signs and body renderer.
		static void Enemy(string name, int id, Action<Enemy_AI_Controller> options = null) {
			PoolBoss.Register(name, () => {
				bool boss = id > 1000;
				var go = Kit.Make(name, null, "Enemy", false);
				var body = Kit.Add<SphereCollider>(go);
				body.radius = boss ? 1f : 0.6f;
				body.center = new Vector3(0, 1, 0);
				var e = Kit.Add<Enemy_AI_Controller>(go);
				e.enemyID = id;
				e.isBossType = boss;
				e.anim = Kit.Add<Animator>(go);
				e.objectShake = Kit.Add<ObjectShake>(go);
				e.AttackSign = Kit.Make("AttackSign", go.transform, null, false);
				e.RangeAttackSign = Kit.Make("RangeAttackSign", go.transform, null, false);
				if (boss) e.RoundAttackSign = Kit.Make("RoundAttackSign", go.transform, null, false);
				e.hitBlinkObject = Kit.Make("HitBlink", go.transform, null, false);
				e.bodyMat = Kit.Make<Renderer>("Body", go.transform);
				options?.Invoke(e);
				return go;
			});
		}
	}
}
