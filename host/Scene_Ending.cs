// Scene_Ending as Unity would load it: the ending pages shown by UI_Ending, its OK and skip buttons
// (the skip text under the skip button; the pad starts on skip, MouseCheck keeps the OK button from it), the VR
// load panels, the drifting sky (UVScroll) and the rolling credits (UVScroll2), a star thrown in an arc (Trajectory) behind the pages; each page's art
// fades in again when shown (UIAniReset).
// The "Loading" fader comes kept from the title (built here only when the ending is the first scene).
using System.Linq;
using UnityEngine;
using DarkTonic.MasterAudio;

namespace Host {
	public static class Scene_Ending {
		public const int Pages = 5;

		public static void Build() {
			if (!Kit.Named("MasterAudio").Any()) Kit.Make<MasterAudio>("MasterAudio");
			if (!Kit.Named("Loading").Any()) Scene_Title.Loading();

			Kit.Add<UVScroll>(Kit.Make<Renderer>("Sky").gameObject).scrollSpeed = 0.1f;
			var credits = Kit.Add<UVScroll2>(Kit.Make<Renderer>("Credits").gameObject);
			credits.scrollSpeed = 0.05f;
			credits.reverse = true;
			Kit.Make<Trajectory>("Trajectory").speed = 0.5f;    // a star thrown in an arc

			var ending = Kit.Make("Ending");
			var ui = Kit.Add<UI_Ending>(ending);
			ui.sceneNumber = new GameObject[Pages];
			for (int i = 0; i < Pages; i++) {
				var page = ui.sceneNumber[i] = Kit.Make("Page" + (i + 1), ending.transform);
				Kit.Add<UIAniReset>(page);
				var fade = Kit.Add<TweenAlpha>(Kit.Make<UIWidget>("PageArt" + (i + 1), page.transform).gameObject);
				fade.from = 0;
				fade.enabled = false;   // played to its end; UIAniReset plays it again
			}
			ui.conversationButton = Kit.Make("ConversationButton", ending.transform);
			Kit.Add<UIKeyNavigation>(ui.conversationButton).startsSelected = true;
			Kit.Add<MouseCheck>(ui.conversationButton);
			ui.skipButton = Kit.Make("SkipButton", ending.transform);
			Kit.Add<UIKeyNavigation>(ui.skipButton).startsSelected = true;
			ui.skipText = Kit.Make<UILabel>("SkipText", ui.skipButton.transform);
			ui.loadOn = Kit.Make("LoadOn", ending.transform, null, false);
			ui.loadOff = Kit.Make("LoadOff", ending.transform, null, false);
		}
	}
}
