using System.Globalization;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;
using static Game.Tests.HostRun;

namespace Game.Tests {
	public class TitleTests {
		const string Armed = "click Title ButtonClickOn";

		// A save as the main menu leaves it: past the first play.
		static void SavedGame() {
			FreshSave();
			Play("Scene_Title");
			ObscuredPrefs.SetInt("FirstPlay", 1);
			ObscuredPrefs.SetInt("Coin", 1234);
			ObscuredPrefs.SetInt("Option_Language", 2);
		}

		// Runs PLAY on a system whose UI language is CULTURE.
		static string OnSystem(string culture, System.Func<string> play) {
			var system = CultureInfo.CurrentUICulture;
			CultureInfo.CurrentUICulture = new CultureInfo(culture);
			try { return play(); } finally { CultureInfo.CurrentUICulture = system; }
		}

		[Fact]
		public void FirstStartSavesDefaultsInTheSystemsLanguageAndLaterStartsLoadThem() {
			FreshSave();
			var first = OnSystem("ja-JP", () => Play("Scene_Title", "show StoryLabel", "prefs Option_Language", "prefs Language", "prefs ClearEpisode1FloorNumber", "prefs Player1_UpgradeHpGrade"));
			Assert.Contains("prefs: Option_Language = 2", first);
			Assert.Contains("prefs: Language = Japanese", first);
			Assert.Contains("prefs: ClearEpisode1FloorNumber = 1", first);
			Assert.Contains("prefs: Player1_UpgradeHpGrade = 1", first);
			Assert.Contains("show StoryLabel: active (0, 0, 0) text \"エピソード1 / エピソード2\"", first);

			SavedGame();
			ObscuredPrefs.SetInt("Option_Language", 3);
			var later = OnSystem("ja-JP", () => Play("Scene_Title", "prefs Coin", "prefs Option_Language"));
			Assert.Contains("prefs: Coin = 1234", later);
			Assert.Contains("prefs: Option_Language = 3", later);
			Assert.Equal(1234, (int)Common.ownCoin);
		}

		[Theory]
		[InlineData("ko-KR", 0, "Korea", "에피소드 1 / 에피소드 2")]
		[InlineData("fr-FR", 3, "French", "Épisode 1 / Épisode 2")]
		[InlineData("de-DE", 4, "German", "Folge 1 / Folge 2")]
		[InlineData("es-ES", 1, "English", "Episode 1 / Episode 2")]
		public void TheFirstStartTakesTheSystemsLanguageEnglishForAnyOther(string culture, int index, string language, string story) {
			FreshSave();
			var first = OnSystem(culture, () => Play("Scene_Title", "show StoryLabel", "prefs Option_Language", "prefs Language"));
			Assert.Contains("prefs: Option_Language = " + index, first);
			Assert.Contains("prefs: Language = " + language, first);
			Assert.Contains("show StoryLabel: active (0, 0, 0) text \"" + story + "\"", first);
		}

		[Fact]
		public void StartGoesToThePrologueOnFirstPlayAndToTheMenuAfter() {
			FreshSave();
			var early = Play("Scene_Title", "click Title GameStart", "wait 2");
			Assert.DoesNotContain("scene: Scene_Prologue", early);

			var first = Play("Scene_Title", Armed, "click Title GameStart", "wait 2");
			Assert.Contains("sound: UI_GoodThing", first);
			Assert.Contains("scene: Scene_Prologue", first);

			SavedGame();
			Assert.Contains("scene: Scene_MainMenu", Play("Scene_Title", Armed, "click Title GameStart", "wait 2"));
		}

		[Fact]
		public void ReplayThePrologue() {
			SavedGame();
			Assert.Contains("scene: Scene_Prologue", Play("Scene_Title", Armed, "click Title GamePrologue", "wait 2"));
			Assert.Equal(-1, (int)Common.gameMode);
		}

		[Fact]
		public void DeleteSaveDataResetsOnConfirmAndKeepsOnCancel() {
			SavedGame();
			var cancel = Play("Scene_Title", Armed, "click Title Button_DeleteSaveData", "show DeleteConfirm", "show StartMenu",
				"click Title ResetCancel", "show DeleteConfirm", "prefs Coin");
			Assert.Contains("show DeleteConfirm: active", cancel);
			Assert.Contains("show StartMenu: inactive", cancel);
			Assert.Contains("show DeleteConfirm: inactive", cancel);
			Assert.Contains("prefs: Coin = 1234", cancel);

			var reset = Play("Scene_Title", Armed, "click Title Button_DeleteSaveData", "click Title ResetCoin", "show StartMenu", "prefs Coin", "prefs FirstPlay");
			Assert.Contains("sound: Skill_Shield", reset);
			Assert.Contains("show StartMenu: active", reset);
			Assert.Contains("prefs: Coin = 0", reset);
			Assert.DoesNotContain("prefs: FirstPlay = 1", reset);
		}

