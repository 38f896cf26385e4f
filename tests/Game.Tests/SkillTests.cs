using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;
using static Game.Tests.HostRun;

namespace Game.Tests {
	// The skills (B5), the remote bot (B6) and auto battle (B7) in the battle scene, and the rules they rest on.
	public class SkillTests {
		const int Character1 = 1, Character2 = 101;
		const int SkillLockFloor = 3, HackingFloor = 101;    // Scene_Battle's layouts: 2 skills locked; boxes and an EMP diffuser at the start

		// Floor FLOOR started from the menu with CHARACTER chosen (a save past the first start), then COMMANDS once the
		// player may act (the intro over, the first enemies just out).
		static string Battle(int character, int floor, params string[] commands) {
			FreshSave();
			Play("Scene_Title");
			foreach (var (key, value) in new[] { ("FirstPlay", 1), ("CharacterID", character), ("ClearEpisode1FloorNumber", 3), ("ClearEpisode2FloorNumber", 101) })
				ObscuredPrefs.SetInt(key, value);
			return Play("Scene_MainMenu", new[] { "click GameManager Mode_Stage", "frames 1", "click Stage" + floor + " startSceneMoveCoroutine", "wait 6.4" }
				.Concat(commands).ToArray());
		}

		static string Shown(string output, string name, int index = -1) {
			var lines = Lines(output, "show " + name + ":");
			var line = index < 0 ? lines.Last() : lines[index];
			return line.Substring(line.IndexOf(':') + 2);
		}

		// The SP of each `show PlayerSpInfo`.
		static float[] Sp(string output) {
			return Lines(output, "show PlayerSpInfo:").Select(l => float.Parse(l.Split('"')[1].Split('/')[0])).ToArray();
		}

		// The share left of the gauge labelled NAME ("hp/max"), last shown.
		static float Hp(string output, string name, int index = -1) {
			var v = Shown(output, name, index).Split('"')[1].Split('/').Select(float.Parse).ToArray();
			return v[0] / v[1];
		}

		// The position a `show` line printed.
		static Vector3 At(string line) {
			var v = line.Split('(', ')')[1].Split(", ").Select(float.Parse).ToArray();
			return new Vector3(v[0], v[1], v[2]);
		}

		static string[] Balloons(string output) {
			return Lines(output, "show TalkLabel: active").Select(l => l.Split('"')[1]).ToArray();
		}

		static string Text(string key) => Localization.Get(key);

		static string[] Pull(string axis, float value) => new[] { "axis " + axis + " " + value, "frames 1", "axis " + axis + " 0" };

		[Fact]
		public void B5_Character1SpannerMineAndHeal() {
			var output = Battle(Character1, SkillLockFloor, new[] { "wait 1.8", "show PlayerSpInfo", "click Skill_GiantSpanner SkillButton", "show PlayerSpInfo",
				"frames 1", "show Skill_GiantSpanner_CoolTime", "click Player Skill_GiantSpanner_Shot", "frames 1", "show EnemyHpInfo",
				"click Player Skill_GiantSpannerBack", "show PlayerSpInfo" }.Concat(Pull("LeftTrigger", 1))
				.Concat(new[] { "show PlayerSpInfo", "show Skill_MineObject_01_Prefab", "wait 1", "show Skill_MineObject_01_Prefab",
				"show PlayerArmorInfo", "show PlayerHpInfo", "show PlayerSpInfo", "click Skill_Heal SkillButton", "show PlayerSpInfo",
				"show PlayerArmorInfo", "show PlayerHpInfo" }).ToArray());
			var sp = Sp(output);
			Assert.Equal(Common_CharacterDB.player1_SkillGiantSpannerSpendSp, sp[0] - sp[1]);
			Assert.Equal(Common_CharacterDB.player1_SkillMineSpendSp, sp[2] - sp[3]);
			Assert.Equal(Common_CharacterDB.playerSkillHealSpendSp, sp[4] - sp[5]);
			Assert.Contains("text \"10.0\"", Shown(output, "Skill_GiantSpanner_CoolTime"));
			Assert.Contains("sound: Hit_Skill_GiantSpanner_Pop", output);
			Assert.True(Hp(output, "EnemyHpInfo") < 1, output);
			Assert.Equal(new[] { "active", "inactive" }, Lines(output, "show Skill_MineObject_01_Prefab:").Select(l => l.Split(' ')[2]));
			Assert.Contains("sound: Hit_Mine", output);
			Assert.True(Hp(output, "PlayerArmorInfo", 0) < 1 && Hp(output, "PlayerHpInfo", 0) < 1, output);    // the mine hit the player too
			Assert.Equal(new[] { 1f, 1f }, new[] { Hp(output, "PlayerArmorInfo"), Hp(output, "PlayerHpInfo") });
		}

