using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;
using static Game.Tests.HostRun;

namespace Game.Tests {
	// The ending (E1), the options in the title, the menu and battle (S1) and the small helpers (S5), each run
	// as a player runs it, and the rules they rest on.
	public class EndingAndOptionsTests {
		const string Next = "click Ending NextConversation";

		// Plays with SET applied to the options no screen sets (after the engine's reset, as a build would have them).
		static string With(System.Action set, string scene, params string[] commands) {
			Engine.OnReset += set;
			try { return Play(scene, commands); } finally { Engine.OnReset -= set; }
		}

		static string Touch(string scene, params string[] commands) => With(() => Common.Option_ControllerType = 0, scene, commands);

		// A save past the first start; the title's start then leads to the menu.
		static void Saved() {
			FreshSave();
			Play("Scene_Title");
			ObscuredPrefs.SetInt("FirstPlay", 1);
		}

		static readonly string[] ToMenu = { "click Title ButtonClickOn", "click Title GameStart", "wait 2" };
		static readonly string[] ToBattle = ToMenu.Concat(new[] { "click GameManager Mode_Stage", "wait 1", "click Stage1 startSceneMoveCoroutine", "wait 5.5" }).ToArray();
		static string[] Then(string[] start, params string[] commands) => start.Concat(commands).ToArray();

		// The object NAME, active or not.
		static GameObject Named(string name) => Host.Kit.Named(name).First();

		static void Before(string output, string first, string then) {
			Assert.True(output.IndexOf(first) >= 0 && output.IndexOf(first) < output.IndexOf(then), output);
		}

		[Fact]
		public void EndingPagesAdvanceOneAtATimeToTheMenu() {
			FreshSave();
			var output = Play("Scene_Ending", "show ConversationButton", "wait 2.1", "show Page1", "show ConversationButton",
				Next, "show Page2", "wait 1.1", Next, "show Page1", "show Page2",
				"wait 1.1", Next, "wait 1.1", Next, "wait 1.1", Next, "wait 1.1", Next, "wait 1.6", "show Page5", Next, "wait 0.9", "show Ending", "wait 0.2");
			Assert.Contains("playlist: Ending", output);
			Assert.Equal(new[] { "show ConversationButton: inactive", "show ConversationButton: active" },
				Lines(output, "show ConversationButton:").Select(l => l.Split(" (")[0]));
			Assert.Equal(new[] { "show Page1: active", "show Page2: inactive", "show Page1: inactive", "show Page2: active", "show Page5: active", "show Ending: active" },
				Lines(output, "show ").Where(l => !l.StartsWith("show Conv")).Select(l => l.Split(" (")[0]));
			Before(output, "show Ending: active", "scene: Scene_MainMenu");
		}

		[Fact]
		public void SkipGoesToTheMenuAndItsTextFollowsTheController() {
			FreshSave();
			var pad = Play("Scene_Ending", "wait 2.1", "show SkipText", "click Ending SkipButton", "wait 0.9", "show Ending", "wait 0.2");
			Assert.Contains("text \"" + Localization.Get("SkipPad") + "\"", pad);
			Before(pad, "show Ending: active", "scene: Scene_MainMenu");
			Assert.DoesNotContain("show Page", pad);

			Assert.Contains("text \"" + Localization.Get("SkipButton") + "\"", Touch("Scene_Ending", "show SkipText"));
			Assert.False(Named("ConversationButton").GetComponent<UIKeyNavigation>().startsSelected);
			Assert.True(Named("SkipButton").GetComponent<UIKeyNavigation>().startsSelected);
		}

		[Fact]
		public void UIAniResetFadesEachPageInAgain() {
			FreshSave();
			Play("Scene_Ending", "wait 2.1", "wait 1.1", Next, "frames 15");
			Assert.InRange(GameObject.Find("PageArt2").GetComponent<TweenAlpha>().value, 0.1f, 0.4f);
		}

