// Scene_Battle's stages: the zone battles (Mode_StageBattle on "StageBattle_Mode", the "Door", the
// zones' spawn triggers "Zone1".. with their spawn points), the time attack, the dark stage ("StageLightSet",
// lights tagged StagePointLight), the gimmicks (electric bar, fire zone, EMP diffusers, mine field, steel ball),
// the lifts ("Collider" wall), the hostage and item boxes, the enemies that call turret bots, mines, magnets and
// EMP orbs, and the Conversation of the stages that open and close with a talk.
using System;
using System.Linq;
using UnityEngine;

namespace Host {
	public static partial class Scene_Battle {
		// Floors 11-20 of each episode and challenges 1011-1020, by the mode's last two digits: zone battle, time
		// attack, dark stage, electric bar (always dark), fire zone, EMP diffusers, mine field, steel ball, lifts with
		// hostage and item boxes, enemy turret bots, mines, magnets and EMP orbs.
		static readonly Action<Stage>[] StageKinds = {
			s => Zones(s, 0),
			s => Zones(s, 40),
			s => Zones(s, 0, 8),
			s => { Zones(s, 0); Dark(s, true); ElectronicBar(s); },
			s => { Zones(s, 0); FireZone(s); },
			s => { Zones(s, 0); Mez(s); },
			s => { Zones(s, 0); Kit.Make<StageGimmick_Mine_Spawn>("MineField"); },
			s => { Zones(s, 0); SteelBall(s); },
			s => { Zones(s, 0); Lifts(s); },
			s => Zones(s, 0, 0, 0.5f, new[] { "Enemy_Laser02", "Enemy_Grenader02" }, new[] { "Enemy_Firer03", "Enemy_Electron02" }),
		};

		static void Stages(Stage s) {
			GimmickPrefabs();
			StageKinds[s.mode % 100 - 11](s);
		}

		// ---------------------------------------------------------------- zone battles

		// Zones up the stage (+z) from the start: "Zone1" at z 6 (its enemies around z 10), "Zone2" at z 20 (around
		// z 24), the last one the boss room; one door closes behind the player in each. TIME > 0: a time attack of
		// TIME seconds. DARK > 0: entering zone 1 turns the lights off for DARK seconds. Enemies at STRENGTH: at 0.2
		// the weakest (Firer01, power 6) hits for 1; a turret bot has 0.3 of its caller's power, so 0.5 where they come.
		static void Zones(Stage s, float time, float dark = 0, float strength = 0.2f, params string[][] zones) {
			if (zones.Length == 0) zones = new[] { new[] { "Enemy_Attacker01", "Enemy_Firer01" }, new[] { "Enemy_Attacker01" } };
			var mode = Kit.Make<Mode_StageBattle>("StageBattle_Mode");
			mode.enemyStrenth = strength;
			mode.stageZoneMax = zones.Length;
			mode.timeAttackMode = time > 0;
			mode.timeAttackMaxTime = time;
			mode.clearSubject = time > 0 ? "Clear every zone before the time runs out" : "Clear every zone";
			mode.UI_StageBattlePlayTime = Kit.Make("StageBattlePlayTime", s.top, null, false);
			mode.stageBattlePlayTimeText = Kit.Make<UILabel>("StageBattlePlayTimeText", mode.UI_StageBattlePlayTime.transform);
			Kit.Add<TweenAlpha>(mode.stageBattlePlayTimeText.gameObject).enabled = false;
			mode.stageBattle_ClearObjective = Kit.Make<UILabel>("StageBattleClearObjective", s.top);
			Kit.Make("Door").transform.position = new Vector3(0, 0, 4);

			s.spawn.zoneList = zones.Select(z => new EnemySpawn.SpawnList { names = z }).ToArray();
			s.spawn.zoneSpawnPoints = new Transform[zones.Length];
			s.spawn.bossList = new[] { "EnemyBoss_Attacker01" };
			for (int i = 0; i < zones.Length; i++) {
				var zone = Kit.Make<Mode_StageBattle_SpawnTrigger>("Zone" + (i + 1));
				zone.transform.position = new Vector3(0, 0, 6 + 14 * i);
				Kit.Add<SphereCollider>(zone.gameObject).radius = 1;
				zone.spawnNumber = i + 1;
				zone.isBossRoom = i == zones.Length - 1;
				zone.darkArea = i == 0 && dark > 0;
				zone.darkChangeTime = dark;
				s.spawn.zoneSpawnPoints[i] = Kit.Make("ZoneSpawnPoint" + (i + 1), zone.transform).transform;
				s.spawn.zoneSpawnPoints[i].position = new Vector3(0, 0, 10 + 14 * i);
			}
			if (dark > 0) Dark(s, false);
		}