		[Fact]
		public void B5_Character2ShieldsHacksAndCallsTheBot() {
			var output = Battle(Character2, HackingFloor, new[] { "wait 1.8", "show PlayerSpInfo" }.Concat(Pull("LeftTrigger", 1))
				.Concat(new[] { "show PlayerSpInfo", "show Skill_ShieldObject_01_Prefab", "click Skill_RemoteBotBomb SkillButton", "show PlayerSpInfo",
				"show ItemBox", "show TalkLabel", "wait 1" }).Concat(Pull("RightTrigger", -1))
				.Concat(new[] { "show PlayerSpInfo", "show RemoteBot01_01_Prefab", "show Skill_CallRemoteBot_CoolTime", "wait 4", "show Skill_ShieldObject_01_Prefab" }).ToArray());
			var sp = Sp(output);
			Assert.Equal(Common_CharacterDB.player2SkillShieldSpendSp, sp[0] - sp[1]);
			Assert.Equal(sp[0], sp[2]);    // hacking the EMP diffuser refills SP
			Assert.Equal(sp[0] - Common_CharacterDB.player2_SkillCallRemoteBotSpendSp, sp[3]);
			Assert.StartsWith("inactive", Shown(output, "ItemBox"));
			Assert.Contains("text \"" + Text("EMPPlayer02Text01") + "\"", Shown(output, "TalkLabel"));
			Assert.StartsWith("active", Shown(output, "RemoteBot01_01_Prefab"));
			Assert.Contains("text \"20.0\"", Shown(output, "Skill_CallRemoteBot_CoolTime"));
			Assert.Equal(new[] { "active", "inactive" }, Lines(output, "show Skill_ShieldObject_01_Prefab:").Select(l => l.Split(' ')[2]));

			// On the touch screen (no pad) the skill button hacks the same.
			System.Action touch = () => Common.Option_ControllerType = 0;
			Engine.OnReset += touch;
			try { output = Battle(Character2, HackingFloor, "wait 1.8", "click Skill_RemoteBotBomb SkillButton", "show ItemBox", "show TalkLabel"); } finally { Engine.OnReset -= touch; }
			Assert.StartsWith("inactive", Shown(output, "ItemBox"));
			Assert.Contains("text \"" + Text("EMPPlayer02Text01") + "\"", Shown(output, "TalkLabel"));
		}

		[Fact]
		public void B5_OverDriveOnceAndMagnetPullsTheEnemies() {
			var output = Battle(Character2, HackingFloor, "wait 1.8", "show PlayerSpInfo", "click Skill_OverDrive SkillButton", "show PlayerSpInfo",
				"show OverDriveIcon", "show SkillCamera", "click Player OverDriveBlowArmor", "show Armor", "click Player Skill_OverDriveBack", "wait 1",
				"show PlayerSpInfo", "click Skill_Magnet SkillButton", "show PlayerSpInfo", "show Skill_MagnetObject_01_Prefab", "show Enemy_Attacker01",
				"wait 1.5", "show Enemy_Attacker01", "wait 0.5", "show Skill_MagnetObject_01_Prefab",
				"click Skill_OverDrive SkillButton", "show SkillCamera");
			var sp = Sp(output);
			Assert.Equal(sp[0], sp[1]);    // overdrive needs SP but spends none
			Assert.StartsWith("active", Shown(output, "OverDriveIcon"));
			Assert.StartsWith("inactive", Shown(output, "Armor"));
			Assert.Equal(new[] { "active", "inactive" }, Lines(output, "show SkillCamera:").Select(l => l.Split(' ')[2]));    // once a battle
			Assert.Equal(Common_CharacterDB.playerSkillMagnetSpendSp, sp[2] - sp[3]);
			Assert.Equal(new[] { "active", "inactive" }, Lines(output, "show Skill_MagnetObject_01_Prefab:").Select(l => l.Split(' ')[2]));
			var pulled = Lines(output, "show Enemy_Attacker01:").Select(At).ToArray();
			Assert.True(Vector3.Distance(pulled[1], Vector3.zero) < Vector3.Distance(pulled[0], Vector3.zero) - 1, output);    // toward the magnet at the player
			Assert.True(output.IndexOf("sound: Skill_MagnetActivate") < output.IndexOf("sound: Skill_Warp"));
		}

