// Scene_Battle's skills: the skill bar under "SkillButtons" (each button's script with its icons, its
// cooldown label "NAME_CoolTime" and lock panel "NAME_Lock"), the skill objects and the remote bot in PoolBoss,
// the skill-lock stages and the hacking stage (item boxes and an EMP diffuser beside the start).
using UnityEngine;

namespace Host {
	public static partial class Scene_Battle {
		// The character's own buttons are UI_Controller's (Hud); the shield rides with the remote bot's button
		// (character 2's pair), heal, magnet and overdrive belong to both.
		static void Skills(Stage s) {
			var ui = s.ui;
			Skill<Skill_GiantSpanner>(ui.Player1_Skill_GiantSpanner);
			Skill<Skill_Mine>(ui.Player1_Skill_Mine);
			Skill<Skill_CallRemoteBot>(ui.Player2_Skill_CallRemoteBot);
			Skill<Skill_RemoteBotBomb>(ui.Player2_Skill_RemoteBotBomb);
			Skill<Skill_Shield>(Kit.Make("Skill_Shield", ui.Player2_Skill_CallRemoteBot.transform));
			var bar = ui.skillButtons.transform;
			Skill<Skill_Heal>(Kit.Make("Skill_Heal", bar));
			Skill<Skill_Magnet>(Kit.Make("Skill_Magnet", bar));
			Skill<Skill_OverDrive>(Kit.Make("Skill_OverDrive", bar));
			// Auto battle, a toggle of the HUD.
			var auto = Kit.Make("AutoBattle", ui.anchorTopRight.transform);
			Kit.Add<UIToggle>(auto);
			Kit.Toggle(auto, ui, "AutoBattle");
			SkillPrefabs();
		}

		// The script T on BUTTON with its icons (NAME_Off, NAME_Ready, NAME_Use), cooldown label and lock panel.
		static void Skill<T>(GameObject button) where T : MonoBehaviour {
			var skill = Kit.Add<T>(button);
			var n = button.name;
			var t = button.transform;
			void Set(string field, object value) => typeof(T).GetField(field).SetValue(skill, value);
			Set("deactivate", Kit.Make(n + "_Off", t));
			Set("readyActivate", Kit.Make(n + "_Ready", t));
			Set("useSkill", Kit.Make(n + "_Use", t));
			Set("coolTimeShow", Kit.Make<UILabel>(n + "_CoolTime", t));
			Set("skillLockPanel", Kit.Make(n + "_Lock", t, null, false));
		}

		static void SkillPrefabs() {
			PoolBoss.Register("Player_Skill_GiantSpannerShot_Prefab", () => Item<PlayerBasicAttack>("Player_Skill_GiantSpannerShot_Prefab", 3.5f, "AttackShot").gameObject);
			PoolBoss.Register("Skill_MineObject_01_Prefab", () => {
				var mine = Item<Skill_MineObject>("Skill_MineObject_01_Prefab", 1f);
				mine.mineReady = Kit.Make("MineReady", mine.transform, null, false);
				return mine.gameObject;
			});
			PoolBoss.Register("Skill_ShieldObject_01_Prefab", () => Item<Skill_ShieldObject>("Skill_ShieldObject_01_Prefab", 3f, "Shield").gameObject);
			PoolBoss.Register("Skill_MagnetObject_01_Prefab", () => {
				var magnet = Item<Skill_MagnetObject>("Skill_MagnetObject_01_Prefab", 0, "Magnet");
				magnet.effectMagnetStart = Kit.Make("EffectMagnetStart", magnet.transform, null, false);
				return magnet.gameObject;
			});
			// The bot: tag RemoteBot with its body, the hit box that rushes touch (RemoteBot2), bomb area, blink and lamp.
			PoolBoss.Register("RemoteBot01_01_Prefab", () => {
				var bot = Item<RemoteBot_AI_Controller>("RemoteBot01_01_Prefab", 0.6f, "RemoteBot");
				bot.GetComponent<SphereCollider>().center = new Vector3(0, 1, 0);
				bot.anim = Kit.Add<Animator>(bot.gameObject);
				bot.objectShake = Kit.Add<ObjectShake>(bot.gameObject);
				var t = bot.transform;
				Kit.Add<CapsuleCollider>(Kit.Make("RemoteBotHitBox", t, "RemoteBot2")).center = new Vector3(0, 1, 0);
				bot.BombArea = Kit.Make("BombArea", t);
				bot.BombText = Kit.Make("BombText", t);
				bot.hitBlinkObject = Kit.Make<Renderer>("HitBlink", t).gameObject;
				bot.lamp = Kit.Make("Lamp", t, null, false);
				return bot.gameObject;
			});
		}

		// ---------------------------------------------------------------- stages

		// A kill-all-waves stage that locks COUNT skills (GameModeSelect.skillLockNumber).
		static void SkillLockStage(Stage s, int count) {
			s.gm.skillLockNumber = count;
			Kit.Make<Mode_SkillLock>("SkillLock_Mode");
			KillAllWave(s, 1f, 1.2f, Bosses[s.mode % Bosses.Length], Melee);
		}

		// Two kill-all waves with two item boxes and an EMP diffuser within hacking reach of the start.
		static void HackingStage(Stage s) {
			KillAllWave(s, 1f, 1.2f, Bosses[s.mode % Bosses.Length], Melee, Melee);
			foreach (var x in new[] { -1f, 1f }) {
				var box = Kit.Make("ItemBox", null, "ItemBox");
				box.transform.position = new Vector3(x, 0, 0.5f);
				Kit.Add<SphereCollider>(box).radius = 0.5f;
				Kit.Add<ItemBox>(box);
			}
			var mez = MezObject("EMPDiffuser", 0.5f, true);
			mez.transform.position = new Vector3(0, 0, 1.2f);
			mez.SetMezType(30, 5, 4, 10);
		}
	}
}
