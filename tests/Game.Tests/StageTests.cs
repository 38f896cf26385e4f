using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;
using static Game.Tests.HostRun;

namespace Game.Tests {
	// The stages' jobs (B11 zone battles and the time attack, B12 gimmicks, B13 lifts, hostages and item boxes, B17
	// the stage talk), started from the menu as a player starts a stage, and the rules they rest on. The player looks
	// at the screen (`show`) to walk to what a stage placed at random; clip events are clicked where the clip fires them.
	public class StageTests {
		// Commands read one at a time, so a script can look at what was printed before it picks the next one.
		class Script : TextReader {
			readonly IEnumerator<string> next;
			public Script(IEnumerable<string> commands) { next = commands.GetEnumerator(); }
			public override string ReadLine() => next.MoveNext() ? next.Current : null;
		}

		// Stage MODE started from the menu on a new save with it open and KEYS keys, as the program starts: the commands
		// of SCRIPT begin when the battle (0 s) has just loaded; the fight starts at 4 s.
		static string Stage(int mode, Func<StringWriter, IEnumerable<string>> script, int keys = 0) {
			FreshSave();
			Play("Scene_Title");
			ObscuredPrefs.SetInt("FirstPlay", 1);
			ObscuredPrefs.SetInt(mode > 1000 ? "ClearChallengeNumber" : "ClearEpisode1FloorNumber", mode);
			ObscuredPrefs.SetInt("Key", keys);
			var output = new StringWriter();
			var menu = new[] { "click Title ButtonClickOn", "click Title GameStart", "wait 2", mode > 1000 ? "click GameManager Mode_Challenge" : "click GameManager Mode_Stage",
				"wait 1", "click Stage" + mode + " startSceneMoveCoroutine" };
			IEnumerable<string> Load() {
				while (!output.ToString().Contains("scene: Scene_Battle")) yield return "frames 1";
			}
			HostRun.Run("Scene_Title", new Script(menu.Concat(Load()).Concat(script(output))), output);
			return output.ToString();
		}

		static string Stage(int mode, params string[] commands) => Stage(mode, _ => commands);

		// What `show NAME` printed last, from "active" on; its position; its label.
		static string Shown(object output, string name) {
			var line = Lines(output.ToString(), "show " + name + ":").Last();
			return line.Substring(line.IndexOf(':') + 2);
		}

		static Vector3 At(object output, string name) {
			var m = Regex.Match(Shown(output, name), @"\((\S+), (\S+), (\S+)\)");
			float F(int i) => float.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture);
			return new Vector3(F(1), F(2), F(3));
		}

		static string Label(object output, string name) {
			var shown = Shown(output, name);
			return shown.Substring(shown.IndexOf("text \"") + 6).TrimEnd('"');
		}

		// Whether NAME was last shown active (an object never made yet is not).
		static bool Active(object output, string name) {
			var text = output.ToString();
			int active = text.LastIndexOf("show " + name + ": active");
			return active > text.LastIndexOf("show " + name + ": inactive") && active > text.LastIndexOf("error: no object " + name);
		}

		// What each `show NAME` of a "now/max" label showed, as the loss from max (0 when full).
		static int[] Lost(string output, string name) {
			return Lines(output, "show " + name + ":").Select(l => l.Split('"')[1].Split('/')).Select(p => int.Parse(p[1]) - int.Parse(p[0])).ToArray();
		}

		static string Text(string key) => Localization.Get(key);

		static string C(string format, params object[] args) => string.Format(CultureInfo.InvariantCulture, format, args);

		// The player runs (6 units a second) in a straight line from FROM to TO.
		static IEnumerable<string> Walk(Vector3 from, Vector3 to) {
			float dx = to.x - from.x, dz = to.z - from.z, d = (float)Math.Sqrt(dx * dx + dz * dz);
			if (d < 0.05f) yield break;
			yield return C("axis Horizontal {0}", dx / d);
			yield return C("axis Vertical {0}", dz / d);
			yield return C("wait {0}", d / 6);
			yield return "axis Horizontal 0";
			yield return "axis Vertical 0";
		}

