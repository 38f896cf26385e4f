using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Xunit;
using static Game.Tests.HostRun;

namespace Game.Tests {
	// The battle's jobs (B1-B4, B8-B10, B14-B16), reached from the main menu as a player starts a stage, and the
	// rules they rest on. The clip events a real clip would fire are clicked by name where the clip would.
	public class BattleTests {
		// A save past the first start with floors up to OPEN open.
		static void Save(int open = 1) {
			FreshSave();
			Play("Scene_Title");
			ObscuredPrefs.SetInt("FirstPlay", 1);
			ObscuredPrefs.SetInt("ClearEpisode1FloorNumber", open);
		}

		// Floor FLOOR started from the menu (the battle has run about a second), then COMMANDS.
		static string Battle(int floor, params string[] commands) {
			return Play("Scene_Title", new[] { "click Title ButtonClickOn", "click Title GameStart", "wait 2", "click GameManager Mode_Stage", "wait 1",
				"click Stage" + floor + " startSceneMoveCoroutine", "wait 3" }.Concat(commands).ToArray());
		}

		// What `show NAME` printed last, from "active" on.
		static string Shown(string output, string name) {
			var line = Lines(output, "show " + name + ":").Last();
			return line.Substring(line.IndexOf(':') + 2);
		}

		static string Label(string output, string name) {
			var shown = Shown(output, name);
			return shown.Substring(shown.IndexOf("text \"") + 6).TrimEnd('"');
		}

		static string Pref(string output, string key) => Lines(output, "prefs: " + key + " = ").Last().Split(" = ")[1];

		static string Text(string key) => Localization.Get(key);

		// Enemies reach the player about 7 s after the start.
		const string Engaged = "wait 6";

		// One combo of character 1 with the attack button held: Attack1 (its lunge stopped), Attack2, Attack3, each
		// step's clip events fired where the clip fires them.
		static readonly string[] Combo = {
			"press AttackButton", "frames 3", "click Player StopAttackMove", "click Player BasicAttackShot1", "click Player IncreaseCombo",
			"frames 3", "click Player BasicAttackShot2_1", "click Player BasicAttackShot2_2", "click Player IncreaseCombo",
			"frames 3", "click Player BasicAttackShot3", "click Player Attack3Back", "release AttackButton", "frames 3" };

		static string[] Combos(int n) => Enumerable.Repeat(Combo, n).SelectMany(c => c).ToArray();

		[Fact]
		public void B1_TheBattleStartsWithTheHudTheIntroCameraAndTheOperator() {
			Save();
			var output = Battle(1, "show StageNumber", "show Player1Portrait", "show Player2Portrait", "show Skill_GiantSpanner", "show Skill_CallRemoteBot",
				"show PlayerHpInfo", "show SkillCamera", "show TutorialImage1", "show Enemy_Attacker01", "wait 3.2", "show MainCamera", "show SkillCamera", "show BattleStart",
				"wait 2", "show OperatorText", "show KillWave", "show KillEnemyRemind", "show Enemy_Attacker01");
			Assert.Contains("scene: Scene_Battle", output);
			Assert.Contains("playlist: Combat", output);
			Assert.Equal(Text("MenuSubStory1") + ".1", Label(output, "StageNumber"));
			Assert.Equal(new[] { "active", "inactive", "active", "inactive", "active", "active", "inactive", "active" },
				new[] { "Player1Portrait", "Player2Portrait", "Skill_GiantSpanner", "Skill_CallRemoteBot", "TutorialImage1", "MainCamera", "SkillCamera", "BattleStart" }
					.Select(n => Shown(output, n).Split(' ')[0]));
			Assert.Matches("^(\\d+)/\\1$", Label(output, "PlayerHpInfo"));
			Assert.Contains(Label(output, "OperatorText"), new[] { "02", "03", "04", "05" }.Select(n => Text("OperatorStartText" + n)));
			Assert.Equal("1/1", Label(output, "KillWave"));
			Assert.Equal("2", Label(output, "KillEnemyRemind"));
			Assert.StartsWith("error: no object Enemy_Attacker01", Lines(output, "error:").Single());
			Assert.StartsWith("active", Shown(output, "Enemy_Attacker01"));
		}