		// The light controller "StageLightSet" (inactive until a dark zone turns it on, or on from the start and
		// for good when ALWAYS) and three lamps of the stage tagged StagePointLight.
		static void Dark(Stage s, bool always) {
			for (int i = 1; i <= 3; i++) Kit.Add<Light>(Kit.Make("StagePointLight" + i, null, "StagePointLight"));
			var set = Kit.Make("StageLightSet", null, null, always);
			var dark = Kit.Add<Mode_StageLightSet>(set);
			dark.stageDark = true;
			dark.isAllwaysLightOff = always;
			dark.mainCamera = s.ui.mainCamera.GetComponent<Camera>();
			dark.UI = s.ui;
			s.gm.mode_StageLightSet = set;
		}

		// ---------------------------------------------------------------- gimmicks (left of the start, -x)

		// A bar turning about (-3, 0, 0) at 45 degrees a second; its charged end (a post 3 from the pivot) sweeps through the start.
		static void ElectronicBar(Stage s) {
			var bar = Kit.Make("ElectronicBar", null, "ElectronicBar");
			var post = Kit.Add<CapsuleCollider>(bar);
			post.center = new Vector3(3, 1, 0);
			post.radius = 0.3f;
			Kit.Add<ObjectShake>(bar);
			var gimmick = Kit.Add<StageGimmick_ElectronicBar>(bar);
			gimmick.power = 10;
			gimmick.armorPower = 10;
			gimmick.gimmickRotateSpeed = 45;
			gimmick.redLight = Kit.Make("RedLight", bar.transform, null, false);
			bar.transform.position = new Vector3(-3, 0, 0);
		}

		// A burning floor of radius 2 around (-6, 0, 0).
		static void FireZone(Stage s) {
			var fire = Kit.Make("FireZone", null, "FireZone");
			fire.transform.position = new Vector3(-6, 0, 0);
			Kit.Add<SphereCollider>(fire).radius = 2;
			Kit.Add<StageGimmick_FireZone>(fire).firePower = 5;
		}

		// Three EMP diffusers scattered by StageGimmick_Mez (30 hp, draining 5 hp and giving 10 sp every 2-8 s).
		static void Mez(Stage s) {
			var mez = Kit.Make<StageGimmick_Mez>("EMPDiffusers");
			mez.spawnNumber = 3;
			mez.hp = mez.maxHp = 30;
			mez.power = 5;
			mez.mezTime = mez.mezTimeKeep = 4;
			mez.spGet = 10;
		}

		// The steel ball (starting at (-6, 0, -6)) that follows the player and drops every 3 s half the time.
		static void SteelBall(Stage s) {
			var ball = Kit.Make("SteelBall", null, "SteelBall");
			Kit.Add<SphereCollider>(ball).enabled = false;
			Kit.Add<Animator>(ball);
			Kit.Add<ObjectShake>(ball);
			var gimmick = Kit.Add<StageGimmick_SteelBall>(ball);
			gimmick.power = 15;
			gimmick.armorPower = 20;
			gimmick.steelBallAttacCheckDelay = 3;
			gimmick.attackRound = Kit.Make("AttackRound", ball.transform);
			ball.transform.position = new Vector3(-6, 0, -6);
		}

		// The EMP diffuser StageGimmick_Mez scatters and the mine StageGimmick_Mine_Spawn lays.
		static void GimmickPrefabs() {
			PoolBoss.Register("StageGimmick_MineObject_01_Prefab", () => {
				var mine = Kit.Make("StageGimmick_MineObject_01_Prefab", null, "Mine", false);
				Kit.Add<SphereCollider>(mine).radius = 0.5f;
				Kit.Add<StageGimmick_Mine_Object>(mine);
				return mine;
			});
			PoolBoss.Register("StageGimmick_MezObject_01_Prefab", () => MezObject("StageGimmick_MezObject_01_Prefab", 0.6f, false).gameObject);
		}