		// The player walks up to NAME (to OFFSET from it) as the screen shows it.
		static IEnumerable<string> WalkTo(StringWriter o, string name, Vector3 offset) {
			yield return "show Player";
			yield return "show " + name;
			foreach (var c in Walk(At(o, "Player"), At(o, name) + offset)) yield return c;
		}

		// One swing of the attack button, Attack1's clip events fired (its lunge stopped).
		static readonly string[] Swing = { "press AttackButton", "frames 3", "release AttackButton", "click Player StopAttackMove",
			"click Player BasicAttackShot1", "frames 3", "click Player Attack1Back", "frames 3" };

		// The player walks up to each enemy NAME on screen and swings until none is left.
		static IEnumerable<string> Beat(StringWriter o, params string[] names) {
			for (int round = 0; round < 40; round++) {
				foreach (var n in names) yield return "show " + n;
				var left = names.FirstOrDefault(n => Active(o, n));
				if (left == null) yield break;
				foreach (var c in WalkTo(o, left, new Vector3(0, 0, -1.2f))) yield return c;
				foreach (var c in Swing) yield return c;
			}
		}

		static readonly Vector3 Zone1 = new Vector3(0, 0, 5.5f);

		// ---------------------------------------------------------------- B11 zone battles and the time attack

		[Fact]
		public void B11_ZonesCloseTheDoorUntilClearedAndTheBossRoomWins() {
			IEnumerable<string> Play(StringWriter o) {
				yield return "wait 4";
				yield return "show Door";
				foreach (var c in Walk(Vector3.zero, Zone1)) yield return c;
				yield return "show Door";
				foreach (var c in Beat(o, "Enemy_Attacker01", "Enemy_Firer01")) yield return c;
				yield return "wait 0.5";
				yield return "show Door";
				yield return "show ZoneClear";
				yield return "show StageBattleClearObjective";
				foreach (var c in WalkTo(o, "Zone2", new Vector3(0, 0, -0.5f))) yield return c;
				yield return "show Door";
				foreach (var c in Beat(o, "Enemy_Attacker01", "EnemyBoss_Attacker01")) yield return c;
				yield return "wait 5";
				yield return "show GameResultUI";
				yield return "show ResultClear";
			}
			var output = Stage(11, Play);
			var doors = Lines(output, "show Door:").Select(l => l.Split(' ')[2]).ToArray();
			Assert.Equal(new[] { "inactive", "active", "inactive", "active" }, doors);
			Assert.Equal("Clear every zone", Label(output, "StageBattleClearObjective"));
			Assert.True(Active(output, "ZoneClear"));
			Assert.Contains("playlist: BossAppear", output);
			Assert.True(Active(output, "GameResultUI") && Active(output, "ResultClear"));
			Assert.Contains("java: 552", output);
		}

		[Fact]
		public void AZoneStaysShutUntilEmptyAndDoesNotRefillWhenEnteredAgain() {
			IEnumerable<string> Play(StringWriter o) {
				yield return "wait 4";
				foreach (var c in Walk(Vector3.zero, Zone1)) yield return c;
				yield return "wait 3";
				yield return "show Door";
				yield return "show ZoneClear";
				foreach (var c in Beat(o, "Enemy_Attacker01", "Enemy_Firer01")) yield return c;
				yield return "wait 0.5";
				yield return "show Door";
				yield return "show ZoneClear";
				foreach (var c in WalkTo(o, "Zone1", new Vector3(0, 0, -3))) yield return c;
				foreach (var c in Walk(At(o, "Zone1") + new Vector3(0, 0, -3), At(o, "Zone1"))) yield return c;
				yield return "wait 2";
				yield return "show Enemy_Attacker01";
				yield return "show Enemy_Firer01";
				yield return "show Door";
				yield return "show GameResultUI";
			}
			var output = Stage(11, Play);
			string[] States(string name) => Lines(output, "show " + name + ":").Select(l => l.Split(' ')[2]).ToArray();
			Assert.Equal(new[] { "active", "inactive", "inactive" }, States("Door"));
			Assert.Equal(new[] { "inactive", "active" }, States("ZoneClear"));
			Assert.False(Active(output, "Enemy_Attacker01") || Active(output, "Enemy_Firer01") || Active(output, "GameResultUI"));
		}

