// The enemies' data: 26 kinds x 15 values, read by Enemy_AI_Controller.OnEnable (enemyID: prefix).
// Hp, Power and ArmorPower are scaled by Common.enemyStrengthIncrease. attackType: 0 melee, 1 shot,
// 2 arc shot, 3 laser, 4 grenade, 5 electric shock, 6 rush, 7 wide melee; attackDirectionAmount: shots
// per attack; HitStuckType: stagger of the player (2 always staggers); ranges in units, speeds in units/s.
public static class Common_EnemyDB
{
	// 1: melee
	public static float enemy_Attacker01_Hp = 100;
	public static float enemy_Attacker01_Speed = 3.5f;
	public static float enemy_Attacker01_Power = 8;
	public static float enemy_Attacker01_ArmorPower = 12;
	public static int enemy_Attacker01_attackType = 0;
	public static int enemy_Attacker01_attackDirectionAmount = 1;
	public static float enemy_Attacker01_AttackRandomPercent = 60;
	public static float enemy_Attacker01_HitBack = 0.3f;
	public static int enemy_Attacker01_HitStuckType = 0;
	public static float enemy_Attacker01_HitThrowDistance = 0.2f;
	public static float enemy_Attacker01_AttackMoveDistance = 4;
	public static float enemy_Attacker01_attackLife = 0.2f;
	public static float enemy_Attacker01_attackSpeed = 5;
	public static float enemy_Attacker01_AttackRange = 2.5f;
	public static float enemy_Attacker01_MinRange = 1;

	// 2: fire shot
	public static float enemy_Firer01_Hp = 80;
	public static float enemy_Firer01_Speed = 3;
	public static float enemy_Firer01_Power = 6;
	public static float enemy_Firer01_ArmorPower = 10;
	public static int enemy_Firer01_attackType = 1;
	public static int enemy_Firer01_attackDirectionAmount = 1;
	public static float enemy_Firer01_AttackRandomPercent = 50;
	public static float enemy_Firer01_HitBack = 0.35f;
	public static int enemy_Firer01_HitStuckType = 0;
	public static float enemy_Firer01_HitThrowDistance = 0.25f;
	public static float enemy_Firer01_AttackMoveDistance = 0;
	public static float enemy_Firer01_attackLife = 2;
	public static float enemy_Firer01_attackSpeed = 12;
	public static float enemy_Firer01_AttackRange = 10;
	public static float enemy_Firer01_MinRange = 5;

	// 22: fire shot, 3 ways
	public static float enemy_Firer02_Hp = 110;
	public static float enemy_Firer02_Speed = 3;
	public static float enemy_Firer02_Power = 7;
	public static float enemy_Firer02_ArmorPower = 11;
	public static int enemy_Firer02_attackType = 1;
	public static int enemy_Firer02_attackDirectionAmount = 3;
	public static float enemy_Firer02_AttackRandomPercent = 50;
	public static float enemy_Firer02_HitBack = 0.35f;
	public static int enemy_Firer02_HitStuckType = 0;
	public static float enemy_Firer02_HitThrowDistance = 0.25f;
	public static float enemy_Firer02_AttackMoveDistance = 0;
	public static float enemy_Firer02_attackLife = 2;
	public static float enemy_Firer02_attackSpeed = 12;
	public static float enemy_Firer02_AttackRange = 10;
	public static float enemy_Firer02_MinRange = 5;

	// 222: fire shot, 3 ways
	public static float enemy_Firer03_Hp = 150;
	public static float enemy_Firer03_Speed = 3.2f;
	public static float enemy_Firer03_Power = 9;
	public static float enemy_Firer03_ArmorPower = 14;
	public static int enemy_Firer03_attackType = 1;
	public static int enemy_Firer03_attackDirectionAmount = 3;
	public static float enemy_Firer03_AttackRandomPercent = 60;
	public static float enemy_Firer03_HitBack = 0.3f;
	public static int enemy_Firer03_HitStuckType = 0;
	public static float enemy_Firer03_HitThrowDistance = 0.25f;
	public static float enemy_Firer03_AttackMoveDistance = 0;
	public static float enemy_Firer03_attackLife = 2;
	public static float enemy_Firer03_attackSpeed = 14;
	public static float enemy_Firer03_AttackRange = 11;
	public static float enemy_Firer03_MinRange = 5;