		[Fact]
		public void B5_ASkillLockFloorLocksItsCountOfSkillsSharedOnesFirst() {
			var skills = new[] { "Skill_OverDrive", "Skill_Magnet", "Skill_Heal", "Skill_Mine", "Skill_GiantSpanner" };
			var output = Battle(Character1, SkillLockFloor, skills.Select(n => "show " + n + "_Lock").Concat(new[] { "show PlayerSpInfo",
				"click Skill_OverDrive SkillButton", "click Skill_Magnet SkillButton", "show PlayerSpInfo", "show TalkLabel", "frames 5",
				"show Skill_Magnet_Ready", "show Skill_Heal_Ready", "wait 3.5", "show OperatorText" }).ToArray());
			Assert.Equal(new[] { "active", "active", "inactive", "inactive", "inactive" }, skills.Select(n => Shown(output, n + "_Lock").Split(' ')[0]));
			Assert.Equal(Sp(output)[0], Sp(output)[1]);
			Assert.StartsWith("inactive", Shown(output, "TalkLabel"));
			Assert.StartsWith("inactive", Shown(output, "Skill_Magnet_Ready"));
			Assert.StartsWith("active", Shown(output, "Skill_Heal_Ready"));
			Assert.Contains("text \"" + Text("OperatorStartText06") + "\"", Shown(output, "OperatorText"));
		}

		[Fact]
		public void B6_TheRemoteBotFightsBesideThePlayerAndBombs() {
			const string Bot = "RemoteBot01_01_Prefab";
			var output = Battle(Character2, HackingFloor, "wait 1.8", "click Skill_RemoteBotBomb SkillButton", "click Skill_CallRemoteBot SkillButton",
				"show " + Bot, "wait 0.5", "show " + Bot, "show Enemy_Attacker01", "click " + Bot + " BasicAttackShot", "frames 1", "show EnemyHpInfo",
				"click " + Bot + " AttackBack", "wait 3", "show PlayerSpInfo", "click Skill_RemoteBotBomb SkillButton", "show PlayerSpInfo",
				"click Player RemoteBotBombShot", "frames 1", "show " + Bot, "click Player Skill_RemoteBombBack");
			Assert.Equal(new[] { "active", "active", "inactive" }, Lines(output, "show " + Bot + ":").Select(l => l.Split(' ')[2]));
			Assert.True(Vector3.Distance(At(Lines(output, "show " + Bot + ":")[0]), Vector3.zero) < 0.5f);    // called beside the player
			Assert.True(Hp(output, "EnemyHpInfo") < 1, output);
			var sp = Sp(output);
			Assert.Equal(Common_CharacterDB.player2_SkillCallRemoteBotSpendSp, sp[0] - sp[1]);    // the bomb costs what the call costs
			var bomb = output.Substring(output.IndexOf("show PlayerSpInfo"));
			Assert.Contains("sound: Hit_Skill_GiantSpanner_Pop", bomb);
			Assert.Contains("sound: Enemy_Destroy", bomb);
		}

		[Fact]
		public void B7_AutoBattleRunsToAnEnemyAndAttacksUntilTurnedOff() {
			var output = Battle(Character1, SkillLockFloor, "toggle AutoBattle on", "wait 1.5", "show Player", "show Enemy_Attacker01",
				"click Player BasicAttackShot1", "frames 1", "show EnemyHpInfo", "click Player Attack1Back", "toggle AutoBattle off", "show Player",
				"axis Horizontal 1", "wait 0.5", "show Player");
			var player = Lines(output, "show Player:").Select(At).ToArray();
			Assert.True(Vector3.Distance(player[0], Vector3.zero) > 3 && Vector3.Distance(player[0], At(Shown(output, "Enemy_Attacker01"))) < 3.5f, output);
			Assert.True(Hp(output, "EnemyHpInfo") < 1, output);
			Assert.True(player[2].x > player[1].x + 2, output);    // the keys move the player again
		}

		[Fact]
		public void TheRemoteBotRunsToAnEnemyAttacksInReachAndLeavesWhenTheWaveIsCleared() {
			const string Bot = "RemoteBot01_01_Prefab";
			var hit = new[] { "click " + Bot + " BasicAttackShot", "click " + Bot + " AttackBack", "wait 0.3" };
			var output = Battle(Character2, HackingFloor, new[] { "wait 1.8", "click Skill_CallRemoteBot SkillButton", "show " + Bot, "show Enemy_Attacker01",
				"wait 0.3", "show " + Bot, "show Enemy_Attacker01" }.Concat(Enumerable.Repeat(hit, 4).SelectMany(h => h))
				.Concat(new[] { "show " + Bot, "show KillEnemyRemind", "wait 1.2", "show " + Bot }).ToArray());
			var bot = Lines(output, "show " + Bot + ":").Select(At).ToArray();
			var enemy = Lines(output, "show Enemy_Attacker01:").Select(At).ToArray();
			Assert.True(Vector3.Distance(bot[1], enemy[1]) < Vector3.Distance(bot[0], enemy[0]) && Vector3.Distance(bot[1], enemy[1]) <= 2.6f, output);
			Assert.Equal(new[] { "active", "inactive" }, Lines(output, "show " + Bot + ":").Skip(2).Select(l => l.Split(' ')[2]));
			Assert.Contains("text \"0\"", Shown(output, "KillEnemyRemind"));    // the first wave cleared
			Assert.Contains("sound: Skill_CallRemoteBot", output.Substring(output.LastIndexOf("sound: Enemy_Destroy")));
		}