		[Fact]
		public void B11_TheTimeAttackRunsOut() {
			var output = Stage(12, "frames 1", "show StageBattlePlayTimeText", "wait 25", "show StageBattlePlayTimeText", "show OperatorText",
				"wait 20", "show StageBattlePlayTimeText", "wait 1", "show BattleTimeOut", "wait 4", "show BattleTimeOut", "show ResultDefeat", "show RestartStageButton");
			var times = Lines(output, "show StageBattlePlayTimeText:").Select(l => l.Split('"')[1]).ToArray();
			Assert.Equal("00:40:00", times[0]);
			Assert.Equal("00:19:00", times[1]);
			Assert.Equal("00:00:00", times[2]);
			Assert.Equal(Text("TimeRemindOperatorText"), Label(output, "OperatorText"));
			Assert.Equal(new[] { "active", "inactive" }, Lines(output, "show BattleTimeOut:").Select(l => l.Split(' ')[2]));
			Assert.True(Active(output, "ResultDefeat") && Active(output, "RestartStageButton"));
		}

		[Fact]
		public void TheCountdownWaitsForTheFightAndStopsAtTheWin() {
			IEnumerable<string> Play(StringWriter o) {
				yield return "wait 3.9";
				yield return "show StageBattlePlayTimeText";
				foreach (var c in Walk(Vector3.zero, Zone1)) yield return c;
				foreach (var c in Beat(o, "Enemy_Attacker01", "Enemy_Firer01")) yield return c;
				foreach (var c in WalkTo(o, "Zone2", new Vector3(0, 0, -0.5f))) yield return c;
				foreach (var c in Beat(o, "Enemy_Attacker01", "EnemyBoss_Attacker01")) yield return c;
				yield return "wait 2";
				yield return "show StageBattlePlayTimeText";
				yield return "wait 40";
				yield return "show StageBattlePlayTimeText";
				yield return "show ResultClear";
			}
			var output = Stage(12, Play);
			var times = Lines(output, "show StageBattlePlayTimeText:").Select(l => l.Split('"')[1]).ToArray();
			Assert.Equal("00:40:00", times[0]);
			Assert.NotEqual("00:40:00", times[1]);
			Assert.Equal(times[1], times[2]);
			Assert.True(Active(output, "ResultClear"));
			Assert.DoesNotContain("show BattleTimeOut: active", output);
		}

		// Floor 20's Laser02 calls turret bots; on the tests' fixed random sequence the first is a laser turret (type 3).
		// The player walks up in front of it; its laser (its clip's AttackShot) costs 1 HP (0.3 of the caller's power 11
		// at strength 0.5); then the player hits it.
		[Fact]
		public void B9_AZoneStagesTurretBotHasHpAndItsLaserHitsThePlayerInFrontOfIt() {
			IEnumerable<string> Play(StringWriter o) {
				yield return "wait 4";
				foreach (var c in Walk(Vector3.zero, Zone1)) yield return c;
				for (int i = 0; i < 30 && !Active(o, "EnemyBot_01_Prefab"); i++) {
					yield return "wait 1";
					yield return "show EnemyBot_01_Prefab";
				}
				foreach (var c in WalkTo(o, "EnemyBot_01_Prefab", new Vector3(0, 0, -3))) yield return c;
				yield return "show PlayerHpInfo";
				yield return "click EnemyBot_01_Prefab AttackShot";
				yield return "frames 3";
				yield return "show PlayerHpInfo";
				foreach (var c in Swing) yield return c;
				yield return "show EnemyHpInfo";
			}
			var output = Stage(20, Play);
			Assert.Contains("sound: Shot_Laser", output);
			Assert.Equal(new[] { 0, 1 }, Lost(output, "PlayerHpInfo").TakeLast(2));
			Assert.Matches("^\\d+/12$", Label(output, "EnemyHpInfo"));
		}