	// 3: arc shot
	public static float enemy_Arcshot01_Hp = 90;
	public static float enemy_Arcshot01_Speed = 2.8f;
	public static float enemy_Arcshot01_Power = 9;
	public static float enemy_Arcshot01_ArmorPower = 14;
	public static int enemy_Arcshot01_attackType = 2;
	public static int enemy_Arcshot01_attackDirectionAmount = 1;
	public static float enemy_Arcshot01_AttackRandomPercent = 45;
	public static float enemy_Arcshot01_HitBack = 0.35f;
	public static int enemy_Arcshot01_HitStuckType = 0;
	public static float enemy_Arcshot01_HitThrowDistance = 0.25f;
	public static float enemy_Arcshot01_AttackMoveDistance = 0;
	public static float enemy_Arcshot01_attackLife = 2;
	public static float enemy_Arcshot01_attackSpeed = 10;
	public static float enemy_Arcshot01_AttackRange = 12;
	public static float enemy_Arcshot01_MinRange = 6;

	// 33: arc shot x2
	public static float enemy_Arcshot02_Hp = 120;
	public static float enemy_Arcshot02_Speed = 2.8f;
	public static float enemy_Arcshot02_Power = 10;
	public static float enemy_Arcshot02_ArmorPower = 15;
	public static int enemy_Arcshot02_attackType = 2;
	public static int enemy_Arcshot02_attackDirectionAmount = 2;
	public static float enemy_Arcshot02_AttackRandomPercent = 45;
	public static float enemy_Arcshot02_HitBack = 0.35f;
	public static int enemy_Arcshot02_HitStuckType = 0;
	public static float enemy_Arcshot02_HitThrowDistance = 0.25f;
	public static float enemy_Arcshot02_AttackMoveDistance = 0;
	public static float enemy_Arcshot02_attackLife = 2;
	public static float enemy_Arcshot02_attackSpeed = 10;
	public static float enemy_Arcshot02_AttackRange = 12;
	public static float enemy_Arcshot02_MinRange = 6;

	// 333: arc shot x3
	public static float enemy_Arcshot03_Hp = 160;
	public static float enemy_Arcshot03_Speed = 3;
	public static float enemy_Arcshot03_Power = 11;
	public static float enemy_Arcshot03_ArmorPower = 16;
	public static int enemy_Arcshot03_attackType = 2;
	public static int enemy_Arcshot03_attackDirectionAmount = 3;
	public static float enemy_Arcshot03_AttackRandomPercent = 50;
	public static float enemy_Arcshot03_HitBack = 0.3f;
	public static int enemy_Arcshot03_HitStuckType = 0;
	public static float enemy_Arcshot03_HitThrowDistance = 0.25f;
	public static float enemy_Arcshot03_AttackMoveDistance = 0;
	public static float enemy_Arcshot03_attackLife = 2;
	public static float enemy_Arcshot03_attackSpeed = 10;
	public static float enemy_Arcshot03_AttackRange = 12;
	public static float enemy_Arcshot03_MinRange = 6;

	// 4: laser
	public static float enemy_Laser01_Hp = 90;
	public static float enemy_Laser01_Speed = 3;
	public static float enemy_Laser01_Power = 10;
	public static float enemy_Laser01_ArmorPower = 12;
	public static int enemy_Laser01_attackType = 3;
	public static int enemy_Laser01_attackDirectionAmount = 1;
	public static float enemy_Laser01_AttackRandomPercent = 45;
	public static float enemy_Laser01_HitBack = 0.35f;
	public static int enemy_Laser01_HitStuckType = 0;
	public static float enemy_Laser01_HitThrowDistance = 0.25f;
	public static float enemy_Laser01_AttackMoveDistance = 0;
	public static float enemy_Laser01_attackLife = 1.5f;
	public static float enemy_Laser01_attackSpeed = 20;
	public static float enemy_Laser01_AttackRange = 11;
	public static float enemy_Laser01_MinRange = 5;

	// 44: laser, 2 ways
	public static float enemy_Laser02_Hp = 120;
	public static float enemy_Laser02_Speed = 3;
	public static float enemy_Laser02_Power = 11;
	public static float enemy_Laser02_ArmorPower = 13;
	public static int enemy_Laser02_attackType = 3;
	public static int enemy_Laser02_attackDirectionAmount = 2;
	public static float enemy_Laser02_AttackRandomPercent = 45;
	public static float enemy_Laser02_HitBack = 0.35f;
	public static int enemy_Laser02_HitStuckType = 0;
	public static float enemy_Laser02_HitThrowDistance = 0.25f;
	public static float enemy_Laser02_AttackMoveDistance = 0;
	public static float enemy_Laser02_attackLife = 1.5f;
	public static float enemy_Laser02_attackSpeed = 20;
	public static float enemy_Laser02_AttackRange = 11;
	public static float enemy_Laser02_MinRange = 5;