		[Fact]
		public void SkillsRefuseOnCooldownShowTheTimeLeftAndAreReadyWhenItEnds() {
			var output = Battle(Character1, SkillLockFloor, "click Skill_Mine SkillButton", "frames 1", "show Skill_Mine_CoolTime", "click Skill_Mine SkillButton",
				"show TalkLabel", "click Skill_GiantSpanner SkillButton", "click Player Skill_GiantSpannerBack", "frames 1", "show Skill_GiantSpanner_CoolTime",
				"click Skill_GiantSpanner SkillButton", "show TalkLabel", "wait 0.8", "click Skill_Heal SkillButton", "frames 1", "show Skill_Heal_CoolTime",
				"click Skill_Heal SkillButton", "show TalkLabel", "wait 7.3", "show Skill_Mine_CoolTime", "show Skill_Mine_Ready", "show PlayerSpInfo",
				"click Skill_Mine SkillButton", "show PlayerSpInfo");
			Assert.Equal(new[] { "8.0", "10.0", "20.0", " " }, Lines(output, "show Skill_").Where(l => l.Contains("_CoolTime")).Select(l => l.Split('"')[1]));
			Assert.Equal(Enumerable.Repeat(Text("SkillUseText01"), 3), Balloons(output));
			Assert.StartsWith("active", Shown(output, "Skill_Mine_Ready"));
			Assert.Equal(Common_CharacterDB.player1_SkillMineSpendSp, Sp(output)[0] - Sp(output)[1]);
		}

		[Fact]
		public void SkillsRefuseWhenSpIsShortOrNothingIsThereToHack() {
			var output = Battle(Character2, HackingFloor, "click Skill_RemoteBotBomb SkillButton", "wait 3.2", "click Skill_RemoteBotBomb SkillButton", "show TalkLabel",
				"click Skill_Shield SkillButton", "click Skill_CallRemoteBot SkillButton", "frames 1", "show PlayerSpInfo", "click Skill_Magnet SkillButton", "show TalkLabel",
				"click Skill_Heal SkillButton", "show TalkLabel", "click Skill_OverDrive SkillButton", "show TalkLabel", "show PlayerSpInfo",
				"click Skill_Shield SkillButton", "show TalkLabel", "click Skill_CallRemoteBot SkillButton", "show TalkLabel");
			Assert.Equal(new[] { "SkillUseText09", "SkillUseText02", "SkillUseText02", "SkillUseText02", "SkillUseText01", "SkillUseText01" }.Select(Text), Balloons(output));
			Assert.Equal(Sp(output)[0], Sp(output)[1]);
		}

		[Fact]
		public void SkillsRefuseDuringAnotherSkillWithFullHealthAndWithTheSuitBroken() {
			var hit = new[] { "click Enemy_Attacker01 EnemyBasicAttackShot", "frames 20" };
			var output = Battle(Character1, SkillLockFloor, new[] { "click Skill_Heal SkillButton", "show TalkLabel", "click Skill_GiantSpanner SkillButton",
				"show PlayerSpInfo", "click Skill_Mine SkillButton", "frames 1", "show PlayerSpInfo", "show Skill_MineObject_01_Prefab", "click Player Skill_GiantSpannerBack",
				"wait 1.8" }.Concat(Enumerable.Repeat(hit, 10).SelectMany(h => h))
				.Concat(new[] { "show ArmorRegeneratePanel", "click Player ArmorBreakBack", "click Skill_Mine SkillButton", "show TalkLabel" }).ToArray());
			Assert.Equal(new[] { "SkillUseText10", "SkillUseText11" }.Select(Text), Balloons(output));
			Assert.Equal(Sp(output)[0], Sp(output)[1]);
			Assert.StartsWith("error: no object Skill_MineObject_01_Prefab", Lines(output, "error:").Single());    // no mine laid during the spanner
			Assert.StartsWith("active", Shown(output, "ArmorRegeneratePanel"));

			// A ready spanner's button greys when the suit breaks.
			output = Battle(Character1, SkillLockFloor, new[] { "wait 1.8", "show Skill_GiantSpanner_Ready", "show Skill_GiantSpanner_Off" }
				.Concat(Enumerable.Repeat(hit, 10).SelectMany(h => h)).Concat(new[] { "show ArmorRegeneratePanel", "show Skill_GiantSpanner_Off" }).ToArray());
			Assert.Equal(new[] { "active", "inactive", "active", "active" }, Lines(output, "show ").Select(l => l.Split(' ')[2]));
		}
	}
}