		// ---------------------------------------------------------------- B12 gimmicks

		[Fact]
		public void B12_EmpDiffusersDrainThePlayerUntilTheyAreDestroyed() {
			IEnumerable<string> Play(StringWriter o) {
				yield return "wait 6.7";
				yield return "show PlayerHpInfo";
				yield return "wait 5.4";
				yield return "show PlayerHpInfo";
				yield return "show OperatorText";
				foreach (var c in WalkTo(o, "StageGimmick_MezObject_01_Prefab", new Vector3(0, 0, -1.2f))) yield return c;
				foreach (var c in Swing.Concat(Swing)) yield return c;
				yield return "show TalkLabel";
			}
			var output = Stage(16, Play);
			var lost = Lost(output, "PlayerHpInfo");
			Assert.Equal(0, lost[0]);
			Assert.True(lost[1] >= 15, "each of the three drained by 8 s of fight: " + lost[1]);
			Assert.Equal(Text("OperatorStartText08"), Label(output, "OperatorText"));
			Assert.Equal("2 " + Text("EMPPlayer01Text02"), Label(output, "TalkLabel"));
		}

		[Fact]
		public void TheElectricBarHitsOnceAPassAndGlowsRedInTheDark() {
			var output = Stage(14, "wait 7.2", "show RedLight", "show StagePointLight1", "show Lamp", "show PlayerHpInfo", "wait 1.3", "show PlayerHpInfo",
				"show PlayerArmorInfo", "wait 6.7", "show PlayerHpInfo", "wait 1.3", "show PlayerHpInfo");
			Assert.Equal(new[] { 0, 10, 10, 20 }, Lost(output, "PlayerHpInfo"));
			Assert.Equal(new[] { 10 }, Lost(output, "PlayerArmorInfo"));
			Assert.True(Active(output, "RedLight") && Active(output, "Lamp"));
			Assert.False(Active(output, "StagePointLight1"));
		}

		[Fact]
		public void TheElectricBarShakesAsItHitsThenStandsStill() {
			var output = Stage(14, new[] { "wait 7.2" }.Concat(Enumerable.Repeat(new[] { "frames 3", "show ElectronicBar" }, 26).SelectMany(c => c))
				.Concat(new[] { "wait 1", "show ElectronicBar" }).ToArray());
			var at = Lines(output, "show ElectronicBar:").Select(l => l.Substring(l.IndexOf('('))).ToArray();
			Assert.Contains(at, a => a != "(-3, 0, 0)");
			Assert.Equal("(-3, 0, 0)", at.Last());
		}

		[Fact]
		public void TheFireBurnsEvery15sInsideAndItsClockWaitsOutside() {
			var left = new Vector3(-4.5f, 0, 0);
			var output = Stage(15, new[] { "wait 4" }.Concat(Walk(Vector3.zero, left)).Concat(new[] { "wait 1.2", "show PlayerHpInfo", "wait 0.2",
				"show PlayerHpInfo", "show TalkLabel", "click Player HitStuckBack", "wait 0.8" }).Concat(Walk(left, new Vector3(-3, 0, 0)))
				.Concat(new[] { "wait 3", "show PlayerHpInfo" }).Concat(Walk(new Vector3(-3, 0, 0), left)).Concat(new[] { "wait 0.25", "show PlayerHpInfo",
				"wait 0.2", "show PlayerHpInfo" }).ToArray());
			Assert.Equal(new[] { 0, 5, 5, 5, 10 }, Lost(output, "PlayerHpInfo"));
			Assert.Equal(Text("FirePlayer01Text01"), Label(output, "TalkLabel"));
		}