		[Fact]
		public void B2_KeysAndTheStickMoveThePlayerAndTheCamerasFollow() {
			Save();
			var output = Battle(1, "wait 3", "show Player", "show MainCamera", "axis Horizontal 1", "wait 1", "axis Horizontal 0", "frames 1", "show Player",
				"stick Vertical 1", "wait 0.5", "stick Vertical 0", "frames 1", "show Player", "wait 2", "show MainCamera", "show MiniMapCamera");
			var at = Lines(output, "show Player:").Select(l => l.Split(' ')[3] + l.Split(' ')[5]).ToArray();
			Assert.Equal(new[] { "(0,0)", "(6,0)", "(6,3)" }, at);
			Assert.Contains("sound: Player_Run", output);
			Assert.Matches("\\(\\d\\.\\d+, 8, -\\d", Shown(output, "MainCamera"));
			Assert.DoesNotContain("(0, 8, -5)", Shown(output, "MainCamera"));
			Assert.DoesNotContain("(0, 8, -5)", Shown(output, "MiniMapCamera"));
		}

		[Fact]
		public void B3_TheComboTurnsToTheEnemiesAndHitsThem() {
			Save();
			var output = Battle(1, new[] { Engaged, "show KillEnemyRemind" }.Concat(Combo).Concat(new[] { "show EnemyHpInfo", "show KillEnemyRemind", "show BossHpInfo" }).ToArray());
			Assert.Equal("0/15", Label(output, "EnemyHpInfo"));
			Assert.Equal("1", Label(output, "KillEnemyRemind"));
			Assert.Matches("^(\\d+)/225$", Label(output, "BossHpInfo"));
			Assert.NotEqual("225/225", Label(output, "BossHpInfo"));
			Assert.Contains("sound: BattleGirl_Attack_Voice", output);
			Assert.Contains("sound: Hit_Enemy3", output);
		}

		[Fact]
		public void B4_AnEvadeDodgesAShotAndGivesSpAnEvadeAttackSpendsIt() {
			Save(4);
			var output = Battle(4, Engaged, "show PlayerHpInfo", "press EvadeButton", "release EvadeButton", "frames 1", Hit, "frames 12", "show EvadeSuccess",
				"click Player EvadeAttackOn", "press AttackButton", "frames 3", "release AttackButton", "click Player EvadeAttackShot1", "click Player EvadeAttackShot2",
				"frames 3", "click Player EvadeAttackBack", "click Player EvadeBack", "show PlayerSpInfo", "show EnemyHpInfo",
				"click Enemy_Attacker01 HitStuckBack", "wait 1", "show PlayerSpInfo", "press EvadeButton", "release EvadeButton", "frames 1", Hit, "frames 12", "show PlayerSpInfo", "click Player EvadeBack", "wait 1.1", "show PlayerSpInfo", "show PlayerHpInfo");
			Assert.Equal(2, Lines(output, "sound: UI_Buy").Length);
			Assert.StartsWith("active", Shown(output, "EvadeSuccess"));
			var sp = Lines(output, "show PlayerSpInfo:").Select(l => int.Parse(l.Split('"')[1].Split('/')[0])).ToArray();
			var max = int.Parse(Label(output, "PlayerSpInfo").Split('/')[1]);
			Assert.Equal(max - 2 * (int)Common_CharacterDB.playerEvadeAttackSpendSpPoint, sp[0]);
			Assert.Equal(sp[1] + (int)Common_CharacterDB.playerEvadeSuccessGetSpPoint, sp[2]);
			Assert.True(sp[1] > sp[0] && sp[3] > sp[2]);
			Assert.Matches("^\\d+/200$", Label(output, "EnemyHpInfo"));
			Assert.Single(Lines(output, "show PlayerHpInfo:").Distinct());
		}