		// An EMP diffuser (tag Mez) with its hit blink, effects and sign.
		static StageGimmick_MezObject MezObject(string name, float radius, bool active) {
			var emp = Kit.Make(name, null, "Mez", active);
			Kit.Add<SphereCollider>(emp).radius = radius;
			Kit.Add<ObjectShake>(emp);
			var o = Kit.Add<StageGimmick_MezObject>(emp);
			o.hitBlinkObject = Kit.Make<Renderer>("HitBlink", emp.transform).gameObject;
			o.empEffect = Kit.Make("EmpEffect", emp.transform);
			o.hackingEffect = Kit.Make("HackingEffect", emp.transform, null, false);
			o.sign = Kit.Make("Sign", emp.transform);
			return o;
		}

		// ---------------------------------------------------------------- lifts, hostage, item boxes

		// Left of the start: the key lift at (-6, 0, 0) jumping to the upper floor at (-6, 0, -12), whose exit lift
		// jumps back down to (-12, 0, 0); the hostage at (6, 0, 0) and five item boxes at (3, 0, -3), (9, 0, -3) .. (27, 0, -3).
		// The lift's key lies in zone 1 at (1.5, 0, 7), under the "Door" that the zone closes when its fight begins: an
		// item lying in the stage before the fight would be turned into a coin (ItemDrop.LifeCheck).
		static void Lifts(Stage s) {
			Kit.Make("Collider");
			var key = Kit.Make("Key", GameObject.Find("Door").transform);
			key.transform.position = new Vector3(1.5f, 0, 7);
			Kit.Add<Rigidbody>(key);
			Kit.Add<SphereCollider>(key).radius = 0.6f;
			Kit.Add<ItemDrop>(key).itemName = "Key";
			Lift("Lift", new Vector3(-6, 0, 0), new Vector3(-6, 0, -12), false);
			Lift("ExitLift", new Vector3(-6, 0, -12), new Vector3(-12, 0, 0), true);
			var hostage = Kit.Make("Hostage", null, "Hostage");
			hostage.transform.position = new Vector3(6, 0, 0);
			Kit.Add<SphereCollider>(hostage).radius = 1;
			Kit.Add<Hostage>(hostage).anim = Kit.Add<Animator>(hostage);
			for (int i = 0; i < 5; i++) {
				var box = Kit.Make("ItemBox" + (i + 1), null, "ItemBox");
				box.transform.position = new Vector3(3 + 6 * i, 0, -3);
				Kit.Add<SphereCollider>(box).radius = 0.5f;
				Kit.Add<ItemBox>(box);
			}
		}

		static void Lift(string name, Vector3 at, Vector3 to, bool exit) {
			var lift = Kit.Make(name, null, "Lift");
			Kit.Add<SphereCollider>(lift).radius = 1;
			var jump = Kit.Add<StagebyStageJump>(lift);
			jump.exitLift = exit;
			jump.anim = Kit.Add<Animator>(lift);
			jump.movePoint = Kit.Make(name + "MovePoint").transform;
			jump.movePoint.position = to;
			jump.lookObject = Kit.Make(name + "Panel", lift.transform).transform;
			jump.lookObject.position = new Vector3(0, 1, 1);
			jump.destinationEffect = Kit.Make(name + "DestinationEffect", lift.transform);
			jump.liftIcon = Kit.Make(name + "Icon", lift.transform);
			jump.activeButton = Kit.Make(name + "Button", lift.transform);
			lift.transform.position = at;
		}

		// ---------------------------------------------------------------- the talk

		// A stage with a talk (Conversation_Lines.cs: floors 21 and 121): its Conversation, then the layout the table
		// gives the floor after this row.
		static void TalkStage(Stage s) {
			s.ui.conversation = Scene_Prologue.Talk();    // the prologue's panel, balloons, portraits and buttons
			Layouts.Where(l => l.from <= s.mode && s.mode <= l.to).Skip(1).First().build(s);
		}
	}
}