		[Fact]
		public void OptionsChosenInTheTitleAreSavedAndReappliedInTheMenu() {
			Saved();
			var output = Play("Scene_Title", Then(new[] { "click Title SoundOff", "click Title QulityLow", "click Title TargetLockOff", "click Title cameraPosition_High",
				"prefs Option_Sound", "prefs Option_Quality", "prefs Option_TargetLock", "prefs Option_CameraPosition" }.Concat(ToMenu).ToArray(),
				"show Button_SoundOff", "show Button_QualityLow", "show Button_TargetLockOff"));
			Assert.Equal(new[] { "mute: off", "mute: on", "mute: on" }, Lines(output, "mute:"));
			Assert.Single(Lines(output, "sound:"));
			foreach (var saved in new[] { "Option_Sound = 0", "Option_Quality = 0", "Option_TargetLock = 0", "Option_CameraPosition = 1" })
				Assert.Contains("prefs: " + saved, output);
			Before(output, "scene: Scene_MainMenu", "show Button_SoundOff: inactive (0, 0, 0) toggle on");
			Assert.Contains("show Button_QualityLow: inactive (0, 0, 0) toggle on", output);
			Assert.Contains("show Button_TargetLockOff: inactive (0, 0, 0) toggle on", output);
			Assert.False(GameObject.Find("MainCamera").GetComponent<CC_RGBSplit>().enabled);
			Assert.Equal(1920 / 4, Screen.width);
		}

		// A scene may leave any of Option's toggles unassigned: the title's Option given only the toggles NAMES.
		static string TitleWithToggles(string[] names, params string[] commands) {
			return WithScene("Scene_Title", () => {
				var option = Named("Title").GetComponent<Option>();
				foreach (var name in names) typeof(Option).GetField("Button_" + name).SetValue(option, Host.Kit.Make<UIToggle>("Button_" + name).gameObject);
			}, () => Play("Scene_Title", commands));
		}

		[Fact]
		public void OptionsStartTicksTheSavedTogglesThatTheSceneHasAndSkipsTheOthers() {
			Saved();    // sound on, target lock on
			var on = TitleWithToggles(new[] { "TargetLockOn", "SoundOn", "SoundOff", "SoundOff_Pad" }, "show Button_TargetLockOn", "show Button_SoundOn", "click Title SoundOn");
			ObscuredPrefs.SetInt("Option_TargetLock", 0);
			var off = TitleWithToggles(new[] { "TargetLockOff", "SoundOff", "SoundOff_Pad" }, "show Button_TargetLockOff", "click Title SoundOn");
			foreach (var output in new[] { on, off }) {
				Assert.DoesNotContain("error:", output);
				Assert.Equal(new[] { "sound: UI_Page" }, Lines(output, "sound:"));    // Start ran to its end: clicks sound again
			}
			Assert.Contains("show Button_TargetLockOn: active (0, 0, 0) toggle on", on);
			Assert.Contains("show Button_SoundOn: active (0, 0, 0) toggle on", on);
			Assert.Contains("show Button_TargetLockOff: active (0, 0, 0) toggle on", off);
		}

		[Fact]
		public void TheMenusOptionPopUpSetsEachOfTheFiveLanguages() {
			Saved();
			var languages = new[] { "ChangeKor", "ChangeEng", "ChangeJap", "ChangeFrench", "ChangeGerman" }.SelectMany(l => new[] { "click Option " + l, "prefs Option_Language" });
			var output = Touch("Scene_Title", Then(ToMenu, new[] { "click Option OptionPopUp", "show OptionPanel", "show BlackFade", "show CameraArea" }.Concat(languages)
				.Concat(new[] { "prefs Language", "click Option Button_ClosePopUp", "frames 1", "show OptionPanel", "wait 0.6", "show OptionPanel", "show CameraArea" }).ToArray()));
			Assert.Equal(new[] { "active", "active", "inactive", "active", "inactive", "active" }, Lines(output, "show ").Select(l => l.Split(' ')[2]));
			Assert.Equal(Enumerable.Range(0, 5).Select(i => "prefs: Option_Language = " + i), Lines(output, "prefs: Option_Language"));
			Assert.Contains("prefs: Language = German", output);
			Assert.Equal(new[] { "java: 561", "java: 562" }, Lines(output, "java: 56"));
		}