		[Fact]
		public void B8_HitsCostHpAndTheSuitWhichBreaksAndIsRepairedThenDeathEndsTheBattle() {
			Save(4);
			var output = Battle(4, new[] { Engaged, BannerEnd }.Concat(Hits(5)).Concat(new[] { "show PlayerHpInfo", "show PlayerArmorInfo", "show CaptionBig", "show ArmorRegeneratePanel",
				"show Armor", "click Player ArmorBreakBack", "wait 2.5", "show ArmorRegeneratePercent", "wait 8", "show PlayerArmorInfo", "show CaptionBig", "show Armor" })
				.Concat(Hits(2)).Concat(new[] { "show PlayerHpInfo", "wait 6", "show ResultDefeat", "show RestartStageButton", "show NextStageButton", "prefs Stage4Grade",
				"click GameManager GotoRestartStage", "wait 3", "show StageNumber", "show PlayerHpInfo" }).ToArray());
			int max = (int)Common_CharacterDB.player1_Hp, power = (int)(Common_EnemyDB.enemy_Attacker01_Power * 2), armor = (int)(Common_EnemyDB.enemy_Attacker01_ArmorPower * 2);
			var hp = Lines(output, "show PlayerHpInfo:").Select(l => l.Split('"')[1]).ToArray();
			Assert.Equal(new[] { (max - 5 * power) + "/" + max, "0/" + max, max + "/" + max }, hp);
			Assert.True(5 * armor >= max && 4 * armor < max);
			var armorShown = Lines(output, "show PlayerArmorInfo:").Select(l => l.Split('"')[1]).ToArray();
			Assert.Equal("0/" + max, armorShown[0]);
			Assert.StartsWith((int)(max * 0.6f) + "", armorShown[1]);
			Assert.Equal(new[] { Text("WarningCaption01_1"), Text("WarningCaption11_1") }, Lines(output, "show CaptionBig:").Select(l => l.Split('"')[1]));
			Assert.Equal(new[] { "inactive", "active" }, Lines(output, "show Armor:").Select(l => l.Split(' ')[2]));
			Assert.StartsWith("active", Shown(output, "ArmorRegeneratePanel"));
			Assert.Matches("^[1-9]\\d%$", Label(output, "ArmorRegeneratePercent"));
			Assert.Contains("sound: Player_ArmorBreak", output);
			Assert.Equal(new[] { "active", "active", "inactive" }, new[] { "ResultDefeat", "RestartStageButton", "NextStageButton" }.Select(n => Shown(output, n).Split(' ')[0]));
			Assert.Equal(2, Lines(output, "scene: Scene_Battle").Length);
			Assert.Equal(Text("MenuSubStory1") + ".4", Label(output, "StageNumber"));
			Assert.DoesNotContain("error:", output);
		}

		// The first Attacker01 attacks N times, the player's hit clip ending after each.
		static string[] Hits(int n) => Enumerable.Repeat(new[] { Hit, "frames 12", "click Player HitStuckBack" }, n).SelectMany(h => h).ToArray();

		[Fact]
		public void B9_EnemiesChaseAndAttackByTypeThenDieWithCoinsAndCounters() {
			Save(6);
			var output = Battle(6, new[] { "wait 8", "show Enemy_Attacker01", "show Enemy_Firer01", "show Enemy_Arcshot01", "show PlayerHpInfo",
				Hit, "frames 12", "show PlayerHpInfo", "click Player HitStuckBack", "click Enemy_Firer01 EnemyBasicAttackShot", "wait 1", "show PlayerHpInfo",
				"click Player HitStuckBack", "click Enemy_Arcshot01 EnemyBasicAttackShot", "wait 2", "click Player HitStuckBack" }.Concat(Combos(2))
				.Concat(new[] { "show EnemyHpInfo", "wait 1.5", "show GetCoin", "show KillEnemyRemind" }).ToArray());
			float Distance(string name) {
				var p = Shown(output, name).Split('(', ')')[1].Split(", ").Select(float.Parse).ToArray();
				return (float)System.Math.Sqrt(p[0] * p[0] + p[2] * p[2]);
			}
			Assert.InRange(Distance("Enemy_Attacker01"), 2f, Common_EnemyDB.enemy_Attacker01_AttackRange * 1.1f);
			Assert.InRange(Distance("Enemy_Firer01"), Common_EnemyDB.enemy_Firer01_MinRange, Common_EnemyDB.enemy_Firer01_AttackRange * 1.1f);
			var hp = Lines(output, "show PlayerHpInfo:").Select(l => int.Parse(l.Split('"')[1].Split('/')[0])).ToArray();
			int max = (int)Common_CharacterDB.player1_Hp, melee = (int)Common_EnemyDB.enemy_Attacker01_Power;
			Assert.Equal(new[] { max, max - melee, max - melee - (int)Common_EnemyDB.enemy_Firer01_Power }, hp);
			Assert.Contains("sound: Shot_MeleeAttack", output);
			Assert.Contains("sound: Hit_Bomb", output);
			Assert.Equal("0/100", Label(output, "EnemyHpInfo"));
			Assert.Equal("2", Label(output, "KillEnemyRemind"));
			Assert.InRange(int.Parse(Label(output, "GetCoin")), 1, 3);
			Assert.Equal(1, Common.killEnemyNumbers);
		}