		[Fact]
		public void AMineBlowsUpUnderThePlayer() {
			IEnumerable<string> Play(StringWriter o) {
				yield return "wait 6";
				foreach (var c in WalkTo(o, "StageGimmick_MineObject_01_Prefab", Vector3.zero)) yield return c;
				yield return "frames 2";
				yield return "show PlayerHpInfo";
				yield return "show PlayerArmorInfo";
			}
			var output = Stage(17, Play);
			Assert.Equal(new[] { 10 }, Lost(output, "PlayerHpInfo"));
			Assert.Equal(new[] { 10 }, Lost(output, "PlayerArmorInfo"));
			Assert.Contains("sound: Hit_Player", output);
		}

		[Fact]
		public void TheSteelBallFollowsAndItsDropHurtsOnlyWhoStaysUnder() {
			IEnumerable<string> Play(StringWriter o) {
				foreach (var step in new[] { "stay", "run" }) {
					for (int i = 0; i < 30 && !Active(o, "AttackRound"); i++) {
						yield return "wait 0.5";
						yield return "show AttackRound";
					}
					yield return "show SteelBall";
					yield return "show Player";
					if (step == "run") foreach (var c in Walk(At(o, "Player"), At(o, "Player") + new Vector3(4, 0, 0))) yield return c;
					yield return "click SteelBall ColliderOn";
					yield return "click SteelBall DropPowerWave";
					yield return "show PlayerHpInfo";
					yield return "show PlayerArmorInfo";
					yield return "click SteelBall DropAttackBack";
					yield return "click Player HitStuckBack";
					yield return "show AttackRound";
				}
			}
			var output = Stage(18, Play);
			Assert.True(Vector3.Distance(At(output, "SteelBall"), At(output, "Player")) < 0.5f);
			Assert.Equal(new[] { 15, 15 }, Lost(output, "PlayerHpInfo"));
			Assert.Equal(new[] { 20, 20 }, Lost(output, "PlayerArmorInfo"));
		}

		[Fact]
		public void ADarkZoneCutsTheLightsForItsTime() {
			var output = Stage(13, new[] { "wait 4", "show StageLightSet" }.Concat(Walk(Vector3.zero, Zone1)).Concat(new[] { "wait 0.5", "show StagePointLight1",
				"show Lamp", "show TalkLabel", "wait 2", "show OperatorText", "wait 6", "show StagePointLight1", "show Lamp", "wait 1", "show StageLightSet", "show OperatorText" }).ToArray());
			string[] States(string name) => Lines(output, "show " + name + ":").Select(l => l.Split(' ')[2]).ToArray();
			Assert.Equal(new[] { "inactive", "active" }, States("StagePointLight1"));
			Assert.Equal(new[] { "active", "inactive" }, States("Lamp"));
			Assert.Equal(new[] { "inactive", "inactive" }, States("StageLightSet"));
			Assert.Equal(Text("PowerDownPlayer1Text01"), Label(output, "TalkLabel"));
			Assert.Equal(new[] { Text("PowerDownOperatorText01"), Text("PowerDownOperatorText02") }, Lines(output, "show OperatorText:").Select(l => l.Split('"')[1]));
		}

		// ---------------------------------------------------------------- B13 lifts, hostage, item boxes

		static readonly Vector3 LiftAt = new Vector3(-6, 0, 0), HostageAt = new Vector3(5, 0, 0), Box1 = new Vector3(3, 0, -2.5f), KeyAt = new Vector3(1.5f, 0, 6.5f);