		// In pad mode (as built) the option button opens the pause overlay, which holds the pad's sound and target-lock toggles.
		[Fact]
		public void APadPlayerTurnsSoundAndTargetLockOffInTheMenusPauseOverlayAndTheBattleKeepsThem() {
			Saved();
			var output = Play("Scene_Title", Then(ToMenu, "click Option OptionPopUp", "show GamePause", "toggle Button_SoundOff_Pad on", "toggle Button_TargetLockOff_Pad on",
				"click Option OptionPopUp", "prefs Option_Sound", "prefs Option_TargetLock").Concat(ToBattle.Skip(ToMenu.Length))
				.Concat(new[] { "show Button_SoundOff_Pad", "show Button_TargetLockOff_Pad" }).ToArray());
			Assert.Contains("show GamePause: active", output);
			Assert.Equal(new[] { "mute: off", "mute: off", "mute: on", "mute: on" }, Lines(output, "mute:"));
			Assert.Contains("prefs: Option_Sound = 0", output);
			Assert.Contains("prefs: Option_TargetLock = 0", output);
			Before(output, "scene: Scene_Battle", "show Button_SoundOff_Pad: inactive (0, 0, 0) toggle on");
			Assert.Contains("show Button_TargetLockOff_Pad: inactive (0, 0, 0) toggle on", output);
			Assert.False(GameObject.FindWithTag("Player").GetComponent<Player_Controller>().targetLockCheck);
		}

		[Fact]
		public void TheOptionButtonPausesTheBattleAndSwitchesTheLivePlayersTargetLock() {
			Saved();
			var pad = Play("Scene_Title", Then(ToBattle, "click Option OptionPopUp", "show GamePause", "show OptionButton", "toggle Button_TargetLockOff_Pad on", "click Option QulityLow"));
			Assert.Contains("show GamePause: active", pad);
			Assert.Contains("show OptionButton: inactive", pad);
			Assert.Equal(0, Time.timeScale);
			Assert.True(Common.GamePause);
			Assert.False(GameObject.FindWithTag("Player").GetComponent<Player_Controller>().targetLockCheck);
			foreach (var camera in new[] { "MainCamera", "SkillCamera" })
				Assert.False(Named(camera).GetComponent<CC_LookupFilter>().enabled);

			var touch = Touch("Scene_Title", Then(ToBattle, "click Option OptionPopUp", "show OptionPanel", "click Option TargetLockOn", "click Option Button_ClosePopUp", "wait 0.6", "show OptionPanel"));
			Assert.Equal(new[] { "active", "inactive" }, Lines(touch, "show OptionPanel").Select(l => l.Split(' ')[2]));
			Assert.Equal(1, Time.timeScale);
			Assert.False(Common.GamePause);
			Assert.True(GameObject.FindWithTag("Player").GetComponent<Player_Controller>().targetLockCheck);
		}

		[Fact]
		public void TheSceneButtonLeavesThePausedBattleForTheMenu() {
			Saved();
			var output = Play("Scene_Title", Then(ToBattle, "click Option OptionPopUp", "frames 1", "click BackToMenu GoToSceneMove", "click BackToMenu GoToSceneMove", "wait 1.2"));
			Assert.Single(Lines(output.Substring(output.IndexOf("java: 551")), "scene: Scene_MainMenu"));
			Assert.Equal(1, Time.timeScale);
			Assert.False(Common.GamePause || Common.GameProgress || Common.GameProgressPlayer);
		}