		[Fact]
		public void EnemiesThrowEmpOrbsLayMinesAndSetMagnets() {
			Save(10);
			var output = Battle(10, "wait 8", BannerEnd, "click Enemy_Electron02 RoundExplosionShot", "wait 3", "show PlayerHpInfo", "wait 10",
				"show Enemy_EMPShot_01_Prefab", "show Enemy_Mine_01_Prefab", "show Enemy_Magnet_01_Prefab");
			Assert.Equal(5, Lines(output, "sound: Shot_EMP").Length);
			Assert.NotEqual("100/100", Label(output, "PlayerHpInfo"));
			Assert.StartsWith("inactive", Shown(output, "Enemy_EMPShot_01_Prefab"));
			Assert.StartsWith("active", Shown(output, "Enemy_Mine_01_Prefab"));
			Assert.Contains("sound: Skill_MagnetActivate", output);

			// Orbs thrown at a broken suit (the first volley breaks it) wait, and burst once it is repaired.
			var broken = Battle(10, "wait 8", BannerEnd, "click Enemy_Electron02 RoundExplosionShot", "wait 3", "show ArmorRegeneratePanel",
				"click Enemy_Electron02 RoundExplosionShot", "wait 3", "show Enemy_EMPShot_01_Prefab", "click Player ArmorBreakBack", "wait 3", "show Enemy_EMPShot_01_Prefab");
			Assert.StartsWith("active", Shown(broken, "ArmorRegeneratePanel"));
			Assert.Equal(new[] { "active", "inactive" }, Lines(broken, "show Enemy_EMPShot_01_Prefab:").Select(l => l.Split(' ')[2]));
		}

		[Fact]
		public void B10_WavesEndWithAStrengthWarningTheBossComesWithTheLastAndItsDeathWins() {
			Save(2);
			var output = Battle(2, new[] { Engaged, "show KillWave", "show KillEnemyRemind", "show EnemyBoss_Attacker01" }.Concat(Combo)
				.Concat(new[] { "show KillEnemyRemind", "wait 1", "show EnemyStrengthWarning", "show Enemy_Attacker01", "wait 5", "show EnemyStrengthWarning",
					"show KillWave", "show OperatorText", "show BossHpUI", "show BossName", "wait 3", BannerEnd }).Concat(Combos(6))
				.Concat(new[] { "show EnemyHpInfo", "wait 6", "show ResultClear" }).ToArray());
			Assert.Equal(new[] { "1/2", "2/2" }, Lines(output, "show KillWave:").Select(l => l.Split('"')[1]));
			Assert.Equal(new[] { "8", "0" }, Lines(output, "show KillEnemyRemind:").Select(l => l.Split('"')[1]));
			Assert.Equal(new[] { "active", "inactive" }, Lines(output, "show EnemyStrengthWarning:").Select(l => l.Split(' ')[2]));
			Assert.StartsWith("error: no object EnemyBoss_Attacker01", Lines(output, "error:").Single());    // no boss in wave 1
			Assert.StartsWith("inactive", Shown(output, "Enemy_Attacker01"));    // and no enemy during the warning
			Assert.Equal(Text("WaveClearOperatorText04"), Label(output, "OperatorText"));
			Assert.StartsWith("active", Shown(output, "BossHpUI"));
			Assert.Equal(Text("BossEnemy_Name_Attacker01"), Label(output, "BossName"));
			Assert.Equal("0/30", Label(output, "EnemyHpInfo"));    // the second wave twice as strong
			Assert.StartsWith("active", Shown(output, "ResultClear"));
		}