	// 444: laser, 3 ways
	public static float enemy_Laser03_Hp = 160;
	public static float enemy_Laser03_Speed = 3.2f;
	public static float enemy_Laser03_Power = 12;
	public static float enemy_Laser03_ArmorPower = 15;
	public static int enemy_Laser03_attackType = 3;
	public static int enemy_Laser03_attackDirectionAmount = 3;
	public static float enemy_Laser03_AttackRandomPercent = 50;
	public static float enemy_Laser03_HitBack = 0.3f;
	public static int enemy_Laser03_HitStuckType = 0;
	public static float enemy_Laser03_HitThrowDistance = 0.25f;
	public static float enemy_Laser03_AttackMoveDistance = 0;
	public static float enemy_Laser03_attackLife = 1.5f;
	public static float enemy_Laser03_attackSpeed = 22;
	public static float enemy_Laser03_AttackRange = 12;
	public static float enemy_Laser03_MinRange = 5;

	// 5: grenade
	public static float enemy_Grenader01_Hp = 110;
	public static float enemy_Grenader01_Speed = 2.5f;
	public static float enemy_Grenader01_Power = 12;
	public static float enemy_Grenader01_ArmorPower = 18;
	public static int enemy_Grenader01_attackType = 4;
	public static int enemy_Grenader01_attackDirectionAmount = 1;
	public static float enemy_Grenader01_AttackRandomPercent = 40;
	public static float enemy_Grenader01_HitBack = 0.3f;
	public static int enemy_Grenader01_HitStuckType = 0;
	public static float enemy_Grenader01_HitThrowDistance = 0.2f;
	public static float enemy_Grenader01_AttackMoveDistance = 0;
	public static float enemy_Grenader01_attackLife = 2;
	public static float enemy_Grenader01_attackSpeed = 8;
	public static float enemy_Grenader01_AttackRange = 9;
	public static float enemy_Grenader01_MinRange = 4;

	// 55: grenade x2
	public static float enemy_Grenader02_Hp = 150;
	public static float enemy_Grenader02_Speed = 2.5f;
	public static float enemy_Grenader02_Power = 13;
	public static float enemy_Grenader02_ArmorPower = 20;
	public static int enemy_Grenader02_attackType = 4;
	public static int enemy_Grenader02_attackDirectionAmount = 2;
	public static float enemy_Grenader02_AttackRandomPercent = 45;
	public static float enemy_Grenader02_HitBack = 0.3f;
	public static int enemy_Grenader02_HitStuckType = 0;
	public static float enemy_Grenader02_HitThrowDistance = 0.2f;
	public static float enemy_Grenader02_AttackMoveDistance = 0;
	public static float enemy_Grenader02_attackLife = 2;
	public static float enemy_Grenader02_attackSpeed = 8;
	public static float enemy_Grenader02_AttackRange = 9;
	public static float enemy_Grenader02_MinRange = 4;

	// 6: electric shock
	public static float enemy_Electron01_Hp = 100;
	public static float enemy_Electron01_Speed = 3;
	public static float enemy_Electron01_Power = 8;
	public static float enemy_Electron01_ArmorPower = 20;
	public static int enemy_Electron01_attackType = 5;
	public static int enemy_Electron01_attackDirectionAmount = 1;
	public static float enemy_Electron01_AttackRandomPercent = 45;
	public static float enemy_Electron01_HitBack = 0.35f;
	public static int enemy_Electron01_HitStuckType = 0;
	public static float enemy_Electron01_HitThrowDistance = 0.25f;
	public static float enemy_Electron01_AttackMoveDistance = 0;
	public static float enemy_Electron01_attackLife = 2;
	public static float enemy_Electron01_attackSpeed = 10;
	public static float enemy_Electron01_AttackRange = 9;
	public static float enemy_Electron01_MinRange = 4;

