// Scene_Title as Unity would load it: the title UI, the options it uses, the "Loading" fader
// kept across loads, the focus panel, the VR camera reset and the heroine's hair in the wind.
using UnityEngine;
using DarkTonic.MasterAudio;

namespace Host {
	public static class Scene_Title {
		public static void Build() {
			Kit.Make<MasterAudio>("MasterAudio");
			Loading();

			var title = Kit.Make("Title");
			var ui = Kit.Add<UI_Title>(title);
			var menu = Kit.Make("StartMenu", title.transform);
			ui.startMenu = menu;
			ui.storyLabel = Kit.Make<UILabel>("StoryLabel", menu.transform);
			ui.deleteComfirm = Kit.Make("DeleteConfirm", title.transform, null, false);
			ui.studioLogo = Kit.Make<TweenAlpha>("StudioLogo", title.transform).gameObject;
			ui.studioLogoTex = Kit.Make<TweenScale>("StudioLogoTex", title.transform).gameObject;
			Kit.Fill(ui, ("randomStartCamera", 3));
			var option = Kit.Add<Option>(title);
			option.title = true;

			Kit.Add<ResetVRCamera>(Kit.Make("VRCamera")).isTitle = true;
			var focus = Kit.Make<LostFocus>("LostFocus");
			focus.focusPanel = Kit.Make("FocusPanel", focus.transform, null, false);

			// The heroine on the title stage, her hair (spring bones) in the wind.
			var heroine = Kit.Make("TitleHeroine");
			for (int i = 1; i <= 2; i++) Kit.Make<UnityChan.SpringBone>("HairBone" + i, heroine.transform);
			Kit.Add<UnityChan.SpringManager>(heroine);
			Kit.Add<UnityChan.RandomWind>(heroine).windPower = 0.5f;
		}

		// The fader every scene finds by name; DontDestroy keeps it across loads.
		public static void Loading() {
			var loading = Kit.Make("Loading");
			Kit.Add<Animator>(loading);
			Kit.Add<DontDestroy>(loading);
			var select = Kit.Add<LoadingImageSelect>(loading);
			select.loadingPanel = Kit.Make<Renderer>("LoadingPanel", loading.transform);
			Kit.Fill(select, ("loadTexture", 3));
		}
	}
}