		[Fact]
		public void B14_OneSwingKillingEightIsAMassiveKillAndAStreak() {
			Save(2);
			var output = Battle(2, Engaged, "press AttackButton", "frames 3", "click Player StopAttackMove", "click Player BasicAttackShot1", "frames 2",
				"show MassiveKill", "show KillComboText", "show GetCoin");
			Assert.Equal(8, Lines(output, "sound: Enemy_Destroy").Length);
			Assert.StartsWith("active", Shown(output, "MassiveKill"));
			Assert.Equal("8 " + Text("ComboKill"), Label(output, "KillComboText"));
			Assert.Equal("150", Label(output, "GetCoin"));    // the jackpot: 15 coins of 10
			Assert.Equal(1, Common.massiveKillSuccessNumbers);
		}

		[Fact]
		public void TheLastFloorOfTheSecondEpisodeLeadsToTheEnding() {
			Save(31);
			ObscuredPrefs.SetInt("ClearEpisode2FloorNumber", 130);
			System.Action pay = () => MyU3dCallJava.Answer = 1;    // character 2 is bought (test code only)
			MyU3dCallJava.Answer = 0;    // the stand-in's own reset is registered first, so pay runs after it
			UnityEngine.Engine.OnReset += pay;
			string output;
			try {
				output = Play("Scene_Title", new[] { "click Title ButtonClickOn", "click Title GameStart", "wait 2", "click GameManager Mode_Character",
					"click GameManager Character2Select", "click GameManager CharacterChangePanelButtonOff", "wait 1", "click GameManager Mode_Stage", "wait 1",
					"click Stage130 startSceneMoveCoroutine", "wait 3", "show StageNumber", "show Player2Portrait", Engaged }.Concat(Enumerable.Repeat(Combo2, 3).SelectMany(c => c))
					.Concat(new[] { "wait 6", "show EndingButton", "show MainMenuBigButton", "show NextStageButton", "prefs ClearEpisode2FloorNumber", "click GameManager EndingButton", "wait 2",
					"show Trajectory" }).ToArray());
			} finally { UnityEngine.Engine.OnReset -= pay; }
			Assert.Equal(Text("MenuSubStory2") + ".30", Label(output, "StageNumber"));
			Assert.Equal(new[] { "active", "active", "inactive", "inactive" },
				new[] { "Player2Portrait", "EndingButton", "MainMenuBigButton", "NextStageButton" }.Select(n => Shown(output, n).Split(' ')[0]));
			Assert.Equal("131", Pref(output, "ClearEpisode2FloorNumber"));
			Assert.EndsWith("scene: Scene_Ending", Lines(output, "scene:").Last());
			Assert.Matches(@"^active \(2, [1-5](\.\d+)?, ", Shown(output, "Trajectory"));    // its arc starts with the ending, whenever that comes
			Assert.DoesNotContain("error:", output);
		}

		// Character 2's combo: Attack1, Attack2, Attack3 with its shot behind.
		static readonly string[] Combo2 = {
			"press AttackButton", "frames 3", "click Player StopAttackMove", "click Player Player2_AttackShot1", "click Player IncreaseCombo",
			"frames 3", "click Player Player2_AttackShot2", "click Player IncreaseCombo",
			"frames 3", "click Player Player2_AttackShot3", "click Player Player2_AttackShot3_1", "click Player Attack3Back", "release AttackButton", "frames 3" };

		// The end of the boss banner's clip.
		const string BannerEnd = "click GameManager BossAppearClose";

		// The shot event of the first Attacker01's attack clip.
		const string Hit = "click Enemy_Attacker01 EnemyBasicAttackShot";