	// 66: electric shock, 2 ways
	public static float enemy_Electron02_Hp = 130;
	public static float enemy_Electron02_Speed = 3;
	public static float enemy_Electron02_Power = 9;
	public static float enemy_Electron02_ArmorPower = 22;
	public static int enemy_Electron02_attackType = 5;
	public static int enemy_Electron02_attackDirectionAmount = 2;
	public static float enemy_Electron02_AttackRandomPercent = 45;
	public static float enemy_Electron02_HitBack = 0.35f;
	public static int enemy_Electron02_HitStuckType = 0;
	public static float enemy_Electron02_HitThrowDistance = 0.25f;
	public static float enemy_Electron02_AttackMoveDistance = 0;
	public static float enemy_Electron02_attackLife = 2;
	public static float enemy_Electron02_attackSpeed = 10;
	public static float enemy_Electron02_AttackRange = 9;
	public static float enemy_Electron02_MinRange = 4;

	// 666: electric shock, 3 ways
	public static float enemy_Electron03_Hp = 170;
	public static float enemy_Electron03_Speed = 3.2f;
	public static float enemy_Electron03_Power = 10;
	public static float enemy_Electron03_ArmorPower = 24;
	public static int enemy_Electron03_attackType = 5;
	public static int enemy_Electron03_attackDirectionAmount = 3;
	public static float enemy_Electron03_AttackRandomPercent = 50;
	public static float enemy_Electron03_HitBack = 0.3f;
	public static int enemy_Electron03_HitStuckType = 0;
	public static float enemy_Electron03_HitThrowDistance = 0.25f;
	public static float enemy_Electron03_AttackMoveDistance = 0;
	public static float enemy_Electron03_attackLife = 2;
	public static float enemy_Electron03_attackSpeed = 10;
	public static float enemy_Electron03_AttackRange = 10;
	public static float enemy_Electron03_MinRange = 4;

	// 7: rush
	public static float enemy_Cutter01_Hp = 130;
	public static float enemy_Cutter01_Speed = 4;
	public static float enemy_Cutter01_Power = 12;
	public static float enemy_Cutter01_ArmorPower = 15;
	public static int enemy_Cutter01_attackType = 6;
	public static int enemy_Cutter01_attackDirectionAmount = 1;
	public static float enemy_Cutter01_AttackRandomPercent = 50;
	public static float enemy_Cutter01_HitBack = 0.3f;
	public static int enemy_Cutter01_HitStuckType = 1;
	public static float enemy_Cutter01_HitThrowDistance = 0.2f;
	public static float enemy_Cutter01_AttackMoveDistance = 0;
	public static float enemy_Cutter01_attackLife = 1;
	public static float enemy_Cutter01_attackSpeed = 18;
	public static float enemy_Cutter01_AttackRange = 8;
	public static float enemy_Cutter01_MinRange = 2;

	// 8: wide stamp
	public static float enemy_Stamper01_Hp = 200;
	public static float enemy_Stamper01_Speed = 2.5f;
	public static float enemy_Stamper01_Power = 15;
	public static float enemy_Stamper01_ArmorPower = 20;
	public static int enemy_Stamper01_attackType = 7;
	public static int enemy_Stamper01_attackDirectionAmount = 1;
	public static float enemy_Stamper01_AttackRandomPercent = 50;
	public static float enemy_Stamper01_HitBack = 0.2f;
	public static int enemy_Stamper01_HitStuckType = 2;
	public static float enemy_Stamper01_HitThrowDistance = 0.15f;
	public static float enemy_Stamper01_AttackMoveDistance = 2;
	public static float enemy_Stamper01_attackLife = 0.3f;
	public static float enemy_Stamper01_attackSpeed = 5;
	public static float enemy_Stamper01_AttackRange = 3;
	public static float enemy_Stamper01_MinRange = 1;

	// 9: self-destruct
	public static float enemy_Blaster01_Hp = 60;
	public static float enemy_Blaster01_Speed = 4.5f;
	public static float enemy_Blaster01_Power = 20;
	public static float enemy_Blaster01_ArmorPower = 30;
	public static int enemy_Blaster01_attackType = 0;
	public static int enemy_Blaster01_attackDirectionAmount = 1;
	public static float enemy_Blaster01_AttackRandomPercent = 80;
	public static float enemy_Blaster01_HitBack = 0.4f;
	public static int enemy_Blaster01_HitStuckType = 1;
	public static float enemy_Blaster01_HitThrowDistance = 0.3f;
	public static float enemy_Blaster01_AttackMoveDistance = 0;
	public static float enemy_Blaster01_attackLife = 0.2f;
	public static float enemy_Blaster01_attackSpeed = 5;
	public static float enemy_Blaster01_AttackRange = 2;
	public static float enemy_Blaster01_MinRange = 0.5f;

