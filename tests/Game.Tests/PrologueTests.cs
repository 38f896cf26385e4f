using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.HostRun;

namespace Game.Tests {
	public class PrologueTests {
		const string Next = "click Conversation Button_NextConversation";
		// A first start on the title, into the prologue, up to its first line.
		static readonly string[] FromTitle = { "click Title ButtonClickOn", "click Title GameStart", "wait 2", "wait 1" };

		// N presses of the next button, each with time for a scripted event to play.
		static string[] Presses(int n) => Enumerable.Repeat(new[] { Next, "wait 6" }, n).SelectMany(p => p).ToArray();

		static string Text(string key) => "text \"" + Localization.Get(key) + "\"";

		static GameObject Obj(string name) => Host.Kit.Named(name).First();

		static string Face(string portrait) => Obj(portrait).GetComponent<Renderer>().material.mainTexture.name;

		static string[] States(string output, string name) => Lines(output, "show " + name + ":").Select(l => l.Split(' ')[2]).ToArray();

		[Fact]
		public void TheProloguePlaysToTheEndThenTheMenuComesNext() {
			FreshSave();
			var output = Play("Scene_Title", FromTitle.Concat(Presses(14)).Concat(new[] { "show chat_C_Text", Next, "wait 2", "prefs FirstPlay" }).ToArray());
			Assert.Contains("scene: Scene_Prologue", output);
			Assert.Contains("playlist: Ambient", output);
			Assert.Equal(7, Lines(output, "sound: Skill_Warp").Length);
			Assert.Contains("sound: Explosion_1", output);
			Assert.Contains("show chat_C_Text: active (0, 0, 0) " + Text("Prologue_15"), output);
			Assert.True(output.IndexOf("scene: Scene_MainMenu") > output.IndexOf("show chat_C_Text"), output);
			Assert.Contains("prefs: FirstPlay = 1", output);

			Assert.Contains("scene: Scene_MainMenu", Play("Scene_Title", FromTitle));
		}

		[Fact]
		public void SkipEndsThePrologue() {
			FreshSave();
			var output = Play("Scene_Title", FromTitle.Concat(new[] { "click Conversation Button_Skip", "wait 2", "prefs FirstPlay" }).ToArray());
			Assert.Contains("scene: Scene_MainMenu", output);
			Assert.Contains("prefs: FirstPlay = 1", output);
		}

		// Each step shows its line on its side (C centre, L left, R right); the events resume the talk.
		[Fact]
		public void TheLinesComeInOrderAndEachEventResumesTheTalk() {
			var order = new[] { "C01", "L02", "R03", "L04", "R05", "L06", "R07", "L08", "R09", "L10", "R11", "R12", "R13", "L14", "C15" };
			string Show(string step) => "show chat_" + step[0] + "_Text";
			FreshSave();
			var output = Play("Scene_Prologue", new[] { "wait 1", Show(order[0]) }.Concat(order.Skip(1).SelectMany(s => new[] { Next, "wait 6", Show(s) })).ToArray());
			Assert.Equal(order.Select(s => Show(s) + ": active (0, 0, 0) " + Text("Prologue_" + s.Substring(1))), Lines(output, "show chat_"));
			Assert.DoesNotContain("scene: Scene_MainMenu", output);
			Assert.Equal("Prologue_Camera_3", Obj("cameraRig").GetComponent<Animation>().lastPlayed);
			Assert.True(Obj("secondPlace").activeSelf && !Obj("firstPlace").activeSelf);
		}

		[Fact]
		public void SpeakerExpressionAndBalloonPickPortraitFaceAndBackground() {
			FreshSave();
			var output = Play("Scene_Prologue", "wait 1", "show chat_C", Next, "wait 1", "show chat_C", "show operator_L", "show chat_L_Name", "show chat_L_Normal",
				Next, "wait 1", "show operator_L", "show hammerGirl_R", "show chat_R_Name",
				Next, "wait 1", "show chat_L_Normal", "show chat_L_Shout",
				Next, "show buttonNextConversation", "show enemys3", "wait 6", "show buttonNextConversation", "show chat_R_Shout",
				Next, "wait 1", Next, "show enemys3", "wait 6", "show enemys3", "show chat_R_Monologue", "show chat_R_Shout");
			Assert.Equal(new[] { "active", "inactive" }, States(output, "chat_C"));
			Assert.Contains("show chat_L_Name: active (0, 0, 0) " + Text("OperatorName"), output);
			Assert.Contains("show chat_R_Name: active (0, 0, 0) " + Text("Player2Name"), output);
			Assert.Equal(new[] { "active", "active" }, States(output, "operator_L"));
			Assert.Contains("show hammerGirl_R: active", output);
			Assert.Equal(new[] { "active", "inactive" }, States(output, "chat_L_Normal"));
			Assert.Contains("show chat_L_Shout: active", output);
			Assert.Equal(new[] { "inactive", "active" }, States(output, "buttonNextConversation"));
			Assert.Equal(new[] { "inactive", "active", "inactive" }, States(output, "enemys3"));
			Assert.Equal(new[] { "active", "inactive" }, States(output, "chat_R_Shout"));
			Assert.Contains("show chat_R_Monologue: active", output);
			Assert.Equal("operator_Talk", Face("operator_L_Texture"));
			Assert.Equal("hammerGirl_Cut_Embarrass", Face("hammerGirl_R_Texture"));
		}

		[Fact]
		public void TheWorkerSlidesInAndGivesWayToKate() {
			FreshSave();
			var output = Play("Scene_Prologue", new[] { "wait 1" }.Concat(Presses(9)).Concat(new[] {
				Next, "show worker_R", "wait 1", "show worker_R", "show chat_R_Name", Next, "wait 1", "show worker_R", "show kate_Cap_R" }).ToArray());
			Assert.Equal(new[] { "show worker_R: active (800, 0, 0)", "show worker_R: active (400, 0, 0)", "show worker_R: inactive (400, 0, 0)" },
				Lines(output, "show worker_R:"));
			Assert.Contains("show chat_R_Name: active (0, 0, 0) " + Text("NpcWorkerName"), output);
			Assert.Contains("show kate_Cap_R: active (400, 0, 0)", output);
		}
	}
}