		[Fact]
		public void B15_AWinSavesStarsRewardsAndTheFloorThenTheNextStage() {
			Save();
			var output = Battle(1, new[] { Engaged }.Concat(Combos(4)).Concat(new[] { "wait 6", "show ResultClear", "show ResultStar1", "show ResultStar2", "show ResultStar3",
				"show ResultKey", "show NextStageButton", "show MainMenuBigButton", "show RestartStageButton", "show ResultGetCoin", "prefs ClearEpisode1FloorNumber",
				"prefs Stage1Grade", "prefs Key", "click GameManager GotoNextStage", "wait 3", "show StageNumber", "prefs Coin", "prefs Score",
				"prefs killEnemyNumbers", "prefs killBossEnemyNumbers" }).ToArray());
			Assert.Equal(new[] { "active", "active", "active", "active", "active", "active", "inactive", "inactive" },
				new[] { "ResultClear", "ResultStar1", "ResultStar2", "ResultStar3", "ResultKey", "NextStageButton", "MainMenuBigButton", "RestartStageButton" }
					.Select(n => Shown(output, n).Split(' ')[0]));
			var haul = Label(output, "ResultGetCoin");
			Assert.EndsWith("(+" + Text("ResultText07") + " " + (Common.clearCoinBonus + 25) + ")", haul);
			Assert.Equal(new[] { "2", "3", "1" }, new[] { "ClearEpisode1FloorNumber", "Stage1Grade", "Key" }.Select(k => Pref(output, k)));
			Assert.Equal(2, Lines(output, "scene: Scene_Battle").Length);
			Assert.Equal(Text("MenuSubStory1") + ".2", Label(output, "StageNumber"));
			Assert.Equal(haul.Split(' ')[0], Pref(output, "Coin"));
			Assert.Equal(new[] { "105", "2", "1" }, new[] { "Score", "killEnemyNumbers", "killBossEnemyNumbers" }.Select(k => Pref(output, k)));    // boss 5, 3 stars 100
		}

		[Fact]
		public void B16_PauseStopsTheBattleResumeGoesOnAndQuittingSavesNothing() {
			Save();
			var output = Battle(1, new[] { "wait 2.5", "click Option OptionPopUp", "show GamePause", "wait 5", "show BattleStart", "click Option OptionPopUp", "show GamePause",
				"wait 1", "show BattleStart", Engaged }.Concat(Combo).Concat(new[] { "wait 1.5", "show GetCoin", "click Option OptionPopUp",
				"click GameManager PauseAndMainMenu", "wait 2", "prefs Coin" }).ToArray());
			Assert.Equal(3, Lines(output, "java: 561").Length);
			Assert.Equal(new[] { "active", "inactive" }, Lines(output, "show GamePause:").Select(l => l.Split(' ')[2]));
			Assert.Equal(new[] { "inactive", "active" }, Lines(output, "show BattleStart:").Select(l => l.Split(' ')[2]));
			Assert.NotEqual("0", Label(output, "GetCoin"));
			Assert.Contains("scene: Scene_MainMenu", output.Substring(output.LastIndexOf("scene: Scene_Battle")));
			Assert.Equal("0", Pref(output, "Coin"));
			Assert.Equal(0, (int)Common.gameMode);
		}

		[Fact]
		public void StarsCountHitsAndClearTimeAReplayRaisesTheGradeButNotTheFloor() {
			Save();
			var slow = Battle(1, new[] { Engaged, BannerEnd, Hit, "frames 12", "click Player HitStuckBack", "wait 100" }.Concat(Combos(4)).Concat(new[] { "wait 6",
				"show ResultStar1", "show ResultStar2", "show ResultKey", "show ResultContinuousKill", "prefs Stage1Grade", "prefs Key", "prefs ClearEpisode1FloorNumber",
				"show ResultGetCoin", "click GameManager GotoMainMenu", "wait 2", "prefs Coin" }).ToArray());
			Assert.Equal(new[] { "active", "inactive", "inactive" }, new[] { "ResultStar1", "ResultStar2", "ResultKey" }.Select(n => Shown(slow, n).Split(' ')[0]));
			Assert.Equal("3[e70000]  /" + Common.Result_SuccessCountinueKill + "[-]", Label(slow, "ResultContinuousKill"));
			Assert.Equal(new[] { "1", "0", "2" }, new[] { "Stage1Grade", "Key", "ClearEpisode1FloorNumber" }.Select(k => Pref(slow, k)));
			Assert.Contains("scene: Scene_MainMenu", slow.Substring(slow.LastIndexOf("scene: Scene_Battle")));
			Assert.Equal(Label(slow, "ResultGetCoin").Split(' ')[0], Pref(slow, "Coin"));

			var quick = Battle(1, new[] { Engaged }.Concat(Combos(4)).Concat(new[] { "wait 6", "show ResultStar3", "prefs Stage1Grade", "prefs Key", "prefs ClearEpisode1FloorNumber" }).ToArray());
			Assert.StartsWith("active", Shown(quick, "ResultStar3"));
			Assert.Equal(new[] { "3", "1", "2" }, new[] { "Stage1Grade", "Key", "ClearEpisode1FloorNumber" }.Select(k => Pref(quick, k)));
		}
	}
}