		// A player with no key rescues the hostage, breaks a box, picks up the key that zone 1 holds and rides the lift
		// up with it, then the exit lift down.
		[Fact]
		public void B13_RescueTheHostageBreakABoxPickUpTheKeyAndRideTheLifts() {
			var output = Stage(19, _ => new[] { "wait 4" }.Concat(Walk(Vector3.zero, HostageAt)).Concat(new[] { "show ActionCaptionText", "click GameManager ResqueHostage",
				"show CaptionBig", "wait 1.5", "show GetCoin" }).Concat(Walk(HostageAt, Box1)).Concat(Swing).Concat(new[] { "show ItemBox1", "wait 1.5", "show GetCoin" })
				.Concat(Walk(Box1, Zone1)).Concat(Walk(Zone1, KeyAt)).Concat(new[] { "wait 0.3", "show Key", "show CaptionBig", "show GetKey" })
				.Concat(Walk(KeyAt, LiftAt)).Concat(new[] { "show ActionUseKey", "click GameManager GetOnLift", "wait 7", "show Player", "prefs Key", "show GetKey",
				"click GameManager GetOnLift", "wait 7", "show Player", "prefs Key" }));
			Assert.Equal(Text("RescuePad"), Lines(output, "show ActionCaptionText:").First().Split('"')[1]);
			Assert.Equal(new[] { Text("WarningCaption13_1"), Text("WarningCaption14_1") }, Lines(output, "show CaptionBig:").Select(l => l.Split('"')[1]));
			var coins = Lines(output, "show GetCoin:").Select(l => int.Parse(l.Split('"')[1])).ToArray();
			Assert.Equal(390, coins[0]);
			Assert.StartsWith("inactive", Shown(output, "ItemBox1"));
			Assert.StartsWith("inactive", Shown(output, "Key"));    // picked up
			Assert.Equal(new[] { "1", "0" }, Lines(output, "show GetKey:").Select(l => l.Split('"')[1]));
			Assert.True(Active(output, "ActionUseKey"));
			Assert.True(Vector3.Distance(new Vector3(-6, 0, -12), At(output.Substring(0, output.LastIndexOf("show Player:")), "Player")) < 0.5f);
			Assert.True(Vector3.Distance(new Vector3(-12, 0, 0), At(output, "Player")) < 0.5f);
			Assert.Equal(new[] { "0", "0" }, Lines(output, "prefs: Key = ").Select(l => l.Split(" = ")[1]));
		}

		// A lift whose landing mark stands above the floor still lands, and the player walks on from there.
		[Fact]
		public void ALiftLandsWhenItsMarkStandsAboveTheFloor() {
			var output = WithScene("Scene_Battle", () => Host.Kit.Named("LiftMovePoint").First().transform.position = new Vector3(-6, 1, -12),
				() => Stage(19, _ => new[] { "wait 4" }.Concat(Walk(Vector3.zero, LiftAt)).Concat(new[] { "click GameManager GetOnLift", "wait 7", "show Player",
					"axis Horizontal 1", "wait 0.5", "axis Horizontal 0", "show Player" }), keys: 1));
			Assert.Contains("sound: Lift_Off", output);
			var at = Lines(output, "show Player:").Select(l => At(l, "Player")).ToArray();
			Assert.True(Vector3.Distance(new Vector3(-6, 0, -12), at[0]) < 0.5f, output);
			Assert.True(at[1].x > at[0].x + 1, output);
		}

		[Fact]
		public void ALiftWithoutAKeyStaysPut() {
			var output = Stage(19, new[] { "wait 4" }.Concat(Walk(Vector3.zero, LiftAt)).Concat(new[] { "show ActionCaptionText", "show ActionUseKey",
				"click GameManager GetOnLift", "show TalkLabel", "wait 7", "show Player", "prefs Key" }).ToArray());
			Assert.Equal(Text("LiftPad"), Label(output, "ActionCaptionText"));
			Assert.True(Active(output, "ActionUseKey"));
			Assert.Equal(Text("LiftNeedKey"), Label(output, "TalkLabel"));
			Assert.True(Vector3.Distance(LiftAt, At(output, "Player")) < 0.1f);
			Assert.Equal("prefs: Key = 0", Lines(output, "prefs: Key").Single());
		}

