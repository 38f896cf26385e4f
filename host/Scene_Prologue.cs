// Scene_Prologue as Unity would load it: "GameManager" with UI_Prologue (the three prologue stages,
// the two places, the seven enemies that warp in, the EMP, the camera rig with its Animation, the
// radial blur and CameraShake on the camera), the Conversation that plays the talk (panel, balloons,
// portraits, next and skip buttons) and "MasterAudio". The "Loading" fader comes from the title.
using System.Linq;
using UnityEngine;
using DarkTonic.MasterAudio;

namespace Host {
	public static class Scene_Prologue {
		public static void Build() {
			if (!Kit.Named("MasterAudio").Any()) Kit.Make<MasterAudio>("MasterAudio");

			var rig = Kit.Make("cameraRig");
			var camera = Kit.Make("mainCamera", rig.transform);
			Kit.Add<Camera>(camera);
			Kit.Add<CameraShake>(camera);
			Kit.Add<CC_RadialBlur>(camera).enabled = false;
			Kit.Add<CC_LookupFilter>(camera);
			Kit.Add<CC_RGBSplit>(camera);

			var ui = Kit.Add<UI_Prologue>(Kit.Make("GameManager"));
			ui.mainCamera = camera;
			ui.cameraAnimation = Kit.Add<Animation>(rig);
			ui.startPrologue = Kit.Make("startPrologue");
			ui.movePrologue = Kit.Make("movePrologue", null, null, false);
			ui.whitePrologue = Kit.Make("whitePrologue", null, null, false);
			ui.firstPlace = Kit.Make("firstPlace");
			ui.secondPlace = Kit.Make("secondPlace", null, null, false);
			ui.enemys = Enumerable.Range(0, 7).Select(i => Kit.Make("enemys" + i, ui.firstPlace.transform, null, false)).ToArray();
			ui.emp = Kit.Make("emp", ui.firstPlace.transform, null, false);
			ui.loadOn = Kit.Make("loadOn", null, null, false);
			ui.loadOff = Kit.Make("loadOff", null, null, false);
			ui.conversation = Talk();
		}

		// The Conversation (outside its panel, which it closes) and its parts, named after its fields.
		internal static Conversation Talk() {
			var root = Kit.Make("UI Root").transform;
			var c = Kit.Make<Conversation>("Conversation", root);
			var panel = Kit.Make("conversationPanel", root, null, false).transform;
			c.conversationPanel = panel.gameObject;
			c.buttonNextConversation = Kit.Make("buttonNextConversation", panel, null, false);
			c.buttonSkip = Kit.Make("buttonSkip", panel, null, false);

			// Balloons fade in; the side ones have a name and three backgrounds (normal, shout, thought).
			foreach (var side in new[] { "_L", "_R", "_C" }) {
				var balloon = Kit.Make("chat" + side, panel, null, false);
				var fade = Kit.Add<TweenAlpha>(balloon);
				fade.from = 0;
				fade.duration = 0.3f;
				fade.enabled = false;
				Set(c, "chat" + side, balloon);
				var text = Kit.Make<UILabel>("chat" + side + "_Text", balloon.transform);
				Set(c, "chat" + side + "_Text", text);
				Set(c, "chat" + side + "_Effect", Kit.Add<TypewriterEffect>(text.gameObject));
				if (side == "_C") continue;
				Set(c, "chat" + side + "_Name", Kit.Make<UILabel>("chat" + side + "_Name", balloon.transform));
				foreach (var kind in new[] { "_Normal", "_Shout", "_Monologue" })
					Set(c, "chat" + side + kind, Kit.Make("chat" + side + kind, balloon.transform, null, kind == "_Normal"));
			}

			// Portraits slide in from the screen's edge; a face shows on the portrait's _Texture child.
			foreach (var who in new[] { "battleGirl", "battleGirl_Prologue", "hammerGirl", "operator", "ivan", "kate", "kate_Cap", "worker" })
				foreach (var side in new[] { "_L", "_R" }) {
					if (who == "worker" && side == "_L") continue;
					var portrait = Kit.Make(who + side, panel, null, false);
					var slide = Kit.Add<TweenPosition>(portrait);
					float x = side == "_L" ? -400 : 400;
					slide.from = new Vector3(2 * x, 0, 0);
					slide.to = new Vector3(x, 0, 0);
					slide.duration = 0.3f;
					slide.enabled = false;
					portrait.transform.localPosition = slide.from;
					Set(c, who + side, portrait);
					if (typeof(Conversation).GetField(who + side + "_Texture") != null)
						Set(c, who + side + "_Texture", Kit.Make<Renderer>(who + side + "_Texture", portrait.transform).gameObject);
				}

			// The faces by expression: blank images named after their field.
			foreach (var f in typeof(Conversation).GetFields().Where(f => f.FieldType == typeof(Texture)))
				f.SetValue(c, new Texture { name = f.Name });
			return c;
		}

		static void Set(Conversation c, string field, object value) {
			typeof(Conversation).GetField(field).SetValue(c, value);
		}
	}
}
