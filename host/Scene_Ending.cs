// Scene_Ending as Unity would load it: the ending pages shown by UI_Ending, its OK and skip buttons
// (the skip text under the skip button), the VR load panels; the "Loading" fader comes kept from the title.
using System.Linq;
using UnityEngine;
using DarkTonic.MasterAudio;

namespace Host {
	public static class Scene_Ending {
		public const int Pages = 5;

		public static void Build() {
			if (!Kit.Named("MasterAudio").Any()) Kit.Make<MasterAudio>("MasterAudio");

			var ending = Kit.Make("Ending");
			var ui = Kit.Add<UI_Ending>(ending);
			ui.sceneNumber = new GameObject[Pages];
			for (int i = 0; i < Pages; i++) ui.sceneNumber[i] = Kit.Make("Page" + (i + 1), ending.transform);
			ui.conversationButton = Kit.Make("ConversationButton", ending.transform);
			ui.skipButton = Kit.Make("SkipButton", ending.transform);
			ui.skipText = Kit.Make<UILabel>("SkipText", ui.skipButton.transform);
			ui.loadOn = Kit.Make("LoadOn", ending.transform, null, false);
			ui.loadOff = Kit.Make("LoadOff", ending.transform, null, false);
		}
	}
}