		// 15 coins worth 25 each on story floors, 35 in challenges (each coin then picked up for 1 more); a second press pays nothing.
		[Theory]
		[InlineData(19, 390)]
		[InlineData(1019, 540)]
		public void TheHostagesRewardGoesByTheStage(int mode, int coins) {
			var output = Stage(mode, new[] { "wait 4" }.Concat(Walk(Vector3.zero, HostageAt)).Concat(new[] { "click GameManager ResqueHostage", "wait 1.5",
				"click GameManager ResqueHostage", "wait 1.5", "show GetCoin" }).ToArray());
			Assert.Equal(coins.ToString(), Label(output, "GetCoin"));
		}

		// The player breaks the boxes in turn until one drops a buff: its icon stays for Common.itemBuffKeepTime (10 s).
		[Fact]
		public void AnItemBuffLastsTenSeconds() {
			string buff = null;
			IEnumerable<string> Play(StringWriter o) {
				yield return "wait 4";
				for (int box = 1; box <= 5 && buff == null; box++) {
					foreach (var c in WalkTo(o, "ItemBox" + box, new Vector3(0, 0, 0.5f))) yield return c;
					foreach (var c in Swing) yield return c;
					yield return "wait 1";
					yield return "show PowerUpIcon";
					yield return "show SpeedUpIcon";
					buff = new[] { "PowerUpIcon", "SpeedUpIcon" }.FirstOrDefault(i => Active(o, i));
				}
				yield return "show CaptionBig";
				yield return "wait 9.3";
				yield return "show " + buff;
				yield return "wait 0.4";
				yield return "show " + buff;
			}
			var output = Stage(19, Play);
			Assert.NotNull(buff);
			Assert.Equal(Text(buff == "PowerUpIcon" ? "WarningCaption04_1" : "WarningCaption05_1"), Label(output, "CaptionBig"));
			Assert.Equal(new[] { "active", "active", "inactive" }, Lines(output, "show " + buff + ":").TakeLast(3).Select(l => l.Split(' ')[2]));
		}

		// ---------------------------------------------------------------- B17 the stage talk

		[Fact]
		public void B17_Floor21OpensAndClosesWithATalk() {
			IEnumerable<string> Play(StringWriter o) {
				yield return "wait 3.6";
				foreach (var side in new[] { "R", "L", "R" }) {
					yield return "show chat_" + side + "_Text";
					yield return "show BattleStart";
					yield return "click Conversation Button_NextConversation";
				}
				yield return "show conversationPanel";
				yield return "wait 2";
				yield return "show BattleStart";
				foreach (var c in Beat(o, "Enemy_Attacker01")) yield return c;
				yield return "wait 3";
				foreach (var c in Beat(o, "EnemyBoss_Attacker01")) yield return c;
				yield return "wait 6";
				yield return "show GameResultUI";
				foreach (var side in new[] { "R", "L", "R" }) {
					yield return "show chat_" + side + "_Text";
					yield return "click Conversation Button_NextConversation";
				}
				yield return "show conversationPanel";
				yield return "show GameResultUI";
			}
			var output = Stage(21, Play);
			var lines = Lines(output, "show chat_").Select(l => l.Split('"')[1]).ToArray();
			Assert.Equal(new[] { "Start_01", "Start_02", "Start_03", "End_01", "End_02", "End_03" }.Select(k => Text("Stage21_" + k)), lines);
			Assert.Equal(new[] { "inactive", "inactive", "inactive", "active" }, Lines(output, "show BattleStart:").Select(l => l.Split(' ')[2]));
			Assert.Equal(new[] { "inactive", "active" }, Lines(output, "show GameResultUI:").Select(l => l.Split(' ')[2]));
			Assert.False(Active(output, "conversationPanel"));
		}
	}
}