		[Fact]
		public void HiddenCommandNeedsFourSpacesASecondApart() {
			FreshSave();
			var press = new[] { "key Space", "frames 2", "unkey Space", "wait 1.1" };
			var three = Play("Scene_Title", new[] { Armed }.Concat(Enumerable.Repeat(press, 3).SelectMany(p => p)).Concat(new[] { "prefs Coin" }).ToArray());
			Assert.Contains("prefs: Coin = 0", three);

			var quick = Play("Scene_Title", Armed, "key Space", "frames 30", "unkey Space", "key Space", "frames 30", "unkey Space", "key Space", "frames 30", "key Space", "frames 5", "prefs Coin");
			Assert.Contains("prefs: Coin = 0", quick);

			var four = Play("Scene_Title", new[] { Armed }.Concat(Enumerable.Repeat(press, 4).SelectMany(p => p)).Concat(new[] { "prefs" }).ToArray());
			Assert.Contains("prefs: Coin = 9999999", four);
			Assert.Contains("prefs: ClearEpisode1FloorNumber = 31", four);
			Assert.Contains("prefs: ClearEpisode2FloorNumber = 131", four);
			Assert.Contains("prefs: ClearChallengeNumber = 1081", four);
		}

		[Fact]
		public void QuitAfterTheFade() {
			FreshSave();
			var output = Play("Scene_Title", "click Title Button_GameQuit", "frames 30", "show Title", "wait 1", "show Title");
			Assert.Contains("sound: UI_Select", output);
			Assert.True(output.IndexOf("show Title:") < output.IndexOf("\nquit"), output);
			Assert.Single(Lines(output, "show Title:"));
		}

		[Fact]
		public void MusicSoundsAndSignIn() {
			FreshSave();
			var output = Play("Scene_Title", "click Title PlayMusic", "click Title MenuSelectSound", Armed, "click Title MenuSelectSound");
			Assert.Contains("playlist: Main", output);
			Assert.Single(Lines(output, "sound: UI_Select"));
			Assert.Single(Lines(output, "signin: Player"));
		}

		// Each change steps to the next of the five languages; the next scene keeps the last one.
		[Fact]
		public void ChangingTheLanguageRelabelsTheStoryAndTheNextSceneKeepsIt() {
			FreshSave();
			var change = new[] { "click Title ChangeLanguage", "show StoryLabel", "prefs Option_Language" };
			var output = OnSystem("en-US", () => Play("Scene_Title", Enumerable.Repeat(change, 6).SelectMany(c => c)
				.Concat(new[] { Armed, "click Title GameStart", "wait 3", "show chat_C_Text" }).ToArray()));
			Assert.Equal(new[] { "エピソード1 / エピソード2", "Épisode 1 / Épisode 2", "Folge 1 / Folge 2", "에피소드 1 / 에피소드 2", "Episode 1 / Episode 2", "エピソード1 / エピソード2" },
				Lines(output, "show StoryLabel:").Select(l => l.Split('"')[1]));
			Assert.Equal(new[] { 2, 3, 4, 0, 1, 2 }.Select(i => "prefs: Option_Language = " + i), Lines(output, "prefs: Option_Language"));
			Assert.Contains("show chat_C_Text: active (0, 0, 0) text \"街は機械の手に落ちた。抗う者はもう僅かだ。\"", output);
		}

		[Fact]
		public void LostFocusShowsTheFocusPanel() {
			FreshSave();
			var output = Play("Scene_Title", "focus off", "show FocusPanel", "focus on", "show FocusPanel");
			Assert.Contains("show FocusPanel: active", output);
			Assert.Contains("show FocusPanel: inactive", output);
		}

		[Fact]
		public void TheFaderIsKeptAcrossALoad() {
			FreshSave();
			var output = Play("Scene_Title", Armed, "click Title GameStart", "wait 2", "show Loading");
			Assert.Contains("scene: Scene_Prologue", output);
			Assert.Contains("show Loading: active", output);
			var select = GameObject.Find("Loading").GetComponent<LoadingImageSelect>();
			Assert.Contains(select.loadingPanel.material.mainTexture, select.loadTexture);
		}
	}
}