		[Fact]
		public void TheTrajectoryArcsUpAndLandsAhead() {
			FreshSave();
			var output = Play("Scene_Ending", "wait 1", "show Trajectory", "wait 2", "show Trajectory");
			var at = Lines(output, "show Trajectory:").Select(l => l.Split('(', ')')[1].Split(", ").Select(float.Parse).ToArray()).ToArray();
			Assert.Equal(new[] { 2f, 5f, 2f, 0f }, new[] { at[0][0], at[0][1], at[1][0], at[1][1] });
			Assert.InRange(at[1][2], 1f, 2f);    // it lands 1 to 2 ahead
			Assert.InRange(at[0][2], at[1][2] * 0.5f - 0.02f, at[1][2] * 0.5f + 0.02f);    // halfway at the top
		}

		[Fact]
		public void TheTutorialBoardFacesTheCamera() {
			Saved();
			Play("Scene_Title", ToBattle);
			var board = Named("Tutorial").transform;
			var camera = Named("MainCamera").transform;
			Assert.True(Vector3.Distance(board.forward, camera.forward) < 0.001f && Vector3.Distance(board.up, camera.up) < 0.001f);
			Assert.True(Vector3.Distance(board.forward, Vector3.forward) > 0.5f);
		}

		[Fact]
		public void TexturesScrollAndWrapBehindTheEnding() {
			FreshSave();
			Play("Scene_Ending", "wait 10.5");
			var sky = GameObject.Find("Sky").GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
			var credits = GameObject.Find("Credits").GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
			Assert.InRange(sky.x, 0.03f, 0.07f);
			Assert.Equal(0, sky.y);
			Assert.Equal(0, credits.x);
			Assert.InRange(credits.y, -0.54f, -0.51f);
		}

		[Fact]
		public void WindBlowsTheHeroinesHair() {
			FreshSave();
			Play("Scene_Title", "wait 0.5");
			var forces = GameObject.Find("TitleHeroine").GetComponent<UnityChan.SpringManager>().springBones.Select(b => b.springForce).ToArray();
			Assert.Equal(2, forces.Length);
			Assert.Equal(forces[0], forces[1]);
			Assert.InRange(forces[0].x, 0.001f, 0.5f);
			Assert.Equal(0, forces[0].y);
		}

		[Fact]
		public void TheCameraShakesWhileTheShakeTimeLasts() {
			FreshSave();
			var output = Play("Scene_Prologue", "show mainCamera", "click GameManager EMP", "wait 0.8", "show mainCamera", "wait 0.5", "show mainCamera");
			var shown = Lines(output, "show mainCamera:");
			Assert.Equal("show mainCamera: active (0, 0, 0)", shown[0]);
			Assert.Equal(shown[1], shown[2]);
			var position = GameObject.Find("mainCamera").transform.position;
			Assert.NotEqual(Vector3.zero, position);
			Assert.Equal(0, position.y);
			Assert.Equal(0, Common.cameraShakeTime);
		}

		[Fact]
		public void TheMenuRemembersWhichEntryThePadStartsOn() {
			Saved();
			Play("Scene_Title", Then(ToMenu, "click GameManager Mode_Shop", "click ShopClose ModePopUpCloseButton", "wait 1", "click GameManager Mode_Mission"));
			var selected = GameObject.Find("GameManager").GetComponent<MainMenuFirstCheck>().menuList.Where(n => n.startsSelected).Select(n => n.name);
			Assert.Equal(new[] { "Button_Mission" }, selected);
		}

		[Fact]
		public void TheRightStickTurnsTheVRViewUnlessThePadIsHeld() {
			Saved();
			System.Action vr = () => Common.Option_VR = 1;
			With(vr, "Scene_Title", Then(ToMenu, "axis RightHorizontal 1", "wait 1"));
			Assert.Equal(Quaternion.Euler(0, -90, 0).y, GameObject.Find("VRRig").transform.rotation.y, 2);
			With(vr, "Scene_Title", Then(ToMenu, "click Option OptionPopUp", "axis RightHorizontal 1", "wait 1"));
			Assert.Equal(0, GameObject.Find("VRRig").transform.rotation.y);
		}
	}
}