	// 1001: boss, melee
	public static float enemyBoss_Attacker01_Hp = 1500;
	public static float enemyBoss_Attacker01_Speed = 3.5f;
	public static float enemyBoss_Attacker01_Power = 15;
	public static float enemyBoss_Attacker01_ArmorPower = 25;
	public static int enemyBoss_Attacker01_attackType = 0;
	public static int enemyBoss_Attacker01_attackDirectionAmount = 1;
	public static float enemyBoss_Attacker01_AttackRandomPercent = 40;
	public static float enemyBoss_Attacker01_HitBack = 0.05f;
	public static int enemyBoss_Attacker01_HitStuckType = 2;
	public static float enemyBoss_Attacker01_HitThrowDistance = 0.1f;
	public static float enemyBoss_Attacker01_AttackMoveDistance = 3;
	public static float enemyBoss_Attacker01_attackLife = 0.3f;
	public static float enemyBoss_Attacker01_attackSpeed = 5;
	public static float enemyBoss_Attacker01_AttackRange = 3.5f;
	public static float enemyBoss_Attacker01_MinRange = 1.5f;

	// 2001: boss, big fire shot
	public static float enemyBoss_Firer01_Hp = 1800;
	public static float enemyBoss_Firer01_Speed = 3;
	public static float enemyBoss_Firer01_Power = 14;
	public static float enemyBoss_Firer01_ArmorPower = 22;
	public static int enemyBoss_Firer01_attackType = 1;
	public static int enemyBoss_Firer01_attackDirectionAmount = 1;
	public static float enemyBoss_Firer01_AttackRandomPercent = 40;
	public static float enemyBoss_Firer01_HitBack = 0.05f;
	public static int enemyBoss_Firer01_HitStuckType = 2;
	public static float enemyBoss_Firer01_HitThrowDistance = 0.1f;
	public static float enemyBoss_Firer01_AttackMoveDistance = 0;
	public static float enemyBoss_Firer01_attackLife = 2.5f;
	public static float enemyBoss_Firer01_attackSpeed = 12;
	public static float enemyBoss_Firer01_AttackRange = 12;
	public static float enemyBoss_Firer01_MinRange = 6;

	// 3001: boss, arc shot x3
	public static float enemyBoss_Arcshot01_Hp = 2000;
	public static float enemyBoss_Arcshot01_Speed = 2.8f;
	public static float enemyBoss_Arcshot01_Power = 15;
	public static float enemyBoss_Arcshot01_ArmorPower = 24;
	public static int enemyBoss_Arcshot01_attackType = 2;
	public static int enemyBoss_Arcshot01_attackDirectionAmount = 3;
	public static float enemyBoss_Arcshot01_AttackRandomPercent = 40;
	public static float enemyBoss_Arcshot01_HitBack = 0.05f;
	public static int enemyBoss_Arcshot01_HitStuckType = 2;
	public static float enemyBoss_Arcshot01_HitThrowDistance = 0.1f;
	public static float enemyBoss_Arcshot01_AttackMoveDistance = 0;
	public static float enemyBoss_Arcshot01_attackLife = 2.5f;
	public static float enemyBoss_Arcshot01_attackSpeed = 10;
	public static float enemyBoss_Arcshot01_AttackRange = 13;
	public static float enemyBoss_Arcshot01_MinRange = 6;

	// 4001: boss, laser, 3 ways
	public static float enemyBoss_Laser01_Hp = 2000;
	public static float enemyBoss_Laser01_Speed = 3;
	public static float enemyBoss_Laser01_Power = 16;
	public static float enemyBoss_Laser01_ArmorPower = 24;
	public static int enemyBoss_Laser01_attackType = 3;
	public static int enemyBoss_Laser01_attackDirectionAmount = 3;
	public static float enemyBoss_Laser01_AttackRandomPercent = 40;
	public static float enemyBoss_Laser01_HitBack = 0.05f;
	public static int enemyBoss_Laser01_HitStuckType = 2;
	public static float enemyBoss_Laser01_HitThrowDistance = 0.1f;
	public static float enemyBoss_Laser01_AttackMoveDistance = 0;
	public static float enemyBoss_Laser01_attackLife = 2;
	public static float enemyBoss_Laser01_attackSpeed = 22;
	public static float enemyBoss_Laser01_AttackRange = 13;
	public static float enemyBoss_Laser01_MinRange = 6;

	// 5001: boss, grenade x3
	public static float enemyBoss_Grenader01_Hp = 2200;
	public static float enemyBoss_Grenader01_Speed = 2.5f;
	public static float enemyBoss_Grenader01_Power = 18;
	public static float enemyBoss_Grenader01_ArmorPower = 28;
	public static int enemyBoss_Grenader01_attackType = 4;
	public static int enemyBoss_Grenader01_attackDirectionAmount = 3;
	public static float enemyBoss_Grenader01_AttackRandomPercent = 40;
	public static float enemyBoss_Grenader01_HitBack = 0.05f;
	public static int enemyBoss_Grenader01_HitStuckType = 2;
	public static float enemyBoss_Grenader01_HitThrowDistance = 0.1f;
	public static float enemyBoss_Grenader01_AttackMoveDistance = 0;
	public static float enemyBoss_Grenader01_attackLife = 2;
	public static float enemyBoss_Grenader01_attackSpeed = 8;
	public static float enemyBoss_Grenader01_AttackRange = 10;
	public static float enemyBoss_Grenader01_MinRange = 5;

	// 6001: boss, big electric shock
	public static float enemyBoss_Electron01_Hp = 2400;
	public static float enemyBoss_Electron01_Speed = 3;
	public static float enemyBoss_Electron01_Power = 15;
	public static float enemyBoss_Electron01_ArmorPower = 35;
	public static int enemyBoss_Electron01_attackType = 5;
	public static int enemyBoss_Electron01_attackDirectionAmount = 1;
	public static float enemyBoss_Electron01_AttackRandomPercent = 40;
	public static float enemyBoss_Electron01_HitBack = 0.05f;
	public static int enemyBoss_Electron01_HitStuckType = 2;
	public static float enemyBoss_Electron01_HitThrowDistance = 0.1f;
	public static float enemyBoss_Electron01_AttackMoveDistance = 0;
	public static float enemyBoss_Electron01_attackLife = 2.5f;
	public static float enemyBoss_Electron01_attackSpeed = 10;
	public static float enemyBoss_Electron01_AttackRange = 10;
	public static float enemyBoss_Electron01_MinRange = 5;

	// 7001: boss, rush
	public static float enemyBoss_Cutter01_Hp = 2600;
	public static float enemyBoss_Cutter01_Speed = 4.5f;
	public static float enemyBoss_Cutter01_Power = 20;
	public static float enemyBoss_Cutter01_ArmorPower = 28;
	public static int enemyBoss_Cutter01_attackType = 6;
	public static int enemyBoss_Cutter01_attackDirectionAmount = 1;
	public static float enemyBoss_Cutter01_AttackRandomPercent = 45;
	public static float enemyBoss_Cutter01_HitBack = 0.05f;
	public static int enemyBoss_Cutter01_HitStuckType = 2;
	public static float enemyBoss_Cutter01_HitThrowDistance = 0.1f;
	public static float enemyBoss_Cutter01_AttackMoveDistance = 0;
	public static float enemyBoss_Cutter01_attackLife = 1.2f;
	public static float enemyBoss_Cutter01_attackSpeed = 22;
	public static float enemyBoss_Cutter01_AttackRange = 9;
	public static float enemyBoss_Cutter01_MinRange = 2;

	// 8001: boss, wide stamp
	public static float enemyBoss_Stamper01_Hp = 3000;
	public static float enemyBoss_Stamper01_Speed = 2.5f;
	public static float enemyBoss_Stamper01_Power = 24;
	public static float enemyBoss_Stamper01_ArmorPower = 32;
	public static int enemyBoss_Stamper01_attackType = 7;
	public static int enemyBoss_Stamper01_attackDirectionAmount = 1;
	public static float enemyBoss_Stamper01_AttackRandomPercent = 45;
	public static float enemyBoss_Stamper01_HitBack = 0.05f;
	public static int enemyBoss_Stamper01_HitStuckType = 2;
	public static float enemyBoss_Stamper01_HitThrowDistance = 0.1f;
	public static float enemyBoss_Stamper01_AttackMoveDistance = 2;
	public static float enemyBoss_Stamper01_attackLife = 0.3f;
	public static float enemyBoss_Stamper01_attackSpeed = 5;
	public static float enemyBoss_Stamper01_AttackRange = 3.5f;
	public static float enemyBoss_Stamper01_MinRange = 1.5f;
}
